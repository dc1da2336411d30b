/*
 * Holds the level buttons and applies unlocks to them. A single unlock changes one button at once
 * and refreshes all buttons two seconds later through a coroutine. Unlocking all changes every
 * button with no delayed refresh.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LevelSelectionController : MonoBehaviour
{
    public LevelButton[] LevelButtonList;

    public void RefreshLockedButtons()
    {
        foreach (LevelButton button in LevelButtonList)
            button.Refresh();
    }

    public void Initalize()
    {
        foreach (LevelButton button in LevelButtonList)
            button.Initalize();
    }

    IEnumerator ShowNextUnLockLevelIndicator(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        RefreshLockedButtons();
    }

    public void UnLockCurrentLevel()
    {
        Debug.Log("Iam here Level Selection  Controller");
        int currentLevel = Singleton<GameData>.Instance.CurrentLevel;
        int currentLevelIndex = Singleton<GameData>.Instance.GetIndexForLevel(currentLevel);

        UnLockLevelIndex(currentLevelIndex);
    }
    /// <summary>
    /// levelIndex is 1-based: index 5 unlocks LevelButtonList[4], and 0 or a value above the list
    /// length throws IndexOutOfRangeException.
    /// </summary>
    public void UnLockLevelIndex(int levelIndex)
    {
        LevelButtonList[levelIndex - 1].UnLockLevel();
        StartCoroutine(ShowNextUnLockLevelIndicator(2.0f));
    }
    public void UnLockAllLevelIndex()
    {
        foreach (LevelButton levelButton in LevelButtonList)
        {
            levelButton.UnLockLevel();
        }

    }
    
}
