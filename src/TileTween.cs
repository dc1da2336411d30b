/*
 * Shows one tile travelling to a neighbour. MoveTile copies the source tile's sprite and starts a
 * TweenPosition; MovementComplete applies the move to the target tile and hides the sprite.
 * MovementComplete relies on the tiles and flag that MoveTile stored.
 */
using Puralax.TileColour;
using UnityEngine;

public class TileTween : MonoBehaviour
{

    public bool isActive;
    Tile SelectedTile;
    Tile TargetTile;
    TweenPosition tweenPos;
    SpriteRenderer currentSpriteRenderer;
    int targetIndicaterCount;
    TileColour targetTileColor;
    bool targetBlankTile;

    public bool IsActive
    {
        get
        {
            return isActive;
        }

        set
        {
            isActive = value;
        }
    }

    void Awake()
    {
        isActive = false;
        tweenPos = GetComponent<TweenPosition>();
        currentSpriteRenderer = GetComponent<SpriteRenderer>();
    }
    public void MoveTile(Tile selectedTile, Tile targetTile,bool toBlankTile,float delay,float duration)
    {
        isActive = true;
        SelectedTile = selectedTile;
        TargetTile = targetTile;
        targetBlankTile = toBlankTile;
        transform.position = selectedTile.transform.position;
        currentSpriteRenderer.sprite = selectedTile.GetComponent<SpriteRenderer>().sprite;
        tweenPos.from = selectedTile.transform.position;
        tweenPos.to = targetTile.transform.position;
        tweenPos.delay = delay;
        tweenPos.duration = duration;
        tweenPos.ResetToBeginning();
        tweenPos.PlayForward();
        currentSpriteRenderer.enabled = true;
        // Captured before a blank move empties the source tile; otherwise the stored values would
        // be Blank and 0.
        targetTileColor = selectedTile.TileColour;
        targetIndicaterCount = selectedTile.LinkCount;

        if (targetBlankTile)
        {
            selectedTile.RefreshTile(TileColour.Blank,0);
        }
    }
    public void MovementComplete()
    {
        isActive = false;

        // A blank move gives the target the stored colour and one link fewer; a colour move copies
        // the source tile's colour as it is at completion.
        if (targetBlankTile)
        {
            TargetTile.RefreshTile(targetTileColor,targetIndicaterCount-1);
        }
        else
        {
            TargetTile.ChangeColour( SelectedTile.TileColour);
        }
        currentSpriteRenderer.enabled = false;
    }
}
