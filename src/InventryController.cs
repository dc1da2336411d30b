/*
 * Shows the inventory screen with one prebuilt option group active. The group is chosen by which
 * of the FBLike and GameReview inventories GameData already holds. DisableAll hides all fifteen
 * groups first, so each Show method leaves exactly one group visible before the base show runs.
 */
using UnityEngine;

public class InventryController : ScreenHelper
{
    [Header("iOS")]

    public GameObject Upgrade_Only;
    public GameObject Upgrade_FB;
    public GameObject Upgrade_Review;
    public GameObject Upgrade_Add;

    public GameObject Upgrade_FB_Review;
    public GameObject Upgrade_FB_Add;
    public GameObject Upgrade_Review_Add;
    public GameObject Upgrade_FB_Review_Add;

    [Header("Android")]

    public GameObject Add_Only;
    public GameObject Add_FB;
    public GameObject Add_Review;
    public GameObject Add_FB_Review;

    [Header("Android UnLock")]
   
    public GameObject FB_Only;
    public GameObject Review_Only;
    public GameObject Self_Claim;

    private void DisableAll()
    {
        Upgrade_Only.SetActive(false);
        Upgrade_FB.SetActive(false);
        Upgrade_Review.SetActive(false);
        Upgrade_Add.SetActive(false);
        Upgrade_FB_Review.SetActive(false);
        Upgrade_FB_Add.SetActive(false);
        Upgrade_Review_Add.SetActive(false);
        Upgrade_FB_Review_Add.SetActive(false);

        Add_Only.SetActive(false);
        Add_FB.SetActive(false);
        Add_Review.SetActive(false);
        Add_FB_Review.SetActive(false);

        FB_Only.SetActive(false);
        Review_Only.SetActive(false);
        Self_Claim.SetActive(false);
    }

    /// <summary>
    /// Offers ads plus whichever of share and review is not yet claimed. Both claimed gives
    /// Add_Only, FBLike alone gives Add_Review, GameReview alone gives Add_FB, and neither gives
    /// Add_FB_Review.
    /// </summary>
    public void ShowLevelSelectionInventry()
    {
        DisableAll();

        if (Singleton<GameData>.Instance.IsInventry (InventryType.FBLike) && Singleton<GameData>.Instance.IsInventry (InventryType.GameReview)) {
			Add_Only.SetActive(true);
			
		} else if(Singleton<GameData>.Instance.IsInventry (InventryType.FBLike)) {
			Add_Review.SetActive(true);
			
		}else if(Singleton<GameData>.Instance.IsInventry (InventryType.GameReview)){
			Add_FB.SetActive(true);
		}else {
			Add_FB_Review.SetActive(true);
		}

		Show();
    }

    /// <summary>
    /// Both claimed gives Self_Claim, and GameReview alone gives FB_Only. Neither claimed, or
    /// FBLike alone, gives Review_Only.
    /// </summary>
    public void ShowUnLockInventry()
    {
        DisableAll();

		if (Singleton<GameData>.Instance.IsInventry (InventryType.FBLike) && Singleton<GameData>.Instance.IsInventry (InventryType.GameReview)) {
			Self_Claim.SetActive(true);
			
		} else if(Singleton<GameData>.Instance.IsInventry (InventryType.GameReview)) {
			FB_Only.SetActive(true);
			
		}else {
			Review_Only.SetActive(true);
		}

        Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

}
