/*
 * Opens external pages on click. btn_rate opens a store page chosen by the running platform,
 * Android or iPhone, and does nothing on other platforms. btn_like opens a social page on every
 * platform.
 */
using UnityEngine;

public class Like_Rate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown() 
	{
		if (this.name == "btn_rate") 
		{
			if (Application.platform == RuntimePlatform.Android) 
			{
				Application.OpenURL("https://play.google.com/store/apps/com.jalvonix.RoomDecoration");
			}
			if (Application.platform == RuntimePlatform.IPhonePlayer) 
			{
				Application.OpenURL("https://itunes.apple.com/fr/app/room-decorating/idYOUR_APP_ID?l=en&mt=8");
			}
		}
		if (this.name == "btn_like") 
		{
			Application.OpenURL("https://www.facebook.com/jalvonix/");
		}
	}
}
