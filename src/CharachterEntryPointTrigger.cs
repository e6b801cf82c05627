/*
 * Handles the player on foot entering triggers tagged "GetInCar" or "Finish". Each hit deactivates
 * the trigger, increments ParkingCounter, and starts a fade coroutine that hides the player and
 * then either shows a pick-up objective or switches to the level's end animation. Start must take
 * the GameManager and Fading references from the "GameManager" object before any trigger fires.
 */
using UnityEngine;
using System.Collections;

public class CharachterEntryPointTrigger : MonoBehaviour {


	private Fading Fade;
	private GameManager main;

	// Use this for initialization
	void Start () {

		main = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager>();
		Fade = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<Fading>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnTriggerEnter(Collider other)
	{
		//GET IN CAR
		if (other.gameObject.CompareTag ("GetInCar")) 
		{
			other.gameObject.SetActive (false);
			StaticVariables.ParkingCounter++;
			StartCoroutine (GetInCar ());
		}


		//FINISH
		if (other.gameObject.CompareTag ("Finish")) 
		{
			other.gameObject.SetActive (false);
			StaticVariables.ParkingCounter++;
			StartCoroutine (Finish ());
		}
	}


	/// <summary>
	/// After a 0.2 s delay it starts the fade-out and waits 1.6 s. Only then does it hide the
	/// player and set the pick-up text for levels 1 to 8, so the swap happens off screen.
	/// </summary>
	IEnumerator GetInCar()
	{

		yield return new WaitForSeconds(0.2f);


		Fade.BeginFade (1);

		yield return new WaitForSeconds (1.6f);

		main.Player.SetActive (false);
		switch (StaticVariables.levelId)
		{
		case 1:
			main.ObjectiveText.text = "Go and Pick Up Sophia ...!";
			break;
		case 2:
			main.ObjectiveText.text = "Go and Pick Up Emma ...!";
			break;
		case 3:
			main.ObjectiveText.text = "Go and Pick Up Ethan ...!";
			break;
		case 4:
			main.ObjectiveText.text = "Go and Pick Up James ...!";
			break;
		case 5:
			main.ObjectiveText.text = "Go and Pick Up Lily ...!";
			break;
		case 6:
			main.ObjectiveText.text = "Go and Pick Up David ...!";
			break;
		case 7:
			main.ObjectiveText.text = "Go and Pick Up Gabriel ...!";
			break;
		case 8:
			main.ObjectiveText.text = "Go and Pick Up Ava ...!";
			break;
		}
		main.ObjectiveDialog.SetActive (true);
		Fade.BeginFade (-1);
	

	}

	/// <summary>
	/// Fades out and waits 1 s, then swaps the characters for EndAnimations[levelId - 1]. Level 1
	/// uses element 0. It marks the level complete and fades back in.
	/// </summary>
	IEnumerator Finish()
	{
		Fade.BeginFade (1);

		yield return new WaitForSeconds (1f);
		StaticVariables.isAnimEnable = true;
		main.Player.SetActive (false);
		main.PlayerDate.SetActive (false);
		main.EndAnimations [StaticVariables.levelId - 1].SetActive (true);
		StaticVariables.levelcomplete = true;
		Fade.BeginFade (-1);

	}


}
