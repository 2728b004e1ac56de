/*
 * Shows the level-failed screen when the completed flag in PlayerPrefs is not "true". Start saves
 * the failed flag, pushes the driving controls away and scales the child GUI textures. It then
 * turns on one reason texture for the failure from static flags in frontcheck and crashcheck, and
 * tweens the panel in. An ad request follows after 0.92 s. Update passes each mouse press to
 * clickcontrol, which goes home, restarts the current scene or opens the store.
 */
using UnityEngine;
public class Levelfail : MonoBehaviour
{

    public GUITexture NotpickedPassTex;
    public GUITexture HitsTheAitrnTex;
    public GUITexture HitsTheBarigateTex;
    public GUITexture OutOfTimeTex;
    void Start()
    {     
              // These lookups replace whatever was set on the public fields in the Inspector, so
              // the scene objects must use these exact names.
              NotpickedPassTex = GameObject.Find("PassnotPicked").guiTexture;
        HitsTheAitrnTex = GameObject.Find("AiTrain").guiTexture;
        HitsTheBarigateTex = GameObject.Find("Barigate").guiTexture;
        OutOfTimeTex = GameObject.Find("OutOfTime").guiTexture;
        Debug.Log("aitrain is" + crashcheck.HitsTheAiTrnBool);
        Debug.Log("barigate is" + crashcheck.HitsTheBarigateBool);
        Debug.Log("Not pickedup pass bool" + frontcheck.NotPickedPassBool);
        // If the complete screen has already stored "true", nothing here runs: no fail panel, no
        // tweens and no ad.
        if (PlayerPrefs.GetString("isLevelCompleted") != "true")
        {
            PlayerPrefs.SetString("isLevelFailed", "true");
            // x = 10 puts these controls far outside the 0–1 viewport range that GUI elements use,
            // which hides them without disabling them.
            GameObject.Find("Left").transform.position = new Vector3(10, 0, 0);
            GameObject.Find("Accel").transform.position = new Vector3(10, 0, 0);
            GameObject.Find("Right").transform.position = new Vector3(10, 0, 0);
            GameObject.Find("Basetexture").transform.position = new Vector3(10, 0, 0);
            foreach (Transform child in transform)
            {
                // As on the complete screen, buttoncalculations must run before ydashval and zval
                // are read for this child.
                Guitexscale.buttoncalculations(child.guiTexture.pixelInset.width, child.guiTexture.pixelInset.height, 1280, 720);
                child.guiTexture.pixelInset = new Rect(0, 0, Screen.width / Guitexscale.ydashval, Screen.width / Guitexscale.zval);
            }

            // The checks run in priority order: passengers not picked, then AI train, then barrier
            // or side hit, else out of time. If both NotPickedPassBool and HitsTheAiTrnBool are
            // set, only the passenger message shows. Each branch enables exactly one of the four
            // textures.
            if (frontcheck.NotPickedPassBool)
            {
                NotpickedPassTex.enabled = true;
                HitsTheAitrnTex.enabled = false;
                HitsTheBarigateTex.enabled = false;
                OutOfTimeTex.enabled = false;

                Debug.Log("Display the level failed due to the passengers are not picked up");
            }
            else if (crashcheck.HitsTheAiTrnBool)
            {
                NotpickedPassTex.enabled = false;
                HitsTheAitrnTex.enabled = true;
                HitsTheBarigateTex.enabled = false;
                OutOfTimeTex.enabled = false;

                Debug.Log("Display the level failed due to the hits the ai train ");
            }

            else if (crashcheck.HitsTheBarigateBool || crashcheck.SideHitBool)
            {
                NotpickedPassTex.enabled = false;
                HitsTheAitrnTex.enabled = false;
                HitsTheBarigateTex.enabled = true;
                OutOfTimeTex.enabled = false;

                Debug.Log("Display the level failed due to the hits the Barigate");
            }
            else
            {
                NotpickedPassTex.enabled = false;
                HitsTheAitrnTex.enabled = false;
                HitsTheBarigateTex.enabled = false;
                OutOfTimeTex.enabled = true;
                Debug.Log("Display the level failed due to out of time");

            }

            GameObject.Find("Bg").guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
            iTween.MoveTo(GameObject.Find("Title").gameObject, iTween.Hash("y", 0.85, "z", 12, "time", 0.1f, "delay", 0.1, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo(GameObject.Find("Home").gameObject, iTween.Hash("x", 0.27, "y", 0.02, "time", 0.1f, "delay", 0.45, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo(GameObject.Find("MoregamesLevelFail").gameObject, iTween.Hash("x", 0.53, "y", 0.02, "time", 0.1f, "delay", 0.45, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo(GameObject.Find("Restart").gameObject, iTween.Hash("x", 0.4, "y", 0.17, "z", 25, "time", 0.1f, "delay", 0.45, "easetype", iTween.EaseType.easeOutExpo));
            iTween.FadeTo(GameObject.Find("Bg").gameObject, iTween.Hash("z", 11, "alpha", 0.5, "time", 0.1f, "delay", 0.12, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo(GameObject.Find("LevelFailFooter").gameObject, iTween.Hash("y", 0, "z", 12, "time", 0.1f, "delay", 0.15, "easetype", iTween.EaseType.easeOutExpo));

            // All four reason textures tween to the same spot, but only the one enabled above is
            // drawn.
            iTween.MoveTo(NotpickedPassTex.gameObject, iTween.Hash("y", 0.23, "time", 0.1f, "delay", 0.17, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo(HitsTheAitrnTex.gameObject, iTween.Hash("y", 0.23, "time", 0.1f, "delay", 0.17, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo(HitsTheBarigateTex.gameObject, iTween.Hash("y", 0.23, "time", 0.1f, "delay", 0.17, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo(OutOfTimeTex.gameObject, iTween.Hash("y", 0.23, "time", 0.1f, "delay", 0.17, "easetype", iTween.EaseType.easeOutExpo));
            Invoke("Showad", 0.92f);
        }
    }
    void Showad()
    {
        // Unlike the complete screen, this passes GameState.LEVEL_FAIL to ShowAd, with no NoAds or
        // timer check here.
        DaldaLorAdsManager.Instance.ShowAd(GameState.LEVEL_FAIL);
        print(" add in Level Fail");
    }
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            clickcontrol(Input.mousePosition);
        }
    }
    void clickcontrol(Vector2 pos)
    {
        // Each button first hides the Gplus element through the ads manager, then leaves the
        // screen.
        if (GameObject.Find("Home").guiTexture.GetScreenRect().Contains(pos))
        {
            DaldaLorAdsManager.Instance.HideGplus();
            Application.LoadLevel("Menu");
        }
        if (GameObject.Find("Restart").guiTexture.GetScreenRect().Contains(pos))
        {
            DaldaLorAdsManager.Instance.HideGplus();
            // Reloading by loadedLevelName restarts whichever level scene failed, with no need to
            // know its number.
            Application.LoadLevel(Application.loadedLevelName);
        }
        if (GameObject.Find("MoregamesLevelFail").guiTexture.GetScreenRect().Contains(pos))
        {
            DaldaLorAdsManager.Instance.HideGplus();
            Application.OpenURL("market://search?q=pub:Example Studio");
        }
    }
}
