/*
 * Chases GameManager.Instance.Player with a NavMeshAgent, like CharacterFollow, but drives an
 * Animator. Within 2.5 units it disables the agent, turns on root motion and sets the shared
 * PlayerJumping flag. Farther away it turns root motion off and plays "2HWalkF" while within 15
 * units.
 */
using UnityEngine;

public class CharacterFollowGirl : MonoBehaviour {

	Animator animator;

	public GameObject Target;

	public AnimationClip WalkAnimation;
	public AnimationClip RunAnimation;

	NavMeshAgent mNavMeshAgent;

	public float dist;

	public int rand;

	// Use this for initialization
	void Start () {
		Target = GameManager.Instance.Player;
		StaticVariables.PlayerJumping = false;
		mNavMeshAgent = gameObject.GetComponent<NavMeshAgent> ();
		mNavMeshAgent.destination = Target.transform.position;
	}
	
	// Update is called once per frame
	void Update () 
	{
		dist = Vector3.Distance (Target.transform.position, transform.position);

		if (dist < 2.5f) 
		{
			mNavMeshAgent.enabled = false;
			// With the agent off, the animation's root motion moves the character.
			gameObject.GetComponent<Animator>().applyRootMotion = true;
			StaticVariables.PlayerJumping = true;
		}

		else
		{
			gameObject.GetComponent<Animator>().applyRootMotion = false;
			mNavMeshAgent.enabled = true;
			// Beyond 15 units no state is forced, so the Animator keeps its current state.
			if(dist < 15f)
			{
				gameObject.GetComponent<Animator>().Play("2HWalkF");
			}
		}

		if (mNavMeshAgent.enabled)
			mNavMeshAgent.destination = Target.transform.position;

		if (!StaticVariables.PlayerJumping) {
			gameObject.transform.LookAt (Target.transform);
		}
	}
}
