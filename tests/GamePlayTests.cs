using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GamePlayTests : Fresh
{
    /// <summary>
    /// Picks level n in the level selection, as a player would, with levels up to unlocked open.
    /// </summary>
    static GameManager Play(int level, int unlocked = 8)
    {
        // This is written before loading so the level selection reads it; the default of 8 opens
        // every level.
        PlayerPrefs.SetInt(StaticVariables.LevelPrefs, unlocked);
        Game.Load("LevelSelection");
        Game.Press("Level" + level);
        return GameManager.Instance;
    }

    /// <summary>
    /// The HUD counts as shown only when the pause, timer and cash panels are all shown.
    /// </summary>
    static bool HudShown(GameManager game) => game.PauseButton.activeInHierarchy && game.TimePanel.activeInHierarchy && game.CashPanel.activeInHierarchy;

    /// <summary>
    /// Enters the first trigger, waits for its objective dialog and closes it. The next trigger
    /// must then fire, and the first must not fire again.
    /// </summary>
    static void Drive(string from, string to)
    {
        Assert.True(Game.Enter(from));
        Game.Wait(2);
        Game.Press("OkButton");
        Assert.True(Game.Enter(to));
        Assert.False(Game.Enter(from));
    }

    static bool PointsAt(GameObject arrow, string trigger) => Faces(arrow, GameObject.FindWithTag(trigger));

    static bool Faces(GameObject looking, GameObject target)
    {
        Vector3 toTarget = (target.transform.position - looking.transform.position).normalized;
        // Two unit vectors within 0.01 of each other means the facing is within about 0.57 degrees
        // of the target.
        return Vector3.Distance(looking.transform.rotation * Vector3.forward, toTarget) < 0.01f;
    }

    [Fact]
    public void EachLevelStartsWithItsCharactersAtTheirSpawnsAndTheDatesProfile()
    {
        // The last pass leaves level 8 loaded for the checks after the loop.
        for (int level = 1; level <= 8; level++)
        {
            GameManager game = Play(level);
            // Among all tagged objects, only the chosen player, date and car are active.
            Assert.Equal(new[] { game.Player, game.PlayerDate, game.PlayerCar }, Engine.Objects.Where(o => o.activeInHierarchy && new[] { "Player", "Date", "Car" }.Contains(o.tag)));
            Assert.Equal(game.PlayerPositions[level - 1].transform.position, game.Player.transform.position);
            Assert.Equal(game.DateCharacterPositions[level - 1].transform.position, game.PlayerDate.transform.position);
            Assert.Equal(game.CarPositions[level - 1].transform.position, game.PlayerCar.transform.position);
            Assert.Same(game.PlayerCameraCubes[StaticVariables.CharachterId].transform, game.PlayerCamera.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().target);
            Assert.Equal(9, game.MainCamera.GetComponent<SmoothFollowOld>().distance);
            Assert.Equal("02:00", game.CDTimer.text);
            InfoViewer info = game.StartObjectiveDialog.GetComponent<InfoViewer>();
            Assert.True(game.StartObjectiveDialog.activeInHierarchy);
            // The level number is zero-padded: level 3 shows "03".
            Assert.Equal(("0" + level, info.Photos[StaticVariables.DateId]), (info.LevelNo.text, info.Photo.sprite));
            Assert.Contains("Profile of " + info.Name.text, info.ObjectiveText.text);
            // Maps each active level to its 1-based number; exactly the played level must be
            // active.
            Assert.Equal(new[] { level }, GameObject.Find("Levels").GetComponent<LevelActivation>().levels.Select((l, i) => l.activeSelf ? i + 1 : 0).Where(i => i > 0));
        }
        Assert.Equal("Ava James", TextOf("Name"));
        GameManager last = GameManager.Instance;
        Game.Press("OkButtonStart");
        Assert.True(!last.StartObjectiveDialog.activeInHierarchy && last.DirectionArrow.activeInHierarchy && last.DirectionArrowCharacter.activeInHierarchy);
    }

    [Fact]
    public void HudShowsWhileNoDialogIsOpenWithTheControlsOfWalkingOrDriving()
    {
        GameManager game = Play(1);
        // While the start dialog is open, neither the HUD nor any controls show.
        Assert.False(HudShown(game) || game.JoystickBackGround.enabled || game.CarControls.activeInHierarchy);
        Game.Press("OkButtonStart");
        Game.Wait(2);
        Assert.True(HudShown(game) && game.JoystickBackGround.enabled && game.JumpStick.enabled && !game.CarControls.activeInHierarchy);
        Assert.Equal("01:57", game.CDTimer.text);

        Game.Enter("GetInCar");
        Game.Wait(2);
        // The objective dialog opened by the trigger hides the HUD again until OK is pressed.
        Assert.False(HudShown(game) || game.JoystickBackGround.enabled);
        Game.Press("OkButton");
        Assert.True(HudShown(game) && game.CarControls.activeInHierarchy && !game.JoystickBackGround.enabled);
    }

    [Fact]
    public void PauseFreezesTimeAndTheCountdown()
    {
        GameManager game = Play(1);
        Game.Press("OkButtonStart");
        Game.Press("PauseButtonPressed");
        string frozen = game.CDTimer.text;
        Game.Wait(3);
        Assert.True(Time.timeScale == 0 && game.PauseDialog.activeInHierarchy && !HudShown(game));
        Assert.Equal(frozen, game.CDTimer.text);
        Game.Press("ResumeButtonPressed");
        Game.Wait(2);
        Assert.True(Time.timeScale == 1 && !game.PauseDialog.activeInHierarchy && game.CDTimer.text != frozen);
    }

    [Fact]
    public void LevelOnFootGoesFromTheCarToTheVenueWithTheDateFollowing()
    {
        GameManager game = Play(1);
        Game.Press("OkButtonStart");
        Assert.True(PointsAt(game.DirectionArrowCharacter, "GetInCar") && PointsAt(game.DirectionArrow, "PickFriend"));
        Game.Enter("GetInCar");
        Game.Wait(1);
        // One second after entering the car, the fade is fully black while the player is still
        // shown; a second later the player is hidden.
        Assert.True(game.Player.activeSelf && game.GetComponent<Fading>().FadeImage.color.a == 1);
        Game.Wait(1);
        Assert.Equal((false, "Go and Pick Up Sophia ...!"), (game.Player.activeSelf, game.ObjectiveText.text));
        Game.Press("OkButton");
        Assert.False(game.PlayerCar.GetComponent<Rigidbody>().isKinematic);

        Assert.True(Game.Enter("PickFriend"));
        Game.Wait(2);
        Game.Press("OkButton");
        Assert.True(!game.PlayerDate.activeSelf && PointsAt(game.DirectionArrow, "GetOutCar"));
        Assert.True(Game.Enter("GetOutCar"));
        // PickFriend must not fire a second time.
        Assert.False(Game.Enter("PickFriend"));
        Game.Wait(2);
        Assert.True(game.Player.activeSelf && game.PlayerDate.activeSelf && game.ObjectiveText.text.StartsWith("Get in to the IceCream Parlor"));
        Game.Press("OkButton");
        Game.Wait(2);
        // The date follows at 2 to 2.5 units, then stands idle facing the player.
        Assert.InRange(Vector3.Distance(game.Player.transform.position, game.PlayerDate.transform.position), 2, 2.5f);
        Assert.True(game.PlayerDate.GetComponent<Animation>().playing == "Idle" && Faces(game.PlayerDate, game.Player));
        Assert.True(PointsAt(game.DirectionArrowCharacter, "Finish"));

        Assert.True(Game.Enter("Finish"));
        Game.Wait(1.5f);
        Assert.False(Game.Enter("Finish"));
        Assert.True(game.EndAnimations[0].activeSelf && !game.Player.activeSelf && !game.PlayerDate.activeSelf);
        Assert.True(game.CutSceneBorder.activeSelf && !HudShown(game) && !game.CarControls.activeSelf);
    }

    [Fact]
    public void LevelEightEndsInTheCarPayingOnceAndNotAfterTheTimeIsUp()
    {
        GameManager game = Play(8);
        Game.Press("OkButtonStart");
        Game.Enter("GetInCar");
        Game.Wait(2);
        Drive("PickFriend", "EndinCar");
        // The complete dialog shows 7.5 seconds after EndinCar is reached.
        Game.Wait(7.5f);
        Assert.True(game.LevelCompleteDialog.activeSelf && HudShown(game));
        Game.Press("PauseButtonPressed");
        Game.Press("ResumeButtonPressed");
        // Pausing and resuming during the award must not pay twice; 200 is a single award.
        Game.Wait(7);
        Assert.Equal(200, PlayerPrefs.GetInt(StaticVariables.Cash));

        // Saved prefs carry across Play calls, so the earlier 200 remains. This run waits past 120
        // seconds, so reaching the end fails and pays nothing.
        game = Play(8);
        Game.Press("OkButtonStart");
        Drive("GetInCar", "PickFriend");
        Game.Wait(2);
        Game.Press("OkButton");
        Game.Wait(120);
        Assert.True(Game.Enter("EndinCar"));
        Game.Wait(8);
        Assert.True(game.LevelFailDialog.activeSelf && !game.LevelCompleteDialog.activeSelf);
        Assert.Equal(200, PlayerPrefs.GetInt(StaticVariables.Cash));
    }

    [Fact]
    public void CountdownRunningOutFailsTheLevel()
    {
        GameManager game = Play(2);
        Game.Press("OkButtonStart");
        // The level is still running at 119 seconds, and the fail dialog shows once 120 seconds
        // have passed.
        Game.Wait(119);
        Assert.False(game.LevelFailDialog.activeSelf);
        Game.Wait(1.1f);
        Assert.True(game.LevelFailDialog.activeSelf && !game.CarControls.activeSelf && !game.JoystickBackGround.enabled);
        // Child 4 is the car part hidden on failure.
        Assert.False(game.PlayerCar.GetComponent<EVP.VehicleAudio>().enabled || game.PlayerCar.transform.GetChild(4).gameObject.activeSelf);
    }

    [Fact]
    public void LevelAtTheVenueEndsInItsAnimationAwardsItsCashAndUnlocksTheNextOnce()
    {
        // With 5 levels unlocked, completing level 5 should unlock level 6.
        GameManager game = Play(5, 5);
        Game.Enter("GetInCar");
        Game.Wait(2);
        Drive("PickFriend", "GetOutCar");
        Game.Wait(2);
        Assert.True(game.EndAnimations[4].activeSelf && !game.Player.activeSelf && !game.PlayerDate.activeSelf);
        // The complete dialog shows between 7.5 and 8 seconds after GetOutCar fires.
        Game.Wait(5.5f);
        Assert.False(game.LevelCompleteDialog.activeSelf);
        Game.Wait(0.5f);
        Assert.True(game.LevelCompleteDialog.activeSelf && !game.CutSceneBorder.activeSelf && Time.timeScale == 0);
        Game.Wait(5);
        // Level 5 awards 150 and raises the unlocked level to 6.
        Assert.Equal((150, 6), (PlayerPrefs.GetInt(StaticVariables.Cash), PlayerPrefs.GetInt(StaticVariables.LevelPrefs)));
        Assert.Equal("150", game.LevelCompleteDialog.GetComponent<CashAwarded>().CashAward.text);

        game = Play(5, 6);
        // Replaying with 6 unlocked must not raise it further, and level 8 stays at 8.
        game.LevelUnlock();
        Assert.Equal(6, PlayerPrefs.GetInt(StaticVariables.LevelPrefs));
        game = Play(8, 8);
        game.LevelUnlock();
        Assert.Equal(8, PlayerPrefs.GetInt(StaticVariables.LevelPrefs));
    }

    [Fact]
    public void HidingTheCarControlsReleasesTheDrivingButtons()
    {
        GameManager game = Play(1);
        TruckControls buttons = game.CarControls.GetComponent<OnDisableButton>().AccelerateButton.GetComponent<TruckControls>();
        Game.Press("OkButtonStart");
        Game.Enter("GetInCar");
        Game.Wait(2);
        Game.Press("OkButton");
        (buttons.Accelerate, buttons.Right, buttons.Left, buttons.Brake) = (true, true, true, true);
        Game.Press("PauseButtonPressed");
        Assert.False(buttons.Accelerate || buttons.Right || buttons.Left || buttons.Brake);
    }

    [Fact]
    public void PasserByWalksItsWaypointsAndTheCompanionJoinsThePlayer()
    {
        GameManager game = Play(1);
        GameObject passerBy = GameObject.Find("PasserBy"), companion = GameObject.Find("Companion");
        // After 1.5 seconds, the companion is already beside the player, while the passer-by is
        // still pausing at its start.
        Game.Wait(1.5f);
        Assert.InRange(Vector3.Distance(companion.transform.position, game.Player.transform.position), 2, 2.5f);
        Assert.True(companion.GetComponent<Animator>().applyRootMotion && !companion.GetComponent<NavMeshAgent>().enabled);
        Assert.Equal((new Vector3(-20, 0, 0), "Idle_Combat_Neck0"), (passerBy.transform.position, passerBy.GetComponent<Animation>().playing));
        Game.Wait(1);
        Assert.Equal("Walk", passerBy.GetComponent<Animation>().playing);
        // At 6 seconds, the passer-by has reached the second waypoint and pauses there.
        Game.Wait(3.5f);
        Assert.Equal("Idle_Combat_Shoulders", passerBy.GetComponent<Animation>().playing);
        Assert.InRange(Vector3.Distance(passerBy.transform.position, new Vector3(-20, 0, 10)), 0, 0.3f);
    }

    [Fact]
    public void BackgroundOpacityFollowsItsRate()
    {
        Play(1);
        OpacityChange opacity = GameObject.Find("Background").GetComponent<OpacityChange>();
        opacity.TransperancyRate = 0.2f;
        // The alpha takes on the new rate within 0.1 seconds.
        Game.Wait(0.1f);
        Assert.Equal(0.2f, opacity.bg.GetComponent<Image>().color.a);
    }

    [Fact]
    public void CamerasFollowThePlayerAndTheCarAtItsDistance()
    {
        GameManager game = Play(1);
        Vector3 car = game.PlayerCar.transform.position;
        // The main camera stays 9 behind the car along z, and the player camera 10 behind the
        // player.
        Assert.Equal(-9, game.MainCamera.transform.position.z - car.z, 3);
        Assert.Equal(-10, game.PlayerCamera.transform.position.z - game.Player.transform.position.z, 3);
        Game.Press("OkButtonStart");
        Game.Enter("GetInCar");
        Game.Wait(2);
        Game.Press("OkButton");
        Game.Enter("PickFriend");
        // After PickFriend, the camera follows the car to z 50, which puts it at z 41.
        Assert.Equal(50 - 9, game.MainCamera.transform.position.z, 3);
    }
}
