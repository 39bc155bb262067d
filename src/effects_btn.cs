using UnityEngine;
using System.Collections;

public class effects_btn : MonoBehaviour {
	public Collider2D collider2D;
	private float width;
	private float height;
	private Vector3 scale;

	void Start () {
		collider2D = gameObject.GetComponent<Collider2D>();
		width = collider2D.bounds.size.x;
		height = collider2D.bounds.size.y;
		scale = transform.localScale;
	}

	void Update () {
	}

	void OnMouseDown(){
		StartCoroutine(WaitAndShoot());
	}




	IEnumerator WaitAndShoot(){
		// The button grows from half size on x and y back to its scale at start over 0.2 seconds. That
		// scale is put back first, so a press during the tween does not end on the shrunk scale.
		transform.localScale = scale;
		iTween.ScaleFrom(gameObject, new Vector3(0.5f,0.5f,0f), 0.2f);
		yield return new WaitForSeconds (0.5f);

	}

}
