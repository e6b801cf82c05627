/*
 * Walks a CharacterController through the waypoint array, ignoring height differences. On reaching
 * each point it plays an idle clip chosen by index, waits pauseDuration seconds and moves on to
 * the next. With loop set it starts again at the first waypoint; otherwise it stops after the
 * last.
 */
using UnityEngine;

public class CharacterMovementWithPause : MonoBehaviour {
	public Transform[] waypoint;
	public float pauseDuration;
	/// <summary>
	/// 0 means no pause is running; otherwise it holds the Time.time of arrival.
	/// </summary>
	private float curTime;
	private int currentWaypoint = 0;
	private CharacterController character;
	public float patrolSpeed = 3;
	public bool loop = true;
	public float dampingLook = 6.0f;
	public float gravity = 20.0f;
	// Use this for initialization
	void Start () 
	{
		character = GetComponent<CharacterController>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// With loop false and every waypoint passed, Update does nothing and the object stays
		// where it stopped.
		if(currentWaypoint < waypoint.Length)
		{
			patrol();
		}
		else if(loop == true)
		{
			currentWaypoint = 0;
		}
	}

	void patrol()
	{
		Vector3 target = waypoint[currentWaypoint].position;
		// Using the object's own height keeps the distance check and heading horizontal.
		target.y = this.transform.position.y;

		Vector3 moveDirection = target - this.transform.position;
		if(moveDirection.magnitude < 0.3f)
		{
			// Only the first frame of arrival records the time and starts an idle clip; later
			// frames just check the timer.
			if(curTime == 0)
			{
				curTime = Time.time;
				// Indices 0 to 12 each have a clip; higher indices start none, so the last clip
				// played continues.
				if (currentWaypoint == 0) 
				{
					gameObject.GetComponent<Animation>().Play("Idle_Combat_Neck0");
				}
				if (currentWaypoint == 1) 
				{
					gameObject.GetComponent<Animation>().Play("Idle_Combat_Shoulders");
				}
				if (currentWaypoint == 2) 
				{
					gameObject.GetComponent<Animation>().Play("Idle_Combat_Neck0");
				}
				if (currentWaypoint == 3) 
				{
					gameObject.GetComponent<Animation>().Play("Idle_Combat_Shoulders");
				}
				if (currentWaypoint == 4) 
				{
					gameObject.GetComponent<Animation>().Play("Idle_Combat_Shoulders");
				}
				if (currentWaypoint == 5) 
				{
					gameObject.GetComponent<Animation>().Play("Idle_Combat_Neck0");
				}
				if (currentWaypoint == 6) 
				{
					gameObject.GetComponent<Animation>().Play("Idle_Combat_Shoulders");
				}
				if (currentWaypoint == 7) 
				{
					gameObject.GetComponent<Animation>().Play("Idle_Combat_Neck0");
				}
				if (currentWaypoint == 8)
				{
					gameObject.GetComponent<Animation>().Play("Idle_Combat_Shoulders");
				}
				if (currentWaypoint == 9) 
				{
					gameObject.GetComponent<Animation>().Play("Idle_Combat_Shoulders");
				}
				if (currentWaypoint == 10) 
				{
					gameObject.GetComponent<Animation>().Play("Idle_Combat_Neck0");
				}
				if (currentWaypoint == 11) 
				{
					gameObject.GetComponent<Animation>().Play("Idle_Combat_Shoulders");
				}
				if (currentWaypoint == 12) 
				{
					gameObject.GetComponent<Animation>().Play("Idle_Combat_Shoulders");
				}

			}
			// Example: with pauseDuration 2 and arrival at 10 s, the index advances on the first
			// frame where Time.time is at least 12.
			if(Time.time - curTime >= pauseDuration)
			{
				currentWaypoint++;
				curTime = 0;
			}
		}
		else
		{
			gameObject.GetComponent<Animation>().Play("Walk");
			Quaternion rotation = Quaternion.LookRotation(target - transform.position);
			// Each frame the rotation turns dampingLook * deltaTime of the way toward the target
			// heading, which eases the turn.
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * dampingLook);
			// The normalized direction times patrolSpeed times deltaTime gives a steady speed: 3
			// means 3 units per second.
			character.Move (moveDirection.normalized * patrolSpeed * Time.deltaTime);
		}

	}
}
