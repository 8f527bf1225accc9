/*
 * Turns this object into an on-screen stick. A press records the offset on a plane facing the
 * camera: a touch must hit this collider, while any left-button press counts on other platforms.
 * Drags move the stick within radius of its rest position, and release snaps it back. GetPosition
 * reports the displacement divided by radius, so its length is at most 1.
 */
using UnityEngine;
public class JoyStick : MonoBehaviour
{


	private Vector3 oldPosition, v3Offset;
	public GameObject cameraObject;
	private Camera _camera;
	private float dist;
	public float radius = 3.0f;
	/// <summary>
	/// Holds the id of the touch that owns the stick, or -1 when none does; only that finger's
	/// moves and releases are handled.
	/// </summary>
	private float fingerId= -1f;
	private Plane plane;
	private float distanceOffset;
	private Ray ray;
	private RaycastHit hit;

	void Start ()
	{
		oldPosition = transform.position;		
		_camera = cameraObject.GetComponent<Camera>();

	}

	void Update()
	{
		
		
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			for(int i = 0;i < Input.touchCount;i++)
			{
				ray = _camera.ScreenPointToRay(Input.GetTouch(i).position);
				
				
				if (Input.GetTouch(i).phase == TouchPhase.Began && Physics.Raycast(ray, out hit) && hit.collider != null && hit.collider.transform == transform) 
				{
					fingerId = Input.GetTouch(i).fingerId;
					
					OnMouseDownEvent(Input.GetTouch(i).position);
				}
				if(Input.GetTouch(i).phase == TouchPhase.Moved)
				{
					if(Input.GetTouch(i).fingerId== fingerId)
					{
						OnMouseDragEvent(Input.GetTouch(i).position);
					}
				}
				if(Input.GetTouch(i).phase == TouchPhase.Ended)
				{
					if(Input.GetTouch(i).fingerId== fingerId)
					{
						OnMouseUpEvent(Input.GetTouch(i).position);
						fingerId=-1f;
					}
				}
			}
			
		}
		else
		{
			ray = _camera.ScreenPointToRay(Input.mousePosition);
			
			if(Input.GetMouseButtonDown(0))
			{
				OnMouseDownEvent(new Vector2(Input.mousePosition.x,Input.mousePosition.y));
				
			}
			if(Input.GetMouseButton(0))
			{
				OnMouseDragEvent(new Vector2(Input.mousePosition.x,Input.mousePosition.y));
			}
			if(Input.GetMouseButtonUp(0))
			{
				OnMouseUpEvent(new Vector2(Input.mousePosition.x,Input.mousePosition.y));
			}
		}
	}
	
	public Vector3 GetPosition()
	{
		// E.g. with radius 3, a stick dragged 1.5 units from rest returns a vector of length 0.5.
		return (transform.position - oldPosition)/radius;
	}

	private void OnMouseDownEvent(Vector2 touch)
	{
		plane.SetNormalAndPosition(_camera.transform.forward, transform.position);
		Ray Ray = _camera.ScreenPointToRay(touch);
		
		float dist;
		plane.Raycast(Ray, out dist);
		// Keeping the offset between the stick and the press point stops the stick from jumping to
		// the pointer when a drag begins.
		v3Offset = (transform.position - Ray.GetPoint(dist));

	}
	
	private void OnMouseDragEvent(Vector2 touch)
	{
		Ray ray = _camera.ScreenPointToRay(touch);
		float dist;
		plane.Raycast(ray, out dist);
		Vector3 v3Pos = ray.GetPoint(dist);
		Vector3 pos1 = v3Pos + v3Offset;
			
		Vector3 pos = pos1 - oldPosition;
		
		transform.position = oldPosition + Vector3.ClampMagnitude(pos,radius);


	}
	
	private void OnMouseUpEvent(Vector2 touch)
	{		
		transform.position =  oldPosition ;
	}
}
