/*
 * Runs the main menu. It records network reachability in StaticVariables.NetConnected at start,
 * which NetworkCheck later requires. Play shows a video ad before loading CarSelection, and the
 * rate and more-apps buttons open links taken from AdNetwork.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuUIControl : MonoBehaviour
{
    private void Start()
    {
        StaticVariables.NetConnected = false;
        InternetCheck();
    }

    private void Update()
    {
    }

    public void PlayButtonPressed()
    {
        AdNetwork.ShowUnityVideoAdd();
        SceneManager.LoadScene("CarSelection");
    }

    public void RateusButton()
    {
        Application.OpenURL(AdNetwork.rateUsLink());
    }

    public void MoreAppsButton()
    {
        Application.OpenURL(AdNetwork.moreAppsLink());
    }

    public void InternetCheck()
    {
        // Reachability only means a network route exists, not that a server answers; every other
        // state stores false.
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            StaticVariables.NetConnected = true;
        }
        else
        {
            StaticVariables.NetConnected = false;
        }
    }
}
