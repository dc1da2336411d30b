/*
 * Resizes the top and bottom overlays to fit the grid size read from the scene's TileLayOut.
 */
using UnityEngine;

public class GameBGSetting: MonoBehaviour
{
    private int numberOfRows;

    public int NumberOfRows
    {
        get { return numberOfRows; }
        set { numberOfRows = value; }
    }

    private int numberOfCols;

    public int NumberOfCols
    {
        get { return numberOfCols; }
        set { numberOfCols = value; }
    }

	public Transform TopOverLay;
	public Transform BottomOverLay;
	
    /// <summary>
    /// Finds the TileLayOut in the scene and reads its row and column counts. Both overlays get an
    /// x scale of 2. The top overlay's y scale is negative, so it is mirrored vertically.
    /// </summary>
    public void Refresh()
    {		
		TileLayOut tileLayout = (TileLayOut)FindObjectOfType(typeof(TileLayOut));
		int rowCount = tileLayout.NumberOfRows;
		int colCount = tileLayout.NumberOfCols;
		// Square-like grids (3 or 4 rows, 5×5, 6×6) use 1.25, and taller grids use 1.4. For
		// example, 6 rows × 6 columns gives 1.25, while 6 × 4 gives 1.4.
		switch(rowCount)
		{
		case 3:
			TopOverLay.localScale = new Vector3(2, -1.25f, 1);
			BottomOverLay.localScale = new Vector3(2, 1.25f, 1);
			break;
		case 4:
			TopOverLay.localScale = new Vector3(2, -1.25f, 1);
			BottomOverLay.localScale = new Vector3(2, 1.25f, 1);
			break;
		// Row and column pairs not matched here, such as 5 rows × 3 columns, or any grid with 1–2
		// rows, leave the overlay scales as they were.
		case 5:
			if(colCount == 4)
			{
				TopOverLay.localScale = new Vector3(2, -1.4f, 1);
				BottomOverLay.localScale = new Vector3(2, 1.4f, 1);
			}
			if(colCount == 5)
			{
				TopOverLay.localScale = new Vector3(2, -1.25f, 1);
				BottomOverLay.localScale = new Vector3(2, 1.25f, 1);
			}
			break;
		case 6:
			if(colCount == 3)
			{
				
				TopOverLay.localScale = new Vector3(2, -1.4f, 1);
				BottomOverLay.localScale = new Vector3(2, 1.4f, 1);
			}
			if(colCount == 4)
			{
				TopOverLay.localScale = new Vector3(2, -1.4f, 1);
				BottomOverLay.localScale = new Vector3(2, 1.4f, 1);
			}
			if(colCount == 5)
			{
				TopOverLay.localScale = new Vector3(2, -1.4f, 1);
				BottomOverLay.localScale = new Vector3(2, 1.4f, 1);
			}	
			if(colCount == 6)
			{
				TopOverLay.localScale = new Vector3(2, -1.25f, 1);
				BottomOverLay.localScale = new Vector3(2, 1.25f, 1);			
			}
			break;
		case 7:
			if(colCount == 3)
			{
				TopOverLay.localScale = new Vector3(2, -1.4f, 1);
				BottomOverLay.localScale = new Vector3(2, 1.4f, 1);
			}
			if(colCount == 4)
			{
				TopOverLay.localScale = new Vector3(2, -1.4f, 1);
				BottomOverLay.localScale = new Vector3(2, 1.4f, 1);
			}
			if(colCount == 5)
			{
				TopOverLay.localScale = new Vector3(2, -1.4f, 1);
				BottomOverLay.localScale = new Vector3(2, 1.4f, 1);
			}	
			if(colCount == 6)
			{
				TopOverLay.localScale = new Vector3(2, -1.4f, 1);
				BottomOverLay.localScale = new Vector3(2, 1.4f, 1);
			}
			break;
		case 8:
			
			if(colCount == 3)
			{
				TopOverLay.localScale = new Vector3(2, -1.4f, 1);
				BottomOverLay.localScale = new Vector3(2, 1.4f, 1);
			}
			if(colCount == 4)
			{	
				TopOverLay.localScale = new Vector3(2, -1.4f, 1);
				BottomOverLay.localScale = new Vector3(2, 1.4f, 1);
			}
			if(colCount == 5)
			{
				TopOverLay.localScale = new Vector3(2, -1.4f, 1);
				BottomOverLay.localScale = new Vector3(2, 1.4f, 1);
			}	
			if(colCount == 6)
			{
				TopOverLay.localScale = new Vector3(2, -1.4f, 1);
				BottomOverLay.localScale = new Vector3(2, 1.4f, 1);
			}	
			break;
		}		
    }
}
