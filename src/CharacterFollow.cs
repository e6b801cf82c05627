/*
 * Makes this object chase GameManager.Instance.Player with a NavMeshAgent and resets its
 * destination every frame. Within 2.5 units it stops the agent, plays FollowerCharAnimations[rand]
 * and sets the shared PlayerJumping flag, which also stops it turning toward the player. Farther
 * away it plays "Run".
 */
using UnityEngine;

public class CharacterFollow : MonoBehaviour {

	public GameObject Target;

	public AnimationClip[] FollowerCharAnimations;

	NavMeshAgent mNavMeshAgent;

	public float dist;

	public int rand;

	// Use this for initialization
	void Start () {
		Target = GameManager.Instance.Player;
		// PlayerJumping is static and shared. It is reset here, and nothing in this script clears
		// it once it is set.
		StaticVariables.PlayerJumping = false;
		mNavMeshAgent = gameObject.GetComponent<NavMeshAgent> ();
		mNavMeshAgent.destination = Target.transform.position;
	}
	
	// Update is called once per frame
	void Update () 
	{
		dist = Vector3.Distance (Target.transform.position, transform.position);

		// Disabling the agent holds the character in place while the close-range clip plays.
		if (dist < 2.5f) 
		{
			mNavMeshAgent.enabled = false;
			gameObject.GetComponent<Animation>().Play(FollowerCharAnimations[rand].name);
			StaticVariables.PlayerJumping = true;
		}

		else
		{
			mNavMeshAgent.enabled = true;
			if(dist < 15f)
			{
				gameObject.GetComponent<Animation>().Play("Run");
			}

			else if(dist > 15f)
			{
				gameObject.GetComponent<Animation>().Play("Run");
			}
		}

		if (mNavMeshAgent.enabled)
			mNavMeshAgent.destination = Target.transform.position;

		if (!StaticVariables.PlayerJumping) {
			gameObject.transform.LookAt (Target.transform);
		}
	}
}
