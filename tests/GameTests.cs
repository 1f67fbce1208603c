using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Each test loads the scene through Program, as the start does, with its own stored values.</summary>
public class GameTests
{
    const float Frame = 1f / 60f;
    static StringWriter output;

    static void Load(string prefs = "")
    {
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "runner-tests-prefs.txt");
        File.WriteAllText(PlayerPrefs.path, prefs);
        GameState.Instance.status = STATUS.HOME;
        Console.SetOut(output = new StringWriter());
        Program.Load();
    }

    static GameObject Player => RootHandler.Instance.playHandler.player;
    static T[] All<T>() => UnityEngine.Object.FindObjectsOfType<T>();

    static T StepUntil<T>()
    {
        while (All<T>().Length == 0) Engine.Step(Frame);
        return All<T>()[0];
    }

    static void Die()
    {
        Program.Do("play");
        while (GameState.Instance.status == STATUS.PLAYING) Engine.Step(Frame);
    }

    [Fact]
    public void HomeScreen_PulsesButtonsForeverAndRestoresMutedSound()
    {
        Load("music=0");
        HomeHandler home = All<HomeHandler>()[0];
        Program.Do("wait 1");
        Assert.InRange(home.obj_play.transform.localScale.x, 1.15f, 1.2f);
        Program.Do("wait 1");
        Assert.InRange(home.icon_ninjashida.transform.localScale.y, 0.99f, 1.05f);
        Program.Do("wait 1");
        Assert.InRange(home.obj_play.transform.localScale.x, 1.15f, 1.2f);
        Assert.True(SoundManager.Instance.sound.mute && SoundManager.Instance.music.mute);
        Assert.True(home.music_off.activeSelf && !home.music_on.activeSelf);
        Assert.Contains("Open App", output.ToString());
    }

    [Fact]
    public void SoundButton_TogglesBothSourcesAndIconsAndIsKeptAfterRestart()
    {
        Load();
        Program.Do("sound");
        Assert.True(SoundManager.Instance.sound.mute && SoundManager.Instance.music.mute);
        Program.Load();
        HomeHandler home = All<HomeHandler>()[0];
        Assert.True(SoundManager.Instance.sound.mute && home.music_off.activeSelf && !home.music_on.activeSelf);
        Program.Do("sound");
        Assert.False(SoundManager.Instance.sound.mute || SoundManager.Instance.music.mute);
        Assert.True(home.music_on.activeSelf && !home.music_off.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("music", 0));
    }

    [Fact]
    public void Play_LogsPlaysMovesCameraAndReplacesHomeWithGameplay()
    {
        Load();
        Program.Do("play");
        Assert.Contains("PLAY GAME", output.ToString());
        Assert.Equal(STATUS.PLAYING, GameState.Instance.status);
        Assert.Equal(400f, ZoomCamera.instance.transform.localPosition.x);
        Assert.NotNull(RootHandler.Instance.playHandler);
        Assert.Empty(All<HomeHandler>());
    }

    [Fact]
    public void GameplayStart_SpawnsPlayerShowsStoredBestAndResetsScore()
    {
        Load("score=42");
        Program.Do("play");
        Assert.Contains("\"HIGHSCORE : 42\" | player ", Program.Do("wait 0.1"));
        Assert.InRange(PlayerController.score, 0f, 0.2f);
        Assert.Equal("run", SoundManager.Instance.sound.clip.name);
    }

    [Fact]
    public void Run_CountsWholeSecondsShowsLabelsOnlyWhilePlayingAndCameraFollows()
    {
        Load();
        Assert.False(RootHandler.Instance.lbl_score.gameObject.activeSelf || RootHandler.Instance.lbl_highscore.gameObject.activeSelf);
        Program.Do("play");
        Program.Do("wait 2.5");
        Assert.Equal("SCORE : 2", RootHandler.Instance.lbl_score.text);
        Assert.True(RootHandler.Instance.lbl_score.gameObject.activeSelf && RootHandler.Instance.lbl_highscore.gameObject.activeSelf);
        Assert.InRange(Player.transform.localPosition.x, 610f, 635f);
        Assert.Equal(Player.transform.localPosition.x, ZoomCamera.instance.transform.localPosition.x);
    }

    [Fact]
    public void Tap_JumpsThenDoubleJumpsOnAQuickSecondTapAndLandsRunning()
    {
        Load();
        Program.Do("play");
        Assert.Contains(",-550 run | sound run loop", Program.Do("wait 1"));
        Assert.Contains(" jump | sound jump", Program.Do("tap"));
        Program.Do("wait 0.2");
        Assert.Contains(" doublejump | sound doublejump", Program.Do("tap"));
        Assert.Contains(" doublejump | sound doublejump", Program.Do("tap"));
        Assert.True(Player.transform.localPosition.y > -300f);
        Assert.Contains(",-550 run | sound run loop", Program.Do("wait 2"));
        Assert.Equal(0, Player.GetComponent<PlayerController>().countJump);
    }

    [Fact]
    public void Tap_SecondTapAfterTheWindowUsesTheCountWithoutJumping()
    {
        Load();
        Program.Do("play");
        Program.Do("wait 1");
        Program.Do("tap");
        Program.Do("wait 0.6");
        Assert.Contains(" jump | sound jump", Program.Do("tap"));
        Assert.Equal(2, Player.GetComponent<PlayerController>().countJump);
    }

    [Fact]
    public void Spawning_PutsCoinsSpearsAndTrapsAheadOnTheirCountdowns()
    {
        Load();
        Program.Do("play");
        Vector3 coin = StepUntil<CoinController>().transform.localPosition;
        Assert.InRange(coin.x, 1000f, 1499f);
        Assert.InRange(coin.y, 100f, 299f);
        Vector3 spear = StepUntil<SpearController>().transform.localPosition;
        Assert.InRange(PlayerController.score, 1.95f, 4f);
        Assert.InRange(spear.x - Player.transform.localPosition.x, 1995f, 2000f);
        Assert.InRange(spear.y, -200f, 399f);
        Vector3 trap = StepUntil<TrapController>().transform.localPosition;
        Assert.InRange(PlayerController.score, 2.95f, 7f);
        Assert.InRange(trap.x - Player.transform.localPosition.x, 295f, 699f);
        Assert.Equal(-500f, trap.y);
    }

    [Fact]
    public void Coin_AddsOneAndIsRemoved()
    {
        Load();
        Program.Do("play");
        Program.Do("wait 1");
        float score = PlayerController.score;
        All<CoinController>()[0].transform.localPosition = Player.transform.localPosition;
        Assert.Contains("sound coin | camera", Program.Do("wait 0.02"));
        Assert.Empty(All<CoinController>());
        Assert.InRange(PlayerController.score - score, 1f, 1.05f);
    }

    [Fact]
    public void Trap_EndsTheGameSavesTheBestAsAWholeNumberAndStopsEverything()
    {
        Load("score=1");
        int deaths = RootHandler.countDie;
        Die();
        Assert.Equal(deaths + 1, RootHandler.countDie);
        Assert.Contains(deaths % 2 == 0 ? "Ad: interstitial" : "Ad: popup", output.ToString());
        Assert.Equal((int)PlayerController.score, PlayerPrefs.GetInt("score"));
        Transform background = All<BackgroundScrolling>()[0].transform;
        float backgroundX = background.localPosition.x;
        string state = Program.Do("wait 0.02");
        Assert.Contains("status GAMEOVER | lbl_score hidden | lbl_highscore hidden", state);
        Assert.Contains("sound die | camera", state);
        Assert.EndsWith("GAME OVER panel shown", state);
        Assert.Equal(state, Program.Do("wait 2"));
        Assert.Equal(backgroundX, background.localPosition.x);
    }

    [Fact]
    public void Trap_AdsAlternateAndAnUnbeatenBestStays()
    {
        List<bool> popups = new List<bool>();
        for (int i = 0; i < 2; i++)
        {
            Load("score=1000");
            Die();
            popups.Add(output.ToString().Contains("Ad: popup"));
            Assert.Equal(1000, PlayerPrefs.GetInt("score"));
        }
        Assert.NotEqual(popups[0], popups[1]);
    }

    [Fact]
    public void Ground_KeepsThreeTilesAddingOneAheadAndRemovingTheOldest()
    {
        Load();
        Program.Do("play");
        Program.Do("wait 0.1");
        Assert.Equal(new[] { -1f, 1969f, 3939f }, Array.ConvertAll(GameObject.FindGameObjectsWithTag("Ground"), g => g.transform.localPosition.x));
        Player.transform.localPosition = new Vector3(2000f, Player.transform.localPosition.y);
        Program.Do("wait 0.02");
        Assert.Equal(new[] { 1969f, 3939f, 5909f }, Array.ConvertAll(GameObject.FindGameObjectsWithTag("Ground"), g => g.transform.localPosition.x));
    }

    [Fact]
    public void Background_MovesSlowerThanTheCameraAndRecyclesTheLeftmostChild()
    {
        Load();
        Program.Do("play");
        Program.Do("wait 0.02");
        BackgroundScrolling background = All<BackgroundScrolling>()[0];
        Assert.Equal(new Vector3(3072f, -163f, 0f), background.transform.GetChild(0).localPosition);
        background.ScrollingHorizontal();
        Assert.Equal(new Vector3(4096f, -163f, 0f), background.transform.GetChild(1).localPosition);
        Program.Do("wait 1");
        Assert.InRange(background.transform.localPosition.x, 170f, 190f);
    }

    [Fact]
    public void HomeButtons_ReportTheBestScoreAndOpenTheStoreLinks()
    {
        Load("score=7");
        Program.Do("ranking");
        Program.Do("rate");
        Program.Do("store");
        Assert.Contains("best score 7", output.ToString());
        Assert.Contains("Open URL: market://details?id=com.example.runnergame", output.ToString());
        Assert.Contains("Open URL: market://details?id=com.example.storegame", output.ToString());
    }

    [Fact]
    public void ZoomCam_EasesTheFieldOfViewTowardZoom()
    {
        Load();
        ZoomCamera.instance.ZoomCam();
        Assert.InRange(ZoomCamera.instance.GetComponent<Camera>().fieldOfView, 60.5f, 61f);
    }
}
