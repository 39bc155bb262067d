/*
 * Toggles decoration variants. A click plays the shared sound and finds the group under
 * nameParent's _items child that is named like this object's parent. In that group it flips the
 * child named like this object and deactivates every other child.
 */
using UnityEngine;

public class Decorate : MonoBehaviour 
{
	public GameObject _items;
	public string nameParent;

	public GameObject button_Audio;

	// Use this for initialization
	void Start () 
	{
		_items = GameObject.Find(nameParent).transform.FindChild("_items").gameObject;
		button_Audio = GameObject.Find ("button_Audio");
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	void OnMouseDown()
	{
		button_Audio.GetComponent<AudioSource> ().Play ();
		foreach (Transform _item in _items.transform) 
		{
			if(transform.parent.name == _item.name)
			{
				foreach(Transform item in _item.transform)
				{
					if(this.name == item.name)
					{
						if(item.gameObject.activeSelf)
						{
							item.gameObject.SetActive(false);
						}
						else
						{
							item.gameObject.SetActive(true);
						}
					}
					else
					{
						item.gameObject.SetActive(false);
					}
				}
			}
		}
	}
}
