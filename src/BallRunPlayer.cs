/*
 * Moves a CharacterController forward each frame while running, turning it ninety degrees on left
 * or right swipes and jumping on an upward swipe. OnEnable subscribes the swipe handler, Start
 * caches the controller and starting position, and Update calls MoveRunning, which consumes the
 * jump flag the handler sets.
 */
using UnityEngine;
using HedgehogTeam.EasyTouch;

public class BallRunPlayer : MonoBehaviour
{
    #region Methods  
    private bool run = false;
	private Vector3 move;
	private CharacterController controller;
	private Vector3 startPosition;
	public Transform CameraPivot;
	private bool jump;

	// Subscribe to events
	public void SubscribeSwipeEnd()
	{
		EasyTouch.On_SwipeEnd += On_SwipeEnd;
	}
	
	void OnDestroy()
	{		
		// Unsubscribe 
		EasyTouch.On_SwipeEnd -= On_SwipeEnd;
	}

	void OnDisable()
	{
		// Disabling also unsubscribes; OnEnable subscribes again.
		OnDestroy();
	}


	// Use this for initialization
	public void CacheComponents()
	{
		controller = GetComponent<CharacterController>();
		startPosition = transform.position;
	}

	public void MoveRunning()
	{
		if (run)
		{
			move = transform.TransformDirection(Vector3.forward) * 10f* Time.deltaTime;
			// Gravity lowers the step by 9.81 times frame time each frame, and nothing accumulates
			// between frames.
			move.y -= 9.81f * Time.deltaTime;
			
			if (jump)
			{
				// An upward swipe overrides that frame's vertical step with 8 units.
				move.y = 8;
				jump=false;
			}
			controller.Move(move);
			CameraPivot.Rotate(Vector3.right * 400 * Time.deltaTime);
		}
		
		// This is checked even while stopped, so dropping below 0.5 ends the run and snaps back to
		// the start.
		if (transform.position.y <0.5)
		{
			run = false;
			transform.position = startPosition;
		}
	}
	
	private void On_SwipeEnd(TouchSnapshot  gesture)
	{
		if (run)
		{
			switch (gesture.swipe)
			{
				case  EasyTouch.DetectionTarget.Left: 
				case  EasyTouch.DetectionTarget.UpLeft: 
				case  EasyTouch.DetectionTarget.DownLeft:
					transform.Rotate (Vector3.up * -90f);
				break;
				
				case EasyTouch.DetectionTarget.Right:
				case EasyTouch.DetectionTarget.UpRight:
				case EasyTouch.DetectionTarget.DownRight:
					transform.Rotate (Vector3.up * 90f);
				break;

				case EasyTouch.DetectionTarget.Up:
				
					if (controller.isGrounded)	
					{
						jump = true;
					}
				break;
			}
		}
	}

	public void StartRunning()
	{
		   run = true;
	}
	#endregion
	#region MonoBehaviour Callbacks
    public void SetRunning()
    {
        run = true;
    }

    void OnEnable()
    {
        SubscribeSwipeEnd();   
    }

	// Use this for initialization
	void Start ()
	{
		CacheComponents();
    }

    void Update()
    {
        MoveRunning();
    }
    #endregion
}
