// Stand-in for the Google Play billing plug-in: there is no store here, so it answers unpaid.
// purchaseProduct raises purchaseFailedEvent; queryInventory answers with the purchases owned (none)
// and one GoogleSkuInfo per id asked. Only a test's own call may set pays or owned; the game never does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GooglePurchase
{
    public string productId;
    public override string ToString() => "purchase " + productId;
}

public class GoogleSkuInfo
{
    public string productId;
    public override string ToString() => "sku " + productId;
}

public static class GoogleIABManager
{
    // Plain delegates, so that the stand-in's GoogleIAB can raise them.
    public static Action<GooglePurchase> purchaseSucceededEvent;
    public static Action<string, int> purchaseFailedEvent;
    public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
    public static Action<string> queryInventoryFailedEvent;
}

public static class GoogleIAB
{
    public static bool pays;
    public static readonly List<string> owned = new List<string>();
    /// <summary>Every call the game made, for the host to read.</summary>
    public static readonly List<string> requests = new List<string>();

    public static void init(string publicKey) => requests.Add("init");

    public static void queryInventory(string[] skus)
    {
        requests.Add("queryInventory");
        GoogleIABManager.queryInventorySucceededEvent?.Invoke(owned.Select(id => new GooglePurchase { productId = id }).ToList(),
            skus.Select(id => new GoogleSkuInfo { productId = id }).ToList());
    }

    public static void purchaseProduct(string sku)
    {
        requests.Add("purchaseProduct " + sku);
        if (!pays)
        {
            GoogleIABManager.purchaseFailedEvent?.Invoke("unpaid: no store here", 1);
            return;
        }
        owned.Add(sku);
        GoogleIABManager.purchaseSucceededEvent?.Invoke(new GooglePurchase { productId = sku });
    }
}

namespace Prime31
{
    public static class Utils
    {
        public static void logObject(object obj)
        {
            foreach (var item in (IEnumerable)obj) Debug.Log(item);
        }
    }
}
