/*
 * Sets up the per-level rules before play. Initalise first overwrites the gameplay mode and
 * difficulty from a fixed table keyed by GameData.Instance.CurrentLevel. It then turns the
 * difficulty into a time budget of seconds per minimum move. Finally it publishes the mode, move
 * target, time target and target colour on the LevelDataHelper singleton. Because Initalise also
 * resets CurrentMoveCount to zero, it must run before any moves are counted for the level. The
 * static CurrentDifficultyMode mirrors the difficulty used by the most recent Initalise call, so
 * other code can read it without a reference to this component.
 */
using UnityEngine;
using Puralax.TileColour;

public class LevelData : MonoBehaviour {

    /// <summary>
    /// ResetHardCode replaces these serialized values for levels 1 to 72; only for other level
    /// numbers do the values already on the component reach the rest of Initalise.
    /// </summary>
    public GamePlayMode  GamePlayMode;
    public DifficultyMode DifficultyMode;
    /// <summary>
    /// Because the field is static, it holds whatever the last Initalise call on any instance
    /// wrote, until another call replaces it.
    /// </summary>
    public static DifficultyMode CurrentDifficultyMode;
    
    /// <summary>
    /// The time budget scales with minMoveCount, so a minimum of zero moves gives a time target of
    /// zero.
    /// </summary>
    public void Initalise(int minMoveCount,int maxMoveCount,TileColour targetTileColour){

        // This must run before the difficulty is read below; otherwise the switch and
        // CurrentDifficultyMode would use the serialized difficulty instead of the table entry for
        // the current level.
        ResetHardCode();

        float maxTime=0f;
        CurrentDifficultyMode=DifficultyMode;
		
		// Seconds allowed per minimum move are 5 on Easy, 4 on Medium and 3 on Hard. For example,
		// minMoveCount 6 on Medium gives 6 × 4 = 24 seconds. Any other difficulty value leaves
		// maxTime at 0.
		switch(DifficultyMode)
		{
		case DifficultyMode.Easy:
			maxTime=minMoveCount*5f;
			break;
		case DifficultyMode.Medium:
			maxTime=minMoveCount*4f;
			break;
		case DifficultyMode.Hard:
			maxTime=minMoveCount*3f;
			break;
		}

        // TargetTime is written whatever the mode, so non-timer levels also carry a time value.
        LevelDataHelper.Instance.CurrentPlayMode=GamePlayMode;
        LevelDataHelper.Instance.TargetCount=minMoveCount;
		LevelDataHelper.Instance.TargetTime=maxTime;
        LevelDataHelper.Instance.TargetTileColour=targetTileColour;
        // Starts the level's move counter from zero, so calling Initalise again mid-level discards
        // the moves already counted.
        LevelDataHelper.Instance.CurrentMoveCount=0;

		Debug.Log("LevelDataHelper.Instance.TargetCount ...   "+ LevelDataHelper.Instance.TargetCount);

    }
	
