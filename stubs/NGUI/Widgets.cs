// Stand-in for the NGUI widgets the game's screens use (UILabel, UISprite, UIToggle, UIGrid,
// UIPanel, SpringPanel, UIInput and the tweens). No drawing: a label keeps its text for the host
// to print; a tween moves its value from `from` to `to` over its duration and then stops.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public int height = 30;
    public Color color = Color.white;
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UISprite : UIWidget
{
    public string spriteName = "";
}

/// <summary>A toggle that starts active is set on at its start, and tells its handler (bound by the scene).</summary>
public class UIToggle : MonoBehaviour
{
    public bool startsActive;
    public bool value;
    public System.Action<bool> onChange;

    void Start()
    {
        if (!startsActive) return;
        value = true;
        if (onChange != null) onChange(true);
    }
}

public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200f;
}

public class UIPanel : MonoBehaviour
{
    public Vector2 clipOffset;
}

/// <summary>Springs a panel to a place; nothing in the game springs one, so it stays at rest (disabled).</summary>
public class SpringPanel : MonoBehaviour
{
    public SpringPanel() { enabled = false; }
}

public class UIInput : MonoBehaviour
{
    public delegate char OnValidate(string text, int charIndex, char addedChar);
    public OnValidate onValidate;
    public string value = "";

    /// <summary>Types the text character by character, each through onValidate as the field does while typing.</summary>
    public void Type(string text)
    {
        value = "";
        foreach (char c in text)
        {
            char added = onValidate == null ? c : onValidate(value, value.Length, c);
            if (added != 0) value += added;
        }
    }
}

/// <summary>Runs once from the start (after its delay) to the end, then disables itself; Loop and PingPong keep running.</summary>
public abstract class UITweener : MonoBehaviour
{
    public enum Style { Once, Loop, PingPong }
    public Style style = Style.Once;
    public float duration = 1f, delay;
    protected float m_Elapsed;

    public void ResetToBeginning() { m_Elapsed = 0f; Apply(0f); }
    public void PlayForward() { enabled = true; }

    void Update()
    {
        m_Elapsed += Time.deltaTime;
        float t = duration <= 0f ? 1f : (m_Elapsed - delay) / duration;
        if (t < 0f) return;
        if (style == Style.Once && t >= 1f) { Apply(1f); enabled = false; return; }
        if (style == Style.Loop) t -= Mathf.FloorToInt(t);
        if (style == Style.PingPong) { t = Mathf.Repeat(t, 2f); if (t > 1f) t = 2f - t; }
        Apply(Mathf.Clamp01(t));
    }

    protected abstract void Apply(float factor);
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one, to = Vector3.one;
    protected override void Apply(float factor) { transform.localScale = Vector3.Lerp(from, to, factor); }
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;
    protected override void Apply(float factor) { transform.localPosition = Vector3.Lerp(from, to, factor); }
}
