/*
 * Turns this object about the vertical axis at 30 degrees per second. While a mouse button is held
 * and clickingButton is false, horizontal drag sets the angle instead.
 */
using UnityEngine;

[System.Serializable]
public class cameraViewObject : MonoBehaviour
{

	public GameObject guiObject;
	public Vector2 rotationVelocity;
	public static bool clickingButton = false;

	// Use this for initialization
	public virtual void Start ()
	{
	clickingButton = false;

	}

	// Update is called once per frame

	public virtual void Update ()
	{
		if (!clickingButton) {
			if (Input.GetMouseButton (0) || Input.GetMouseButton (1)) {
					// The 1.5 power, with the sign kept, makes fast drags turn more: an axis value
					// of 1 adds 40 degrees, 0.25 adds 5.
					rotationVelocity.x += Mathf.Pow (Mathf.Abs (Input.GetAxis ("Mouse X")), 1.5f) * Mathf.Sign (Input.GetAxis ("Mouse X")) * 40;
					transform.rotation = Quaternion.Euler (0, rotationVelocity.x, 0);
					return;
			}
		}
		transform.Rotate(0,30*Time.deltaTime,0);
	}

	public virtual  bool  IsMobile (){ 
		return Application.platform == RuntimePlatform.Android;
	}
}
