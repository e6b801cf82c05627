/*
 * Tests the menus by loading Unity scenes with Game.Load, pressing buttons with Game.Press, and
 * then checking PlayerPrefs, StaticVariables, what is shown on screen and the active scene. They
 * cover the main menu, the car-selection shop, level selection and NetworkCheck.GetHtmlFromUri.
 * Most tests start by loading a scene, either directly or through Shop.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : Fresh
{
    /// <summary>
    /// Reads the ownership flag saved under a key made from CharPrefs and the character index. The
    /// tests expect 1 for an owned character and 0 otherwise.
    /// </summary>
    static int Owned(int character) => PlayerPrefs.GetInt(StaticVariables.CharPrefs + character);

    /// <summary>
    /// Reaches the shop by pressing Play on the main menu, which the network test shows leads to
    /// CarSelection.
    /// </summary>
    static void Shop()
    {
        Game.Load("MainMenu");
        Game.Press("PlayButtonPressed");
    }

    [Fact]
    public void FirstStartSavesDefaultsAndASecondKeepsSavedValues()
    {
        Game.Load("MainMenu");
        Assert.Equal((1, 0), (PlayerPrefs.GetInt(StaticVariables.LevelPrefs), PlayerPrefs.GetInt(StaticVariables.Cash)));
        // Only character 0 is owned by default. The other six flags read 0.
        Assert.Equal(new[] { 1, 0, 0, 0, 0, 0, 0 }, Enumerable.Range(0, 7).Select(Owned));

        // These values are saved before the second load, so the asserts show that the defaults are
        // written only when nothing is stored yet.
        PlayerPrefs.SetInt(StaticVariables.LevelPrefs, 3);
        PlayerPrefs.SetInt(StaticVariables.Cash, 70);
        PlayerPrefs.SetInt(StaticVariables.CharPrefs + 2, 1);
        Game.Load("MainMenu");
        Assert.Equal((3, 70, 1), (PlayerPrefs.GetInt(StaticVariables.LevelPrefs), PlayerPrefs.GetInt(StaticVariables.Cash), Owned(2)));
    }

    [Fact]
    public void MainMenuChecksTheNetworkOpensItsLinksAndPlays()
    {
        Game.Load("MainMenu");
        // NetConnected follows the device's reachability, as read when the main menu loads.
        Assert.Equal(Application.internetReachability != NetworkReachability.NotReachable, StaticVariables.NetConnected);
        // The console is captured so the URL-opening output can be checked. The two links must
        // appear in press order, joined by a newline.
        StringWriter console = new StringWriter();
        Console.SetOut(console);
        Game.Press("RateusButton");
        Game.Press("MoreAppsButton");
        Assert.Contains("open URL: " + AdNetwork.rateUsLink() + "\n" + "open URL: " + AdNetwork.moreAppsLink(), console.ToString());
        Game.Press("PlayButtonPressed");
        Assert.Equal("CarSelection", SceneManager.activeScene);
    }

    [Fact]
    public void ShopBrowsesSevenCharactersWithTheirLocksAndPrices()
    {
        Shop();
        // Character 0 is the first, so it has no previous button, and it is owned, so it shows no
        // lock or price.
        Assert.True(Shown("Character0") && !Shown("Lock") && !Shown("PriceTag") && !Shown("PreviousButtonPressed"));
        for (int character = 1; character < 7; character++)
        {
            Game.Press("NextButtonPressed");
            Assert.True(Shown("Character" + character) && !Shown("Character" + (character - 1)) && Shown("Lock") && Shown("BuyButtonPressed"));
            // The price is (index + 1) * 100. For example, character 3 shows "PRICE: 400 $" and
            // sets CharacterPrice to 400.
            Assert.Equal("PRICE: " + (character + 1) * 100 + " $", TextOf("Price"));
            Assert.Equal((character + 1) * 100, StaticVariables.CharacterPrice);
        }
        // Character 6 is the last, so the next button is hidden.
        Assert.False(Shown("NextButtonPressed"));
        // The loop runs six times, for 5 down to 0, which steps back from character 6 to character
        // 0.
        for (int character = 5; character >= 0; character--) Game.Press("PreviousButtonPressed");
        Assert.True(Shown("Character0") && !Shown("Lock") && !Shown("PreviousButtonPressed") && Shown("NextButtonPressed"));
    }

    [Fact]
    public void BuyingTakesTheCashAndSavesOwnershipOrShowsTheNotEnoughCashNotice()
    {
        Shop();
        // Character 1 costs 200, so 250 cash leaves 50 after the purchase.
        PlayerPrefs.SetInt(StaticVariables.Cash, 250);
        Game.Press("NextButtonPressed");
        Game.Press("BuyButtonPressed");
        Assert.Equal((50, 1), (PlayerPrefs.GetInt(StaticVariables.Cash), Owned(1)));
        Assert.False(Shown("Lock") || Shown("BuyButtonPressed"));
        // Pressing buy again on an owned character takes no more cash.
        Game.Press("BuyButtonPressed");
        Assert.Equal(50, PlayerPrefs.GetInt(StaticVariables.Cash));

        // Character 2 costs 300, which is more than the 50 left. The notice appears, the cash
        // stays and ownership is not saved.
        Game.Press("NextButtonPressed");
        Game.Press("BuyButtonPressed");
        Assert.Equal((50, 0), (PlayerPrefs.GetInt(StaticVariables.Cash), Owned(2)));
        Assert.True(Shown("NotEnoughCashNotice") && !Shown("PlayButtonPressed") && !Shown("InternetCheckButton"));
        Game.Press("NotEnoughCashInstOkPressed");
        Assert.True(!Shown("NotEnoughCashNotice") && Shown("PlayButtonPressed") && Shown("BackButtonPressed") && Shown("InternetCheckButton"));
    }

    [Fact]
    public void ShopPlaysOnlyAnOwnedCharacterAndGoesBack()
    {
        Shop();
        // Character 1 is locked by default, so Play shows the locked notice instead of moving on.
        Game.Press("NextButtonPressed");
        Game.Press("PlayButtonPressed");
        Assert.True(Shown("CharacterLockedNotice"));
        Game.Press("OkButtonCharLockedInstPressed");
        Assert.False(Shown("CharacterLockedNotice"));
        // Going back to the owned character 0 lets Play load LevelSelection.
        Game.Press("PreviousButtonPressed");
        Game.Press("PlayButtonPressed");
        Assert.Equal("LevelSelection", SceneManager.activeScene);

        // Each Back press steps one scene toward the main menu.
        Game.Press("BackButtonPressed");
        Assert.Equal("CarSelection", SceneManager.activeScene);
        Game.Press("BackButtonPressed");
        Assert.Equal("MainMenu", SceneManager.activeScene);
    }

    [Fact]
    public void WatchingAVideoPaysOnlyWhenConnected()
    {
        // Starting from 0 cash, one press while connected pays 100.
        Shop();
        Game.Press("InternetCheckButton");
        Assert.Equal(100, PlayerPrefs.GetInt(StaticVariables.Cash));

        // With NetConnected forced off, the press pays nothing and shows the no-connection notice
        // instead.
        StaticVariables.NetConnected = false;
        Game.Press("InternetCheckButton");
        Assert.Equal(100, PlayerPrefs.GetInt(StaticVariables.Cash));
        Assert.True(Shown("NoConnectionNotice") && !Shown("PlayButtonPressed") && !Shown("BackButtonPressed"));
        Game.Press("NoConnectionInstOKPressed");
        Assert.True(!Shown("NoConnectionNotice") && Shown("PlayButtonPressed") && Shown("BackButtonPressed"));
    }

    [Fact]
    public void LevelSelectionLoadsOnlyUnlockedLevels()
    {
        // A saved level of 2 unlocks levels 1 and 2, so only the lock images for levels 3 and 4
        // are active.
        PlayerPrefs.SetInt(StaticVariables.LevelPrefs, 2);
        Game.Load("LevelSelection");
        GameObject[] locks = GameObject.Find("LevelSelection").GetComponent<LevelLockControl>().LockImages;
        Assert.Equal(new[] { false, false, true, true }, locks.Take(4).Select(l => l.activeInHierarchy));

        // Level 3 is locked, so Play keeps the scene and shows the level-locked notice.
        Game.Press("Level3");
        Game.Press("PlayButtonPressed");
        Assert.Equal("LevelSelection", SceneManager.activeScene);
        Assert.True(Shown("LevelLockedNotice") && !Shown("PlayButtonPressed") && !Shown("BackButtonPressed"));
        Game.Press("CompletePreviousLevelInstOKPressed");
        Assert.True(!Shown("LevelLockedNotice") && Shown("PlayButtonPressed") && Shown("InternetCheckButton"));

        // Pressing an unlocked level loads GamePlay straight away and stores its id.
        Game.Press("Level2");
        Assert.Equal(("GamePlay", 2), (SceneManager.activeScene, StaticVariables.levelId));
    }

    [Fact]
    public void GetHtmlFromUriGivesTheFirst80CharactersOrNothingOnAnError()
    {
        // Binding to port 0 picks a free port, which is released so that HttpListener can use it.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        string address = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        using HttpListener server = new HttpListener();
        server.Prefixes.Add(address);
        server.Start();
        // The body is 86 characters long, so the first 80 are the 70 x's followed by "0123456789".
        string body = new string('x', 70) + "0123456789ABCDEF";
        server.BeginGetContext(Answer, server);

        // Every request gets the same body, but any path other than /page gets status 404. Answer
        // re-arms itself so it can serve the next request.
        void Answer(IAsyncResult asked)
        {
            HttpListenerContext context = server.EndGetContext(asked);
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = context.Request.Url.AbsolutePath == "/page" ? 200 : 404;
            context.Response.OutputStream.Write(bytes);
            context.Response.Close();
            server.BeginGetContext(Answer, server);
        }

        NetworkCheck check = new GameObject("check").AddComponent<NetworkCheck>();
        Assert.Equal(body.Substring(0, 80), check.GetHtmlFromUri(address + "page"));
        // A 404 yields an empty string even though a body was sent.
        Assert.Equal("", check.GetHtmlFromUri(address + "missing"));
    }
}
