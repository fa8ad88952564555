/*
 * Forwards Unity input messages for click, hover, press and select on this GameObject to the
 * IUIInputEventListener held in inputListener, passing the bool state where there is one. Each
 * handler does nothing while the component is disabled. When no listener is set, it logs a warning
 * that names the GameObject instead of forwarding.
 */
namespace UserInterface.Basis
{
    using CoreSystem.Assistant;
    using System.Runtime.CompilerServices;
    using UnityEngine;

    public class UIInputEventTransponder : MonoBehaviour
    {
        /// <summary>
        /// This must be assigned before input arrives; while it is null, each input on an enabled
        /// component only produces a warning.
        /// </summary>
        public IUIInputEventListener inputListener = null;

        private void DevelopmentEditorTrace()
        {
            DebugHelper.LogWarning("GameObject : " + base.gameObject.name + " 上 UIInputEventTransponder 组件 inputListener 为 Null");
        }

        /// <summary>
        /// The enabled check lets disabling the component stop forwarding, because Unity still
        /// delivers messages sent by name to disabled MonoBehaviours.
        /// </summary>
        private void OnClick()
        {
            if (base.enabled)
            {
                if (this.inputListener != null)
                {
                    this.inputListener.OnInputClick();
                }
                else
                {
                    this.DevelopmentEditorTrace();
                }
            }
        }

        private void OnHover(bool isOver)
        {
            if (base.enabled)
            {
                if (this.inputListener != null)
                {
                    this.inputListener.OnInputHover(isOver);
                }
                else
                {
                    this.DevelopmentEditorTrace();
                }
            }
        }

        private void OnPress(bool isPressed)
        {
            if (base.enabled)
            {
                if (this.inputListener != null)
                {
                    this.inputListener.OnInputPress(isPressed);
                }
                else
                {
                    this.DevelopmentEditorTrace();
                }
            }
        }

        private void OnSelect(bool isSelected)
        {
            if (base.enabled)
            {
                if (this.inputListener != null)
                {
                    this.inputListener.OnInputSelect(isSelected);
                }
                else
                {
                    this.DevelopmentEditorTrace();
                }
            }
        }
    }
}
