/*
 * Shows the level's target colour on a UI sprite when the object wakes, and can swap that sprite
 * for the first entry of the set.
 */
using UnityEngine;

public class TargetColourSetUp : MonoBehaviour {

    public Sprite[]  TargetSet;
    public UILabel InfoLabel;
    void Awake(){
        var tileUI= this.GetComponent<UI2DSprite>();
        var targetColour= LevelDataHelper.Instance.TargetTileColour;

        // TargetSet must follow the order of the TileColour values, because the colour's integer
        // value is used as the index.
        tileUI.sprite2D=TargetSet[(int)targetColour];
        if(InfoLabel != null){
            InfoLabel.text="Paint all candy with "+ targetColour.ToString();
        }
    }

    public void ChangeToWhite(){
        var tileUI= this.GetComponent<UI2DSprite>();
        tileUI.sprite2D=TargetSet[0];
    }
}
