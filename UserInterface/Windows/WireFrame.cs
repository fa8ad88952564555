/*
 * Turns GL wireframe on in OnPreRender and off in OnPostRender, so only the attached camera draws
 * wireframe.
 */
using UnityEngine;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIElement/WireFrame")]
    public class WireFrame : MonoBehaviour
    {
        #region Function
        private void OnPreRender()
        {
            GL.wireframe = true;
        }

        private void OnPostRender()
        {
            GL.wireframe = false;
        }
        #endregion
    }
}
