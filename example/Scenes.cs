/*
 * Each builder that changes scene calls Application.LoadLevel first, because outside a frame the
 * load clears every object, script and timer at once and anything made earlier would be lost.
 * LevelComplete and LevelFail load nothing and build on the scene that Level made. Scripts are
 * added last, because AddComponent runs their Awake at once and the objects they look up must
 * already exist. Inspector fields set after that are seen from Start on.
 */
using UnityEngine;

/// <summary>
/// The Unity host's part of each screen: loads its scene by name, creates the named objects its
/// script finds (blank, no art) at the off-screen spots the scene keeps them in, fills the inspector
/// fields the script uses and adds the script. Frames and taps are then the caller's.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// These name the fail-reason textures; LevelFail makes one of each, and the host and tests
    /// read them in this order.
    /// </summary>
    public static readonly string[] Reasons = { "PassnotPicked", "AiTrain", "Barigate", "OutOfTime" };
    /// <summary>
    /// Index i pairs a pack texture with its buy button, and it lines up with the Storepage fields
    /// set at the end of Store.
    /// </summary>
    public static readonly string[] Packs = { "NoAds", "BoosterPack", "ProPack", "SuperPack", "MegaPack", "SuperMega" };

    /// <summary>
    /// The 128 by 64 inset makes every texture that size in pixels, placed at its viewport position
    /// times the screen size: (0.42, -1.5) on 1280 by 720 starts at (537.6, -1080), below the
    /// screen. The parent only lists the texture among its children; moving the parent does not
    /// move it.
    /// </summary>
    public static GUITexture Texture(string name, float x, float y, Transform parent = null)
    {
        var texture = new GameObject(name).AddComponent<GUITexture>();
        texture.pixelInset = new Rect(0, 0, 128, 64);
        texture.transform.position = new Vector3(x, y, 0);
        texture.transform.parent = parent;
        return texture;
    }

    static void Text(string name, float y)
    {
        new GameObject(name).AddComponent<GUIText>().transform.position = new Vector3(1.5f, y, 0);
    }

    /// <summary>The middle of a named object's screen rect, where a player taps it.</summary>
    public static Vector2 Centre(string name)
    {
        // Find takes the first object with that name, so Centre throws if none exists or it has no
        // GUITexture.
        var rect = GameObject.Find(name).guiTexture.GetScreenRect();
        return new Vector2(rect.x + rect.width / 2, rect.y + rect.height / 2);
    }

    /// <summary>The level the menu chose, with the level's own scripts.</summary>
    public static Leveltarget Level(int number)
    {
        // This is set before the level script is added, since that script's Awake copies
        // Menu.Levelnumber into currentlevel.
        Menu.Levelnumber = number;
        Application.LoadLevel("LEVEL" + number);
        new GameObject("Timer").AddComponent<TestTimer>();
        return new GameObject("Level").AddComponent<Leveltarget>();
    }

    public static Levelcomplete LevelComplete()
    {
        Texture("Bg", 0, 0);
        Texture("Footerup", 0, 1.5f);
        Texture("Footerdown", 0, -1.5f);
        Texture("Scorepopup", 0.3f, 1.5f);
        Texture("Gametext", 0.35f, 1.5f);
        var group = new GameObject("Levelgroup").transform;
        Texture("Next", 0.42f, -1.5f, group);
        Texture("Moregames", 0.6f, -1.5f, group);
        Texture("Restart", 0.3f, -1.5f, group);
        Texture("AnotherGame", 0.05f, -1.5f, group);
        Texture("Facebook", 0.9f, -1.5f, group);
        Text("Levelscore", 0.55f);
        Text("Totalscore", 0.45f);
        Text("Cash", 0.35f);
        var screen = new GameObject("Levelcomplete");
        screen.AddComponent<AudioSource>();
        var script = screen.AddComponent<Levelcomplete>();
        script.Levelgroup = group;
        return script;
    }

    public static Levelfail LevelFail()
    {
        foreach (var reason in Reasons) Texture(reason, 0.35f, -1.5f);
        Texture("Left", 0.05f, 0.05f);
        Texture("Right", 0.2f, 0.05f);
        Texture("Accel", 0.85f, 0.05f);
        Texture("Basetexture", 0, 0);
        Texture("Bg", 0, 0);
        Texture("Title", 0.3f, 1.5f);
        Texture("LevelFailFooter", 0, -1.5f);
        var screen = new GameObject("Levelfail");
        Texture("Home", 0.27f, -1.5f, screen.transform);
        Texture("MoregamesLevelFail", 0.53f, -1.5f, screen.transform);
        Texture("Restart", 0.4f, -1.5f, screen.transform);
        return screen.AddComponent<Levelfail>();
    }

    public static Storepage Store()
    {
        Application.LoadLevel("Menu");
        foreach (var name in new[] { "Footerup", "Storetitle" }) Texture(name, 0, 1.5f);
        foreach (var name in new[] { "Footerdown", "Storemoregames", "Storehome", "Noads", "Unlockalllevels", "Unlockalltrains" }) Texture(name, 0, -1.5f);
        var buys = new GUITexture[Packs.Length];
        for (int i = 0; i < Packs.Length; i++)
        {
            // Packs step 0.165 across from 0.045: the sixth starts at 0.87, which is 1113.6 px on
            // a 1280-wide screen, and ends at 1241.6.
            Texture(Packs[i], 0.045f + 0.165f * i, -1.5f);
            buys[i] = Texture(Packs[i] + "buy", 0, -1.5f);
        }
        var store = new GameObject("Store").AddComponent<Storepage>();
        store.NoaddsBuy = buys[0];
        store.BoosterPackbuy = buys[1];
        store.ProPackbuy = buys[2];
        store.SuperPackbuy = buys[3];
        store.MegaPackbuy = buys[4];
        store.SuperMegabuy = buys[5];
        return store;
    }

    public static loading Loading()
    {
        Application.LoadLevel("Loading");
        Texture("Loadingbg", 0, 0);
        var group = new GameObject("Loadinggroup").transform;
        Texture("Loadingtexat", 0, 0, group);
        Texture("Loadingtrain", 0, 0.1f, group);
        var script = new GameObject("Loading").AddComponent<loading>();
        script.Loadinggroup = group;
        return script;
    }

    public static moregamesBtn MoreGames()
    {
        Application.LoadLevel("Menu");
        return Texture("Moregames", 0.85f, 0.02f).gameObject.AddComponent<moregamesBtn>();
    }
}
