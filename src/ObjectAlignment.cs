/*
 * On Start, pins the object to a screen edge or corner in world space, then shifts it by an offset
 * given in pixels or world units, keeping its z.
 */
using UnityEngine;
using Assets.Scripts.Common;

public class ObjectAlignment : MonoBehaviour
{
    public Assets.Scripts.Common.Allignment Allignment;

    public Offset XOffset;
    public Offset YOffset;

    public float XOffsetValue;
    public float YOffsetValue;


    // Use this for initialization
    void Start()
    {

        // Starts from the current position, so an Allignment value not listed leaves the object
        // where it was apart from the offset.
        var pos = transform.position;

        switch (Allignment)
        {
            case Allignment.MidddleLeft:
                // Anchors are screen points: on a 1920 by 1080 screen, MidddleLeft is (0, 540) and
                // TopCenter is (960, 1080).
                pos = Camera.main.ScreenToWorldPoint(new Vector2(0f, Screen.height / 2f));
                break;
            case Allignment.MiddleRight:
                pos = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, Screen.height / 2f));
                break;
            case Allignment.TopCenter:
                pos = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width / 2f, Screen.height));
                break;
            case Allignment.BottomCenter:
                pos = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width / 2f, 0f));
                break;
            case Allignment.BottomLeft:
                pos = Camera.main.ScreenToWorldPoint(new Vector2(0f, 0));
                break;
            case Allignment.BottomRight:
                pos = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, 0));
                break;
            default:
                Debug.Log("Allignment  Default Case  Triggered");
                break;
        }


        // Converts the pixel offset to world units as the difference of two screen-to-world
        // conversions, so 10 pixels becomes the world distance those pixels span.
        var offsetInPixel = Camera.main.ScreenToWorldPoint(new Vector3(XOffsetValue, YOffsetValue, 0)) - Camera.main.ScreenToWorldPoint(Vector3.zero);
        var offsetInUnit = new Vector3(XOffsetValue, YOffsetValue, 0);

        // The switch below follows YOffset, so the x it adds is first set to XOffset's mode.
        if (XOffset == Offset.InPixel)
        {
            offsetInUnit.x = offsetInPixel.x;
        }
        else
        {
            offsetInPixel.x = offsetInUnit.x;
        }

        // If YOffset is neither InPixel nor InUnit, no offset is added at all, x included.
        switch (YOffset)
        {
            case Offset.InPixel:
                pos = pos + offsetInPixel;
                break;
            case Offset.InUnit:
                pos = pos + offsetInUnit;
                break;
            default:
                break;
        }


        //Intentionally Made object Position Locked in Z Axis .
        pos.z = transform.position.z;

        transform.position = pos;

    }



}
