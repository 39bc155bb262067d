/*
 * Handles clicks on navigation buttons, chosen by object name. btnNext loads scene index 1 and
 * hides the rate and like buttons, and btn_back loads scene 0.
 */
using UnityEngine;

public class Button_Controller : MonoBehaviour {

	public GameObject[] _icon;
	public GameObject[] button;
	public GameObject bg2;
	public GameObject btnShow;
	public GameObject btn_back;
	public GameObject btn_replay;
	// Use this for initialization
	void Start () {
		// Start fills the public fields from scene lookups, so values set in the Inspector are
		// replaced at startup.
		_icon = GameObject.FindGameObjectsWithTag ("_icon");
		bg2 = GameObject.Find ("bg2");
		button = GameObject.FindGameObjectsWithTag ("Button");
		btnShow = GameObject.Find ("btnShow");
		btn_back = GameObject.Find ("btn_back");
		btn_replay = GameObject.Find ("btn_replay");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown()
	{
		if (this.name == "btnNext") 
		{
			Application.LoadLevel(1);
			LikeAndRate(false);
		}
		if (this.name == "btn_back") 
		{
			Application.LoadLevel(0);
		}
	}

	void LikeAndRate(bool active)
	{
		// Both buttons are looked up again on every call, as children of the object named RL.
		GameObject btn_rate = GameObject.Find ("RL").transform.FindChild ("btn_rate").gameObject;
		btn_rate.SetActive (active);
		GameObject btn_like = GameObject.Find ("RL").transform.FindChild ("btn_like").gameObject;
		btn_like.SetActive (active);
	}

}
