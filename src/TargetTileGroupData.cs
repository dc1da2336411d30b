/*
 * Pairs a source tile with a destination tile, together with the place of that pairing in an
 * execution order.
 */
using UnityEngine;

public class TargetTileGroupData {


	public Tile FromTile;
	public Tile ToTile;

	public int ExeOrder;

	public TargetTileGroupData(Tile fromTile, Tile toTile, int order)
	{
		FromTile=fromTile;
		ToTile=toTile;
		ExeOrder=order;
	}

}
