/*
 * Checks the game's behaviour by loading scenes from Scenes by name through Play's helpers,
 * running frames or turns, and asserting on positions, roles, drawn text, time scale and the
 * loaded level. The engine's scene, Application, Time and Console are static, so every test works
 * on that one shared state.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>One test a job of shared/jobs.md, through the start's scenes.</summary>
public class JobTests
{
    [Fact]
    public void MenuButtonsLoadTheirScenesWithAClick()
    {
        StringWriter log = new StringWriter();
        // AudioSource.Play writes "<object name> plays" to the console, so capturing the output
        // lets the test count the sounds played.
        Console.SetOut(log);
        Load("inizio");
        Run(1);
        Press(menu => menu.NewGame());
        Assert.Equal("LevelSelector", Application.loadedLevelName);
        Press(menu => menu.LoadLevel1(2));
        Assert.Equal("Level2", Application.loadedLevelName);
        Press(menu => menu.Back());
        Assert.Equal("inizio", Application.loadedLevelName);
        Press(menu => menu.LoadLevelName("Level2"));
        Press(menu => menu.LoadHardLevel());
        Assert.Equal("HardLevel2", Application.loadedLevelName);
        // The two playable button clips are named "button sound 1" and "button sound 2". So five
        // matching lines mean one clip played for each of the five presses above.
        Assert.Equal(5, log.ToString().Split('\n').Count(line => line.StartsWith("button sound")));
    }

    [Fact]
    public void SoundPlayersSpawnOnceAndMenuMusicGivesWayToLevelMusic()
    {
        Load("inizio");
        Run(1);
        Press(menu => menu.NewGame());
        Press(menu => menu.Back());
        foreach (string tag in new[] { "Music", "ButtonMusic", "PowerupMusic" })
            Assert.Single(GameObject.FindGameObjectsWithTag(tag));
        Press(menu => menu.LoadLevelName("EasyLevel1"));
        Run(1);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Music"));
        // Instantiate appends "(Clone)" to the prefab's name.
        Assert.NotNull(GameObject.Find("level music(Clone)"));
    }

    [Fact]
    public void OnePlayerIsTheCopAndEveryOtherAThief()
    {
        Load("HardFourPlayer");
        Run(1);
        string[] names = { "Red", "Green", "Yellow", "Blue" };
        Assert.Single(names, name => !Player(name).thief);
        foreach (string name in names)
        {
            // Scenes names the two controller objects "thief" and "cop", so this ties each
            // player's animation to its role.
            Assert.Equal(Player(name).thief ? "thief" : "cop", GameObject.Find(name).GetComponent<Animator>().runtimeAnimatorController.name);
            Assert.True(Shows(name + (Player(name).thief ? " is a thief" : " has to capture him")));
        }
    }

    [Fact]
    public void KeysMoveTheirPlayerByWholeCells()
    {
        Load("EasyLevel1");
        Turn(KeyCode.D);
        // Red starts at (1, 1) and Green at (7, 5). D moves only Red, by one whole cell, since
        // Green's keys are I, L, K, J and O.
        Assert.Equal(new Vector3(2, 1, 0), At("Red"));
        Assert.Equal(new Vector3(7, 5, 0), At("Green"));
    }

    [Fact]
    public void TimerCountsDownRestartsAfterAMoveAndSpeedsUp()
    {
        Load("EasyLevel1");
        Run(61);
        Assert.True(Shows("0.9"));
        Turn();
        Assert.True(Shows("1.9"));
        Assert.Equal(1.2f, Time.timeScale, 3);
    }

    [Fact]
    public void PauseStopsTheGameAndResumesAtTheEarlierSpeed()
    {
        Load("EasyLevel1");
        Turn();
        Click(730, 40);
        Assert.Equal(0, Time.timeScale);
        // D is held for 300 frames while the game is paused, yet Red must stay at its start cell.
        Run(300, KeyCode.D);
        Assert.Equal(new Vector3(1, 1, 0), At("Red"));
        Assert.True(Shows("1.9"));
        Assert.True(Shows("pauseOn"));
        Click(730, 40);
        Assert.Equal(1.2f, Time.timeScale, 3);
    }

    [Fact]
    public void UpgradesSpawnOnTheSpawnCellsUpToTheCap()
    {
        Load("EasyLevel1");
        // The chance is raised far above the 50 set in Scenes and the cap lowered from 3 to 2, so
        // after 30 frames the count shows the cap.
        Manager.probabilitySpawnUpgrades = 10000;
        Manager.maxUpgrades = 2;
        Run(30);
        GameObject[] upgrades = GameObject.FindGameObjectsWithTag("Upgrades");
        Assert.Equal(2, upgrades.Length);
        // The spawners sit at (1.5, 2.5, 1), (3.5, 2.5, 1) and (5.5, 2.5, 1). The expected cells
        // are half a cell up and right of them at z 0, compared with the 1e-5 tolerance of Vector3
        // equality.
        Assert.All(upgrades, u => Assert.Contains(u.transform.position, new[] { new Vector3(2, 3), new Vector3(4, 3), new Vector3(6, 3) }));
    }

    [Fact]
    public void PistolBulletKillsThePlayerInItsLine()
    {
        Load("HardFourPlayer");
        Drop(0, 2, 1);
        // Red steps from (1, 1) to (2, 1), the cell given to Drop.
        Turn(KeyCode.D);
        Assert.Equal(PlayerController.Poverups.pistol, Player("Red").poverup);
        Turn(KeyCode.E);
        Run(30);
        // Blue starts at (7, 1), on the same row as Red.
        Assert.Null(GameObject.Find("Blue"));
        Assert.Equal(PlayerController.Poverups.nothing, Player("Red").poverup);
        Assert.True(Shows("Blue has been hit by a\nproiettile and died"));
    }

    [Fact]
    public void ArmedMineBlowsUpThePlayerWhoStepsOnIt()
    {
        Load("HardLevel1");
        Place("Green", 2, 2);
        Drop(1, 2, 1);
        Turn(KeyCode.D);
        Turn(KeyCode.E);
        Turn(KeyCode.D);
        Assert.NotNull(GameObject.FindGameObjectWithTag("Mine"));
        // At time scale 1 each frame is 1/60 s, so 300 frames are 5 s of game time, and more at a
        // higher scale.
        Run(300);
        Turn(KeyCode.K);
        Assert.Null(GameObject.Find("Green"));
        Assert.True(Shows("Green has been blown up by a mina"));
    }

    [Fact]
    public void TrappolaKillsThePlayerOnATrapCell()
    {
        Load("EasyLevel1");
        Drop(2, 7, 4);
        Turn(KeyCode.D);
        Turn(KeyCode.D);
        // (4, 1) is one of the two trap cells Scenes makes, the other being (4, 5).
        Assert.Equal(new Vector3(4, 1, 0), At("Red"));
        Turn(KeyCode.K);
        Assert.Null(GameObject.Find("Red"));
        Assert.True(Shows("Red has been shot by a trappola"));
    }

    [Fact]
    public void InvertSwapsTheRolesOfRedAndGreenOnly()
    {
        Load("HardFourPlayer");
        Run(1);
        bool[] before = new[] { "Red", "Green", "Yellow", "Blue" }.Select(name => Player(name).thief).ToArray();
        Drop(3, 2, 1);
        Turn(KeyCode.D);
        // Yellow and Blue keep the roles they had, while Red and Green each flip theirs.
        Assert.Equal(new[] { !before[0], !before[1], before[2], before[3] }, new[] { "Red", "Green", "Yellow", "Blue" }.Select(name => Player(name).thief));
        Assert.True(Shows("Inverted roles"));
    }

    [Fact]
    public void CopCatchesTheLastThiefAndWins()
    {
        Load("EasyLevel1");
        // Green is put one cell above Red, who starts at (1, 1).
        Place("Green", 1, 2);
        Turn(KeyCode.W);
        Assert.Null(GameObject.Find("Green"));
        Assert.True(Shows("Red won"));
        Assert.Equal(0, Time.timeScale);
        // A click presses the first button drawn whose rect contains it, in the 800 by 600 screen
        // units of Screen.
        Click(300, 440);
        Assert.Equal("inizio", Application.loadedLevelName);
    }

    [Fact]
    public void CameraZoneFlipsTheProjectionOnEnterAndBackOnLeave()
    {
        Load("EasyLevel1");
        // Red goes from (1, 1) to (2, 1), then waits a turn, then reaches (3, 1), the camera zone.
        // Unit boxes overlap only when the centres are less than 1 apart, so the zone is entered
        // only there, and A back to (2, 1) sends the exit.
        Turn(KeyCode.D);
        Turn();
        Turn(KeyCode.D);
        Assert.False(Camera.main.orthographic);
        Turn(KeyCode.A);
        Assert.True(Camera.main.orthographic);
    }
}
