/*
 * Turns a direction arrow toward the next objective every frame by looking up tagged objects. A
 * player arrow prefers a "GetInCar" object, then "Finish". A car arrow prefers "PickFriend", then
 * "GetOutCar". If neither tag is found, the arrow deactivates itself. Update does not run on an
 * inactive object, so the arrow stays hidden until something like GameManager's OK buttons turns
 * it on again.
 */
using UnityEngine;

public class LookAt : MonoBehaviour
{
    public bool Player, Car;
    private GameObject parkings;

    // Use this for initialization
    void Start()
    {
        
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (Player)
        {
            parkings = GameObject.FindWithTag("GetInCar");
            // A Unity object converts to false when it is null or destroyed, so this tests whether
            // the lookup found anything.
            if (parkings)
            {
                gameObject.transform.LookAt(parkings.transform);
            }
            else
            {
                parkings = GameObject.FindWithTag("Finish");
                if (parkings)
                {
                    gameObject.transform.LookAt(parkings.transform);
                }
                else
                {
                    gameObject.SetActive(false);
                }
            }
        }
        // If both flags are set, this block runs second, so the car target decides where the arrow
        // points.
        if (Car)
        {
            parkings = GameObject.FindWithTag("PickFriend");
            if (parkings)
            {
                gameObject.transform.LookAt(parkings.transform);
            }
            else
            {
                parkings = GameObject.FindWithTag("GetOutCar");
                if (parkings)
                {
                    gameObject.transform.LookAt(parkings.transform);
                }
                else
                {
                    gameObject.SetActive(false);
                }
            }
        }


    }
}
