/*
 * Shows the level-complete screen: on Start it marks the level as completed in PlayerPrefs, scales
 * and animates the GUI textures into place, shows the level score, adds it to saved money and may
 * unlock the next level. Two delayed calls follow, an ad check after 0.92 s and Submit after 2 s.
 * Update then turns each mouse press into a button hit test in clickcontrol, which loads the menu,
 * restarts the level, opens the store or shares.
 */
using UnityEngine;
using System;

public class Levelcomplete: MonoBehaviour
{  
    public Transform Levelgroup;
    GameObject Levelscore;

    GameObject Totalscore;

    GameObject Cash;

    void Start()
    {
        DaldaLorAdsManager.Instance.HideGplus();
        // Levelfail.Start reads isLevelCompleted and skips its whole fail screen when it is
        // "true", so these two keys must be written before that check runs.
        PlayerPrefs.SetString("isLevelCompleted", "true");
        PlayerPrefs.SetString("isLevelFailed", "false");
        if (PlayerPrefs.GetString("isLevelCompleted") == "true" && PlayerPrefs.GetString("isLevelFailed") == "false")
        {

            GetComponent<AudioSource>().Play();
            Levelscore = GameObject.Find("Levelscore");
            Totalscore = GameObject.Find("Totalscore");
            Cash = GameObject.Find("Cash");
            foreach (Transform child in Levelgroup)
            {
                // buttoncalculations gets this child's inset size and a 1280x720 reference, and
                // the next line then reads Guitexscale.ydashval and zval. The call has to come
                // first.
                Guitexscale.buttoncalculations(child.guiTexture.pixelInset.width, child.guiTexture.pixelInset.height, 1280, 720); 
                // Width and height both divide Screen.width, so each texture scales with screen
                // width only.
                child.guiTexture.pixelInset = new Rect(0, 0, Screen.width / Guitexscale.ydashval, Screen.width / Guitexscale.zval);
            }
            // The delays stagger the entrance: background, footers, score and text from 0.1 to
            // 0.15 s, lower buttons at 0.35 s, Next last at 0.45 s.
            iTween.FadeTo(GameObject.Find("Bg").gameObject, iTween.Hash("alpha", 0.5, "time", 0.1f, "delay", 0.1, "easetype", iTween.EaseType.easeInExpo));
            iTween.MoveTo(GameObject.Find("Footerup").gameObject, iTween.Hash("y", 0.88, "time", 0.1, "delay", 0.1, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo(GameObject.Find("Footerdown").gameObject, iTween.Hash("y", 0, "time", 0.1, "delay", 0.1, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo(GameObject.Find("Next").gameObject, iTween.Hash("y", 0.24, "time", 0.1, "delay", 0.45, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo(GameObject.Find("Moregames").gameObject, iTween.Hash("y", 0.023, "time", 0.1, "delay", 0.35, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo(GameObject.Find("Restart").gameObject, iTween.Hash("y", 0.023, "time", 0.1, "delay", 0.35, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo(GameObject.Find("AnotherGame").gameObject, iTween.Hash("y", 0.5, "time", 0.1, "delay", 0.35, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo(GameObject.Find("Scorepopup").gameObject, iTween.Hash("y", 0.345, "time", 0.1, "delay", 0.15, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo(GameObject.Find("Gametext").gameObject, iTween.Hash("y", 0.31, "time", 0.1, "delay", 0.15, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo(GameObject.Find("Facebook").gameObject, iTween.Hash("y", 0.023, "time", 0.1, "delay", 0.15, "easetype", iTween.EaseType.easeOutExpo));

            GameObject.Find("Bg").guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
            iTween.MoveTo(Levelscore, iTween.Hash("x", 0.849, "time", 0.1, "delay", 0.1, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo(Totalscore, iTween.Hash("x", 0.83, "time", 0.1, "delay", 0.1, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo(Cash, iTween.Hash("x", 0.85, "time", 0.1, "delay", 0.1, "easetype", iTween.EaseType.easeOutExpo));
            // Integer division sets the font size. A 1920-pixel-wide screen gives 1920 / 50 = 38.
            Levelscore.guiText.fontSize = Screen.width / 50;
            Totalscore.guiText.fontSize = Screen.width / 50;
            Cash.guiText.fontSize = Screen.width / 50;
            Levelscore.guiText.text = "" + Leveltarget.mee.Levelscore;

            // Unlocks only when the finished level equals the saved unlock count. With 3 unlocked,
            // finishing level 3 stores 4, while replaying level 2 leaves it at 3.
            if (Leveltarget.currentlevel == PlayerPrefs.GetInt(gameEnum.LevelsUnlocked))
            {
                PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) + 1);
            }
            float earned = 0;
            if (Leveltarget.mee.Finishedtime > Leveltarget.mee.Timeseconds / 2)
            {
                earned = Leveltarget.mee.Levelscore;
            }
            else
            {
                earned = Leveltarget.mee.Levelscore;
            }
            Totalscore.guiText.text = "" + earned;
            // earned is turned to text and parsed as an int, so its text must be a whole number. A
            // score of 250 adds 250 to the saved money.
            PlayerPrefs.SetInt(gameEnum.Money, PlayerPrefs.GetInt(gameEnum.Money) + int.Parse(earned.ToString()));
            Cash.guiText.text = "" + PlayerPrefs.GetInt(gameEnum.Money);
        }

        // Both calls are timed, so they fire after the entrance tweens have started.
        Invoke("Showad", 0.92f);
        Invoke("Submit",2);
    }
    void Submit()
    {
    }
    void Showad()
    {
        print(" add in Level complete");
		// The ad shows only when NoAds is not "true" and at least 60 on TestTimer.time1 has
		// passed. Showing it resets that timer, so the next ad waits another 60.
		if(PlayerPrefs.GetString("NoAds") != "true" && TestTimer.time1 >= 60)
		{
            DaldaLorAdsManager.Instance.ShowAppodeal();
            TestTimer.instance.ResetTimer();
		}
		DaldaLorAdsManager.Instance.HideGplus();
    }
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            clickcontrol(Input.mousePosition);
        }
    }
    /// <summary>
    /// Each button is tested on its own against the press position, so a point inside two
    /// overlapping rects triggers both actions.
    /// </summary>
    void clickcontrol(Vector2 pos)
    {

        if (GameObject.Find("Next").guiTexture.GetScreenRect().Contains(pos))
        {
            // Level 10 sends false to Menu.islevelcomplete and every other level sends true.
            if (Leveltarget.currentlevel != 10)
            {
                Menu.islevelcomplete = true;

            }
            else
            {
                Menu.islevelcomplete = false;
            }
            Application.LoadLevel("Menu");
        }
        if (GameObject.Find("Restart").guiTexture.GetScreenRect().Contains(pos))
        {
            PickUpCharMove.Char3RechdBool = true;

            Camcheck.LeftisSideView = false;
            // The scene name is built from the level number, e.g. level 4 loads "LEVEL4".
            Application.LoadLevel("LEVEL" + Leveltarget.currentlevel);
        }
        if (GameObject.Find("AnotherGame").guiTexture.GetScreenRect().Contains(pos))
        {
            Application.OpenURL("market://details?id=com.daldalor.trainsimulator");
            Debug.Log("Clicked On The Another Game Button");
        }
        // This button uses HitTest on the texture instead of comparing with GetScreenRect.
        if (GameObject.Find("Facebook").guiTexture.HitTest(pos))
        {
            print("share happenned1");
            DaldaLorAdsManager.Instance.Share();
            print("share happenned");
        }
    }
}
