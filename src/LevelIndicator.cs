/*
 * Serializable bundle of the parts one level button uses. LevelButton.Initalize fills the hidden
 * fields. ButtonIndex is the slot position, and IsLockedButton makes Refresh read the level from
 * that slot.
 */
using UnityEngine;


[System.Serializable]
public class LevelIndicator
{
    [SerializeField] public bool IsLockedButton;
    [SerializeField] public int ButtonIndex;
    [SerializeField][HideInInspector] public UIButton CurrentButton;
    [SerializeField][HideInInspector] public ButtonHelper ButtonHelper;
    [SerializeField] [HideInInspector] public TweenScale Tween;
    [SerializeField] public UI2DSprite Icon;
    [SerializeField] public UI2DSprite SingleDigit;
    [SerializeField] public UI2DSprite DualDigit;
    [SerializeField] public BubbleAnimatior BubbleAnimatior;
}
