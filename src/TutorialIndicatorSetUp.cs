/*
 * Stretches a tutorial connector sprite toward an info element, setting its height from their
 * local positions shortly after the object is enabled.
 */
using UnityEngine;
using System.Collections;

public class TutorialIndicatorSetUp : MonoBehaviour
{
    public GameObject InfoAnger;
    public GameObject EndPoint;
    public GameObject Connector;
    public enum Row
    {
        Row1,
        Row2,
        Row3
    }
    public Row CurrentRow = Row.Row2;

    IEnumerator SettingIndicatorLength(float delay)
    {
        yield return new WaitForSeconds(delay);
        int infoPosY = (int)InfoAnger.transform.localPosition.y;
        // Example: info at y -120 and connector at y 40 give 120 + 40 + 25 = 185 for row 2, or 35
        // for row 3; row 1 keeps its height.
        infoPosY = infoPosY > 0 ? infoPosY : infoPosY * -1;
        infoPosY += (int)Connector.transform.localPosition.y;
        infoPosY += 25;
        if (CurrentRow == Row.Row2)
        {
            Connector.GetComponent<UI2DSprite>().height = infoPosY;
        }

        if (CurrentRow == Row.Row3)
        {
            Connector.GetComponent<UI2DSprite>().height = infoPosY-150;
        }

    }

    void OnEnable()
    {
        StartCoroutine(SettingIndicatorLength(0.1f));
    }
}
