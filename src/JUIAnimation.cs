using UnityEngine;

/// <summary>
/// Slides its object in to its resting place, or out of view by outOffset, within duration seconds.
/// </summary>
public class JUIAnimation : MonoBehaviour {

	public enum AnimationType { EnterNavBar, ExitNavBar }

	public Vector3 outOffset = new Vector3 (0, 10, 0);
	public float duration = 0.5f;

	Vector3 restPosition;
	Vector3 from, to;
	float startTime = -1;

	void Awake () {
		restPosition = transform.localPosition;
	}

	public void StartAnimationWithParam(AnimationType type){
		if (type == AnimationType.EnterNavBar) {
			from = restPosition + outOffset;
			to = restPosition;
		} else {
			from = transform.localPosition;
			to = restPosition + outOffset;
		}
		transform.localPosition = from;
		startTime = Time.time;
	}

	void Update () {
		if (startTime < 0) {
			return;
		}
		float done = (Time.time - startTime) / duration;
		if (done >= 1) {
			done = 1;
			startTime = -1;
		}
		transform.localPosition = from + (to - from) * done;
	}
}
