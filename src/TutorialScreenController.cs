/*
 * Steps the player through a level's tutorial screens, one tap at a time. Show dims the listed
 * materials to 0.2 alpha, picks the screen set for the current level, shows its first screen and
 * shows the helper. Each tap while input is enabled may fade in the intermediate or final tweens,
 * hides the current screen and shows the next after 0.4 seconds, and turns input off for one
 * second. Reaching the last screen stops input and raises TutorialScreenComplete.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class TutorialScreenData
{
    public TweeenHelper[] TweeenHelperList;
}
public class TutorialScreenController : MonoBehaviour
{
    public TweeenHelper CurrentTweeenHelper;
    public TouchIndicator TouchIndicator;
    public DirectionIndicator DirectionIndicator;

    public Material[] InitalMatRefreshList;
    public TweenAlphaExtented[] IntermediateTweenAlphaList;
    public TweenAlphaExtented[] FinalTweenAlphaList;

    public TutorialScreenData[] TutorialScreenDataList;
    bool isActive = false;
    int screenIndex;

    TutorialScreenData currentutorialScreenData;
    public event EventHandler<EventArgs> TutorialScreenComplete;

    public void Hide()
    {
        CurrentTweeenHelper.Hide();
    }
    protected void OnTutorialScreenComplete(EventArgs args)
    {
        if (TutorialScreenComplete != null)
        {
            TutorialScreenComplete(this, args);
        }
    }
    IEnumerator EnableInteractionWithDelay()
    {
        isActive = false;
        yield return new WaitForSeconds(1.0f);
        // Input is turned back on only while screenIndex is not equal to the screen count.
        if (screenIndex != currentutorialScreenData.TweeenHelperList.Length)
        {
            isActive = true;
            TouchIndicator.ShowTouchIndicator();
        }

    }
    public void Show()
    {
        Debug.Log("Checking Bug..");
        int currentLevel = Singleton<GameData>.Instance.CurrentLevel;

        foreach (Material itemMat in InitalMatRefreshList)
        {
            Color t = itemMat.color;
            t.a = 0.2f;
            itemMat.color = t;
        }

        isActive = true;
        // Levels count from 1, so level 3 uses entry 2 of TutorialScreenDataList.
        currentutorialScreenData = TutorialScreenDataList[currentLevel - 1];
        currentutorialScreenData.TweeenHelperList[screenIndex].Show();
        screenIndex++;
        StartCoroutine(EnableInteractionWithDelay());
        CurrentTweeenHelper.Show();
    }

    IEnumerator RefreshNextScreen()
    {
        yield return new WaitForSeconds(0.4f);
        currentutorialScreenData.TweeenHelperList[screenIndex - 1].Hide();
        currentutorialScreenData.TweeenHelperList[screenIndex].Show();
        screenIndex++;
    }
    void Update()
    {
        if (!isActive)
        {
            return;
        }
        if (Input.GetMouseButtonDown(0))
        {
            // screenIndex is 1 only while the first screen is up, so the intermediate fades play
            // on the first tap.
            if (screenIndex == 1)
            {
                foreach (TweenAlphaExtented item in IntermediateTweenAlphaList)
                {
                    item.Refresh(0.2f, 1.0f, 0.0f, 1);
                }
            }
            if (screenIndex < currentutorialScreenData.TweeenHelperList.Length)
            {
                TouchIndicator.HideTouchIndicator();
                StartCoroutine(RefreshNextScreen());
                StartCoroutine(EnableInteractionWithDelay());
            }
            // screenIndex has not yet been raised by RefreshNextScreen, so with three screens the
            // second tap finds 2 and fires the final fades and completion event as the third
            // screen is queued.
            if (screenIndex == currentutorialScreenData.TweeenHelperList.Length - 1)
            {
                foreach (TweenAlphaExtented item in FinalTweenAlphaList)
                {
                    item.Refresh(0.2f, 1.0f, 0.0f, 1);
                }
                isActive = false;
                OnTutorialScreenComplete(EventArgs.Empty);
            }
        }
    }
}
