/*
 * Level-selection screen that forwards unlocks to its LevelSelectionController. Initalize hides
 * the Restore object and re-initialises every level button.
 */
using UnityEngine;

public class LevelSelectionScreenController : ScreenHelper
{
	public LevelSelectionController LevelSelectionController;
	public GameObject Restore ;
	
	public void UnLockLevelIndex(int levelIndex)
	{
		LevelSelectionController.UnLockLevelIndex(levelIndex);
	}
	public void UnLockAllLevelIndex()
	{
		LevelSelectionController.UnLockAllLevelIndex();
	}

    public void Initalize()

    {
        
		if(Singleton<GameData>.Instance.CurrentGameVersion == GameVersion.iOS_Paid)
			Restore.SetActive(false);

        Restore.SetActive(false);
        LevelSelectionController.Initalize();
    }

    
}
