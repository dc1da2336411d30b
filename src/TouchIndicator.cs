/*
 * Shows and hides a touch hint, and raises TouchIndicatorInterfier each time the left mouse button
 * is released while the object is active. Hiding rewinds every scale and alpha tween, so the next
 * show plays them from the start.
 */
using System;
using UnityEngine;

[Serializable]
public class TouchIndicatorData
{
    public TweenScale TweenScale;
    public TweenAlpha TweenAlpha;
}

public class TouchIndicator : MonoBehaviour
{
    public TouchIndicatorData[] TouchIndicatorList;

    public event EventHandler<EventArgs> TouchIndicatorInterfier;

    protected void OnTouchIndicatorInterfier(EventArgs args)
    {
        if (TouchIndicatorInterfier != null)
        {
            TouchIndicatorInterfier(this, args);
        }
    }

    public void ShowTouchIndicator()
    {
        gameObject.SetActive(true);
    }

    public void HideTouchIndicator()
    {
        gameObject.SetActive(false);
        foreach (TouchIndicatorData data in TouchIndicatorList)
        {
            data.TweenScale.ResetToBeginning();
            data.TweenAlpha.ResetToBeginning();
        }
	
    }

    /// <summary>
    /// Update runs only while the object is active, so releases are reported only while the hint
    /// shows.
    /// </summary>
    void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            OnTouchIndicatorInterfier(EventArgs.Empty);
        }
    }
}
