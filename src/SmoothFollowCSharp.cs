/*
 * Each LateUpdate eases the camera's yaw toward the target's yaw plus value, and its height toward
 * the target's height plus height. It then places itself distance behind along that yaw and looks
 * at the target. campositionfunction steps through five view presets on each call.
 */
using UnityEngine;
using UnityEngine.UI;

public class SmoothFollowCSharp : MonoBehaviour {
 
 int camposition;
 public float value;
 public Transform target;
 public Text text;
 public Transform OldTarget,NewTarget;
 public float distance = 10.0f;
 public float height = 5.0f;
 public float heightDamping = 2.0f;
 public float rotationDamping = 3.0f;
 
 
 [@AddComponentMenu ("Camera-Control/Smooth Follow")] 
 void Start () {
       if (!target)
         return;
		OldTarget		=		target;
 }
 void LateUpdate () {
 
 if (!target)
 return;
float wantedRotationAngle = target.eulerAngles.y;
float wantedHeight = target.position.y + height;
 
float currentRotationAngle = transform.eulerAngles.y;
float currentHeight = transform.position.y;
 
// Damping times deltaTime is the fraction of the gap closed per frame; e.g. rotationDamping 3 at
// 0.02 s closes 6% of the remaining angle.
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
	// The presets run in order: top-down over OldTarget, right side (+90), left side (-90), close
	// behind NewTarget, then the default. The default keeps NewTarget as the target until step 0
	// restores OldTarget.
	if(camposition==0)
	{
		target						=		OldTarget;
		height						=		7f;
		distance					=		0;
		value=0;
		camposition++;
	}
	else if(camposition==1)
	{
		height						=		5f;
		distance					=		2f;
		value						=		90f;
		camposition++;
	}
	else if(camposition==2)
	{
		height						=		5f;
		distance					=		2f;
		value						=		-90f;
		camposition++;				
	}
	else if(camposition==3)
	{
		target						=		NewTarget;
		height						=		0.25f;
		distance					=		4.04f;
		value=0;
		camposition++;
	}

	else
	{
		height						=		5;
		distance					=		10;
		value=0;
		camposition					=		0;
	}
}
}
