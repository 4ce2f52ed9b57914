/*
 * A follow camera finds the object tagged "target_camera" in Start. Each frame it places itself
 * distance units behind that target along the target's yaw, with height and angle eased toward
 * their goals.
 */
using UnityEngine;

public class camera : MonoBehaviour
{
	public Transform target;
	public RaycastHit CameraRayHit;
	public float distance = 15.0f;
	public float height = 5.0f;
	public float heightDamping = 3.0f;
	public float rotationDamping = 3.0f;
	 
	 void Start () 
	{
			target = GameObject.FindGameObjectWithTag("target_camera").transform;
	}
	
	void Update () 
	{
		if (target) 
		{
			transform.LookAt(target);
			
			float targetAngle = target.eulerAngles.y;
			
			float targetHeight = target.position.y + height;
			
			float currentAngle = transform.eulerAngles.y;
			
			float currentHeight = transform.position.y;
			
			// Damping times deltaTime is the lerp fraction; 3 at 60 fps moves 5% of the gap per
			// frame.
			currentAngle = Mathf.LerpAngle(currentAngle, targetAngle, rotationDamping * Time.deltaTime);
			
			currentHeight = Mathf.Lerp(currentHeight, targetHeight, heightDamping * Time.deltaTime);

			Quaternion currentRotation = Quaternion.Euler(0, currentAngle, 0);
		
			Vector3 pos = target.position;
			
			// Rotating forward by the eased yaw and subtracting it places the camera behind the
			// target.
			pos -= currentRotation * Vector3.forward * distance;
			
			pos.y = currentHeight;
			
			transform.position = pos;
		}
	}
}
