// Stand-in for the NGUI widgets, written for this project's host; not NGUI's code. Nothing is
// drawn: each widget keeps the values set on it.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
}

public class UILabel : UIWidget
{
    public string text = string.Empty;

    /// <summary>Fits the box collider to the text; there is no collider to fit here.</summary>
    public void ResizeCollider()
    {
    }
}

public class UITexture : UIWidget
{
    public Material material;
}

public class UISlider : MonoBehaviour
{
    public float value = 0.0f;
}

public class UIPanel : MonoBehaviour
{
}

public class UIButtonOffset : MonoBehaviour
{
    public Transform tweenTarget;
    public Vector3 hover = new Vector3(0.0f, 0.0f, 0.0f);
    public Vector3 pressed = new Vector3(2.0f, -2.0f, 0.0f);
    public float duration = 0.2f;
}
