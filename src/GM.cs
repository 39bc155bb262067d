/*
 * Cycles through the children of one object. Start finds, under room's child nameTarget, the child
 * named like this object. Update activates only the child at index, and each mouse release
 * advances index and plays the click sound.
 */
using UnityEngine;

public class GM : MonoBehaviour {
	public string nameTarget = "";
	public int index;
	public string room;
	public GameObject target;
	public GameObject _object;
	public GameObject button_Audio;
	// Use this for initialization
	void Start () 
	{
		target = GameObject.Find (room).transform.FindChild(nameTarget).gameObject;
		foreach(Transform _target in target.transform)
		{
			if(this.name == _target.name)
			{
				_object = _target.gameObject;
				break;
			}
		}
		button_Audio = GameObject.Find ("button_Audio");
	}

	// Update is called once per frame
	void Update () 
	{
		for(int i=0; i < _object.transform.childCount; i++)
		{
			if(i == index)
			{
				_object.transform.GetChild(i).gameObject.SetActive(true);
			}
			else
			{
				_object.transform.GetChild(i).gameObject.SetActive(false);
			}
		}
	}

	void Complete()
	{
		// The index wraps around: with 3 children it goes 0, 1, 2, then back to 0.
		if( index + 1 >= _object.transform.childCount)
		{
			index = 0;
		}
		else
		{
			index ++;
		}
	}

	public void OnMouseUp()
	{
		Complete ();
		button_Audio.GetComponent<AudioSource> ().Play ();
	}
}