	/// <summary>
	/// A fixed table of mode and difficulty per level number. Every TutorialPlay and DefaultMode
	/// entry is Easy; Medium and Hard appear only with TimerMode or CountMode. To change a level's
	/// behaviour, edit its case here, because these assignments override the serialized fields.
	/// </summary>
	void ResetHardCode()
	{
		int level = GameData.Instance.CurrentLevel;
		
		switch (level) 
		{
		// Levels 1 to 4 are the tutorial levels, all on Easy.
		case 1 :
				GamePlayMode=GamePlayMode.TutorialPlay;
				DifficultyMode=DifficultyMode.Easy;
			break;
		case 2 :
				GamePlayMode=GamePlayMode.TutorialPlay;
				DifficultyMode=DifficultyMode.Easy;
			break;
		case 3 :
				GamePlayMode=GamePlayMode.TutorialPlay;
				DifficultyMode=DifficultyMode.Easy;
			break;
		case 4 :
				GamePlayMode=GamePlayMode.TutorialPlay;
				DifficultyMode=DifficultyMode.Easy;
			break;
		case 5 :
				GamePlayMode=GamePlayMode.DefaultMode;
				DifficultyMode=DifficultyMode.Easy;
			break;
		case 6 :
				GamePlayMode=GamePlayMode.DefaultMode;
				DifficultyMode=DifficultyMode.Easy;
			break;
		case 7 :
				GamePlayMode=GamePlayMode.DefaultMode;
				DifficultyMode=DifficultyMode.Easy;
			break;
		case 8 :
				// This is the first TimerMode level. On Easy, a minimum of 8 moves would give 8 ×
				// 5 = 40 seconds.
				GamePlayMode=GamePlayMode.TimerMode;
				DifficultyMode=DifficultyMode.Easy;
			break;
		case 9 :
				GamePlayMode=GamePlayMode.DefaultMode;
				DifficultyMode=DifficultyMode.Easy;
			break;
		case 10 :
				GamePlayMode=GamePlayMode.DefaultMode;
				DifficultyMode=DifficultyMode.Easy;
			break;
		case 11 :
				GamePlayMode=GamePlayMode.DefaultMode;
				DifficultyMode=DifficultyMode.Easy;
			break;
		case 12 :
				GamePlayMode=GamePlayMode.TimerMode;
				DifficultyMode=DifficultyMode.Easy;
			break;
		case 13 :
				GamePlayMode=GamePlayMode.DefaultMode;
				DifficultyMode=DifficultyMode.Easy;
			break;
		case 14 :
				GamePlayMode=GamePlayMode.DefaultMode;
				DifficultyMode=DifficultyMode.Easy;
			break;
		case 15 :
				GamePlayMode=GamePlayMode.DefaultMode;
				DifficultyMode=DifficultyMode.Easy;
			break;
		case 16 :
				GamePlayMode=GamePlayMode.DefaultMode;
				DifficultyMode=DifficultyMode.Easy;
			break;
		case 17 :
				GamePlayMode=GamePlayMode.DefaultMode;
				DifficultyMode=DifficultyMode.Easy;
			break;
		case 18 :
				GamePlayMode=GamePlayMode.DefaultMode;
				DifficultyMode=DifficultyMode.Easy;
			break;
		case 19 :
				GamePlayMode=GamePlayMode.TimerMode;
				DifficultyMode=DifficultyMode.Easy;
			break;
		case 20 :
				GamePlayMode=GamePlayMode.DefaultMode;
				DifficultyMode=DifficultyMode.Easy;
			break;
		case 21 :
				// This is the first CountMode entry and the first Hard one. A minimum of 10 moves
				// would set TargetCount to 10 and TargetTime to 10 × 3 = 30.
				GamePlayMode=GamePlayMode.CountMode;
				DifficultyMode=DifficultyMode.Hard;
			break;
		case 22 :
				GamePlayMode=GamePlayMode.DefaultMode;
				DifficultyMode=DifficultyMode.Easy;
			break;
		case 23 :
				GamePlayMode=GamePlayMode.TimerMode;
				DifficultyMode=DifficultyMode.Hard;
			break;
		case 24 :
				GamePlayMode=GamePlayMode.DefaultMode;
				DifficultyMode=DifficultyMode.Easy;
			break;
		case 25 :
				GamePlayMode=GamePlayMode.DefaultMode;
				DifficultyMode=DifficultyMode.Easy;
			break;
		case 26 :
				GamePlayMode=GamePlayMode.DefaultMode;
				DifficultyMode=DifficultyMode.Easy;
			break;
		case 27 :
				GamePlayMode=GamePlayMode.TimerMode;
				DifficultyMode=DifficultyMode.Easy;
			break;
		case 28 :
				GamePlayMode=GamePlayMode.CountMode;
				DifficultyMode=DifficultyMode.Easy;
			break;
		case 29 :
				GamePlayMode=GamePlayMode.DefaultMode;
				DifficultyMode=DifficultyMode.Easy;
			break;
		case 30 :
				GamePlayMode=GamePlayMode.CountMode;
				DifficultyMode=DifficultyMode.Hard;
			break;
		case 31 :
				GamePlayMode=GamePlayMode.DefaultMode;
				DifficultyMode=DifficultyMode.Easy;
			break;
		case 32 :
				GamePlayMode=GamePlayMode.DefaultMode;
				DifficultyMode=DifficultyMode.Easy;
			break;
		case 33 :
				GamePlayMode=GamePlayMode.DefaultMode;
				DifficultyMode=DifficultyMode.Easy;
			break;
		case 34 :
				GamePlayMode=GamePlayMode.DefaultMode;
				DifficultyMode=DifficultyMode.Easy;
			break;
		case 35 :
				GamePlayMode=GamePlayMode.TimerMode;
				// This is the first Medium entry.
				DifficultyMode=DifficultyMode.Medium;
			break;
		case 36 :
				GamePlayMode=GamePlayMode.CountMode;
				DifficultyMode=DifficultyMode.Medium;
			break;
		case 37 :
				GamePlayMode=GamePlayMode.DefaultMode;
				DifficultyMode=DifficultyMode.Easy;
			break;
		case 38 :
				GamePlayMode=GamePlayMode.CountMode;
				DifficultyMode=DifficultyMode.Medium;
			break;
		case 39 :
				GamePlayMode=GamePlayMode.CountMode;
				DifficultyMode=DifficultyMode.Medium;
			break;
		case 40 :
				GamePlayMode=GamePlayMode.CountMode;
				DifficultyMode=DifficultyMode.Easy;
			break;
		case 41 :
				GamePlayMode=GamePlayMode.TimerMode;
				DifficultyMode=DifficultyMode.Hard;
			break;
		case 42 :
				GamePlayMode=GamePlayMode.DefaultMode;
				DifficultyMode=DifficultyMode.Easy;
			break;
		case 43 :
				GamePlayMode=GamePlayMode.CountMode;
				DifficultyMode=DifficultyMode.Medium;
			break;
		case 44 :
				GamePlayMode=GamePlayMode.CountMode;
				DifficultyMode=DifficultyMode.Medium;
			break;
		case 45 :
				GamePlayMode=GamePlayMode.DefaultMode;
				DifficultyMode=DifficultyMode.Easy;
			break;
		case 46 :
				GamePlayMode=GamePlayMode.CountMode;
				DifficultyMode=DifficultyMode.Hard;
			break;
		case 47 :
				GamePlayMode=GamePlayMode.TimerMode;
				DifficultyMode=DifficultyMode.Medium;
			break;
		case 48 :
				GamePlayMode=GamePlayMode.DefaultMode;
				DifficultyMode=DifficultyMode.Easy;
			break;
		case 49 :
				GamePlayMode=GamePlayMode.CountMode;
				DifficultyMode=DifficultyMode.Easy;
			break;
		case 50 :
				GamePlayMode=GamePlayMode.CountMode;
				DifficultyMode=DifficultyMode.Hard;
			break;
		case 51 :
				GamePlayMode=GamePlayMode.CountMode;
				DifficultyMode=DifficultyMode.Hard;
			break;
		case 52 :
				GamePlayMode=GamePlayMode.CountMode;
				DifficultyMode=DifficultyMode.Easy;
			break;
		case 53 :
				GamePlayMode=GamePlayMode.CountMode;
				DifficultyMode=DifficultyMode.Hard;
			break;
		case 54 :
				GamePlayMode=GamePlayMode.CountMode;
				DifficultyMode=DifficultyMode.Easy;
			break;
		case 55 :
				GamePlayMode=GamePlayMode.CountMode;
				DifficultyMode=DifficultyMode.Easy;
			break;
		case 56 :
				GamePlayMode=GamePlayMode.DefaultMode;
				DifficultyMode=DifficultyMode.Easy;
			break;
		case 57 :
				GamePlayMode=GamePlayMode.CountMode;
				DifficultyMode=DifficultyMode.Easy;
			break;
		case 58 :
				GamePlayMode=GamePlayMode.CountMode;
				DifficultyMode=DifficultyMode.Easy;
			break;
		case 59 :
				GamePlayMode=GamePlayMode.TimerMode;
				DifficultyMode=DifficultyMode.Hard;
			break;
		case 60 :
				GamePlayMode=GamePlayMode.CountMode;
				DifficultyMode=DifficultyMode.Medium;
			break;
		case 61 :
				GamePlayMode=GamePlayMode.TimerMode;
				DifficultyMode=DifficultyMode.Medium;
			break;
		case 62 :
				GamePlayMode=GamePlayMode.CountMode;
				DifficultyMode=DifficultyMode.Medium;
			break;
		case 63 :
				GamePlayMode=GamePlayMode.CountMode;
				DifficultyMode=DifficultyMode.Medium;
			break;
		case 64 :
				GamePlayMode=GamePlayMode.TimerMode;
				DifficultyMode=DifficultyMode.Hard;
			break;
		case 65 :
				GamePlayMode=GamePlayMode.CountMode;
				DifficultyMode=DifficultyMode.Easy;
			break;
		case 66 :
				GamePlayMode=GamePlayMode.DefaultMode;
				DifficultyMode=DifficultyMode.Easy;
			break;
		case 67 :
				GamePlayMode=GamePlayMode.DefaultMode;
				DifficultyMode=DifficultyMode.Easy;
			break;
		case 68 :
				GamePlayMode=GamePlayMode.CountMode;
				DifficultyMode=DifficultyMode.Hard;
			break;
		case 69 :
				GamePlayMode=GamePlayMode.DefaultMode;
				DifficultyMode=DifficultyMode.Easy;
			break;
		case 70 :
				GamePlayMode=GamePlayMode.TimerMode;
				DifficultyMode=DifficultyMode.Medium;
			break;
		case 71 :
				GamePlayMode=GamePlayMode.DefaultMode;
				DifficultyMode=DifficultyMode.Easy;
			break;
		case 72 :
				GamePlayMode=GamePlayMode.CountMode;
				DifficultyMode=DifficultyMode.Hard;
			break;
		// Level numbers outside 1 to 72, including 0 or negatives, only log a message and keep the
		// current GamePlayMode and DifficultyMode.
		default:
				Debug.Log("==================================Level Data Not Haed Coded===================");
			break;
		}
	}
}
