/*
 * Joystick-driven character with speed tiers, jump handling and two attack animations triggered
 * from the UI. Update works out the speed, moves and turns the character, and picks Idle03,
 * Tarsus, Trot or WalkBack from the joystick. It then plays any attack requested since the last
 * frame and applies gravity to the jump motion. Coroutines switch back to an idle animation once
 * the Jump or BullRodeo clip length has passed.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(CharacterController))]

public class Bear1 : MonoBehaviour 
{

		public float speed = 5;
		public float jumpSpeed = 5;
		public GameObject moveJoystickObject;
		JoyStick moveJoystick;
		private bool canJump = true;
		private Vector3 moveDirection = Vector3.zero;
		public GameObject BearObject;
        public CapsuleCollider Face;
        public CapsuleCollider Back;
		float finalSpeed;
		CharacterController character;
		private Vector3 velocity;
		public GameObject[] enemies;
		int hitCount = 0;
		public bool run;
		bool notify;
		public Camera hudcamera;
		bool show;
        bool Kill;
        bool BackKill;
        bool buttonpressed;
        bool Backbuttonpressed;
		float distance;
		bool jumping;
		RaycastHit hit;
		void Start ()
		{
			moveJoystick = moveJoystickObject.GetComponent<JoyStick>();
			
			character = GetComponent<CharacterController>();
		}
		/// <summary>
		/// Both the UI button and the keyboard Jump key land here. Each call starts its own Jumping
		/// coroutine, which clears the jumping flag when it ends.
		/// </summary>
		public void JumbButton_OnClick(GameObject sender){
				moveDirection.y = jumpSpeed;
				jumping = true;
				BearObject.animation.CrossFade("Jump");
				BearObject.animation["Jump"].speed = 2.0f;
				StartCoroutine("Jumping");
		}
		void Update ()
		{
		Vector2 MoveJoyStickPosition =  new Vector2(Mathf.Abs(moveJoystick.GetPosition().x),Mathf.Abs(moveJoystick.GetPosition().y)); 
		
		// Uses the larger joystick axis times speed. The speed read here is the one set by the
		// previous frame's tier check.
		finalSpeed = (speed * ((MoveJoyStickPosition.x > MoveJoyStickPosition.y)?MoveJoyStickPosition.x:MoveJoyStickPosition.y));

			Vector3 forward = transform.TransformDirection(Vector3.forward);
				    					 
			 if(moveJoystick.GetPosition().y<0f)
			{
					character.SimpleMove(forward * -finalSpeed);
			}
			else {
				character.SimpleMove(forward * finalSpeed);
			}
			
			transform.Rotate(0,moveJoystick.GetPosition().x,0);
		    // Idle03 plays only when both axes are exactly zero and no jump is in progress.
		    if (moveJoystick.GetPosition().x == 0f)
			{
				if (moveJoystick.GetPosition().y == 0f && !jumping)
				BearObject.animation.CrossFade("Idle03");
				}
			// Speed tiers: forward below 0.7 gives 5 with Tarsus, 0.7 or more gives 7 with Trot,
			// and any backward deflection gives 3 with WalkBack. Because finalSpeed was already
			// computed above, a new tier only takes effect next frame.
			if(moveJoystick.GetPosition().y > 0f)
			{
				if (moveJoystick.GetPosition().y < 0.7)
				{
                  speed= 5;
                BearObject.animation.CrossFade("Tarsus");
				BearObject.animation["Tarsus"].speed = 2.0f;
				}

			}

			 if(moveJoystick.GetPosition().y >= 0.7)
			{
				speed= 7;
                BearObject.animation.CrossFade("Trot");
				BearObject.animation["Trot"].speed = 2.0f;
			}
			if(moveJoystick.GetPosition().y <0f)
			{
				speed= 3;
				BearObject.animation.CrossFade("WalkBack");
				BearObject.animation["WalkBack"].speed = 2.0f;
			}
			if(Input.GetButtonDown("Jump"))
			{
				JumbButton_OnClick(null);
			}
            // The charge and rodeo handlers only set flags. The animation starts here and the flag is
            // cleared, so each press fires once.
            if (buttonpressed)
            {
                BearObject.animation.CrossFade("BullCharging");
                BearObject.animation["BullCharging"].speed = 5.0f;
                Kill = true;
                buttonpressed = false;

            }
            if (Backbuttonpressed)
            {
                // IdlePosition switches to BullIdle once the BullRodeo clip length has passed.
                BearObject.animation.CrossFade("BullRodeo");
                StartCoroutine("IdlePosition");
                BackKill = true;
                Backbuttonpressed = false;
            }

				// Gravity at 13 units per second squared acts only on moveDirection.y, which is
				// the jump motion. Horizontal motion was already applied by SimpleMove.
				moveDirection.y -= 13* Time.deltaTime; 
		
				character.Move(moveDirection * Time.deltaTime);
				if (character.isGrounded) moveDirection.y = 0f;
	}
    /// <summary>
    /// UI hooks only set a flag, which the next Update consumes.
    /// </summary>
    public void CrazyButtonPressed()
    {
        buttonpressed = true;


    }
    public void CrazyBackButtonPressed()
    {
        Backbuttonpressed = true;
    }

    IEnumerator IdlePosition()
    {

        yield return new WaitForSeconds(BearObject.animation["BullRodeo"].length);
        BearObject.animation.CrossFade("BullIdle");
    }
		
	
		/// <summary>
		/// The wait matches the Jump clip length, so Idle03 cannot replace the jump before then.
		/// </summary>
		IEnumerator Jumping()
{
        yield return new WaitForSeconds(BearObject.animation["Jump"].length);
	    BearObject.animation.CrossFade("Idle03");
		jumping = false;
}
}
