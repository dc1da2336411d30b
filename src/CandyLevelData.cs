/*
 * Serializable level definitions stored as Unity assets. CandyLevelData describes one level: its
 * index, target colour, grid size, spacing and lists of per-tile, solution and tutorial entries.
 * LevelMetaData and TutorialData are the element types of those lists, addressed by row and column
 * in the grid.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// One grid tile's setup. The constructor fills position, link count and colour, but leaves Mat
/// unset.
/// </summary>
[Serializable]
public class LevelMetaData
{
	public int RowIndex;
	public int ColIndex;
	public int LinkCount;
	public Puralax.TileColour.TileColour TileColour;
	public Material Mat;
	
	public LevelMetaData(Puralax.TileColour.TileColour tileColour, int rowIndex, int colIndex, int linkCount)
	{
		RowIndex = rowIndex;
		ColIndex = colIndex;
		LinkCount = linkCount;
		TileColour = tileColour;
	}
}

/// <summary>
/// A grid cell, given by row and column, referenced by the level's tutorial data.
/// </summary>
[Serializable]
public class TutorialData
{
	public int RowIndex;
	public int ColIndex;	
}
public class CandyLevelData : ScriptableObject 
{
  	public int LevelIndex;
	public TileSprite TileSprite;
	public Puralax.TileColour.TileColour TargetTileColour;
	
	/// <summary>
	/// Inspector slider limited to 0–2.
	/// </summary>
	[UnityEngine.RangeAttribute(0, 2)]
	public float DeltaX;
	
	/// <summary>
	/// Grid dimensions are limited to 1–8 in the inspector and default to a 1×1 grid.
	/// </summary>
	[UnityEngine.RangeAttribute(1, 8)]
	public int NumberOfRows = 1;
	[UnityEngine.RangeAttribute(1, 8)]
	public int NumberOfCols = 1;

	[UnityEngine.RangeAttribute(1, 8)]
	public int Multiplxer = 1;
	
	public List<LevelMetaData> LevelMetaDataList;
	public List<SolutionData> SolutionDataList;
	public List<TutorialData> TutorialDataList;
}
