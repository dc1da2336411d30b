/*
 * Shows a digit sprite for how many level solutions an inventory option grants or holds, chosen by
 * CurrentInventryType and CurrentInventryModel. RefreshSolutionIndicator shows the Effect animator
 * at this object, then redraws after two seconds, and the redraw hides the Effect again.
 */
using Assets.Scripts.Common;
using UnityEngine;
using System.Collections;


public class SolutionIndicator : MonoBehaviour
{
    public UI2DSprite Indicator;
    public InventryModel CurrentInventryModel;
    public InventryType CurrentInventryType;
    public Animator Effect;

    public Sprite[] DigitSprites;
    private int indicatorCount;

    void Awake()
    {
        Refresh();
    }

    public void Refresh()
    {
        if (Effect != null)
        {
            Effect.gameObject.SetActive(false);
        }
        // DigitSprites needs at least 11 entries: indexes 0 to 9 for counts and index 10 for the
        // upgraded case.
        switch (CurrentInventryType)
        {
            case InventryType.Default:
                if (Singleton<GameData>.Instance.IsInventry(InventryType.Upgrade))
                {
                    Indicator.sprite2D = DigitSprites[10];
                }
                else
                {
                    // Shows the stored solution count, but the UnLockLevel model always shows 1,
                    // and negative counts show as 0. With 3 stored solutions and another model,
                    // DigitSprites[3] is used.
                    indicatorCount = Singleton<GameData>.Instance.GetCurrentLevelSolutionsCount();
                    indicatorCount = CurrentInventryModel == InventryModel.UnLockLevel ? 1 : indicatorCount;
                    indicatorCount = indicatorCount < 0 ? 0 : indicatorCount;
                    Indicator.sprite2D = DigitSprites[indicatorCount];
                }
                break;
            case InventryType.FBLike:
                // Shows GameData's fixed grant of 2, or 1 for the UnLockLevel model; the
                // GameReview and Advertisment cases follow the same rule.
                indicatorCount = GameData.DefaultFBLikeSolutionCount;
                indicatorCount = CurrentInventryModel == InventryModel.UnLockLevel ? 1 : indicatorCount;
                indicatorCount = indicatorCount < 0 ? 0 : indicatorCount;
                Indicator.sprite2D = DigitSprites[indicatorCount];
                break;
            case InventryType.GameReview:
                indicatorCount = GameData.DefaultGameReviewSolutionCount;
                indicatorCount = CurrentInventryModel == InventryModel.UnLockLevel ? 1 : indicatorCount;
                indicatorCount = indicatorCount < 0 ? 0 : indicatorCount;
                Indicator.sprite2D = DigitSprites[indicatorCount];
                break;
            case InventryType.Advertisment:
                indicatorCount = GameData.DefaultAdvertismentViewSolutionCount;
                indicatorCount = CurrentInventryModel == InventryModel.UnLockLevel ? 1 : indicatorCount;
                indicatorCount = indicatorCount < 0 ? 0 : indicatorCount;
                Indicator.sprite2D = DigitSprites[indicatorCount];
                break;
            case InventryType.SelfUnLock:
                indicatorCount = 1;
                Indicator.sprite2D = DigitSprites[indicatorCount];
                break;
            case InventryType.Upgrade:
                Indicator.sprite2D = DigitSprites[10];
                break;
        }
    }

    private IEnumerator ShowIndicator(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        Refresh();
    }

    /// <summary>
    /// Effect is moved and shown first, so it plays at this indicator while the digit waits two
    /// seconds to update.
    /// </summary>
    public void RefreshSolutionIndicator()
    {
        if (Effect != null)
        {
            Effect.transform.position = transform.position;
            Effect.gameObject.SetActive(true);
        }
        StartCoroutine(ShowIndicator(2f));
    }
}
