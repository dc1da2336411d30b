// Stand-in for the in-app billing plug-in (namespace Prime31), written from the game's calls. It
// answers unpaid: billing is supported while the device is online, the inventory holds no
// purchase, and a purchase fails as not paid. Each answer comes on the next frame, as the store's
// do.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
    public class GooglePurchase
    {
        public enum GooglePurchaseState
        {
            Purchased,
            Canceled,
            Refunded,
        }

        public string productId;
        public GooglePurchaseState purchaseState;
    }

    public class GoogleSkuInfo
    {
        /// <summary>
        /// Only productId is kept in this stub; the plug-in's sku info also carries title, price
        /// and description.
        /// </summary>
        public string productId;
    }

    public static class GoogleIABManager
    {
        public static event Action billingSupportedEvent;
        public static event Action<string> billingNotSupportedEvent;
        public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
        public static event Action<string> queryInventoryFailedEvent;
        public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
        public static event Action<GooglePurchase> purchaseSucceededEvent;
        public static event Action<string, int> purchaseFailedEvent;
        public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
        public static event Action<string> consumePurchaseFailedEvent;

        internal static void OnBilling(bool supported)
        {
            if (supported)
            {
                billingSupportedEvent?.Invoke();
            }
            else
            {
                billingNotSupportedEvent?.Invoke("Billing service unavailable on device");
            }
        }

        internal static void OnInventory(string[] skus)
        {
            var skuInfo = new List<GoogleSkuInfo>();
            foreach (string sku in skus)
            {
                skuInfo.Add(new GoogleSkuInfo { productId = sku });
            }
            queryInventorySucceededEvent?.Invoke(new List<GooglePurchase>(), skuInfo);
        }

        internal static void OnPurchaseFailed(string sku)
        {
            purchaseFailedEvent?.Invoke("Purchase of " + sku + " was not paid", 6);
        }
    }

    public static class GoogleIAB
    {
        /// <summary>
        /// The public key is ignored, and billing support depends only on whether the device is
        /// online.
        /// </summary>
        public static void init(string publicKey)
        {
            bool online = Application.internetReachability != NetworkReachability.NotReachable;
            Engine.Later(() => GoogleIABManager.OnBilling(online));
        }

        public static void queryInventory(string[] skus)
        {
            Engine.Later(() => GoogleIABManager.OnInventory(skus));
        }

        public static void purchaseProduct(string sku)
        {
            Engine.Later(() => GoogleIABManager.OnPurchaseFailed(sku));
        }
    }

    public static class Utils
    {
        public static void logObject(object obj)
        {
            Debug.Log(System.Text.Json.JsonSerializer.Serialize(obj, new System.Text.Json.JsonSerializerOptions { IncludeFields = true }));
        }
    }
}
