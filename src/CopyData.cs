/*
 * Holds a tile controller and a set of level assets; SaveData only waits half a second.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CopyData : MonoBehaviour
{
	public TileController CurrentTileController;
	public CandyLevelData[] CandyLevelDataList;

	void Start()
	{
	}

	/// <summary>
	/// Coroutine that must be started with StartCoroutine; it finishes after a 0.5 s wait.
	/// </summary>
	public IEnumerator SaveData()
	{
		yield return new WaitForSeconds(0.5f);
	}
}
