using System;
using UnityEngine;

[Serializable]
[ExecuteInEditMode]
public class GUITouchScrollJS : MonoBehaviour {
	/// <summary>
	/// Row picked by the current touch, or -1 when none; a drag or lifting the finger clears it.
	/// </summary>
	private int selected = -1;
	private float scrollVelocity;
	private float timeTouchPhaseEnded;
	private float previousDelta;
	private float inertiaDuration = 1.5f;

	public Vector2 scrollPosition;

	public GameObject ScrollObject;

	public virtual void Start () {
		// Starts at the lower end of the -167..175 range used for clamping.
		scrollPosition.y = - 167;
	}

	public virtual void Update () {
		// With no touch or several touches, the last flick's inertia keeps moving the object.
		if (Input.touchCount != 1) {
			selected = -1;
			if (scrollVelocity != 0) {
				var elapsed = default(float);
				elapsed = Time.time;
				elapsed -= timeTouchPhaseEnded;
				elapsed /= inertiaDuration;
				// Lerp clamps elapsed to 0..1, so the speed falls linearly to zero once
				// inertiaDuration has passed.
				var velocity = Mathf.Lerp (scrollVelocity, 0, elapsed);
				scrollPosition.y = scrollPosition.y + velocity * Time.deltaTime;
				// Only the object's position is clamped, so scrollPosition.y can drift past the
				// range.
				var y = Mathf.Clamp(scrollPosition.y, - 167, 175);
				var objectTransformPos = ScrollObject.transform.localPosition;
				objectTransformPos.y = y;
				ScrollObject.transform.localPosition = objectTransformPos;
				if (elapsed >= inertiaDuration) {
					scrollVelocity = 0;
				}
			}
		} else {
			var t = Input.touches[0];
			if (t.phase == TouchPhase.Began) {
				selected = TouchToRowIndex(t.position);
				previousDelta = 0;
				scrollVelocity = 0;
			} else if (t.phase == TouchPhase.Canceled) {
				selected = -1;
				previousDelta = 0;
			} else if (t.phase == TouchPhase.Moved) {
				selected = -1;
				previousDelta = t.deltaPosition.y;
				
				// Pulls drift from inertia back into range before this frame's drag is added.
				if(scrollPosition.y <= - 167) scrollPosition.y = - 167;
				if(scrollPosition.y >= 175) scrollPosition.y = 175;
				
				scrollPosition.y = scrollPosition.y + t.deltaPosition.y;
				
				var y = Mathf.Clamp(scrollPosition.y, - 167, 175);
				
				var objectTransformPos = ScrollObject.transform.localPosition;
				
				objectTransformPos.y = y;
				
				ScrollObject.transform.localPosition = objectTransformPos;
			} else if (t.phase == TouchPhase.Ended) {
				// A tap with no Moved frame keeps its row, so it ends without inertia.
				if (selected > - 1) {
					return;
				}
				// Speed per second from the last frame's movement, e.g. 12 over 0.02 s gives 600.
				scrollVelocity = t.deltaPosition.y / t.deltaTime;
				timeTouchPhaseEnded = Time.time;
			}
		}
	}

	/// <summary>
	/// Returns row 0 here, so every touch that begins selects a row.
	/// </summary>
	public virtual int TouchToRowIndex ( Vector2 touchPos  )  {
		return 0;
	}

	public virtual void Main () {}
}
