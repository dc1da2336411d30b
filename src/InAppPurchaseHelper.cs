/*
 * Buys one upgrade product through the Prime31 GoogleIAB plugin for Google Play billing and
 * reports outcomes as an InGameMessage on the InAppPurchaseResult event. Initalise must run first:
 * it attaches the plugin handlers once and stores the product id. UpgradeGame then starts billing
 * with the public key. Billing support triggers an inventory query for that product, and the query
 * result either reports AlreadyPurchased or starts the purchase. Purchase success or failure,
 * unsupported billing and a failed query each raise a matching message.
 */
using UnityEngine;
using Prime31;
using System.Collections.Generic;

public class InAppPurchaseHelper : Singleton<InAppPurchaseHelper>
{

    #region privateFunctions
    private const string publickey="YOUR_GOOGLE_PLAY_PUBLIC_KEY";
    /// <summary>
    /// Product id stored by Initalise; it is the only SKU this class queries and buys.
    /// </summary>
    private string UpgradeMyGame=string.Empty;

    //Events
    public event System.EventHandler<InGameMessageEventArgs> InAppPurchaseResult;

    /// <summary>
    /// Nothing is raised when no listener is attached, so a result arriving before a screen
    /// subscribes goes unseen.
    /// </summary>
    protected void OnInAppPurchaseResult(InGameMessageEventArgs args)
    {
        if (InAppPurchaseResult != null)
        {
            InAppPurchaseResult(this,args);
        }
    }
    #endregion

    #region Protected Constructor
    //Constructor
    protected InAppPurchaseHelper()
    {

    }

    #endregion

    #region Public Functions
    public void UpgradeGame()
    {
        // Only starts billing; the purchase itself follows from billingSupportedEvent once the
        // plugin answers.
        UpgradeGameAndroid();

    }
    public void RestoreAllPurchase()
    {
    }
    /// <summary>
    /// Raises a result through the same event without contacting the store.
    /// </summary>
    public void UpgradeGameTest()
    {
        UpgradeGameAndroidTest();
    }
    #endregion

    #region Initalise
    /// <summary>
    /// Static, so handlers are attached once per process, and a later Initalise call with another
    /// product id is ignored.
    /// </summary>
    private static bool IsInitalize = false;
    public void Initalise(string upgradeGameRef)
    {
        if (IsInitalize == true)
        {
            return;
        }
        IsInitalize = true;

        GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
        // Init Current Game ref..

        UpgradeMyGame = upgradeGameRef;

        InitalizeProdactData();
    }
    #endregion


    #region Opperations
    void billingSupportedEvent()
    {
        Debug.Log("billingSupportedEvent");

        // The answer arrives in queryInventorySucceededEvent or queryInventoryFailedEvent.
        string[] skus = new string[] { UpgradeMyGame };
        GoogleIAB.queryInventory(skus);

    }
    
    
    void billingNotSupportedEvent(string error)
    {
        Debug.Log("billingNotSupportedEvent: " + error);
        OnInAppPurchaseResult(new InGameMessageEventArgs(InGameMessage.BillingNotSupported));
    }
    
    // note that these purchases could be restored purchases, not necessarily new one
    void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        Debug.Log(string.Format("queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));
        Prime31.Utils.logObject(purchases);
        Prime31.Utils.logObject(skus);

        bool IsAlreadyPurchased = false;

        // Only a purchase in the Purchased state with the upgrade product id marks the game as
        // already bought.
        foreach (GooglePurchase Purchase in purchases)
        {
            if (Purchase.purchaseState == GooglePurchase.GooglePurchaseState.Purchased && Purchase.productId == UpgradeMyGame)
            {
                IsAlreadyPurchased = true;
                Debug.Log("Already Purchased ........");
            }
        }
        if (IsAlreadyPurchased)
        {
            OnInAppPurchaseResult(new InGameMessageEventArgs(InGameMessage.AlreadyPurchased));
            
        }
        else
        {
            // Nothing is owned yet, so the purchase starts here; its outcome comes back through
            // purchaseSucceededEvent or purchaseFailedEvent.
            GoogleIAB.purchaseProduct(UpgradeMyGame);
        }
    }
    
    void queryInventoryFailedEvent(string error)
    {
        Debug.Log("queryInventoryFailedEvent: " + error);
        // A failed inventory query is reported to listeners as the store being unreachable.
        OnInAppPurchaseResult(new InGameMessageEventArgs(InGameMessage.PlayStoreNotConnected));

    }
    
    /// <summary>
    /// Only logs; listeners hear of a purchase only through purchaseSucceededEvent.
    /// </summary>
    void purchaseCompleteAwaitingVerificationEvent(string purchaseData, string signature)
    {
        Debug.Log("purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature);

    }
    
    void purchaseSucceededEvent(GooglePurchase purchase)
    {
        Debug.Log("purchaseSucceededEvent: " + purchase);
        
        OnInAppPurchaseResult(new InGameMessageEventArgs(InGameMessage.PurchaseSuccessfully));
    }
    
    void purchaseFailedEvent(string error, int response)
    {

        Debug.Log("purchaseFailedEvent: " + error + ", response: " + response);
        OnInAppPurchaseResult(new InGameMessageEventArgs(InGameMessage.PurchaseFailed));
    }
    
    /// <summary>
    /// Consume results are only logged and raise no message.
    /// </summary>
    void consumePurchaseSucceededEvent(GooglePurchase purchase)
    {
        Debug.Log("consumePurchaseSucceededEvent: " + purchase);
    }
    
    void consumePurchaseFailedEvent(string error)
    {
        Debug.Log("consumePurchaseFailedEvent: " + error);
    }
    
    #endregion

    #region Prodact Opperations
    private void InitalizeProdactData()
    {
    }
    #endregion

    #region InAppPurchase Methods
    private void UpgradeGameAndroid()
    {
        GoogleIAB.init(publickey);
    }

    private void UpgradeGameAndroidTest()
    {
        int RandomResult = UnityEngine.Random.Range(0, 3);

        RandomResult = 2;

        switch (RandomResult)
        {
            case 0:
                OnInAppPurchaseResult(new InGameMessageEventArgs(InGameMessage.PurchaseFailed));
                break;
            case 1:
                OnInAppPurchaseResult(new InGameMessageEventArgs(InGameMessage.PurchaseSuccessfully));
                break;
            case 2:
                OnInAppPurchaseResult(new InGameMessageEventArgs(InGameMessage.AlreadyPurchased));
                break;
        }
    }

    #endregion
}
