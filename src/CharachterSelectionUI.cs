/*
 * Runs the character selection screen. Next and Previous move an index through the Charachters
 * array, show only that entry, and copy the index to StaticVariables.CharachterId. A PlayerPrefs
 * flag under CharPrefs + index, where 1 means unlocked, decides whether the lock, price tag and
 * unlock button appear. Buying takes CharacterPrice from the Cash pref and sets the flag. Play
 * loads "LevelSelection" only for an unlocked character.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CharachterSelectionUI : MonoBehaviour {

	public GameObject Next;
	public GameObject Previous;
	public GameObject[] Charachters;

	public GameObject CharcterLockedInst;
	public GameObject Lock;
	public GameObject PriceTag;
	public GameObject UnlockButton;
	public GameObject NotEnoughCashInst;
	public GameObject PlayButton;
	public GameObject PauseButton;
	public GameObject UpperWatchVideoButton;

	/// <summary>
	/// Index of the character on show. It stays within 0 to 6 because Next is hidden at 6 and
	/// Previous is hidden at 0.
	/// </summary>
	int counter;
	// Use this for initialization
	void Start () 
	{

		// Restores normal time speed whatever value an earlier scene left.
		Time.timeScale = 1;
		// counter starts at 0 in a fresh instance, so the selection always resets to the first
		// character.
		if (counter == 0) 
		{
			Previous.SetActive (false);
			StaticVariables.CharachterId = 0;
		}
		Debug.Log ("Charachter ID in start : "+StaticVariables.CharachterId);
		Debug.Log (counter);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void NextButtonPressed()
	{
		Debug.Log ("InsideNext");
		Charachters [counter].SetActive (false);
		counter++;
		StaticVariables.CharachterId = counter;
		Debug.Log ("Charachter ID : "+StaticVariables.CharachterId);
		Charachters [counter].SetActive (true);
		Previous.SetActive (true);

		// Only the iteration where a equals CharachterId does anything, so for ids 0 to 6 the lock
		// UI is set once.
		for (int a = 0;a < 7;a++)
		{
			if (a == StaticVariables.CharachterId) 
			{
				if (PlayerPrefs.GetInt (StaticVariables.CharPrefs+a) == 1) 
				{

					Lock.SetActive (false);
					PriceTag.SetActive (false);
					UnlockButton.SetActive (false);
				}


				else 
				{
					Lock.SetActive (true);
					PriceTag.SetActive (true);
					UnlockButton.SetActive (true);
				}
			}	
		}
		// Hiding Next at index 6 caps browsing at seven characters.
		if (counter == 6) {
			
			Next.SetActive (false);
		}


	}

	public void PreviousButtonPressed()
	{
		Charachters [counter].SetActive (false);
		counter--;
		StaticVariables.CharachterId = counter;
		Debug.Log ("Charachter ID : "+StaticVariables.CharachterId);
		Charachters [counter].SetActive (true);
		Next.SetActive (true);

		for (int a = 0;a < 7;a++) 
		{
			if (a == StaticVariables.CharachterId) 
			{
				if (PlayerPrefs.GetInt (StaticVariables.CharPrefs+a) == 1) 
				{

					Lock.SetActive (false);
					PriceTag.SetActive (false);
					UnlockButton.SetActive (false);
				}


				else 
				{
					Lock.SetActive (true);
					PriceTag.SetActive (true);
					UnlockButton.SetActive (true);
				}
			}	
		}

		if (counter == 0) {

			Previous.SetActive (false);
			Next.SetActive (true);
		}
	}

	public void PlayButtonPressed()
	{
		// For a locked selection it shows CharcterLockedInst instead of loading the scene;
		// OkButtonCharLockedInstPressed hides the notice again.
		for (int a = 0;a < 7;a++) 
		{
			if (a == StaticVariables.CharachterId) 
			{
				if (PlayerPrefs.GetInt (StaticVariables.CharPrefs+a) == 1) 
				{
					SceneManager.LoadScene ("LevelSelection");
				}

				else 
				{
					CharcterLockedInst.SetActive (true);
				}
			}	
		}
		Debug.Log ("Charachter ID in Level Selection : "+StaticVariables.CharachterId);
	}

	public void OkButtonCharLockedInstPressed()
	{
		CharcterLockedInst.SetActive (false);
	}

	public void BackButtonPressed()
	{
		SceneManager.LoadScene ("MainMenu");
	}

	public void UnlockClearButtons()
	{
		for (int a = 0; a < 7; a++) 
		{
			if (a == StaticVariables.CharachterId) 
			{
				if (PlayerPrefs.GetInt (StaticVariables.CharPrefs + a) == 1) 
				{

					Lock.SetActive (false);
					PriceTag.SetActive (false);
					UnlockButton.SetActive (false);
				}


				else 
				{
					Lock.SetActive (true);
					PriceTag.SetActive (true);
					UnlockButton.SetActive (true);
				}
			}	
		}
	}

	public void BuyButtonPressed()
	{
		for (int a = 0;a < 7;a++) 
		{
			// Buying applies only to the selected character while its flag is 0. Example: Cash 500
			// and CharacterPrice 300 leave Cash at 200 and set the flag to 1, and
			// UnlockClearButtons then hides the lock.
			if (a == StaticVariables.CharachterId && PlayerPrefs.GetInt(StaticVariables.CharPrefs+a) == 0) 
			{
				if (PlayerPrefs.GetInt (StaticVariables.Cash) >= StaticVariables.CharacterPrice) 
				{
					PlayerPrefs.SetInt (StaticVariables.Cash,PlayerPrefs.GetInt (StaticVariables.Cash) - StaticVariables.CharacterPrice);
					Debug.Log ("Player Cash : "+PlayerPrefs.GetInt (StaticVariables.Cash));
					PlayerPrefs.SetInt (StaticVariables.CharPrefs + a, 1);
					UnlockClearButtons ();
					Debug.Log ("Index at char prefs" + a + " : " + PlayerPrefs.GetInt (StaticVariables.CharPrefs + a));
				} 

				else 
				{
					// When cash is short, the play, pause and watch-video buttons are hidden
					// behind the notice until NotEnoughCashInstOkPressed brings them back.
					PlayButton.SetActive (false);
					PauseButton.SetActive (false);
					UpperWatchVideoButton.SetActive (false);
					NotEnoughCashInst.SetActive (true);
				}
			} 
		}
	}

	public void NotEnoughCashInstOkPressed()
	{
		PlayButton.SetActive (true);
		PauseButton.SetActive (true);
		UpperWatchVideoButton.SetActive (true);
		NotEnoughCashInst.SetActive (false);
	}
}
