/*
 * When this object is disabled, calls the up, right-up, left-up and brake-up handlers of the
 * TruckControls on AccelerateButton. Hiding the car controls, as GameManager does, therefore acts
 * as if every driving button had been released.
 */
using UnityEngine;

public class OnDisableButton : MonoBehaviour
{
    public GameObject AccelerateButton;

    private void Start()
    {
    }

    private void Update()
    {
    }

    private void OnDisable()
    {
        Debug.Log("inside ondisable method");

        AccelerateButton.GetComponent<TruckControls>().OnUpPressed();
        AccelerateButton.GetComponent<TruckControls>().OnRightUpPressed();
        AccelerateButton.GetComponent<TruckControls>().OnLeftUpPressed();
        AccelerateButton.GetComponent<TruckControls>().OnBrakeUpPressed();
    }
}
