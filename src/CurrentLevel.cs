/*
 * Draws GameData's current level as two digit sprites, in Start and again on Refresh. For level
 * 28, DualDigit gets DigitSprites[2] and SingleDigit gets DigitSprites[8], so the level must lie
 * between 0 and 99.
 */
using UnityEngine;

public class CurrentLevel : MonoBehaviour
{
    public UI2DSprite SingleDigit;
    public UI2DSprite DualDigit;

    public Sprite[] DigitSprites;
    
	void Start ()
	{
	    int level = Singleton<GameData>.Instance.CurrentLevel;
        DualDigit.sprite2D = DigitSprites[level / 10];
        SingleDigit.sprite2D = DigitSprites[level%10];
	}

    public void Refresh()
    {
        int level = Singleton<GameData>.Instance.CurrentLevel;
        DualDigit.sprite2D = DigitSprites[level / 10];
        SingleDigit.sprite2D = DigitSprites[level % 10];
    }
}
