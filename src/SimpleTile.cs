/*
 * A concrete tile that adds nothing to Tile; the attribute makes Unity add the SpriteRenderer that
 * Tile.Initalise fetches.
 */
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class SimpleTile : Tile {
}
