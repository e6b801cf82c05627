using UnityEngine;

public class FriendLookAt : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Turns to face the player every frame; GameManager.Instance must already be set.
		this.gameObject.transform.LookAt (GameManager.Instance.Player.transform);
	}
}
