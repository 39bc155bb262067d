/*
 * Each button carrying this script plays the room track matching its own name on click and pauses
 * the other three room tracks; the main track is paused for any of the four room buttons and
 * played for any other name. Room track objects are found by tag in Start, and the main track is
 * found by tag on each click.
 */
using UnityEngine;

public class Music_Controller : MonoBehaviour 
{
	//--------------------------------------------------
	public GameObject badroom_music;
	public GameObject bathroom_music;
	public GameObject kitchen_music;
	public GameObject living_music;
	public GameObject main_music;
	//--------------------------------------------------

	void Start () {
		badroom_music = GameObject.FindGameObjectWithTag("BadRoom_Music");
		bathroom_music = GameObject.FindGameObjectWithTag("BathRoom_Music");
		kitchen_music = GameObject.FindGameObjectWithTag("Kitchen_Music");
		living_music = GameObject.FindGameObjectWithTag("LivingRoom_Music");
	}

	void Update () {
	}

	/// <summary>
	/// Each of the four room checks runs on its own, so a click on btn_Kitchen plays the kitchen
	/// track and pauses the other three room tracks.
	/// </summary>
	void OnMouseDown(){					//source play().

		//----------- MAIN. connected with btn_BadRoom, btn_BathRoom, btn_Kitchen, btn_LivingRoom
		if(this.name == "btn_BadRoom")
			badroom_music.GetComponent<AudioSource>().Play();
		else 
			badroom_music.GetComponent<AudioSource>().Pause ();

		if(this.name == "btn_BathRoom")
			bathroom_music.GetComponent<AudioSource>().Play();
		else 
			bathroom_music.GetComponent<AudioSource>().Pause ();

		if(this.name == "btn_Kitchen")
			kitchen_music.GetComponent<AudioSource>().Play();
		else 
			kitchen_music.GetComponent<AudioSource>().Pause ();

		if(this.name == "btn_LivingRoom")
			living_music.GetComponent<AudioSource>().Play();
		else 
			living_music.GetComponent<AudioSource>().Pause ();

		if(this.name == "btn_BadRoom" || this.name =="btn_BathRoom" || this.name == "btn_Kitchen" || this.name == "btn_LivingRoom")
			main_music_pause ();
		else 
			main_music_play ();

	}

	void main_music_pause(){
		// The main track object is looked up again on every call instead of being kept from Start.
		GameObject bm = GameObject.FindWithTag ("Main_Music");
		bm.GetComponent<AudioSource> ().Pause ();
	}

	void main_music_play(){
		GameObject bm = GameObject.FindWithTag ("Main_Music");
		bm.GetComponent<AudioSource> ().Play ();
	}



}
