/*
 * Represents one board cell: its grid position, colour, link count, the indicator objects drawn
 * for each link and references to its four neighbours. Initalise sets the sprite and a square
 * collider from the shared TileSprite. It also records the starting colour and link count, which
 * ResetTile restores through RefreshTile. Changing the link count destroys every indicator and
 * regenerates the full set, which keeps LinkIndicatorList matched to LinkCount.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Puralax.TileColour;

public class Tile : MonoBehaviour {

        public int RowIndex;
        public int ColIndex;

        public  TileSprite TileSprite;

        public TileColour TileColour;
        [Range(0,10)]
        public int LinkCount;
    
        public Tile RightTile,LeftTile,TopTile,BottomTile;
        
        public List<GameObject> LinkIndicatorList=new List<GameObject>();
        private SpriteRenderer spriteRenderer;

        /// <summary>
        /// A snapshot taken in Initalise, which ResetTile returns the tile to.
        /// </summary>
        private TileColour initalTileColour;
        private int initalLinkCount;

        public void Initalise(TileSprite tileSprite, TileColour tileColor, int linkCount)
        {
               	this.TileSprite=tileSprite;  
			
                TileColour= tileColor;
                LinkCount=linkCount;  
          
                spriteRenderer=GetComponent<SpriteRenderer>();

                spriteRenderer.sprite=TileSprite.GetTileSprite(TileColour);

                var boxCollider2d=GetComponent<BoxCollider2D>();
                // The tile width is used for both sides, so the collider is square.
                boxCollider2d.size=new Vector2(TileSprite.TileWidthInUnit,TileSprite.TileWidthInUnit);

                initalTileColour=TileColour;
                initalLinkCount=LinkCount;
    
                // Indicators are rebuilt only when the list length differs from LinkCount; a list
                // of equal length is kept as it is.
                if(LinkIndicatorList.Count != LinkCount){
                    foreach(var item in LinkIndicatorList){
                            Destroy(item);
                        }
                    LinkIndicatorList.Clear();  
                    GenerateLink(0,LinkCount);
                }
                
        }


        public void RefreshMaterial(Material mat)
        {
            spriteRenderer.material=mat;
            spriteRenderer.sharedMaterial=mat;
        }
        
        

		
		/// <summary>
		/// Swaps only the sprite and leaves TileColour unchanged, so PlayGameOverAnimation still
		/// sees the tile's own colour.
		/// </summary>
		public void ChangeColorToTarget()
        {
            spriteRenderer.sprite=TileSprite.GetTileSprite(LevelDataHelper.Instance.TargetTileColour);
        }

        public void PlayGameOverAnimation()
        {
            var anim=GetComponent<Animation>();
            // Only tiles not in the target colour animate, and tiles without an Animation
            // component are skipped.
            if(anim!= null && TileColour != LevelDataHelper.Instance.TargetTileColour)
            {
                anim.Play("GameOverAnimation");
            }
        }
        
        public void GenerateLink(int startLinkCount, int endLinkCount)
        {
            float indicatorPositionX;
            float indicatorPositionY;
            
			if(startLinkCount == 0)  // zero is the first time to generate indicator on the tile .Because we need to change the position
            {
                indicatorPositionX=this.transform.position.x + TileSprite.TileWidthInUnit/2-TileSprite.IndicatorStartX;
                indicatorPositionY=this.transform.position.y + TileSprite.TileWidthInUnit/2-TileSprite.IndicatorStartY;
            }
			else // based on the last link's position we can generate a new link next to the last link
			{
				indicatorPositionX=LinkIndicatorList[startLinkCount-1].transform.position.x-TileSprite.IndicatorDeltaX;
				indicatorPositionY=this.transform.position.y + TileSprite.TileWidthInUnit/2-TileSprite.IndicatorStartY;
			}
 
			var startx=indicatorPositionX;
			// Example with IndicatorBreak 3 and five links from zero: indicators 0 to 2 step left
			// by IndicatorDeltaX. After i = 2, (2+1) % 3 is 0, so x returns to startx and y drops
			// by IndicatorDeltaY. IndicatorBreak must be nonzero, because integer modulo by zero
			// throws.
			for(int i=startLinkCount;i<endLinkCount;i++)
			{	
				// instantiate one link indicator prefab on the postion we have set
				var link=Instantiate(TileSprite.LinkIndicator,new Vector3(indicatorPositionX,indicatorPositionY,0),Quaternion.identity);
				link.transform.parent=this.transform;
				LinkIndicatorList.Add(link);
				
				indicatorPositionX=indicatorPositionX - TileSprite.IndicatorDeltaX; // next link postion on the left
				// based on the break indicate count to determine whether and where  go for next line	
				if((i+1)%TileSprite.IndicatorBreak == 0 )
				{
					indicatorPositionX=startx;
					indicatorPositionY=indicatorPositionY - TileSprite.IndicatorDeltaY; // next line
				}
			}
		
        }

		
		public void ChangeColour(TileColour newColour)
        {
            TileColour=newColour;
            spriteRenderer.sprite=TileSprite.GetTileSprite(TileColour);
        }
		
		public void ChangeLinkCount(int newLinkCount)
		{
			// Destroy is deferred to the end of the frame, but the list is cleared at once so
			// GenerateLink(0, ...) lays out from index 0.
			foreach(var item in LinkIndicatorList){
        			Destroy(item);
        		}
           
        	LinkCount=newLinkCount;
			LinkIndicatorList.Clear();
			GenerateLink(0,LinkCount);
		}
		
		
		
		/// <summary>
		/// Does the same as ChangeColour followed by ChangeLinkCount, in one call.
		/// </summary>
		public void RefreshTile(TileColour newColour, int newLinkCount)
		{
			TileColour=newColour;
			spriteRenderer.sprite=TileSprite.GetTileSprite(TileColour);
			
			foreach(var item in LinkIndicatorList){
        			Destroy(item);
        		}
           
        	LinkCount=newLinkCount;
			LinkIndicatorList.Clear();
			GenerateLink(0,LinkCount);
		}

        /// <summary>
        /// Relies on Initalise having run first; before that, the snapshot fields hold their
        /// defaults and spriteRenderer is unassigned.
        /// </summary>
        public void ResetTile()
        {
            RefreshTile(initalTileColour,initalLinkCount);
        }
}
