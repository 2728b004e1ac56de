/*
 * Runs an in-app store screen for Google Play billing. At startup it scales the six buy buttons,
 * parks them below the screen, finds the other store textures by object name, starts billing and
 * asks which products the player already owns. Each left click is hit-tested against the buy
 * buttons, and a hit starts a purchase of the matching product id. The billing callbacks write
 * owned items into PlayerPrefs flags, and checkLocks then dims the items already owned. Storeup
 * and Storedown slide the panel on and off the screen with iTween, and the handlers added in Start
 * are removed in OnDisable.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Store controller attached to a scene object; the store textures and billing handlers below all
/// belong to this one instance.
/// </summary>
public class Storepage : MonoBehaviour
{
    /// <summary>
    /// Set to this instance in Start, so it stays null until Start has run.
    /// </summary>
    public static Storepage mee;

    //Texture variables
    GUITexture Footerup;
    /// <summary>
    /// Private header and product textures. Start fills them with GameObject.Find, so objects with
    /// exactly these names must exist in the scene.
    /// </summary>
    GUITexture Footerdown;
    GUITexture Storetitle;
    GUITexture Noads;
    GUITexture Unlockalllevels;
    GUITexture Unlockalltrains;
    GUITexture Storemoregames;
    GUITexture Storehome;

    //Store variables
    public GUITexture NoAds;
      /// <summary>
      /// The six buy buttons are never looked up by name. They must be assigned in the Inspector
      /// before Start, which sizes them first thing.
      /// </summary>
      public GUITexture BoosterPack;
      public GUITexture ProPack;
      public GUITexture SuperPack;
      public GUITexture MegaPack;
      public GUITexture SuperMega;
      public GUITexture NoaddsBuy;
      public GUITexture BoosterPackbuy;
      public GUITexture ProPackbuy;
      public GUITexture SuperPackbuy;
      public GUITexture MegaPackbuy;
      public GUITexture SuperMegabuy;
    /// <summary>
    /// Set to false in Start and again after every purchase success or failure.
    /// </summary>
    bool onTimeclick = false;

     //Original gui texture sizes
    float buildTexPageWidth = 1280f;
	/// <summary>
	/// Reference resolution the button pixel sizes were designed for. GuiTextureSizer divides by
	/// these values to get a fraction of the real screen.
	/// </summary>
	float buildTexPageHeight = 800f;

    // Sku array passed to queryInventory to retrieve all purchase and sku details
    #pragma warning disable
    static string[] skus = new string[] {
		"com.daldalor.trainsimulator3d.noads",
		"com.daldalor.trainsimulator3d.unlockalllevels",
		"com.daldalor.trainsimulator3d.unlockalltrains",
		"com.daldalor.trainsimulator3d.300kcash",
		"com.daldalor.trainsimulator3d.650kcash"
	};
	#pragma warning restore

    /// <summary>
    /// Order matters here: the buy buttons are sized and placed before the lookups, and the billing
    /// handlers are subscribed before the inventory query so its answer is not missed.
    /// </summary>
    void Start()
    {
        //Hide the GPlus Button.
        DaldaLorAdsManager.Instance.HideGplus();

        //Texture pixel Size for the store buttons
        GuiTextureSizer(NoaddsBuy, 108f, 44f);
        // All six buttons get the same 108 by 44 design size, scaled to the current screen.
        GuiTextureSizer(BoosterPackbuy, 108f, 44f);
        GuiTextureSizer(ProPackbuy, 108f, 44f);
        GuiTextureSizer(SuperPackbuy, 108f, 44f);
        GuiTextureSizer(MegaPackbuy, 108f, 44f);
        GuiTextureSizer(SuperMegabuy, 108f, 44f);

        //Texture Location
        NoaddsBuy.transform.position = new Vector3(0.045f, -1.5f, 5);
        // GUITexture positions are viewport fractions. The x values spread the buttons across the
        // width, and y -1.5 keeps them off-screen until Storeup moves them to 0.30.
        BoosterPackbuy.transform.position = new Vector3(0.21f, -1.5f, 5);
        ProPackbuy.transform.position = new Vector3(0.378f, -1.5f, 5);
        SuperPackbuy.transform.position = new Vector3(0.540f, -1.5f, 5);
        MegaPackbuy.transform.position = new Vector3(0.705f, -1.5f, 5);
        SuperMegabuy.transform.position = new Vector3(0.868f, -1.5f, 5);
      

       // The instance is exposed here, after the buy buttons are set up but before the Find
       // lookups below.
       mee = this;

        //Find the correct object for our string.
        Footerup = GameObject.Find("Footerup").guiTexture;
        // GameObject.Find returns null for a missing name, so reading guiTexture on it would throw
        // and stop the rest of Start, including the billing setup.
        Footerdown = GameObject.Find("Footerdown").guiTexture;
        Storetitle = GameObject.Find("Storetitle").guiTexture;
        Noads = GameObject.Find("Noads").guiTexture;
        Unlockalllevels = GameObject.Find("Unlockalllevels").guiTexture;
        Unlockalltrains = GameObject.Find("Unlockalltrains").guiTexture;
        Storemoregames = GameObject.Find("Storemoregames").guiTexture;
        Storehome = GameObject.Find("Storehome").guiTexture;

        // These public fields are overwritten by the scene lookup, so any Inspector assignment for
        // them is replaced.
        NoAds = GameObject.Find("NoAds").guiTexture;
        BoosterPack = GameObject.Find("BoosterPack").guiTexture;
        ProPack = GameObject.Find("ProPack").guiTexture;
        SuperPack = GameObject.Find("SuperPack").guiTexture;
        MegaPack = GameObject.Find("MegaPack").guiTexture;
        SuperMega = GameObject.Find("SuperMega").guiTexture;

        //Play Android inapp services
        string key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";

        //Initialize GoogleIAB
        GoogleIAB.init(key);
        //Setup event listerers.
        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
        // Each event gets a matching removal in OnDisable. Adding them twice would run every
        // handler twice.
        GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        onTimeclick = false;
        // Asks for owned products at every startup. queryInventorySucceededEvent then restores
        // earlier purchases into PlayerPrefs, even on a fresh install.
        GoogleIAB.queryInventory(skus);
    }

/// <summary>
/// Polls once per frame and reacts only on the frame the primary button goes down, not while it is
/// held.
/// </summary>
void Update()
	{
		//If there has been a mouse click. Where is the click?
		if (Input.GetMouseButtonDown(0))
		{
			// Input.mousePosition is in pixels with the origin at the bottom left, the same space
			// GetScreenRect returns, so no conversion is needed.
			Clickcontrol(Input.mousePosition);
		}


	}

/// <summary>
/// Button order maps to allSkus indexes 0 to 5. Each rectangle is checked on its own, so the click
/// is compared with all six buttons.
/// </summary>
void Clickcontrol(Vector2 pos)
	{
		//Buy No AdsButton
		//If the bounds of NoAdsButton are inside the click position do this if statement
		if (NoaddsBuy.guiTexture.GetScreenRect().Contains(pos)) {
			// Starts an asynchronous purchase. The result arrives later through
			// purchaseSucceededEvent or purchaseFailedEvent, not here.
			GoogleIAB.purchaseProduct (DaldaLorInApps.Instance.allSkus [0]);
			Debug.Log ("no adds");
		}

  //Buy BoosterPackbuy Button
if (BoosterPackbuy.guiTexture.GetScreenRect().Contains(pos)) {
        // BoosterPackbuy buys the product at allSkus index 1.
        GoogleIAB.purchaseProduct (DaldaLorInApps.Instance.allSkus [1]);
        Debug.Log ("booster pack");
}

//Buy ProPackbuy Button
if (ProPackbuy.guiTexture.GetScreenRect().Contains(pos)) {
        // ProPackbuy buys the product at allSkus index 2.
        GoogleIAB.purchaseProduct (DaldaLorInApps.Instance.allSkus [2]);
        Debug.Log ("pro pack");
}

//Buy SuperPackbuy Button
if (SuperPackbuy.guiTexture.GetScreenRect().Contains(pos)) {
        // SuperPackbuy buys the product at allSkus index 3.
        GoogleIAB.purchaseProduct (DaldaLorInApps.Instance.allSkus [3]);
        Debug.Log ("super pack");
}

//Buy MegaPackbuy Button
if (MegaPackbuy.guiTexture.GetScreenRect().Contains(pos)) {
        // MegaPackbuy buys the product at allSkus index 4.
        GoogleIAB.purchaseProduct (DaldaLorInApps.Instance.allSkus [4]);
        Debug.Log ("mega pack");
}

//Buy SuperMegabuy Button
if (SuperMegabuy.guiTexture.GetScreenRect().Contains(pos)) {
        // SuperMegabuy buys the product at allSkus index 5.
        GoogleIAB.purchaseProduct (DaldaLorInApps.Instance.allSkus [5]);
        Debug.Log ("super mega pack");
}


      }

//***********************THIS RUNS WHEN THE STORE IS DISABLED

void OnDisable()
	{
		// Remove all event handlers
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		// Removes exactly the four handlers that Start added, so a disabled store gets no billing
		// callbacks.
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
	}

/// <summary>
/// Reads the PlayerPrefs flags that the purchase and inventory handlers write, and fades each owned
/// item's texture to alpha 0.1 after a 0.25 s delay.
/// </summary>
void checkLocks()
    {
    // GetString returns an empty string for a missing key, so an item that was never bought stays
    // fully visible.
    if (PlayerPrefs.GetString(gameEnum.NoAds) == "true")
        {
           //while playing dont have the object
            iTween.FadeTo(Noads.gameObject, iTween.Hash("alpha", 0.1, "time", 0.25, "delay", 0.25));
        }
        // The threshold of 11 matches the value written when all levels are bought. GetInt gives 0
        // when the key is absent.
        if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 11)
        {
           //while playing dont have the object
           iTween.FadeTo(Unlockalllevels.gameObject, iTween.Hash("alpha", 0.1, "time", 0.25, "delay", 0.25));
        }
        // The all-trains item is dimmed only when every one of the five train flags is "true".
        if (PlayerPrefs.GetString(gameEnum.Train2unlocked) == "true" &&
 PlayerPrefs.GetString(gameEnum.Train3unlocked) == "true" && PlayerPrefs.GetString(gameEnum.Train4unlocked) == "true" && PlayerPrefs.GetString(gameEnum.Train5unlocked) == "true" && PlayerPrefs.GetString(gameEnum.Train6unlocked) == "true" )
        {
           //while playing dont have the object train
            iTween.FadeTo(Unlockalltrains.gameObject, iTween.Hash("alpha", 0.1, "time", 0.25, "delay", 0.25));
        }
    }

/// <summary>
/// Maps the purchased product id to its PlayerPrefs unlock. Other ids, such as the cash products,
/// change no flag here, but checkLocks still runs.
/// </summary>
void purchaseSucceededEvent(GooglePurchase purchase)
    {
        onTimeclick = false;
        // These literals must match the entries in skus exactly. Any other id falls through all
        // three checks.
        if (purchase.productId == "com.daldalor.trainsimulator3d.noads")
        {
        PlayerPrefs.SetString(gameEnum.NoAds, "true");
        }
        if (purchase.productId == "com.daldalor.trainsimulator3d.unlockalllevels")
        {
            // Writes 11, the same value checkLocks tests with >= 11.
            PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 11);
        }
        if (purchase.productId == "com.daldalor.trainsimulator3d.unlockalltrains")
        {
           // Buying all trains writes all five flags, which is what checkLocks needs before it
           // dims that item.
           PlayerPrefs.SetString(gameEnum.Train2unlocked, "true");
           PlayerPrefs.SetString(gameEnum.Train3unlocked, "true");
           PlayerPrefs.SetString(gameEnum.Train4unlocked, "true");
           PlayerPrefs.SetString(gameEnum.Train5unlocked, "true");
           PlayerPrefs.SetString(gameEnum.Train6unlocked, "true");
        }
        checkLocks();
    }

/// <summary>
/// On any failure the inventory is queried again, so the PlayerPrefs flags are rebuilt from the
/// store's record of owned products.
/// </summary>
void purchaseFailedEvent(string error, int err)
    {
        onTimeclick = false;
        GoogleIAB.queryInventory(skus);
    }

/// <summary>
/// An inventory failure is ignored, so the flags keep their stored values and checkLocks is not
/// called.
/// </summary>
void queryInventoryFailedEvent(string error)
    {
    }

/// <summary>
/// The skus parameter hides the static array of the same name. Inside this method it is the list of
/// sku details returned by the query.
/// </summary>
void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        Debug.Log(string.Format("queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));
        // Logs the full purchase and sku lists for debugging.
        Prime31.Utils.logObject(purchases);
        Prime31.Utils.logObject(skus);
        // Applies the same id-to-flag rules as purchaseSucceededEvent to every owned purchase. The
        // writes are idempotent, so one purchase reported again sets the same values.
        foreach (GooglePurchase purchase in purchases)
        {
            if (purchase.productId == "com.daldalor.trainsimulator3d.noads")
            {
            PlayerPrefs.SetString(gameEnum.NoAds, "true");
            }
            if (purchase.productId == "com.daldalor.trainsimulator3d.unlockalllevels")
            {
               PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 11);
            }
            if (purchase.productId == "com.daldalor.trainsimulator3d.unlockalltrains")
            {
               PlayerPrefs.SetString(gameEnum.Train2unlocked, "true");
               PlayerPrefs.SetString(gameEnum.Train3unlocked, "true");
               PlayerPrefs.SetString(gameEnum.Train4unlocked, "true");
               PlayerPrefs.SetString(gameEnum.Train5unlocked, "true");
               PlayerPrefs.SetString(gameEnum.Train6unlocked, "true");
            }
        }
        // Refreshes the dimming once after all purchases are applied.
        checkLocks();
    }

//*******************TWEENING*******************************

public void Storeup()
    {
        //Store panel transition.
        iTween.MoveTo(Footerup.gameObject, iTween.Hash("y", 0.88, "time", 0.5, "delay", 1.25, "easetype", "easeOutExpo"));
        // After a 1.25 s delay the footers and title arrive over 0.5 s. The more-games and home
        // buttons follow 0.1 s later at 1.35 s, and the product art rises to y 0.38 with its buy
        // buttons at 0.30 below it.
        iTween.MoveTo(Footerdown.gameObject, iTween.Hash("y", 0, "time", 0.5, "delay", 1.25, "easetype", "easeOutExpo"));
        iTween.MoveTo(Storetitle.gameObject, iTween.Hash("y", 0.92, "time", 0.5, "delay", 1.25, "easetype", "easeOutExpo"));
        iTween.MoveTo(Storemoregames.gameObject, iTween.Hash("y", 0.025, "time", 0.5, "delay", 1.35, "easetype", "easeOutExpo"));
        iTween.MoveTo(Storehome.gameObject, iTween.Hash("y", 0.025, "time", 0.5, "delay", 1.35, "easetype", "easeOutExpo"));
        iTween.MoveTo(NoAds.gameObject, iTween.Hash("y", 0.38, "time", 0.5, "delay", 1.25, "easetype", "easeOutExpo"));
        iTween.MoveTo(BoosterPack.gameObject, iTween.Hash("y", 0.38, "time", 0.5, "delay", 1.25, "easetype", "easeOutExpo"));
        iTween.MoveTo(ProPack.gameObject, iTween.Hash("y", 0.38, "time", 0.5, "delay", 1.25, "easetype", "easeOutExpo"));
        iTween.MoveTo(SuperPack.gameObject, iTween.Hash("y", 0.38, "time", 0.5, "delay", 1.25, "easetype", "easeOutExpo"));
        iTween.MoveTo(MegaPack.gameObject, iTween.Hash("y", 0.38, "time", 0.5, "delay", 1.25, "easetype", "easeOutExpo"));
        iTween.MoveTo(SuperMega.gameObject, iTween.Hash("y", 0.38, "time", 0.5, "delay", 1.25, "easetype", "easeOutExpo"));
        iTween.MoveTo(NoaddsBuy.gameObject, iTween.Hash("y", 0.30, "time", 0.5, "delay", 1.25, "easetype", "easeOutExpo"));
        iTween.MoveTo(BoosterPackbuy.gameObject, iTween.Hash("y", 0.30, "time", 0.5, "delay", 1.25, "easetype", "easeOutExpo"));
        iTween.MoveTo(ProPackbuy.gameObject, iTween.Hash("y", 0.30, "time", 0.5, "delay", 1.25, "easetype", "easeOutExpo"));
        iTween.MoveTo(SuperPackbuy.gameObject, iTween.Hash("y", 0.30, "time", 0.5, "delay", 1.25, "easetype", "easeOutExpo"));
        iTween.MoveTo(MegaPackbuy.gameObject, iTween.Hash("y", 0.30, "time", 0.5, "delay", 1.25, "easetype", "easeOutExpo"));
        iTween.MoveTo(SuperMegabuy.gameObject, iTween.Hash("y", 0.30, "time", 0.5, "delay", 1.25, "easetype", "easeOutExpo"));
    }
    /// <summary>
    /// The header elements leave after only 0.25 s with an ease-in. The product textures use the
    /// same 0.5 s timing and 1.25 s delay as Storeup, so they leave a full second later.
    /// </summary>
    public void Storedown()
    {
        //Backpanel transition
        iTween.MoveTo(Footerup.gameObject, iTween.Hash("y", 1.5, "time", 0.25, "delay", 0.25, "easetype", "easeInExpo"));
        // Top items exit upward to 1.5 and bottom items downward to -1.5, both outside the 0 to 1
        // viewport range.
        iTween.MoveTo(Footerdown.gameObject, iTween.Hash("y", -1.5, "time", 0.25f, "delay", 0.25, "easetype", "easeInExpo"));
        iTween.MoveTo(Storetitle.gameObject, iTween.Hash("y", 1.5, "time", 0.25f, "delay", 0.25, "easetype", "easeInExpo"));
        iTween.MoveTo(Storemoregames.gameObject, iTween.Hash("y", -1.5, "time", 0.25, "delay", 0.25, "easetype", "easeInExpo"));
        iTween.MoveTo(Storehome.gameObject, iTween.Hash("y", -1.5, "time", 0.25, "delay", 0.25, "easetype", "easeInExpo"));
        iTween.MoveTo(NoAds.gameObject, iTween.Hash("y", -1.5, "time", 0.5, "delay", 1.25, "easetype", "easeOutExpo"));
        iTween.MoveTo(BoosterPack.gameObject, iTween.Hash("y", -1.5, "time", 0.5, "delay", 1.25, "easetype", "easeOutExpo"));
        iTween.MoveTo(ProPack.gameObject, iTween.Hash("y", -1.5, "time", 0.5, "delay", 1.25, "easetype", "easeOutExpo"));
        iTween.MoveTo(SuperPack.gameObject, iTween.Hash("y", -1.5, "time", 0.5, "delay", 1.25, "easetype", "easeOutExpo"));
        iTween.MoveTo(MegaPack.gameObject, iTween.Hash("y", -1.5, "time", 0.5, "delay", 1.25, "easetype", "easeOutExpo"));
        iTween.MoveTo(SuperMega.gameObject, iTween.Hash("y", -1.5, "time", 0.5, "delay", 1.25, "easetype", "easeOutExpo"));
        iTween.MoveTo(NoaddsBuy.gameObject, iTween.Hash("y", -1.5, "time", 0.5, "delay", 1.25, "easetype", "easeOutExpo"));
        iTween.MoveTo(BoosterPackbuy.gameObject, iTween.Hash("y", -1.5, "time", 0.5, "delay", 1.25, "easetype", "easeOutExpo"));
        iTween.MoveTo(ProPackbuy.gameObject, iTween.Hash("y", -1.5, "time", 0.5, "delay", 1.25, "easetype", "easeOutExpo"));
        iTween.MoveTo(SuperPackbuy.gameObject, iTween.Hash("y", -1.5, "time", 0.5, "delay", 1.25, "easetype", "easeOutExpo"));
        iTween.MoveTo(MegaPackbuy.gameObject, iTween.Hash("y", -1.5, "time", 0.5, "delay", 1.25, "easetype", "easeOutExpo"));
        iTween.MoveTo(SuperMegabuy.gameObject, iTween.Hash("y", -1.5, "time", 0.5, "delay", 1.25, "easetype", "easeOutExpo"));
    }



    /// <summary>
    /// Scales a size designed at 1280 by 800 to the current screen by setting pixelInset width and
    /// height; the inset origin stays at 0,0.
    /// </summary>
    void GuiTextureSizer(GUITexture texture, float textureWidth, float textureHeight)
	{
		// Example: on a 1920 by 1200 screen, a 108 by 44 button becomes 1920 × 108/1280 = 162 px
		// wide and 1200 × 44/800 = 66 px tall.
		texture.pixelInset = new Rect(0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
	}
}
