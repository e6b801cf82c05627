/*
 * Sets up one gameplay level and then runs it frame by frame. Start reads the level and car ids
 * from StaticVariables, picks the character and date for the level, moves them and the car to the
 * level's spawn points, aims both cameras and opens the start objective dialog. Update counts the
 * timer down only while no dialog is open and no animation runs. It also switches the walking or
 * car controls and the shared panels, fails the level when the timer runs out, and starts the
 * completion routine when StaticVariables.levelcomplete is set. That routine awards cash, raises
 * the saved unlock level and pauses time before showing the complete dialog.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Utility;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// These arrays use different indexes. Players and PlayerCameraCubes use the character id,
    /// DateCharacters uses the date id, PlayerCars and CarCameraCubes use the car id, and every
    /// position array uses levelId minus one, so each position array needs one entry per level.
    /// </summary>
    public GameObject[] Players, DateCharacters, PlayerCars, PlayerPositions, PlayerPositionsOutofCar, DateCharacterPositions, DateCharacterPositionsOutofCar, CarPositions, PlayerCameraCubes, CarCameraCubes,EndAnimations;

    /// <summary>
    /// Countdown length in seconds for each level, read at levelId minus one, so level 3 reads
    /// targetTime[2].
    /// </summary>
    public float[] targetTime;
    


    public GameObject MainCamera, PlayerCamera;

    public Image JoystickBackGround, JoyStickKnob, JumpStick;

    public GameObject Player, PlayerCar, PlayerDate , DirectionArrow, DirectionArrowCharacter;

    public Text CDTimer, ObjectiveText, CarSpeedText, StartObjectiveText;




    /// <summary>
    /// Seconds left in the current level; copied from StaticVariables.CountDownTimer in Start and
    /// lowered in Update.
    /// </summary>
    private float Timer;


    


    public GameObject LevelFailDialog;

    


    public GameObject LevelCompleteDialog;

    public GameObject PauseDialog, ObjectiveDialog, StartObjectiveDialog, CarControls,PauseButton,TimePanel,CashPanel, CutSceneBorder;

    private static GameManager instance;

    /// <summary>
    /// Resolved on first use by finding the scene object named "GameManager" and caching its
    /// component; InfoViewer reaches this class through this property.
    /// </summary>
    public static GameManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = GameObject.Find("GameManager").GetComponent<GameManager>();
            }
            return instance;
        }
    }

    // Use this for initialization
    void Start()
    {
        AdNetwork.showAdMob();
        // Time.timeScale is global and carries over into the next scene, and both pausing and
        // completing a level leave it at 0, so it is set back to 1 here.
        Time.timeScale = 1;

        StaticVariables.reset();

        // levelId counts from 1, so the first level reads index 0.
        StaticVariables.CountDownTimer = targetTime[StaticVariables.levelId - 1];

       

        
        // Sets how far the car camera follows, per car id; an id outside 0 to 4 keeps the distance
        // already on the component.
        if (StaticVariables.CarId == 0)
        {
            MainCamera.GetComponent<SmoothFollowOld>().distance = 9;
        }
        else if (StaticVariables.CarId == 1)
        {
            MainCamera.GetComponent<SmoothFollowOld>().distance = 8.5f;
        }
        else if (StaticVariables.CarId == 2)
        {
            MainCamera.GetComponent<SmoothFollowOld>().distance = 9;
        }
        else if (StaticVariables.CarId == 3)
        {
            MainCamera.GetComponent<SmoothFollowOld>().distance = 8.5f;
        }
        else if (StaticVariables.CarId == 4)
        {
            MainCamera.GetComponent<SmoothFollowOld>().distance = 8f;
        }
        // Each level fixes the playable character and the date to pick up; level 1, for example,
        // uses character 4 and date 7. A levelId outside 1 to 8 leaves both ids as they were
        // before.
        switch (StaticVariables.levelId)
        {
            case 1:
                StaticVariables.CharachterId = 4;
                StaticVariables.DateId = 7;
                break;

            case 2:
                StaticVariables.CharachterId = 2;
                StaticVariables.DateId = 5;
                break;

            case 3:
                StaticVariables.CharachterId = 5;
                StaticVariables.DateId = 4;
                break;

            case 4:
                StaticVariables.CharachterId = 7;
                StaticVariables.DateId = 6;
                break;

            case 5:
                StaticVariables.CharachterId = 0;
                StaticVariables.DateId = 3;
                break;

            case 6:
                StaticVariables.CharachterId = 3;
                StaticVariables.DateId = 2;
                break;

            case 7:
                StaticVariables.CharachterId = 1;
                StaticVariables.DateId = 0;
                break;

            case 8:
                StaticVariables.CharachterId = 6;
                StaticVariables.DateId = 1;
                break;

        }

        Player = Players[StaticVariables.CharachterId].transform.gameObject;
        // The character's first child is its direction arrow, which OkButton and OkButtonStart
        // switch on.
        DirectionArrowCharacter = Player.transform.GetChild(0).gameObject;
        Player.transform.position = PlayerPositions[StaticVariables.levelId - 1].transform.position;
        Player.transform.rotation = PlayerPositions[StaticVariables.levelId - 1].transform.rotation;
        Player.SetActive(true);

        PlayerCar = PlayerCars[StaticVariables.CarId].transform.gameObject;
        // The car's sixth child, at index 5, is its direction arrow, so every car in PlayerCars
        // needs at least six children in this order.
        DirectionArrow = PlayerCar.transform.GetChild(5).gameObject;
        PlayerCar.transform.position = CarPositions[StaticVariables.levelId - 1].transform.position;
        PlayerCar.transform.rotation = CarPositions[StaticVariables.levelId - 1].transform.rotation;
        PlayerCar.SetActive(true);

        // The coroutine lets physics run on the car for one second and then makes its Rigidbody
        // kinematic; OkButton makes it non-kinematic again.
        StartCoroutine(StartKinematicSub());

        PlayerDate = DateCharacters[StaticVariables.DateId].gameObject;
        PlayerDate.transform.position = DateCharacterPositions[StaticVariables.levelId - 1].transform.position;
        PlayerDate.transform.rotation = DateCharacterPositions[StaticVariables.levelId - 1].transform.rotation;
        PlayerDate.SetActive(true);

        PlayerCamera.GetComponent<SmoothFollow>().target = PlayerCameraCubes[StaticVariables.CharachterId].transform;
        MainCamera.GetComponent<SmoothFollowOld>().target = CarCameraCubes[StaticVariables.CarId].transform;

        // The countdown starts from the per-level value set above, so changing targetTime changes
        // the level's time.
        Timer = StaticVariables.CountDownTimer;

        StartObjectiveText.text = "Hi, Welcome to the Blind Date.. Here is the Profile of a Person Who Wants to See You... Go & Pick Him/Her From His/Her Home!";
        ObjectiveText.text = string.Empty;


        StartObjectiveDialog.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        // walking follows whether the character object is active, so deactivating the character
        // switches the HUD to the car controls.
        if (Player.activeInHierarchy)
        {
            StaticVariables.walking = true;
        }
        else
        {
            StaticVariables.walking = false;
        }

        // The timer runs and the controls show only while none of these four dialogs is open. Once
        // the complete dialog is up, time scale is 0, so Time.deltaTime is 0 and the timer stops.
        if (!PauseDialog.activeInHierarchy && !ObjectiveDialog.activeInHierarchy && !StartObjectiveDialog.activeInHierarchy && !LevelFailDialog.activeInHierarchy)
        {
            if (!StaticVariables.isAnimEnable)
            {
                Timer -= Time.deltaTime;

                AdNetwork.showAdMob();
            }

                CommonControlsON();
                if (StaticVariables.walking)
                {
                   
                    WalkingControlsON();
                }
                else
                {
                    CarControls.SetActive(true);
                }

            
            
        }
        else if(PauseDialog.activeInHierarchy || ObjectiveDialog.activeInHierarchy || StartObjectiveDialog.activeInHierarchy || LevelFailDialog.activeInHierarchy)
        {
            CommonControlsOFF();
            CarControls.SetActive(false);
            WalkingControlsOFF();

            AdNetwork.stopAdMob();
        }


        // This block runs after the one above, so during an animation it switches off the controls
        // that block switched on in the same frame.
        if (StaticVariables.isAnimEnable)
        {
            CommonControlsOFF();
            CarControls.SetActive(false);
            WalkingControlsOFF();

            AdNetwork.stopAdMob();


            if (!LevelCompleteDialog.activeInHierarchy)
            {
                CutSceneBorder.SetActive(true);
            }
            else{
                CutSceneBorder.SetActive(false);
            }

            
        }
        
        
         
          

        // This check has no other guard. Once the fail dialog is open, the dialog check above
        // stops lowering Timer.
        if (Timer <= 0)
        {
            LevelFailed();
        }

        // A slightly negative Timer, such as -0.02, gives 0 minutes and 0 seconds, so the display
        // stops at "00:00".
        CDTimer.text = ToHourseMinutesSeconds(Timer);

        
       


        // levelcomplete is cleared once the coroutine starts, so it starts once and awards cash and
        // unlocks once, six seconds later.
        if (StaticVariables.levelcomplete)
        {
            

            StartCoroutine(LevelCompleteSub());
            StaticVariables.levelcomplete = false;

        }

        


       
    }

    /// <summary>
    /// Switches off the car's fifth child and its vehicle audio and shows the fail dialog; the open
    /// dialog is what later keeps Update from running the timer and the controls.
    /// </summary>
    private void LevelFailed()
    {
        PlayerCar.transform.GetChild(4).gameObject.SetActive(false);
        PlayerCar.GetComponent<EVP.VehicleAudio>().enabled = false;
        StaticVariables.levelFailed = true;
        LevelFailDialog.SetActive(true);
        CarControls.SetActive(false);
        JoystickBackGround.GetComponent<Image>().enabled = false;
        JoyStickKnob.GetComponent<Image>().enabled = false;
        JumpStick.GetComponent<Image>().enabled = false;
    }

    /// <summary>
    /// Returns minutes and seconds with no hours. For example, 125.7 gives 2 and (int)5.7 = 5, so
    /// "02:05", and 3700 gives "61:40".
    /// </summary>
    private string ToHourseMinutesSeconds(float seconds)
    {
        int minutes = (int)seconds / 60;


        return ToDualDigit(minutes) + ":" + ToDualDigit((int)(seconds % 60));
    }
    /// <summary>
    /// Adds a leading zero below 10, so 7 becomes "07"; InfoViewer uses this for the level number.
    /// </summary>
    public string ToDualDigit(int value)
    {
        if (value < 10) return "0" + value;

        return value.ToString();
    }


    /// <summary>
    /// Frees the car that StartKinematicSub froze and closes the objective dialog, which lets
    /// Update run the timer again.
    /// </summary>
    public void OkButton()
    {
        PlayerCar.GetComponent<Rigidbody>().isKinematic = false;
        DirectionArrowCharacter.SetActive(true);
        DirectionArrow.SetActive(true);
        ObjectiveDialog.SetActive(false);
    }
    /// <summary>
    /// Unlike OkButton, this leaves the car's Rigidbody kinematic.
    /// </summary>
    public void OkButtonStart()
    {
        DirectionArrowCharacter.SetActive(true);
        DirectionArrow.SetActive(true);
        StartObjectiveDialog.SetActive(false);
    }
    /// <summary>
    /// Toggles the Image components rather than their objects, so the joystick objects stay active
    /// while hidden.
    /// </summary>
    public void WalkingControlsON()
    {
        JoystickBackGround.enabled = true;
        JoyStickKnob.enabled = true;
        JumpStick.enabled = true;

    }
    public void CommonControlsON()
    {
        PauseButton.SetActive(true);
        TimePanel.SetActive(true);
        CashPanel.SetActive(true);

    }
    public void CommonControlsOFF()
    {
        PauseButton.SetActive(false);
        TimePanel.SetActive(false);
        CashPanel.SetActive(false);

    }
    public void WalkingControlsOFF()
    {
        JoystickBackGround.enabled = false;
        JoyStickKnob.enabled = false;
        JumpStick.enabled = false;
    }


    /// <summary>
    /// Raises the saved level only when the level just finished is the highest one unlocked, up to
    /// a cap of 8. Finishing level 3 with LevelPrefs at 3 stores 4, while replaying level 2 changes
    /// nothing.
    /// </summary>
    public void LevelUnlock()
    {
        if (StaticVariables.levelId == PlayerPrefs.GetInt(StaticVariables.LevelPrefs) && PlayerPrefs.GetInt(StaticVariables.LevelPrefs) < 8)
        {
            PlayerPrefs.SetInt(StaticVariables.LevelPrefs, PlayerPrefs.GetInt(StaticVariables.LevelPrefs) + 1);
        }
    }

    public void PauseButtonPressed()
    {
        AdNetwork.ShowChartBoost();
        // A time scale of 0 also halts WaitForSeconds, so the start and completion coroutines wait
        // while the game is paused.
        Time.timeScale = 0;
        PauseDialog.SetActive(true);
        
    }

    public void ResumeButtonPressed()
    {
        Time.timeScale = 1;
        PauseDialog.SetActive(false);
    }


    IEnumerator StartKinematicSub()
    {
        yield return new WaitForSeconds(1f);
        PlayerCar.GetComponent<Rigidbody>().isKinematic = true;
    }

    /// <summary>
    /// Waits six seconds of scaled time before giving the reward, then stops time behind the
    /// complete dialog.
    /// </summary>
    IEnumerator LevelCompleteSub()
    {
        yield return new WaitForSeconds(6f);
       
        CashAwarding();
        LevelUnlock();
        Time.timeScale = 0;
        LevelCompleteDialog.SetActive(true);
    }



    /// <summary>
    /// Adds the level's reward to the saved cash: 50 for level 1, rising by 25 up to 200 at level
    /// 7, and 200 again for level 8; any other id adds nothing.
    /// </summary>
    public void CashAwarding()
    {
        switch (StaticVariables.levelId)
        {

            case 1:
                PlayerPrefs.SetInt(StaticVariables.Cash, PlayerPrefs.GetInt(StaticVariables.Cash) + 50);
                break;

            case 2:
                PlayerPrefs.SetInt(StaticVariables.Cash, PlayerPrefs.GetInt(StaticVariables.Cash) + 75);
                break;

            case 3:
                PlayerPrefs.SetInt(StaticVariables.Cash, PlayerPrefs.GetInt(StaticVariables.Cash) + 100);
                break;

            case 4:
                PlayerPrefs.SetInt(StaticVariables.Cash, PlayerPrefs.GetInt(StaticVariables.Cash) + 125);
                break;

            case 5:
                PlayerPrefs.SetInt(StaticVariables.Cash, PlayerPrefs.GetInt(StaticVariables.Cash) + 150);
                break;

            case 6:
                PlayerPrefs.SetInt(StaticVariables.Cash, PlayerPrefs.GetInt(StaticVariables.Cash) + 175);
                break;

            case 7:
                PlayerPrefs.SetInt(StaticVariables.Cash, PlayerPrefs.GetInt(StaticVariables.Cash) + 200);
                break;

            case 8:
                PlayerPrefs.SetInt(StaticVariables.Cash, PlayerPrefs.GetInt(StaticVariables.Cash) + 200);
                break;
        }
    }
}
