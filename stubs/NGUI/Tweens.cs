// Stand-in for NGUI's tweens, written for this project's host; not NGUI's code. A tween moves its
// value from `from` to `to` over duration seconds of the frame loop once played, and at its end
// sends callWhenFinished to eventReceiver.
using UnityEngine;

namespace AnimationOrTween
{
    /// <summary>When UIPlayTween turns its target off: after the tweens played in reverse, never, or after they played forward.</summary>
    public enum DisableCondition
    {
        DisableAfterReverse = -1,
        DoNotDisable = 0,
        DisableAfterForward = 1,
    }
}

public abstract class UITweener : MonoBehaviour
{
    public float delay = 0f;
    public float duration = 1f;
    public GameObject eventReceiver = null;
    public string callWhenFinished = string.Empty;

    private float m_Elapsed = 0f;
    private bool m_Forward = true;
    private bool m_Playing = false;

    /// <summary>How far the tween is, 0 at from and 1 at to.</summary>
    public float tweenFactor { get; private set; }

    /// <summary>Whether it is running.</summary>
    public bool isPlaying
    {
        get { return m_Playing; }
    }

    /// <summary>Runs the tween from its start towards to (forward) or back towards from.</summary>
    public void Play(bool forward)
    {
        m_Forward = forward;
        m_Elapsed = 0f;
        m_Playing = true;
    }

    /// <summary>Puts its value back at the start of the direction last played; a tween playing plays on from there.</summary>
    public void ResetToBeginning()
    {
        m_Elapsed = 0f;
        tweenFactor = m_Forward ? 0f : 1f;
        OnUpdate(tweenFactor);
    }

    private void Update()
    {
        if (!m_Playing)
            return;
        m_Elapsed += Time.deltaTime;
        if (m_Elapsed < delay)
            return;
        float done = duration > 0f ? Mathf.Clamp01((m_Elapsed - delay) / duration) : 1f;
        tweenFactor = m_Forward ? done : 1f - done;
        OnUpdate(tweenFactor);
        if (done < 1f)
            return;
        m_Playing = false;
        if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
            eventReceiver.SendMessage(callWhenFinished, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>Sets the value at that factor.</summary>
    protected abstract void OnUpdate(float factor);

    protected static float Lerp(float from, float to, float factor)
    {
        return from + (to - from) * factor;
    }

    protected static Vector3 Lerp(Vector3 from, Vector3 to, float factor)
    {
        return new Vector3(Lerp(from.x, to.x, factor), Lerp(from.y, to.y, factor), Lerp(from.z, to.z, factor));
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = new Vector3(1f, 1f, 1f);
    public Vector3 to = new Vector3(1f, 1f, 1f);

    public Vector3 value
    {
        get { return transform.localScale; }
        set { transform.localScale = value; }
    }

    protected override void OnUpdate(float factor)
    {
        value = Lerp(from, to, factor);
    }
}

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    public float value
    {
        get { UIWidget widget = GetComponent<UIWidget>(); return widget != null ? widget.alpha : 1f; }
        set { UIWidget widget = GetComponent<UIWidget>(); if (widget != null) widget.alpha = value; }
    }

    protected override void OnUpdate(float factor)
    {
        value = Lerp(from, to, factor);
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from = Vector3.zero;
    public Vector3 to = Vector3.zero;

    public Vector3 value
    {
        get { return transform.localPosition; }
        set { transform.localPosition = value; }
    }

    protected override void OnUpdate(float factor)
    {
        value = Lerp(from, to, factor);
    }
}

public class TweenRotation : UITweener
{
    public Vector3 from = Vector3.zero;
    public Vector3 to = Vector3.zero;

    public Quaternion value
    {
        get { return transform.localRotation; }
        set { transform.localRotation = value; }
    }

    protected override void OnUpdate(float factor)
    {
        value = Quaternion.Euler(Lerp(from, to, factor));
    }
}

public class TweenColor : UITweener
{
    public Color from = Color.white;
    public Color to = Color.white;

    public Color value
    {
        get { UIWidget widget = GetComponent<UIWidget>(); return widget != null ? widget.color : Color.white; }
        set { UIWidget widget = GetComponent<UIWidget>(); if (widget != null) widget.color = value; }
    }

    protected override void OnUpdate(float factor)
    {
        value = new Color(Lerp(from.r, to.r, factor), Lerp(from.g, to.g, factor), Lerp(from.b, to.b, factor), Lerp(from.a, to.a, factor));
    }
}
