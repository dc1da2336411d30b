/*
 * Shows an arrow sprite that slides between two positions, tinted by the source tile's colour, and
 * hides it again.
 */
using UnityEngine;

public class DirectionIndicator : MonoBehaviour 
{
	public TweenAlpha CurrentTweenAlpha;	
	public TweenPosition DirectionSpriteTween;
	[HideInInspector]
	public TileSprite CurrentTileSprite;
	
	/// <summary>
	/// Sets the arrow sprite, plays the position tween from fromPos to toPos, tints the sprite, and
	/// then fades it in from zero alpha.
	/// </summary>
	public void ShowDirectionIndicator(Vector3 fromPos, Vector3 toPos, Puralax.TileColour.TileColour fromColor){		
		SpriteRenderer spriteRend = DirectionSpriteTween.GetComponent<SpriteRenderer>();
		spriteRend.sprite = CurrentTileSprite.GetTileSprite(Puralax.TileColour.TileColour.DirectionIndi);
		DirectionSpriteTween.gameObject.SetActive(true);
		DirectionSpriteTween.from = fromPos;
		DirectionSpriteTween.to = toPos;
		DirectionSpriteTween.ResetToBeginning();
		DirectionSpriteTween.PlayForward();
		
		// Colours not listed in the switch keep the sprite's current tint.
		Color color = spriteRend.color;
		switch(fromColor)
		{
		case Puralax.TileColour.TileColour.Red:
			color = new Color(230f/255f, 30/255f, 30/255f);
			break;
		case Puralax.TileColour.TileColour.Green:
			color = new Color(85f/255f, 220/255f, 85/255f);
			break;
		case Puralax.TileColour.TileColour.Pink:
			color = new Color(235f/255f, 105/255f, 220/255f);
			break;
		case Puralax.TileColour.TileColour.Yellow:
			color = new Color(250f/255f, 217/255f, 83/255f);
			break;
		case Puralax.TileColour.TileColour.Blue:
			color = new Color(0/255f, 204/255f, 250/255f);
			break;
		case Puralax.TileColour.TileColour.Blank:
			color = Color.white;
			break;
		}
		// The alpha starts at zero so that the alpha tween reveals the arrow gradually.
		color.a = 0.0F;
		spriteRend.color = color;
		
		CurrentTweenAlpha.ResetToBeginning();
		CurrentTweenAlpha.PlayForward();
	}
	
	/// <summary>
	/// Deactivates both this object and the tween's object. Show reactivates only the tween's
	/// object.
	/// </summary>
	public void HideDirectionIndicator()
	{
		gameObject.SetActive(false);
		DirectionSpriteTween.gameObject.SetActive(false);
	}
}
