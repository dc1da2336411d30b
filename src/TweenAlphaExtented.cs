/*
 * Adds restart helpers to an alpha tween that bind it to CurrentMat, rewind it, apply new timing
 * and play forward; the three-argument overload keeps the existing start value.
 */
using UnityEngine;

public class TweenAlphaExtented : TweenAlpha
{

    public Material CurrentMat;
    public void Refresh(float _fromValue, float _toValue, float _delay, float _duration)
    {
        SetMaterial(CurrentMat);
        ResetToBeginning();
        from = _fromValue;
        to = _toValue;
        delay = _delay;
        duration = _duration;
        enabled = true;
        PlayForward();
    }

    public void Refresh(float _toValue, float _delay, float _duration)
    {
        SetMaterial(CurrentMat);
        ResetToBeginning();
        to = _toValue;
        delay = _delay;
        duration = _duration;
        enabled = true;
        PlayForward();
    }
}
