using UnityEngine;
[System.Serializable]
public class camera : MonoBehaviour
{
	public int speed = -2;
	public float timer;

	// Use this for initialization
	public virtual void Start ()
	{
	
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{

	timer += Time.deltaTime;
	// Angle grows with time, so at speed -2 the view turns 2 degrees per second in the negative
	// direction.
	var rot = speed*timer;
	Vector3 tempVec = transform.eulerAngles;
	tempVec.y = rot;
	transform.eulerAngles = tempVec;
	}
}
