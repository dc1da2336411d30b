/*
 * Looks up level assets by index in an inspector-filled array.
 */
using UnityEngine;

public class LevelDataController : MonoBehaviour 
{
	public CandyLevelData[] CandyLevelDataList;

	/// <summary>
	/// Negative indices are raised to 0, so -1 returns the first level.
	/// </summary>
	public CandyLevelData GetCurrentLevelData(int index)
	{
		index = index < 0 ? 0 : index;
		return CandyLevelDataList[index];
	}
}
