/*
 * Turns a tile's grid cell into a world position, centring the grid horizontally and slightly
 * below the origin.
 */
using UnityEngine;

public class TileLayOut : MonoBehaviour {

    
    public TileSprite CurrentTileSprite;

    [Range(0,4)]
    public float WidthInUnit;
    [Range(0, 2)]
    public float DeltaX;
    [Range(1, 8)]
    public int NumberOfRows = 1;
    [Range(1, 8)]
    public int NumberOfCols = 1;
    [Range(1, 8)]
    public int Multiplxer = 1;

    const float iAddDifference = -0.2f;
    const float ConstantWidth = 7.2f;



    /// <summary>
    /// The gap shares what remains of ConstantWidth, after Multiplxer tiles and two DeltaX margins,
    /// among Multiplxer + 1 gaps. Example: width 1, Multiplxer 4 and DeltaX 0.6 give a gap of 0.4,
    /// so a 4x4 grid spans x -2.1 to 2.1 and y 1.9 to -2.3.
    /// </summary>
    public Vector2 GetTilePos(int rowIndedx, int colIndex)
    {
        float deltaGap = (ConstantWidth - (Multiplxer * WidthInUnit) - (DeltaX * 2)) / (Multiplxer + 1);

        float rStart = ((NumberOfRows * WidthInUnit) + ((NumberOfRows + 1) * deltaGap)) / 2 + iAddDifference;
        float cStart = ((NumberOfCols * WidthInUnit) + ((NumberOfCols + 1) * deltaGap)) / 2;

        float yPos = rStart + WidthInUnit / 2;
        yPos -= ((deltaGap + WidthInUnit) * (rowIndedx + 1));

        float xPos = -cStart + deltaGap + WidthInUnit / 2;
        xPos += ((deltaGap + WidthInUnit) * (colIndex));

        return new Vector2(xPos, yPos);
    }
}
