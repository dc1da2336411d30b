// Stand-in for the NGUI interface kit's widgets: sprites, labels, buttons, panels, sliders and the
// event delegates buttons and tweens call. Nothing is drawn; each keeps the state the game sets.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
    public delegate void Callback();

    public MonoBehaviour target;
    public string methodName;
    [NonSerialized] private Callback callback;

    public EventDelegate()
    {
    }

    public EventDelegate(Callback call)
    {
        callback = call;
    }

    public EventDelegate(MonoBehaviour target, string methodName)
    {
        this.target = target;
        this.methodName = methodName;
    }

    public void Execute()
    {
        if (callback != null)
        {
            callback();
        }
        else if (target != null)
        {
            target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(target, null);
        }
    }

    public static void Execute(List<EventDelegate> list)
    {
        foreach (EventDelegate item in list.ToArray())
        {
            item.Execute();
        }
    }
}

public class UI2DSprite : MonoBehaviour
{
    public Sprite sprite2D;
    public int width = 100;
    public int height = 100;
}

public class UILabel : MonoBehaviour
{
    public string text = string.Empty;
}

/// <summary>
/// A button is clicked through its onClick delegates, and only while it is enabled.
/// </summary>
public class UIButton : MonoBehaviour
{
    public bool isEnabled = true;
    public Sprite normalSprite2D;
    public Sprite hoverSprite2D;
    public Sprite pressedSprite2D;
    public Sprite disabledSprite2D;
    public List<EventDelegate> onClick = new List<EventDelegate>();
}

public class UIPanel : MonoBehaviour
{
    public float alpha = 1f;
}

public class UISlider : MonoBehaviour
{
    public float value = 1f;
}

/// <summary>
/// Plays while enabled; ResetToBeginning stops it at its first frame.
/// </summary>
public class UI2DSpriteAnimation : MonoBehaviour
{
    public bool isPlaying { get; private set; }

    public void ResetToBeginning()
    {
        isPlaying = false;
    }

    public void Play()
    {
        isPlaying = true;
    }

    void OnDisable()
    {
        isPlaying = false;
    }
}
