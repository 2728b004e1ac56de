/*
 * Shows a loading screen and then loads the next level. Start stretches the background to full
 * screen, resizes each child of Loadinggroup from a 1280x720 base using Guitexscale, and slides
 * the train graphic to x 0.6 over 15 seconds. Update runs once, waits, then loads "Level" plus
 * Menu.Levelnumber.
 */
using UnityEngine;
using System.Collections;


public class loading : MonoBehaviour {
	public static string levelname;
	public static int levelnumber;
	public static GUITexture LoadingText;
	GUITexture bg;
	public Transform Loadinggroup;
	
	void Awake () {
	}
	
void Start () {
		DaldaLorAdsManager.Instance.HideGplus(); 
		
		LoadingText = GameObject.Find("Loadingtexat").guiTexture; 
        LoadingText.transform.position = new Vector3(0.72f, 0.05f, 50);
				
		GameObject.Find("Loadingbg").guiTexture.pixelInset = 
			new Rect(0, 0,Screen.width, Screen.height);
		
		
		foreach (Transform child in Loadinggroup) {
            Guitexscale.buttoncalculations(child.guiTexture.pixelInset.width, child.guiTexture.pixelInset.height, 1280, 720);
            child.guiTexture.pixelInset 
				= 
				new Rect(0, 0,   					
							Screen.width  / Guitexscale.ydashval, 
							Screen.width / Guitexscale.zval);
        }
		
		iTween.MoveTo(GameObject.Find("Loadingtrain"),iTween.Hash("x",0.6,"time",15,"delay",0.5,"easeType","easeOutExpo"));
		
	} 
	
	void Update(){
		
		// Stream progress is a 0 to 1 value, so the wait is at most one second; a fully available
		// level gives 1.0, a one-second wait.
		float sec = Application.GetStreamProgressForLevel("" + levelname);
		StartCoroutine(waittoload(sec));
		enabled = false; // one wait and one load: Update starts no more
		
	}
	 IEnumerator waittoload(float sec){
		yield return new WaitForSeconds(sec);
		Application.LoadLevel("Level" + Menu.Levelnumber);	
		
	}
	
	
	 
}
