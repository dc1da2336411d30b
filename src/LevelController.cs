/*
 * Holds an inspector-assigned array of level assets.
 */
using UnityEngine;

public class LevelController : MonoBehaviour 
{
	public CandyLevelData[] CandyLevelDataList;
}
