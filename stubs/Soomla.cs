// Stand-in for the Soomla store plug-in (namespaces Soomla and Soomla.Store): the in-app billing
// the game reaches through StoreController. There is no billing here: every purchase answers
// unpaid and grants nothing. Only a test's own call to SoomlaStore.PayNextPurchaseForTest() can
// make the next single purchase report as paid.
using System;
using System.Collections.Generic;
using UnityEngine;

// "using Soomla;" in the game needs only the namespace, which the declaration below provides.

namespace Soomla.Store
{
    /// <summary>
    /// An item sold through the market; the game reads only its ID.
    /// </summary>
    public class PurchasableVirtualItem
    {
        public PurchasableVirtualItem(string id)
        {
            ID = id;
        }

        public string ID { get; private set; }
    }

    /// <summary>
    /// Store callbacks. Screens attach with += in OnEnable and detach with -= in OnDisable.
    /// Only SoomlaStore raises them.
    /// </summary>
    public static class StoreEvents
    {
        /// <summary>Raised when a market purchase has been paid.</summary>
        public static event Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;

        /// <summary>Raised on a store failure with its error code (never raised here).</summary>
        public static event Action<int> OnUnexpectedStoreError;

        /// <summary>
        /// Calls the OnMarketPurchase handlers. Used only for a purchase a test has marked as paid
        /// (SoomlaStore.BuyMarketItem, answered on the next frame).
        /// </summary>
        internal static void RaiseMarketPurchase(PurchasableVirtualItem item, string payload, Dictionary<string, string> extra)
        {
            Action<PurchasableVirtualItem, string, Dictionary<string, string>> handlers = OnMarketPurchase;
            if (handlers != null)
            {
                handlers(item, payload, extra);
            }
        }
    }

    /// <summary>
    /// The store itself: purchases and restore. Nothing is ever paid or restored.
    /// </summary>
    public static class SoomlaStore
    {
        /// <summary>Set only by PayNextPurchaseForTest; consumed by the next BuyMarketItem.</summary>
        private static bool payNextPurchase;

        /// <summary>
        /// Restores earlier purchases. There are none: prints and restores nothing.
        /// </summary>
        public static void RestoreTransactions()
        {
            Debug.Log("[store] restore purchases: nothing to restore");
        }

        /// <summary>
        /// Starts a purchase of productId. The answer is always "not paid": OnMarketPurchase is not
        /// raised and nothing is granted, unless a test has called PayNextPurchaseForTest just
        /// before, in which case this one purchase raises OnMarketPurchase for productId on the
        /// next frame, as the market answers after the call.
        /// </summary>
        public static void BuyMarketItem(string productId, string payload)
        {
            if (!payNextPurchase)
            {
                Debug.Log("[store] purchase of " + productId + " not paid");
                return;
            }

            payNextPurchase = false;
            Debug.Log("[store] purchase of " + productId + " paid (test)");
            // The market answers later, not inside this call: the event comes on the next frame.
            GameObject answer = new GameObject("SoomlaStorePurchase");
            UnityEngine.Object.DontDestroyOnLoad(answer);
            answer.AddComponent<MarketPurchaseAnswer>().Set(productId, payload);
        }

        /// <summary>
        /// TEST ONLY. Makes exactly the next BuyMarketItem call report its item as paid. For unit
        /// tests of the purchase handlers; the game, the player and no setting ever call this.
        /// </summary>
        public static void PayNextPurchaseForTest()
        {
            payNextPurchase = true;
        }
    }

    /// <summary>
    /// The market's later answer to one paid purchase: raises OnMarketPurchase on its first frame,
    /// then removes itself.
    /// </summary>
    internal class MarketPurchaseAnswer : MonoBehaviour
    {
        private string productId;
        private string payload;

        public void Set(string productId, string payload)
        {
            this.productId = productId;
            this.payload = payload;
        }

        void Update()
        {
            Destroy(gameObject);
            StoreEvents.RaiseMarketPurchase(new PurchasableVirtualItem(productId), payload, new Dictionary<string, string>());
        }
    }
}
