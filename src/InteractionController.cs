/*
 * Turns a press and release of mouse button 0 into a swipe on a tile. On press, a raycast at the
 * cursor picks a Tile and records a start point. On release, the code measures the drag, reduces
 * it to one of four directions and raises InteractionComplete with the tile and direction.
 * CanInteract, set through SetInteraction, is checked at both press and release, so turning it off
 * mid-drag drops the swipe.
 */
using System;
using UnityEngine;

public class InteractionCompleteEventArgs : EventArgs
{
    public Tile SelectedTile;
    public SwipeDirection Direction;

}

public class InteractionController : MonoBehaviour
{
    private bool CanInteract;

    private Tile SelectedTile;

    private Vector2 touchStartPoint, touchEndPoint;
    /// <summary>
    /// One args object is created in Start and refilled for every swipe, so a handler that keeps it
    /// will later see newer values.
    /// </summary>
    private InteractionCompleteEventArgs InteractionCompleteEventArgs;

    public event EventHandler<InteractionCompleteEventArgs> InteractionComplete;
    protected void OnInteractionComplete(InteractionCompleteEventArgs args)
    {
        if (InteractionComplete != null)
        {
            InteractionComplete(this, args);
        }
    }

    // Use this for initialization
    void Start()
    {
        InteractionCompleteEventArgs = new InteractionCompleteEventArgs();
    }


    // settes
    public void SetInteraction(bool value)
    {
        this.CanInteract = value;
    }

    // Update is called once per frame
    void Update()
    {       
        if (Input.GetMouseButtonDown(0))
        {
            if (CanInteract)
            {
                SelectedTile = null;
                // A Raycast with a zero direction tests only the point under the cursor.
                // SelectedTile stays null if nothing is hit or the collider has no Tile, and the
                // release is then ignored.
                RaycastHit2D hit = Physics2D.Raycast((Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

                if (hit.collider != null)
                {
                    Tile tile = hit.collider.GetComponent<Tile>();                 
                    SelectedTile = tile;
                    touchStartPoint = hit.point;
                }
            }
        }
        
        if (Input.GetMouseButtonUp(0))
        {
            if (CanInteract && SelectedTile != null)
            {

                touchEndPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);

                // Drags of 0.01 world units or less count as a tap and raise nothing.
                float DragMagnitude = (touchStartPoint - touchEndPoint).magnitude;

                if (DragMagnitude > 1e-2f)
                {
                    SwipeDirection swipeDirection = SwipeDirection.SwipeRight;

                    Vector2 delta = Vector2.zero;
                    var touchDelta = touchEndPoint - touchStartPoint;

                    // The larger axis wins: a drag of (0.3, -0.8) becomes down, so SwipeBottom.
                    // Equal components choose the vertical axis. Only one component of delta is
                    // non-zero, so only one of the two checks below sets the direction.
                    if (Mathf.Abs(touchDelta.x) > Mathf.Abs(touchDelta.y))
                    {
                        delta = Vector2.right * Mathf.Sign(touchDelta.x);
                    }
                    else
                    {
                        delta = Vector2.up * Mathf.Sign(touchDelta.y);
                    }

                    if (delta.x != 0)
                    {
                        if (delta.x > 0)
                        {
                            swipeDirection = SwipeDirection.SwipeRight;
                        }
                        else
                        {
                            swipeDirection = SwipeDirection.SwipeLeft;
                        }
                    }
                    if (delta.y != 0)
                    {
                        if (delta.y > 0)
                        {
                            swipeDirection = SwipeDirection.SwipeTop;
                        }
                        else
                        {
                            swipeDirection = SwipeDirection.SwipeBottom;
                        }
                    }

                    InteractionCompleteEventArgs.SelectedTile = SelectedTile;
                    InteractionCompleteEventArgs.Direction = swipeDirection;

                    OnInteractionComplete(InteractionCompleteEventArgs);
                }
            }
        }
    }
}
