/*
 * Stores game progress in PlayerPrefs behind a singleton. Unlocked levels live in four slots,
 * LockedLevel_1 to LockedLevel_4, each defaulting to its own index. Levels below the first slot
 * count as completed, and UnLockCurrentLevel slides the window forward. Inventory flags, a
 * solution counter and an ad view counter share the same store, and the reset methods rewrite all
 * of these keys at once. The current level and game version are static fields and are not saved.
 */
using System;
using UnityEngine;
using Assets.Scripts.Common;

public enum GameVersion
{
    NonPremiumVersion = 0,
    PremiumVersion = 1,
    iOS_Free = 2,
    iOS_Paid = 3,
    And_Paid = 4,
}


public class GameData : Singleton<GameData>
{
    public static int FirstLevelIndex = 2;
    public static int TutorialLevelsCount = 4;
    /// <summary>
    /// Number of level slots; the slot loops and both reset methods assume exactly four.
    /// </summary>
    public const int TotalUnLockLevelIndicator = 4;
    public const int DefaultLevelSolutionsCount = 3;
    public const int DefaultFBLikeSolutionCount = 2;
    public const int DefaultGameReviewSolutionCount = 2;
    public const int DefaultAdvertismentViewSolutionCount = 2;
    /// <summary>
    /// Ad views needed before IncrementAddViewCount sets the Advertisment flag.
    /// </summary>
    public const int MaximumAdvertismentViewForSolution = 25;
    public const int MaximumLevel = 72;
    private static bool IsInitalised;
    private static int currentLevel = 28;
    private static GameVersion currentGameVersion;


    #region Constructor
    protected GameData()
    { }
    #endregion

    #region Initalise

    /// <summary>
    /// IsInitalised is static, so this runs once per process; later calls on any instance return at
    /// once.
    /// </summary>
    public void Initalise()
    {
        if (IsInitalised == true)
        {
            return;
        }
        IsInitalised = true;
        // After the first call, IsInventry(GameReview) reports true.
        SetInventry(InventryType.GameReview, DataBool.True);
    }
    #endregion


    #region Properties
    public int CurrentLevel
    {
        get
        {
            return currentLevel;
        }
        set
        {
            currentLevel = value;
        }
    }

    public GameVersion CurrentGameVersion
    {
        get
        {
            return currentGameVersion;
        }
        set
        {
            currentGameVersion = value;
        }
    }

    #endregion


    #region GameInformation
    public bool IsTutorialComplete()
    {
        // An unset key reads as DataBool.False, so a fresh install reports the tutorial as not
        // complete.
        DataBool dataBool =
            (DataBool)PlayerPrefs.GetInt("TutorialComplete", (int)DataBool.False);
        if (dataBool == DataBool.True)
        {
            return true;
        }
        return false;
    }

    public void SetTutorialComplete()
    {
        PlayerPrefs.SetInt("TutorialComplete", (int)DataBool.True);
    }

    public int GetIndexForLastOpenedLevel()
    {
        // Defaults to 1 when unset; LevelButton treats slots up to this index as open.
        return PlayerPrefs.GetInt("IndexForLastOpenedLevel", 1);
    }

    public void SetIndexForOpenedLevel(int index)
    {
        PlayerPrefs.SetInt("IndexForLastOpenedLevel", index);
    }

    //Search Level At Which Index..
    public int GetIndexForLevel(int level)
    {
        // The scan never stops early, so the highest matching slot wins, and a level in no slot
        // yields 1. With slots 5,6,7,8, level 7 gives 3 and level 2 gives 1.
        int resultIndex = 1;
        for (int index = 1; index <= TotalUnLockLevelIndicator; index++)
        {
            int activeLevel = GetLevelAtIndex(index);
            if (activeLevel == level) //Found Expected Level In Our Registry
            {
                resultIndex = index;
            }
        }
        return resultIndex;
    }

