/*
 * Handles the play and back buttons for the level already stored in StaticVariables.levelId. Play
 * loads GamePlay if that level is unlocked. Otherwise it hides the play, back and watch-video
 * buttons behind a locked-level notice, and the notice's OK handler undoes that.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelSelectionUIControl : MonoBehaviour
{
    public GameObject LoadingScreen, CompletePreviousLevelToUnlockInst, BackButton, WatchVideoButton, PlayButton;

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update ()
    {
		
	}

    public void PlayButtonPressed()
    {
        // Uses the same unlock test as LevelSelectionUI: levelId must not exceed the saved
        // LevelPrefs.
        if (StaticVariables.levelId <= PlayerPrefs.GetInt(StaticVariables.LevelPrefs))
        {
            LoadingScreen.SetActive(true);
            SceneManager.LoadScene("GamePlay");
            
        }
        else
        {
            PlayButton.SetActive(false);
            BackButton.SetActive(false);
            WatchVideoButton.SetActive(false);
            CompletePreviousLevelToUnlockInst.SetActive(true);
        }
    }

    public void CompletePreviousLevelInstOKPressed()
    {
        PlayButton.SetActive(true);
        BackButton.SetActive(true);
        WatchVideoButton.SetActive(true);
        CompletePreviousLevelToUnlockInst.SetActive(false);
    }

    public void BackButtonPressed()
    {
        LoadingScreen.SetActive(true);
        SceneManager.LoadScene("CarSelection");
    }
}
