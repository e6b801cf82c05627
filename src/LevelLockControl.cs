/*
 * Clears the lock icons of unlocked levels on the selection screen. With LevelPrefs at 3, icons 0,
 * 1 and 2 are hidden, and the others keep their scene state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelLockControl : MonoBehaviour
{
    public GameObject[] LockImages;
    private int UnlockedLevels = 1;
    // Use this for initialization
    void Start()
    {
        Time.timeScale = 1;
        AdNetwork.ShowChartBoost();
        UnlockedLevels = PlayerPrefs.GetInt(StaticVariables.LevelPrefs);

        for (int i = 0; i<UnlockedLevels; i++)
        {
            LockImages[i].SetActive(false);
        }

        

    }

    // Update is called once per frame
    void Update()
    {
        
    }

   



}
