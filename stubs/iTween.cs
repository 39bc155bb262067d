// Replacement for the iTween library, written from its one caller (effects_btn): only ScaleFrom, which
// tweens over the frames that the player runs.
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 from, to;
	float time, elapsed;

	/// <summary>Sets the target's scale to amount at once and brings it back to the scale it had when
	/// called over time seconds.</summary>
	public static void ScaleFrom(GameObject target, Vector3 amount, float time)
	{
		iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		tween.to = target.transform.localScale;
		tween.from = amount;
		tween.time = time;
		tween.elapsed = 0;
		target.transform.localScale = amount;
	}

	void Update()
	{
		if (elapsed >= time) return;
		elapsed += Time.deltaTime;
		transform.localScale = Vector3.Lerp(from, to, elapsed / time);
	}
}
