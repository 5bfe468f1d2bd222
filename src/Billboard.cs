/*
 * Each frame rotates the object to the main camera's rotation times its starting local rotation,
 * and moves it to a set target's x and z, keeping its own height.
 */
using UnityEngine;

public class Billboard : MonoBehaviour {

	public Transform target;
	private Quaternion direction = new Quaternion ();

	void Start () {
		direction.x = transform.localRotation.x;
		direction.y = transform.localRotation.y;
		direction.z = transform.localRotation.z;
		direction.w = transform.localRotation.w;
	}
	
	void Update () {
		Camera cam = Camera.main;
		transform.rotation = (cam.transform.rotation) * direction;
		if(target != null)
		{
			Vector3 eularAngle = new Vector3(target.position.x,transform.position.y,target.position.z); 
			transform.position = eularAngle;
		}
	}
}
