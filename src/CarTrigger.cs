/*
 * Reacts when the player's car enters trigger volumes tagged "GetOutCar", "PickFriend" or
 * "EndinCar". Each hit deactivates the trigger, increments StaticVariables.ParkingCounter, usually
 * makes the car's Rigidbody kinematic, and starts a coroutine. Each coroutine calls
 * Fade.BeginFade(1), waits, changes GameManager objects or objective text, and then calls
 * BeginFade(-1). Start must fetch both references from the object tagged "GameManager" before any
 * trigger fires. Per-level arrays are read with levelId - 1.
 */
using UnityEngine;
using System.Collections;

public class CarTrigger : MonoBehaviour {

	/// <summary>
	/// Source of the player, date character, car, objective UI and per-level position arrays used
	/// by every branch below.
	/// </summary>
	private GameManager main;
	private Fading Fade;

	// Use this for initialization
	void Start () {

		// Both components must be on the one object tagged "GameManager"; no later code checks
		// them for null.
		main = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager>();
		Fade = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<Fading>();

	}
	
	// Update is called once per frame
	void Update () {
	
	}


	/// <summary>
	/// The tags are tested separately rather than with else-if, but a collider has one tag, so at
	/// most one branch runs per call.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{

		//GET OUT OF CAR
		if (other.tag == "GetOutCar") 
		{
			// Disabling the trigger object stops it from firing again on the next contact.
			other.gameObject.SetActive (false);
			StaticVariables.ParkingCounter++;

			// A kinematic body is no longer moved by physics, so the car stays put during the
			// fade.
			main.PlayerCar.GetComponent<Rigidbody> ().isKinematic = true;

			// levelId is 1-based, so level 1 reads element 0; levelId must be between 1 and the
			// array length.
			main.Player.transform.position = main.PlayerPositionsOutofCar [StaticVariables.levelId - 1].transform.position;
			main.Player.transform.rotation = main.PlayerPositionsOutofCar [StaticVariables.levelId - 1].transform.rotation;

			main.PlayerDate.transform.position = main.DateCharacterPositionsOutofCar [StaticVariables.levelId - 1].transform.position;
			main.PlayerDate.transform.rotation = main.DateCharacterPositionsOutofCar [StaticVariables.levelId - 1].transform.rotation;
			StartCoroutine (GetOutofCar ());
		}

		//PICK FRIEND
		if (other.tag == "PickFriend") 
		{
			other.gameObject.SetActive (false);
			StaticVariables.ParkingCounter++;

			main.PlayerCar.GetComponent<Rigidbody> ().isKinematic = true;

			StartCoroutine (PickFriend ());
		}

		//END IN CAR
		if (other.tag == "EndinCar") 
		{
			other.gameObject.SetActive (false);
			StaticVariables.ParkingCounter++;

			// In level 8 the car is not made kinematic, so physics keeps acting on it.
			if (StaticVariables.levelId != 8) 
			{
				main.PlayerCar.GetComponent<Rigidbody> ().isKinematic = true;
			}
			StartCoroutine (EndinCar ());
		}

		
	}

	/// <summary>
	/// The screen has 1.5 s to fade out before anything changes. DateId 0 to 3 ends the level
	/// through Finish; any other value puts the player and date back on foot.
	/// </summary>
	IEnumerator GetOutofCar()
	{
		Fade.BeginFade (1);

		yield return new WaitForSeconds (1.5f);

		if (StaticVariables.DateId >= 0 && StaticVariables.DateId <= 3)
		{
			StartCoroutine (Finish ());

		}

		else 
		{
			main.Player.SetActive (true);
			main.PlayerDate.SetActive(true);
			// Enabling CharacterFollow makes the date chase the player with its NavMeshAgent.
			main.PlayerDate.GetComponent<CharacterFollow>().enabled = true;
			// Levels other than 1 to 4 keep the previous objective text.
			switch (StaticVariables.levelId)
			{
			case 1:
				main.ObjectiveText.text = "Get in to the IceCream Parlor with Sophia & Enjoy Some Sweet Bites...";
				break;
			case 2:
				main.ObjectiveText.text = "Lets Get in to the Coffee Cafe with Emma to Order Some Coffee...";
				break;
			case 3:
				main.ObjectiveText.text = "Get in to the Pizza Shop with Ethan to Enjoy Pizza & Coke...";
				break;
			case 4:
				main.ObjectiveText.text = "Enter In the Park with James & find a Quite Corner...";
				break;
			}
			main.ObjectiveDialog.SetActive (true);
			Fade.BeginFade (-1);
			yield return new WaitForSeconds (0.3f);
		}
	}

	/// <summary>
	/// Hides PlayerDate while the screen is faded out, then shows the destination objective for
	/// levels 1 to 8.
	/// </summary>
	IEnumerator PickFriend()
	{
		Fade.BeginFade (1);

		yield return new WaitForSeconds (1f);

		main.PlayerDate.SetActive (false);
		switch (StaticVariables.levelId)
		{
		case 1:
			main.ObjectiveText.text = "Sophia Wants to go to the IceCream Parlor, Take Her to the IceCream Shop On a Date...";
			break;
		case 2:
			main.ObjectiveText.text = "Emma Loves Coffee, Take Her to the Coffee Cafe On a Date...";
			break;
		case 3:
			main.ObjectiveText.text = "Ethan Enjoys Pizza A lot, It Would be Great if You Could Drive to the Pizza Shop...";
			break;
		case 4:
			main.ObjectiveText.text = "James has a Great Love for Nature, Take Him to The Green Park...";
			break;
		case 5:
			main.ObjectiveText.text = "Lily says Rock&Roll Cafeteria has a Great taste, Lets Try Some Food, Go to the Rock & Roll...";
			break;
		case 6:
			main.ObjectiveText.text = "David Loves Coffee, Take Him to the Coffee Cafe On a Date...";
			break;
		case 7:
			main.ObjectiveText.text = "Gabriel Seems Hungury, Lets Drive to the Rock&Roll Cafeteria...";
			break;
		case 8:
			main.ObjectiveText.text = "Ava Wants to go to the Pizza Shop, Lets Drive Her There...";
			break;
		}
		main.ObjectiveDialog.SetActive (true);

		Fade.BeginFade (-1);

		yield return new WaitForSeconds (0.5f);

	}

	/// <summary>
	/// Flags the level complete while the screen is faded out, unless the time ran out first.
	/// </summary>
	IEnumerator EndinCar()
	{

		Fade.BeginFade (1);
		yield return new WaitForSeconds (1f);

		// Both branches give the same result: levelcomplete becomes true only while levelFailed is
		// false, on level 9 and on every other level.
		if (StaticVariables.levelId == 9 && !StaticVariables.levelFailed) 
		{
			StaticVariables.levelcomplete = true;
		}

		else if (!StaticVariables.levelFailed)
		{
			StaticVariables.levelcomplete = true;
		}

		Fade.BeginFade (-1);

		yield return new WaitForSeconds (0.5f);
		

	}

	/// <summary>
	/// Runs after GetOutofCar's fade-out, so it waits only 0.2 s before fading back in on the
	/// level's end animation.
	/// </summary>
	IEnumerator Finish()
	{
		
		yield return new WaitForSeconds(0.2f);
		Fade.BeginFade (-1);
		// isAnimEnable is raised before the end animation object is activated.
		StaticVariables.isAnimEnable = true;
		main.Player.SetActive (false);
		main.PlayerDate.SetActive (false);
		main.EndAnimations [StaticVariables.levelId - 1].SetActive (true);
		StaticVariables.levelcomplete = true;
	}

}
