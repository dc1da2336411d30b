/*
 * A serializable snapshot of the player's current move: the selected tile with its colour and link
 * count, the swipe direction, the target colour and a list of tiles.
 */
using UnityEngine;
using System.Collections.Generic;
using Puralax.TileColour;
using System;

[Serializable]
public class UserPlayingData  {

	[SerializeField]
	public Tile SelectedTile;
	
	[SerializeField]
	public TileColour SelectedTileColour;

	[SerializeField]
	public int SelectedTileLinkCount;

	[SerializeField]
	public SwipeDirection SwipeDirection;
    
	[SerializeField]
	public TileColour TargetTileColour;

	/// <summary>
	/// Created empty, so tiles can be added without a null check.
	/// </summary>
	[SerializeField]
	public List<Tile>  TargetTileList=new List<Tile>();
}
