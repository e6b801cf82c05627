/*
 * Counts a cash award label up from 0 toward a per-level target, adding 2 each frame. Start sets
 * the target once from StaticVariables.levelId.
 */
using UnityEngine;
using UnityEngine.UI;

public class CashAwarded : MonoBehaviour {

	public Text CashAward;
	int TargetValue;
	int CurrentValue;
	// Use this for initialization
	void Start () 
	{

		TargetvaluesSet ();
	
	}
	
	// Update is called once per frame
	void Update () 
	{

		if (CurrentValue < TargetValue) 
		{
			// With an odd target the count passes it once: 75 goes 74, then 76, and the next frame
			// the else branch sets it back to 75.
			CurrentValue += 2;
		}

		else
		{
			CurrentValue = TargetValue;
		}

		CashAward.text = CurrentValue.ToString ();

	}

	public void TargetvaluesSet()
	{
		// A levelId outside 1 to 10 leaves TargetValue at 0, so the label shows 0.
		switch (StaticVariables.levelId) 
		{
		case 1:
			TargetValue = 50;
			break;
		case 2:
			TargetValue = 75;
			break;
		case 3:
			TargetValue = 100;
			break;
		case 4:
			TargetValue = 125;
			break;
		case 5:
			TargetValue = 150;
			break;
		case 6:
			TargetValue = 175;
			break;
		case 7:
			TargetValue = 200;
			break;
		case 8:
			TargetValue = 200;
			break;
		case 9:
			TargetValue = 200;
			break;
		case 10:
			TargetValue = 200;
			break;
		}


	}
}
