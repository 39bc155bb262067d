/*
 * Drives the room screen. Each frame it shows a room's next button only while that room sits at
 * zero on its axis. A click moves matching children of Game to the origin and hides the children
 * of btn. A next button also locks the tagged buttons, hides the icons, shows btnNext and shows
 * the rate and like buttons. Start fills every field by scene lookup.
 */
using UnityEngine;

public class Controller : MonoBehaviour 
{
	public GameObject BadRoom;
	public GameObject BathRoom;
	public GameObject Kitchen;
	public GameObject LivingRoom;

	public GameObject game;

	public GameObject btn;
	public GameObject btnNext_bad;
	public GameObject btnNext_bath;
	public GameObject btnNext_kit;
	public GameObject btnNext_living;
	public GameObject[] _icon;
	public GameObject bg2;
	public bool check_btnShow;
	public GameObject btnNext;
	public GameObject btnBack;
	// Use this for initialization
	void Start () 
	{
		BadRoom = GameObject.Find ("BadRoom");
		BathRoom = GameObject.Find ("BathRoom");
		Kitchen = GameObject.Find ("Kitchen");
		LivingRoom = GameObject.Find ("LivingRoom");
		game = GameObject.Find ("Game");
		btn = GameObject.Find ("btn");
		btnNext_bad = GameObject.Find ("btnNext_bad");
		btnNext_bath = GameObject.Find ("btnNext_bath");
		btnNext_kit = GameObject.Find ("btnNext_kit");
		btnNext_living = GameObject.Find ("btnNext_living");
		btnNext = GameObject.Find ("btnNext");
		btnBack = GameObject.Find ("btn_back");
		_icon = GameObject.FindGameObjectsWithTag ("_icon");
		bg2 = GameObject.Find ("bg2");
	}
	
	// Update is called once per frame
	void Update () 
	{
		// BadRoom and Kitchen are tested on x, BathRoom and LivingRoom on y, with exact equality:
		// a room at x = 0.001 keeps its button hidden.
		if (BadRoom.transform.position.x == 0 ) 
		{
			btnNext_bad.transform.localScale = new Vector3 (1,1,1);
			btnNext_bad.transform.localPosition = new Vector3 (btnNext_bad.transform.localPosition.x,btnNext_bad.transform.localPosition.y,-1f);
		}
		else 
		{
			// Scaling to zero hides the button while leaving it active, so a later frame can show
			// it again by restoring scale 1.
			btnNext_bad.transform.localScale = new Vector3 (0,0,0);
		}

		if (BathRoom.transform.position.y == 0 ) 
		{
			btnNext_bath.transform.localScale = new Vector3 (1,1,1);
			btnNext_bath.transform.localPosition = new Vector3 (btnNext_bath.transform.localPosition.x,btnNext_bath.transform.localPosition.y,-1f);
		}
		else 
		{
			btnNext_bath.transform.localScale = new Vector3 (0,0,0);
		}

		if (Kitchen.transform.position.x == 0 ) 
		{
			btnNext_kit.transform.localScale = new Vector3 (1,1,1);
			btnNext_kit.transform.localPosition = new Vector3(btnNext_kit.transform.localPosition.x,btnNext_kit.transform.localPosition.y,-1f);
		}
		else 
		{
			btnNext_kit.transform.localScale = new Vector3 (0,0,0);
		}

		if (LivingRoom.transform.position.y == 0 ) 
		{
			btnNext_living.transform.localScale = new Vector3 (1,1,1);
			btnNext_living.transform.localPosition = new Vector3 (btnNext_living.transform.localPosition.x,btnNext_living.transform.localPosition.y,-1f);
		}
		else 
		{
			btnNext_living.transform.localScale = new Vector3 (0,0,0);
		}
	}

	void OnMouseDown()
	{
		// Each child of Game whose tag equals this object's tag is snapped to its local origin,
		// and btnBack is hidden whenever any child matches.
		foreach (Transform item in game.transform) 
		{
			if(this.gameObject.tag == item.tag)
			{
				item.transform.localPosition = new Vector3(0,0,0);
				btnBack.transform.localScale = new Vector3 (0,0,0);
			}
		}

		// Every child of btn is deactivated on any click, before the name checks below run.
		Button_False ();



		// All four next buttons take the same path: lock buttons and hide icons, deactivate the
		// clicked button itself, then show rate and like.
		if (this.name == "btnNext_bad") 
		{
			Check_Show ();
			btnNext_bad.SetActive(false);
			LikeAndRate(true);
		}
		if (this.name == "btnNext_bath") 
		{
			Check_Show ();
			btnNext_bath.SetActive(false);
			LikeAndRate(true);
		}
		if (this.name == "btnNext_kit") 
		{
			Check_Show ();
			btnNext_kit.SetActive(false);
			LikeAndRate(true);
		}
		if (this.name == "btnNext_living") 
		{
			Check_Show ();
			btnNext_living.SetActive(false);
			LikeAndRate(true);
		}
	}

	
	void Button_False()
	{
		foreach (Transform _btn in btn.transform) 
		{
			_btn.gameObject.SetActive(false);
		}
	}
	
	void Button_True()
	{
		foreach (Transform _btn in btn.transform) 
		{
			_btn.gameObject.SetActive(true);
		}
	}

	void Check_Show()
	{
		// Only objects active at call time are found by tag; disabling their 2D colliders stops
		// further clicks on them without hiding them.
		GameObject[] buttons = GameObject.FindGameObjectsWithTag ("Button");
		foreach (GameObject button in buttons) 
		{
			button.GetComponent<Collider2D>().enabled = false;
		}
		
		GameObject[] icons = GameObject.FindGameObjectsWithTag ("_icon");
		foreach (GameObject icon in icons) 
		{
			icon.SetActive (false);
		}
		// btnNext is revealed by restoring its scale to 1 rather than by activating it.
		btnNext.transform.localScale = new Vector3 (1,1,1);
	}

	void LikeAndRate(bool active)
	{
		GameObject btn_rate = GameObject.Find ("RL").transform.FindChild ("btn_rate").gameObject;
		btn_rate.SetActive (active);
		GameObject btn_like = GameObject.Find ("RL").transform.FindChild ("btn_like").gameObject;
		btn_like.SetActive (active);
	}
}
