using UnityEngine;

/// <summary>
/// The on-screen driving buttons; each input is held while its button is down.
/// </summary>
public class TruckControls : MonoBehaviour
{
    public bool Accelerate, Right, Left, Brake;

    public void OnUpPressed()
    {
        Accelerate = false;
    }

    public void OnRightUpPressed()
    {
        Right = false;
    }

    public void OnLeftUpPressed()
    {
        Left = false;
    }

    public void OnBrakeUpPressed()
    {
        Brake = false;
    }
}
