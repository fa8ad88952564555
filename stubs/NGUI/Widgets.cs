// Stand-in for the NGUI widgets, written for this project's host; not NGUI's code. Nothing is
// drawn: each widget keeps the values set on it.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;

    /// <summary>The colour's alpha.</summary>
    public float alpha
    {
        get { return color.a; }
        set { color = new Color(color.r, color.g, color.b, value); }
    }
}

public class UILabel : UIWidget
{
    public string text = string.Empty;

    /// <summary>The printed text's size; nothing is drawn, so each character is one unit wide and the line one high.</summary>
    public Vector2 printedSize
    {
        get { return new Vector2(text.Length, 1.0f); }
    }

    /// <summary>Fits the box collider to the text; there is no collider to fit here.</summary>
    public void ResizeCollider()
    {
    }
}

public class UITexture : UIWidget
{
    public Material material;
    public Texture mainTexture;
}

public class UISlider : MonoBehaviour
{
    public float value = 0.0f;

    /// <summary>The older NGUI name of value; both name the same number.</summary>
    public float sliderValue
    {
        get { return value; }
        set { this.value = value; }
    }
}

public class UIPanel : MonoBehaviour
{
}

/// <summary>Scales its target on hover and press; nothing is drawn, so it only keeps its values.</summary>
public class UIButtonScale : MonoBehaviour
{
}

public class UIButtonOffset : MonoBehaviour
{
    public Transform tweenTarget;
    public Vector3 hover = new Vector3(0.0f, 0.0f, 0.0f);
    public Vector3 pressed = new Vector3(2.0f, -2.0f, 0.0f);
    public float duration = 0.2f;
}

public class UISprite : UIWidget
{
    public string spriteName = string.Empty;
}

/// <summary>Relays the NGUI messages of its game object to delegates; OnClick is the click's message.</summary>
public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;

    private void OnClick()
    {
        if (onClick != null)
            onClick(gameObject);
    }

    /// <summary>The listener of the game object, added on first use.</summary>
    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null)
            listener = go.AddComponent<UIEventListener>();
        return listener;
    }
}

/// <summary>Plays the tweens of its target on a trigger, and may turn the target off once they end.</summary>
public class UIPlayTween : MonoBehaviour
{
    public GameObject tweenTarget;
    /// <summary>Told callWhenFinished once every tween played has ended.</summary>
    public GameObject eventReceiver = null;
    public string callWhenFinished = string.Empty;
    /// <summary>Turns tweenTarget off once its tweens played in that direction have ended.</summary>
    public AnimationOrTween.DisableCondition disableWhenFinished = AnimationOrTween.DisableCondition.DoNotDisable;

    private UITweener[] m_Playing = null;
    private bool m_Forward = true;

    /// <summary>Plays the tweens of tweenTarget (this object when none is set).</summary>
    public void Play(bool forward)
    {
        GameObject target = tweenTarget != null ? tweenTarget : gameObject;
        m_Forward = forward;
        m_Playing = target.GetComponents<UITweener>();
        for (int i = 0; i < m_Playing.Length; ++i)
            m_Playing[i].Play(forward);
    }

    private void Update()
    {
        if (m_Playing == null)
            return;
        for (int i = 0; i < m_Playing.Length; ++i)
        {
            if (m_Playing[i].isPlaying)
                return;
        }
        m_Playing = null;
        if (disableWhenFinished == (m_Forward ? AnimationOrTween.DisableCondition.DisableAfterForward : AnimationOrTween.DisableCondition.DisableAfterReverse))
            (tweenTarget != null ? tweenTarget : gameObject).SetActive(false);
        if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
            eventReceiver.SendMessage(callWhenFinished, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>The message of the object turning on (sent by the game's code).</summary>
    private void OnActivate(bool isActive)
    {
        Play(isActive);
    }
}

/// <summary>
/// A text input: keeps its value; Submit (the keyboard's Enter) sends functionName to
/// eventReceiver, as NGUI's input does, with the input as UIInput.current meanwhile.
/// </summary>
public class UIInput : MonoBehaviour
{
    public static UIInput current;

    public string value = string.Empty;
    public GameObject eventReceiver;
    public string functionName = "OnSubmit";

    public void Submit()
    {
        if (eventReceiver == null || string.IsNullOrEmpty(functionName))
            return;
        UIInput previous = current;
        current = this;
        eventReceiver.SendMessage(functionName, SendMessageOptions.DontRequireReceiver);
        current = previous;
    }
}

/// <summary>A button: its click is the OnClick message of its object; isEnabled keeps its state.</summary>
public class UIButton : MonoBehaviour
{
    public bool isEnabled = true;
}

/// <summary>Lays its children out in a grid; nothing is drawn, so Reposition only counts the calls.</summary>
public class UIGrid : MonoBehaviour
{
    public int repositionCount = 0;

    public void Reposition()
    {
        ++repositionCount;
    }
}

/// <summary>A scrolled panel; nothing is drawn, so it keeps the drag amount last set.</summary>
public class UIScrollView : MonoBehaviour
{
    public Vector2 dragAmount = new Vector2(0f, 0f);

    public void SetDragAmount(float x, float y, bool updateScrollbars)
    {
        dragAmount = new Vector2(x, y);
    }

    /// <summary>Moves the content by that offset.</summary>
    public void MoveRelative(Vector3 relative)
    {
        transform.localPosition = transform.localPosition + relative;
    }

    /// <summary>Back to the start of the content.</summary>
    public void ResetPosition()
    {
        dragAmount = new Vector2(0f, 0f);
    }
}

/// <summary>Drags the scroll view it names with the object it sits on.</summary>
public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;
}