    public bool IsLevelCompleted(int level)
    {
        // The last slot holds the highest unlocked level, so anything above it is not reached yet.
        // With slots 5,6,7,8, level 9 returns false.
        int maxLevel = GetLevelAtIndex(TotalUnLockLevelIndicator);
        if (level > maxLevel)
        {
            return false;
        }

        // A level at or below the last slot counts as completed unless a slot still holds it. With
        // slots 5,6,7,8, level 3 is completed and level 6 is not.
        bool isCompleted = true;
        for (int index = TotalUnLockLevelIndicator; index >= 1; index--)
        {
            int activeLevel = GetLevelAtIndex(index);
            if (activeLevel == level) //Found Expected Level In Our Registry
            {
                isCompleted = false;
                break;
            }
        }

        return isCompleted;
    }

    public int GetLevelAtIndex(int index)
    {
        // Unset slots fall back to their own index, so a fresh store reads as slots 1,2,3,4.
        return PlayerPrefs.GetInt("LockedLevel_" + index, index);
    }

    public void UnLockCurrentLevel()
    {
        // Removes currentLevel from its slot, shifts the later slots down by one, and puts one
        // past the old last level into slot 4. With slots 5,6,7,8 and current level 6, the result
        // is 5,7,8,9. If no slot holds currentLevel, nothing changes.
        for (int index = 1; index <= TotalUnLockLevelIndicator; index++)
        {
            int level = GetLevelAtIndex(index);
            if (level == currentLevel)
            {
                for (int i = (index + 1); i <= TotalUnLockLevelIndicator; i++)
                {
                    PlayerPrefs.SetInt("LockedLevel_" + (i - 1), GetLevelAtIndex(i));
                }
                // The loop above never writes slot 4, so this read still returns the old last
                // level.
                PlayerPrefs.SetInt("LockedLevel_" + TotalUnLockLevelIndicator, GetLevelAtIndex(TotalUnLockLevelIndicator) + 1);
                break;
            }
        }
    }

    public int GetCurrentLevelSolutionsCount()
    {
        return PlayerPrefs.GetInt("LevelSolutionsCount", DefaultLevelSolutionsCount);
    }

    public void DecrementSolutionCount()
    {
        int solutionsCount = GetCurrentLevelSolutionsCount();
        // Clamps at zero, so a count of 0 stays 0.
        solutionsCount = solutionsCount < 1 ? 0 : solutionsCount - 1;
        PlayerPrefs.SetInt("LevelSolutionsCount", solutionsCount);
    }

    public void IncrementSolutionCount(InventryType inventryType)
    {
        int solutionsCount = GetCurrentLevelSolutionsCount();

        // FBLike, GameReview and Advertisment each add 2; any other type is logged and the count
        // is written back unchanged.
        switch (inventryType)
        {
            case InventryType.FBLike:
                solutionsCount = solutionsCount + 2;
                break;
            case InventryType.GameReview:
                solutionsCount = solutionsCount + 2;
                break;
            case InventryType.Advertisment:
                solutionsCount = solutionsCount + 2;
                break;
            default:
                Debug.Log("inventryType Not Catched ..." + inventryType.ToString());
                break;
        }

        PlayerPrefs.SetInt("LevelSolutionsCount", solutionsCount);
    }

    public void IncrementAddViewCount()
    {
        // Counts ad views under a separate key. From the 25th view on, the Advertisment flag is
        // set on every call.
        int addViewCount = PlayerPrefs.GetInt(InventryType.Advertisment.ToString() + "_Count", 0);
        addViewCount = addViewCount + 1;
        PlayerPrefs.SetInt(InventryType.Advertisment.ToString() + "_Count", addViewCount);

        if (addViewCount >= GameData.MaximumAdvertismentViewForSolution)
        {
            PlayerPrefs.SetInt(InventryType.Advertisment.ToString(), (int)DataBool.True);
        }
    }

