/*
 * Drives a character from an on-screen joystick. Forward and back motion goes through SimpleMove
 * along the facing direction, and joystick x turns the character. Jump height is tracked
 * separately in moveDirection with gravity applied by hand and a second Move call. Each frame the
 * animation is chosen from joystick y, and CheckRaycasting overrides it when a surface is close
 * below or ahead. A time scale below 1 is eased back toward normal speed.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterController))]

public class Bear : MonoBehaviour 
{

		public float speed = 5;
		public float jumpSpeed;
		public GameObject moveJoystickObject;
		JoyStick moveJoystick;
		private bool canJump = true;
		private Vector3 moveDirection = Vector3.zero;
		public GameObject BearObject;
		float finalSpeed;
        int enemyLayer;
	    int obstaclelayer;
		CharacterController character;
		private Vector3 velocity;
		public GameObject[] enemies;
		int hitCount = 0;
		public bool run;
		bool notify;
		public Camera hudcamera;
		bool show;
		float distance;
		RaycastHit hit;
		void Start ()
		{
			moveJoystick = moveJoystickObject.GetComponent<JoyStick>();
			
			character = GetComponent<CharacterController>();
		}
		/// <summary>
		/// Hook for an on-screen jump button. It sets the upward speed that Update's gravity step
		/// then wears down each frame.
		/// </summary>
		public void JumbButton_OnClick(GameObject sender){
			moveDirection.y = jumpSpeed;
			BearObject.animation.CrossFade("Jump");			
		}
        
	    void Update()
	    {
	        Collider[] enemiesNearby;
	        Collider[] obstaclenearby;
            enemiesNearby = Physics.OverlapSphere(BearObject.transform.position, 4, enemyLayer);
	        obstaclenearby = Physics.OverlapSphere(BearObject.transform.position, 25, obstaclelayer);
		
		Vector2 MoveJoyStickPosition =  new Vector2(Mathf.Abs(moveJoystick.GetPosition().x),Mathf.Abs(moveJoystick.GetPosition().y)); 
		
		// Speed scales with whichever joystick axis is deflected further. With speed 5 and input
		// (0.3, -0.8), the result is 5 * 0.8 = 4.
		finalSpeed = (speed * ((MoveJoyStickPosition.x > MoveJoyStickPosition.y)?MoveJoyStickPosition.x:MoveJoyStickPosition.y));
		// A time scale below 1 rises by 0.03 per frame and is clamped at 1. Starting from 0.5, it
		// reaches 1 after 17 frames.
		if(Time.timeScale < 1.0f)
			{
				Time.timeScale += 0.03f;
				if (Time.timeScale > 1.0f)
				{
				Time.timeScale = 1.0f;
				}
			}
		Debug.Log("Final Speed"+finalSpeed);
			Vector3 forward = transform.TransformDirection(Vector3.forward);
				    					 
			 // finalSpeed is never negative, so a backward joystick negates it to reverse along
			 // the facing direction.
			 if(moveJoystick.GetPosition().y<0f)
			{
					character.SimpleMove(forward * -finalSpeed);
				Debug.Log("moving forward"+MoveJoyStickPosition.y);
			}
			else {
				character.SimpleMove(forward * finalSpeed);
			}
			
			// Joystick x is used directly as degrees per frame, so the turn rate follows the frame
			// rate.
			transform.Rotate(0,moveJoystick.GetPosition().x,0);
		if (  Input.GetButtonDown("Jump"))
			{
				
	            moveDirection.y = jumpSpeed;
			}
	        if(Input.GetKeyDown(KeyCode.A))
            {
                moveDirection.y = jumpSpeed;
				BearObject.animation.CrossFade("BullIdle");
            }

				// Gravity is applied by hand at 13 units per second squared. moveDirection x and z
				// stay zero, so this Move call carries only the vertical jump motion.
				moveDirection.y -= 13 * Time.deltaTime; 
		
				character.Move(moveDirection * Time.deltaTime);
				// Zeroing on the ground stops the fall speed from building up while standing.
				if (character.isGrounded) moveDirection.y = 0f;
		    if (Mathf.Abs(moveJoystick.GetPosition().y) > 0f)
		    {
		        // A gentle deflection below 0.5 plays BullCrazing, but only when not rising and
		        // when CheckRaycasting hits nothing, since a hit has already crossfaded
		        // BullCrazing itself.
		        if (Mathf.Abs(moveJoystick.GetPosition().y) < 0.5f)
		        {
		            Debug.Log("hello");
		            if (moveDirection.y <= 0f && !CheckRaycasting())
		                BearObject.animation.CrossFade("BullCrazing");
		        }
		    }
               // A deflection of 0.5 or more plays BullRunning under the same conditions. The else
               // branch plays BullRunning for an exactly centred stick once the character is no
               // longer rising.
               if (Mathf.Abs(moveJoystick.GetPosition().y) >= 0.5f)
		    {
			
			//To reduce the Bounce in the animation which is cause due to jumping anim
		
			if(moveDirection.y <= 0f && !CheckRaycasting())
            BearObject.animation.CrossFade("BullRunning");
			}
			else if(moveJoystick.GetPosition().y == 0f)
			{
				if (moveDirection.y <= 0f)
				{
				Debug.Log("y=0");
				
				BearObject.animation.CrossFade("BullRunning");
				}
			}
	    }

  /// <summary>
  /// Casts 2.5 units, first downward and then forward, from 0.45 above the pivot. Any hit
  /// crossfades BullCrazing and returns true, so Update skips its own animation choice for that
  /// frame.
  /// </summary>
  public  bool CheckRaycasting()
    {
        Vector3 p1 = new Vector3(transform.position.x, transform.position.y + 0.45f, transform.position.z);

        if (Physics.Raycast(p1, transform.TransformDirection(-Vector3.up), out hit, 2.5f))
        {
            BearObject.animation.CrossFade("BullCrazing");
            if (hit.transform.tag == "water")
            {
                return true;

            }
            return true;
        }
        if (Physics.Raycast(p1, transform.TransformDirection(Vector3.forward), out hit, 2.5f))
        {
            BearObject.animation.CrossFade("BullCrazing");
            Debug.Log("Hit Tag " + hit.transform.tag);
            return true;


        }
        return false;
    }

}
