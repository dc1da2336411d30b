/*
 * On scene load, initialises GameData and records the build's GameVersion. Paid builds are granted
 * the Upgrade inventory, and the free iOS build starts in-app purchases with InAppID.
 */
using UnityEngine;

public class GameVersionController : MonoBehaviour
{
    public GameVersion GameVersion;
    public string  InAppID = string.Empty;

    public void Awake()
    {
        Singleton<GameData>.Instance.Initalise();
        Singleton<GameData>.Instance.CurrentGameVersion = GameVersion;
        if (GameVersion == GameVersion.iOS_Paid || GameVersion == GameVersion.And_Paid)
            Singleton<GameData>.Instance.SetInventry(InventryType.Upgrade, DataBool.True);
		
		if (GameVersion == GameVersion.iOS_Free)
			Singleton<InAppPurchaseHelper>.Instance.Initalise(InAppID);
    }
}
