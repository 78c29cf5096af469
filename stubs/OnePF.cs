// Stand-in for OpenIAB (OnePF), the store billing plug-in. init answers that billing is supported;
// the store is unpaid, so every purchase is answered as failed. Only a test's own call to
// f_PayForTest makes it answer a purchase as succeeded, with the SKU asked for.
using System;
using System.Collections.Generic;

namespace OnePF
{
    public enum OptionsVerifyMode
    {
        VERIFY_ONLY_KNOWN,
    }

    public enum SearchStrategy
    {
        INSTALLER_THEN_BEST_FIT,
    }

    public class Options
    {
        public int checkInventoryTimeoutMs;
        public int discoveryTimeoutMs;
        public bool checkInventory;
        public OptionsVerifyMode verifyMode;
        public Dictionary<string, string> storeKeys;
        public SearchStrategy storeSearchStrategy;
    }

    public class Inventory
    {
    }

    public class Purchase
    {
        public string Sku { get; private set; }

        internal Purchase(string sku)
        {
            Sku = sku;
        }

        public override string ToString()
        {
            return "SKU:" + Sku;
        }
    }

    public static class OpenIAB_Android
    {
        public const string STORE_GOOGLE = "com.google.play";
    }

    public static class OpenIABEventManager
    {
        public static event Action billingSupportedEvent;
        public static event Action<string> billingNotSupportedEvent;
        public static event Action<Inventory> queryInventorySucceededEvent;
        public static event Action<string> queryInventoryFailedEvent;
        public static event Action<Purchase> purchaseSucceededEvent;
        public static event Action<int, string> purchaseFailedEvent;
        public static event Action<Purchase> consumePurchaseSucceededEvent;
        public static event Action<string> consumePurchaseFailedEvent;

        internal static void f_BillingSupported()
        {
            if (billingSupportedEvent != null)
                billingSupportedEvent();
        }

        internal static void f_Purchased(Purchase purchase)
        {
            if (purchaseSucceededEvent != null)
                purchaseSucceededEvent(purchase);
        }

        internal static void f_PurchaseFailed(int code, string message)
        {
            if (purchaseFailedEvent != null)
                purchaseFailedEvent(code, message);
        }

        internal static void f_Clear()
        {
            billingSupportedEvent = null;
            billingNotSupportedEvent = null;
            queryInventorySucceededEvent = null;
            queryInventoryFailedEvent = null;
            purchaseSucceededEvent = null;
            purchaseFailedEvent = null;
            consumePurchaseSucceededEvent = null;
            consumePurchaseFailedEvent = null;
        }
    }

    public static class OpenIAB
    {
        /// <summary>
        /// Each mapping asked for: the SKU, the store, the SKU in that store.
        /// </summary>
        public static List<string[]> ml_mapped = new List<string[]>();
        private static bool mv_paid;

        internal static void f_Reset()
        {
            ml_mapped.Clear();
            mv_paid = false;
            OpenIABEventManager.f_Clear();
        }

        /// <summary>
        /// For tests only: the store takes payment from now on.
        /// </summary>
        public static void f_PayForTest()
        {
            mv_paid = true;
        }

        public static void init(Options options)
        {
            // The options are ignored and billingSupportedEvent is raised before init returns,
            // whereas the plug-in answers later through the store.
            OpenIABEventManager.f_BillingSupported();
        }

        public static void mapSku(string sku, string storeName, string storeSku)
        {
            ml_mapped.Add(new string[] { sku, storeName, storeSku });
        }

        public static void purchaseProduct(string sku, string developerPayload = "")
        {
            // The developer payload is ignored, and the answer is raised before the call returns
            // rather than later from the store.
            f_Answer(sku);
        }

        public static void purchaseSubscription(string sku, string developerPayload = "")
        {
            f_Answer(sku);
        }

        private static void f_Answer(string sku)
        {
            if (mv_paid)
                OpenIABEventManager.f_Purchased(new Purchase(sku));
            else
                OpenIABEventManager.f_PurchaseFailed(6, "the store refused " + sku + ": not paid");
        }
    }
}
