/*
 * Turns the first touch's per-frame drag into camera pitch and yaw, scaled by the saved "Swipe"
 * sensitivity. Pitch is always clamped; yaw is clamped only in the "game_camera" scene.
 */
using UnityEngine;

public class SwipeControl : MonoBehaviour
{
	private void Awake()
	{
		this.sensitivity = PlayerPrefs.GetFloat("Swipe");
	}

	private void Update()
	{
		this.GetTouch();
	}

	/// <summary>
	/// Scales a touch delta by frame time over touch time, e.g. 0.016 / 0.032 gives 0.5; a zero
	/// touch time yields NaN or infinity, so 0.005 is used.
	/// </summary>
	public Vector2 FixTouchDelta(Touch aT)
	{
		float d = Time.deltaTime / aT.deltaTime;
		if (float.IsNaN(d) || float.IsInfinity(d))
		{
			d = 0.005f;
		}
		return aT.deltaPosition * d;
	}

	private void GetTouch()
	{
		// Only the first touch turns the camera, however many fingers are down.
		if (Input.touchCount > 0)
		{
			Touch touch = Input.GetTouch(0);
			// Because && binds tighter than ||, sensitivity is re-read while the touch is still
			// live or the mouse button is held.
			if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled || Input.GetMouseButton(0))
			{
				this.sensitivity = PlayerPrefs.GetFloat("Swipe");
			}
			Vector2 vector = this.FixTouchDelta(Input.GetTouch(0)) * this.sensitivity * Time.deltaTime;
			vector = Input.touches[0].deltaPosition;
			this.rotationY += vector.y * this.sensitivity * Time.deltaTime;
			this.rotationX += vector.x * this.sensitivity * Time.deltaTime;
			// The limits set below apply from the next touch frame; on the first, they are all
			// zero, so pitch clamps to 0.
			this.rotationY = Mathf.Clamp(this.rotationY, this.minimumY, this.maximumY);
			if (Application.loadedLevelName == "game_camera")
			{
				this.minimumX = -35f;
				this.maximumX = 35f;
				this.minimumY = -25f;
				this.maximumY = 25f;
				this.rotationX = Mathf.Clamp(this.rotationX, this.minimumX, this.maximumX);
			}
			else
			{
				// Yaw restarts from the transform's current angle and is not clamped.
				this.rotationX = base.transform.localEulerAngles.y + vector.x * this.sensitivity * Time.deltaTime;
				this.minimumX = -45f;
				this.maximumX = 45f;
				this.minimumY = -30f;
				this.maximumY = 30f;
			}
			base.transform.localEulerAngles = new Vector3(-this.rotationY, this.rotationX, 0f);
		}
	}

	private float sensitivity;

	private float minimumX;

	private float maximumX;

	private float minimumY;

	private float maximumY;

	private int MaxTouch;

	private float rotationY = 20f;

	private float rotationX = 20f;
}
