/*
 * A serializable record of one solution step: a tile, given by grid row and column, by Tile
 * reference or by both, plus the direction to swipe it.
 */
using UnityEngine;
using System;

[Serializable]
public class SolutionData  {

	[SerializeField]
	public int RowIndex;
	
	[SerializeField]
	public int ColIndex;
    
	[SerializeField]
	public Tile Tile;
	
	[SerializeField]
	public SwipeDirection SwipeDirection;


    /// <summary>
    /// Defaults to no tile and a rightward swipe, with row and column left at 0.
    /// </summary>
    public SolutionData()
    {
        Tile=null;
		SwipeDirection=SwipeDirection.SwipeRight;
    }	

	/// <summary>
	/// RowIndex and ColIndex stay 0 here, so this form identifies the tile by reference only.
	/// </summary>
	public SolutionData(Tile tile,SwipeDirection direction)
	{
		Tile=tile;
		SwipeDirection=direction;
	}

	public SolutionData(int rowIndex, int colIndex, SwipeDirection direction)
    {
        RowIndex=rowIndex;
        ColIndex=colIndex;
		SwipeDirection=direction;
    }
	
    public SolutionData(int rowIndex, int colIndex , Tile tile,SwipeDirection direction)
    {
        RowIndex=rowIndex;
        ColIndex=colIndex;
        Tile=tile;
		SwipeDirection=direction;
    }
}
