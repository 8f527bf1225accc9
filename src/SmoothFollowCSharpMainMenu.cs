/*
 * Uses the same follow logic as the gameplay camera, but value grows every frame, so the wanted
 * yaw keeps turning and the camera circles its target. campositionfunction toggles between
 * orbiting OldTarget and a close view of NewTarget.
 */
using UnityEngine;

public class SmoothFollowCSharpMainMenu : MonoBehaviour {
 
 
 public Transform target,NewTarget;
 public Transform OldTarget;
 public float value;
 public int camposition;
 public float distance = 10.0f;
 public float height = 5.0f;
 public float heightDamping = 2.0f;
 public float rotationDamping = 3.0f;
 
 
 [@AddComponentMenu ("Camera-Control/Smooth Follow")] 
 void Start () {
	OldTarget			=		target;
 
 	if (!target)
         return;
 }
 void LateUpdate () {
 
	if (!target)
 		return;
	// The step is applied per frame, so the orbit speed depends on frame rate; e.g. at 60 fps the
	// level selection camera turns 6 degrees a second and other cameras 60.
	if(this.gameObject.name=="LevelSelectionCamera")
	{
		value = value + 0.1f;
	}
	else
	{
		value = value + 1f;
	}
	float wantedRotationAngle = target.eulerAngles.y;
	float wantedHeight = target.position.y + height;
	 
	float currentRotationAngle = transform.eulerAngles.y;
	float currentHeight = transform.position.y;
	 
	currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle+value, rotationDamping * Time.deltaTime);
	currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
	 
	Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
	 
	transform.position = target.position;
	transform.position -= currentRotation * Vector3.forward * distance;
	transform.position =   new Vector3(transform.position.x,currentHeight,transform.position.z );
	 
	transform.LookAt (target);
 }
 
 
 public void campositionfunction()
{
	if(camposition==0)
	{
		target						=		OldTarget;
		height						=		5;
		distance					=		10;
		value					=		0;
		camposition++;
	}
	else if(camposition==1)
	{
		// value is not reset here, so the view keeps rotating around NewTarget.
		target						=		NewTarget;
		height						=		1;
		distance					=		0;
		camposition					=		0;
	}
}
}
