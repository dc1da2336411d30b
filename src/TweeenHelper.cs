using UnityEngine;

/// <summary>
/// Shows and hides the panel it sits on. Show fades the panel in with the tween on the same object,
/// after ForwardDelay and over ForwardDuration; Hide takes the panel away at once.
/// </summary>
public class TweeenHelper : MonoBehaviour
{
    /// <summary>
    /// Shared by every helper; while it is off, panels switch without a tween and screens take no
    /// clicks.
    /// </summary>
    public static bool IsActive;

    public float ForwardDelay;
    public float ForwardDuration;

    public void Show()
    {
        Play(ForwardDelay, ForwardDuration);
    }

    public void ShowWithOutDelay()
    {
        Play(0f, ForwardDuration);
    }

    public void ShowWithOutDelayAndDuration()
    {
        Play(0f, 0f);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void HideWithOutDelay()
    {
        gameObject.SetActive(false);
    }

    private void Play(float delay, float duration)
    {
        gameObject.SetActive(true);
        UITweener tween = GetComponent<UITweener>();
        if (tween != null && IsActive)
        {
            tween.delay = delay;
            tween.duration = duration;
            tween.ResetToBeginning();
            tween.PlayForward();
        }
    }
}
