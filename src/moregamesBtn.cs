using UnityEngine;

public class moregamesBtn : MonoBehaviour {
GameObject count;
GUIText countext;
GUITexture  notification;
	
		
// Use this for initialization
	void Start () {
	

	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0)) {
            downFun();

		
		}

		
	}
	void downFun() {
		// A press elsewhere on screen is ignored; only a hit opens the store.
		if (guiTexture.HitTest(Input.mousePosition)) {
			
			Application.OpenURL("market://search?q=pub:Northwind Apps");
			print("moregames is clicked");
					}
	
	}
}
