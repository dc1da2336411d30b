/*
 * Maps tile colours to sprites for one tile style and holds the size and link-indicator layout
 * values of that style.
 */
using UnityEngine;
using System;
using Puralax.TileColour;
using System.Collections.Generic;

[System.Serializable]
public class TileColourSprite
{
    public TileColour TileColour;
    public Sprite TileSprite;

    /// <summary>
    /// Defaults to Red with no sprite; GetTileSprite logs such an entry when it is looked up.
    /// </summary>
    public TileColourSprite()
    {
        this.TileColour = TileColour.Red;
        this.TileSprite = null;
    }
}

public class TileSprite : MonoBehaviour {

    public float TileWidthInUnit;
    public int IndicatorBreak;
    public GameObject LinkIndicator;
    public float IndicatorStartX;
    public float IndicatorDeltaX;
    public float IndicatorStartY;
    public float IndicatorDeltaY;

    public List<TileColourSprite> TileColourSpriteList = new List<TileColourSprite>();

   

    /// <summary>
    /// Returns the sprite of the first entry with this colour. A missing entry or an unassigned
    /// sprite is logged, and the Sprite created on the first line is returned instead.
    /// </summary>
    public Sprite GetTileSprite(TileColour tileColour)
    {
        Sprite sprite = new Sprite();
        TileColourSprite item = TileColourSpriteList.Find((TileColourSprite _item) => _item.TileColour == tileColour);

        if (item != null)
        {
            if (item.TileSprite != null)
            {
                return item.TileSprite;
            }
            else
            {
                Debug.Log("" + tileColour + "  Sprite Not Assigned To TileSprite Prefab ..");
            }
        }
        else
        {
            Debug.Log("" + tileColour + " Colour Not Added To TileSprite Prefab ..");
        }
        return sprite;
    }
}
