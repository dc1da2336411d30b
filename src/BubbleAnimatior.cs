/*
 * Shows and plays a sprite animation on this object after a delay, and hides and rewinds it on
 * demand. PlayAnimation always waits one second before showing anything, while StopAnimation acts
 * at once.
 */
using UnityEngine;
using System.Collections;



public class BubbleAnimatior : MonoBehaviour
{
    private IEnumerator PlayBubbleAnimation(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        GetComponent<UI2DSprite>().enabled = true;
        UI2DSpriteAnimation anim = GetComponent<UI2DSpriteAnimation>();
        // Rewinding before enabling makes every play start from the first frame.
        anim.ResetToBeginning();
        anim.enabled = true;
        anim.Play();
    }

    public void PlayAnimation()
    {
        StartCoroutine(PlayBubbleAnimation(1.0f));
    }

    public void StopAnimation()
    {
        GetComponent<UI2DSprite>().enabled = false;
        UI2DSpriteAnimation anim = GetComponent<UI2DSpriteAnimation>();
        anim.ResetToBeginning();
        anim.enabled = false;
    }
}
