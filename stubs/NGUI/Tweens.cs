// Stand-in for the NGUI interface kit's tweens: while enabled, a tween moves its value from `from`
// to `to` over `duration` seconds after `delay`, then disables itself and calls onFinished.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float delay;
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    private float elapsed;

    public void ResetToBeginning()
    {
        elapsed = 0f;
        OnUpdate(0f);
    }

    public void PlayForward()
    {
        enabled = true;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float factor = duration <= 0f ? 1f : Mathf.Clamp01((elapsed - delay) / duration);
        if (elapsed < delay)
        {
            return;
        }
        OnUpdate(factor);
        if (factor >= 1f)
        {
            enabled = false;
            elapsed = 0f;
            EventDelegate.Execute(onFinished);
        }
    }

    protected abstract void OnUpdate(float factor);
}

/// <summary>
/// Fades the panel on its object, else the material it was given, else its sprite.
/// </summary>
public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;
    private Material material;

    public void SetMaterial(Material mat)
    {
        material = mat;
    }

    protected override void OnUpdate(float factor)
    {
        float value = from + (to - from) * factor;
        UIPanel panel = GetComponent<UIPanel>();
        SpriteRenderer sprite = GetComponent<SpriteRenderer>();
        if (panel != null)
        {
            panel.alpha = value;
        }
        else if (material != null)
        {
            Color c = material.color;
            c.a = value;
            material.color = c;
        }
        else if (sprite != null)
        {
            Color c = sprite.color;
            c.a = value;
            sprite.color = c;
        }
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor)
    {
        transform.localPosition = Vector3.Lerp(from, to, factor);
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    protected override void OnUpdate(float factor)
    {
        transform.localScale = Vector3.Lerp(from, to, factor);
    }
}
