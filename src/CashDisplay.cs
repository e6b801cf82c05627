using UnityEngine;
using UnityEngine.UI;

public class CashDisplay : MonoBehaviour {

	public Text Cashtext;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{

		// Reads the saved value every frame, so spending shows at once; a missing key shows 0.
		Cashtext.text = PlayerPrefs.GetInt (StaticVariables.Cash).ToString();
	
	}
}
