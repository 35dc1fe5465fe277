// Stand-in for the Prime31 in-app billing plugin (IAP, its product record, Utils.logObject).
// No store is reached: products are listed from the ids asked for, with no price, and every
// purchase answers not paid (didSucceed false, with an error text). Only a test may approve one
// purchase, by setting IAP.testOnlyApproveNextPurchase itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31
{
    public class IAPProduct
    {
        public string productId;
        public string price;
        public override string ToString() { return productId + " (" + price + ")"; }
    }

    public static class IAP
    {
        /// Test hook, for a test's own use only (never the game or the host): when set, the next
        /// purchase succeeds and the flag clears.
        public static bool testOnlyApproveNextPurchase;

        static bool initialized;

        public static void init(string key) { initialized = true; }

        /// Answers at once with one product per distinct id asked for (none before init).
        public static void requestProductData(string[] earlyProductIds, string[] productIds, Action<List<IAPProduct>> completion)
        {
            var products = new List<IAPProduct>();
            if (initialized)
                foreach (string id in (earlyProductIds ?? new string[0]).Concat(productIds ?? new string[0]).Distinct())
                    products.Add(new IAPProduct { productId = id, price = "N/A" });
            completion?.Invoke(products);
        }

        public static void purchaseConsumableProduct(string productId, Action<bool, string> completion) { Purchase(productId, completion); }

        public static void purchaseNonconsumableProduct(string productId, Action<bool, string> completion) { Purchase(productId, completion); }

        static void Purchase(string productId, Action<bool, string> completion)
        {
            if (testOnlyApproveNextPurchase)
            {
                testOnlyApproveNextPurchase = false;
                Console.Out.WriteLine("[Store] test purchase of " + productId + " approved");
                completion?.Invoke(true, null);
                return;
            }
            string error = "purchase of " + productId + " not completed: no store available";
            Console.Out.WriteLine("[Store] " + error);
            completion?.Invoke(false, error);
        }
    }

    public static class Utils
    {
        /// Writes the object, or each item of a list, to the log.
        public static void logObject(object obj)
        {
            if (obj is IEnumerable items && !(obj is string))
                foreach (object item in items) Debug.Log(item);
            else
                Debug.Log(obj);
        }
    }
}