    public bool IsInventry(InventryType inventryType)
    {
     // The Advertisment flag counts as owned only while AddHelper reports no solution ad ready.
     // Other types just read their stored flag, where an unset key means false.
     if(inventryType == InventryType.Advertisment)
     {
         DataBool resultValue = (DataBool)PlayerPrefs.GetInt(inventryType.ToString(), (int)DataBool.False);
         if (Singleton<AddHelper>.Instance.IsReadyForLevelSolutionAdd() == false && resultValue == DataBool.True)
         {
             return true;
         }
         return false;
     }
     else
     {
         DataBool resultValue = (DataBool)PlayerPrefs.GetInt(inventryType.ToString(), (int)DataBool.False);
         if (resultValue == DataBool.True)
         {
             return true;
         }
         return false;

     }
     
    }

    public void SetInventry(InventryType inventryType, DataBool boolValue)
    {
        PlayerPrefs.SetInt(inventryType.ToString(), (int)boolValue);
       

        // Granting Upgrade sets the last opened index to 4, so every slot shows as open, and hides
        // banner ads.
        if (inventryType == InventryType.Upgrade && boolValue == DataBool.True)
        {
            SetIndexForOpenedLevel(GameData.TotalUnLockLevelIndicator);
            Singleton<AddHelper>.Instance.HideBannerAdds();
        }
    }

    #endregion

    //Only for testing...
    public void ResetAllInInventry(int upToLevel)
    {
        PlayerPrefs.SetInt(InventryType.FBLike.ToString(), (int)DataBool.False);
        PlayerPrefs.SetInt(InventryType.Upgrade.ToString(), (int)DataBool.False);
        PlayerPrefs.SetInt(InventryType.Advertisment.ToString(), (int)DataBool.False);
        PlayerPrefs.SetInt(InventryType.Advertisment.ToString() + "_Count", (int)DataBool.False);
        PlayerPrefs.SetInt(InventryType.GameReview.ToString(), (int)DataBool.True);
        PlayerPrefs.SetInt("IndexForLastOpenedLevel", 1);
        PlayerPrefs.SetInt("LevelSolutionsCount", GameData.DefaultLevelSolutionsCount);

        // With TutorialLevelsCount 4, upToLevel 5 or more marks the tutorial complete, and 4 or
        // less clears it.
        if (upToLevel > GameData.TutorialLevelsCount)
        {
            PlayerPrefs.SetInt("TutorialComplete", (int)DataBool.True);
        }
        else
        {
            PlayerPrefs.SetInt("TutorialComplete", (int)DataBool.False);
        }


        // Rebuilds the slot window starting at upToLevel, so upToLevel 10 gives slots 10,11,12,13.
        PlayerPrefs.SetInt("LockedLevel_1", upToLevel);
        PlayerPrefs.SetInt("LockedLevel_2", (upToLevel + 1));
        PlayerPrefs.SetInt("LockedLevel_3", (upToLevel + 2));
        PlayerPrefs.SetInt("LockedLevel_4", (upToLevel + 3));
    }

    //After Complition....
    public void ResetAllInInventryDeadEnd()
    {
        PlayerPrefs.SetInt(InventryType.FBLike.ToString(), (int)DataBool.False);
        PlayerPrefs.SetInt(InventryType.Upgrade.ToString(), (int)DataBool.False);
        PlayerPrefs.SetInt(InventryType.Advertisment.ToString(), (int)DataBool.False);
        PlayerPrefs.SetInt(InventryType.Advertisment.ToString() + "_Count", (int)DataBool.False);
        PlayerPrefs.SetInt(InventryType.GameReview.ToString(), (int)DataBool.True);
        PlayerPrefs.SetInt("IndexForLastOpenedLevel", 1);
        PlayerPrefs.SetInt("TutorialComplete", (int)DataBool.True);
        PlayerPrefs.SetInt("LevelSolutionsCount", GameData.DefaultLevelSolutionsCount);
        // Places the window on the last four levels, 69 to 72, with flags reset as in
        // ResetAllInInventry and the tutorial marked complete.
        PlayerPrefs.SetInt("LockedLevel_1", GameData.MaximumLevel - 3);
        PlayerPrefs.SetInt("LockedLevel_2", GameData.MaximumLevel - 2);
        PlayerPrefs.SetInt("LockedLevel_3", GameData.MaximumLevel - 1);
        PlayerPrefs.SetInt("LockedLevel_4", GameData.MaximumLevel);
    }

}
