/*
 * Keeps one music object across scenes: Awake reuses the Main_Music-tagged object or spawns
 * main_music, then keeps it through loads. btnPlay loads scene 1 and btn_replay loads scene 0.
 */
using UnityEngine;

public class LoadLevels : MonoBehaviour {

	public GameObject main_music; 

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown()
	{
		if (this.name == "btnPlay") 
		{
			Application.LoadLevel(1);
			Awake();
		}
		if (this.name == "btn_replay") 
		{
			Application.LoadLevel(0);
		}
	}

	void Awake () 
	{
		GameObject main = GameObject.FindGameObjectWithTag ("Main_Music");
		if (!main) 
		{
			main = (GameObject)Instantiate(main_music, transform.position, Quaternion.identity);
		}
		DontDestroyOnLoad (main);
	}
}
