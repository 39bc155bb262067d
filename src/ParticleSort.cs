using UnityEngine;

public class ParticleSort : MonoBehaviour 
{
	public string LayerName = "";
	public int Order = 0;
	// Use this for initialization
	void Start () 
	{
		// Puts the particles in the same sorting layer and order as the sprites, so they draw in a
		// chosen place among them.
		GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = this.LayerName;
		GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = this.Order;
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
