/*
 * Writes default saved data on first run. Each key is set only if it does not exist yet, so
 * existing progress and cash are never overwritten. This sets level 1 unlocked, cash at 0 and the
 * character ownership flags.
 */
using UnityEngine;

public class PlayerPrf : MonoBehaviour
{
    private void Start()
    {
        // Time scale is global across scenes and may still be 0 from a paused or completed level.
        Time.timeScale = 1;
        if (!PlayerPrefs.HasKey(StaticVariables.LevelPrefs))
        {
            // A value of 1 lets only level 1 pass the unlock checks in the level selection
            // scripts.
            PlayerPrefs.SetInt(StaticVariables.LevelPrefs, 1);
            Debug.Log("Player Prefs Set For Levels: " + PlayerPrefs.GetInt(StaticVariables.LevelPrefs));
        }

        if (!PlayerPrefs.HasKey(StaticVariables.Cash))
        {
            PlayerPrefs.SetInt(StaticVariables.Cash, 0);
            Debug.Log("Player Prefs Set for Cash : " + PlayerPrefs.GetInt(StaticVariables.Cash));
        }

        // Character 0 starts owned (1), and characters 1 to 4 start unowned (0); the keys are the
        // CharPrefs prefix followed by the index.
        if (!PlayerPrefs.HasKey(StaticVariables.CharPrefs + 0))
        {
            PlayerPrefs.SetInt(StaticVariables.CharPrefs + 0, 1);
            Debug.Log("Player Prefs Set for character 0 : " + PlayerPrefs.GetInt(StaticVariables.CharPrefs + 0));
        }
        // Covers indexes 1 to 4, matching the unowned characters set up here.
        for (int i = 1; i < 5; i++)
        {
            if (!PlayerPrefs.HasKey(StaticVariables.CharPrefs + i))
            {
                PlayerPrefs.SetInt(StaticVariables.CharPrefs + i, 0);
                Debug.Log("Player Prefs Set for character " + i + " : "+ PlayerPrefs.GetInt(StaticVariables.CharPrefs + i));
            }
        }
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
