/*
 * Handles the watch-video reward button and its no-connection notice. InternetCheckButton needs
 * both current reachability and the NetConnected flag left by the main menu. If both hold, it
 * shows a rewarded video and adds 100 cash. If not, it shows the no-connection notice, hides the
 * play and back buttons and closes the not-enough-cash notice. NoConnectionInstOKPressed brings
 * the buttons back and closes the notice.
 */
using UnityEngine;
using System.Net;
using System.IO;

public class NetworkCheck : MonoBehaviour
{
    public GameObject InstNoConnection,PlayButton,BackButton,InstNotEnoughCash, UpperWatchVideoButton;

    /// <summary>
    /// Returns the start of a page body. Only a status from 200 to 298 is read, and then only up to
    /// 80 characters; any other status gives an empty string. Any exception, including the ones
    /// GetResponse throws for error statuses, also returns an empty string.
    /// </summary>
    public string GetHtmlFromUri(string resource)
    {
        string html = string.Empty;

        HttpWebRequest req = (HttpWebRequest)WebRequest.Create(resource);
        try
        {
            using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
            {
                bool isSuccess = (int)resp.StatusCode < 299 && (int)resp.StatusCode >= 200;
                if (isSuccess)
                {
                    using (StreamReader reader = new StreamReader(resp.GetResponseStream()))
                    {
                        char[] cs = new char[80];
                        reader.Read(cs, 0, cs.Length);
                        foreach (char ch in cs)
                        {
                            html += ch;
                        }
                    }
                }
            }
        }
        catch 
        {
            return string.Empty;
        }
        return html;
    }

    public bool InternetCheck()
    {
            bool netCheck = false;
            if ((Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork) || (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork))
            {
                netCheck = true;
            }
            
            return netCheck;
    }

    public void InternetCheckButton()
    {
        if (InternetCheck() && StaticVariables.NetConnected)
        {
            Debug.Log("Connected!");
            AdNetwork.ShowUnityRewardedVideoAdd();
            // The cash reward is stored in this same call.
            PlayerPrefs.SetInt(StaticVariables.Cash, PlayerPrefs.GetInt(StaticVariables.Cash) + 100);
        }
        else
        {
            InstNoConnection.SetActive(true);
            PlayButton.SetActive(false);
            BackButton.SetActive(false);
            
            // Not every scene assigns this notice, so it is closed only when present.
            if(InstNotEnoughCash!=null)
                {
                    InstNotEnoughCash.SetActive(false);
                }
        }
    }

    public void NoConnectionInstOKPressed()
    {
        UpperWatchVideoButton.SetActive(true);
        PlayButton.SetActive(true);
        BackButton.SetActive(true);
        InstNoConnection.SetActive(false);
    }

}
