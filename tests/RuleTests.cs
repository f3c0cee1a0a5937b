/*
 * Each test loads a scene from a fresh engine through Play, arranges positions, power-ups or
 * manager fields, then plays turns of held keys and checks positions, tagged objects or drawn
 * text. Scenes differ in rules, so the same keys are checked on EasyLevel1 and HardLevel1 for
 * different outcomes.
 */
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The rules and branches the jobs rest on.</summary>
public class RuleTests
{
    [Fact]
    public void RepeatedDirectionSpeedsUpANewOneStartsOverAndAWallDropsItToOne()
    {
        Load("EasyLevel1");
        // Two W turns put Red at (1,4); the single D turn after them moves x by only one, to
        // (2,4).
        Turn(KeyCode.W);
        Turn(KeyCode.W);
        Assert.Equal(new Vector3(1, 4, 0), At("Red"));
        Turn(KeyCode.D);
        Assert.Equal(new Vector3(2, 4, 0), At("Red"));

        // A fresh load is needed so the third W counts as a repeat of the first two and ends at
        // (1,6).
        Load("EasyLevel1");
        Turn(KeyCode.W);
        Turn(KeyCode.W);
        Turn(KeyCode.W);
        Assert.Equal(new Vector3(1, 6, 0), At("Red"));
    }

    [Fact]
    public void WaitOtherMovePlaysOnceAllHaveChosenAndWaitEndTurnWaitsForTheTime()
    {
        Load("HardLevel1");
        // Run holds D and J for just 12 frames and then releases them; HardLevel1 still plays the
        // move to (2,1), while EasyLevel1 leaves Red at (1,1).
        Run(12, KeyCode.D, KeyCode.J);
        Assert.Equal(new Vector3(2, 1, 0), At("Red"));

        Load("EasyLevel1");
        Run(12, KeyCode.D, KeyCode.J);
        Assert.Equal(new Vector3(1, 1, 0), At("Red"));
    }

    [Fact]
    public void ActionWithATrappolaHeldUsesNothing()
    {
        Load("EasyLevel1");
        // The power-up is set directly so no pickup is needed before the E turn.
        Player("Red").poverup = PlayerController.Poverups.trappola;
        Turn(KeyCode.E);
        Assert.Equal(PlayerController.Poverups.trappola, Player("Red").poverup);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Proiettile"));
        Assert.Empty(GameObject.FindGameObjectsWithTag("Mine"));
    }

    [Fact]
    public void TimeScaleStopsGrowingOncePastTheMaximum()
    {
        Load("EasyLevel1");
        Manager.maxTimeScale = 1.15f;
        Run(600);
        // The scale ends at 1.2, above the 1.15 maximum set, compared to three decimal places.
        Assert.Equal(1.2f, Time.timeScale, 3);
    }

    [Fact]
    public void NoUpgradeSpawnsOnAPlayerMineOrBullet()
    {
        Load("EasyLevel1");
        Manager.probabilitySpawnUpgrades = 10000;
        Place("Red", 2, 3);
        // Red, a mine and a bullet occupy three cells in row 3 while a spawn chance of 10000 is in
        // force.
        Object.Instantiate(Player("Red").minaSprite, new Vector3(4, 3), Quaternion.identity);
        Object.Instantiate(Player("Red").proiettile, new Vector3(6, 3), Quaternion.identity);
        Run(30);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Upgrades"));
    }

    [Fact]
    public void MineSparesWhoEntersBeforeItIsArmedAndCreditsItsPlacerAsVictim()
    {
        Load("HardLevel1");
        Drop(1, 2, 1);
        Turn(KeyCode.D);
        Turn(KeyCode.E);
        Turn(KeyCode.W);
        Turn(KeyCode.S);
        Assert.NotNull(GameObject.Find("Red"));
        Turn(KeyCode.W);
        Run(300);
        // The reference is taken while Red exists, since Find returns null once it is destroyed
        // and Message is read afterwards.
        PlayerController red = Player("Red");
        Turn(KeyCode.S);
        Assert.Null(GameObject.Find("Red"));
        Assert.Contains("Red has been blown up by a mina", red.Message);
    }

    [Fact]
    public void LeavingATrapClearsItSoTheTrappolaKillsNobody()
    {
        Load("EasyLevel1");
        Drop(2, 7, 4);
        Turn(KeyCode.D);
        Turn(KeyCode.D);
        Turn(KeyCode.W);
        Turn(KeyCode.K);
        Assert.Null(GameObject.Find("Trappola(Clone)"));
        Assert.NotNull(GameObject.Find("Red"));
    }

    [Fact]
    public void AfterRedDiedOnATrapTheOthersMoveAndTheOtherTrapStillSprings()
    {
        Load("HardFourPlayer");
        // Red is placed two cells from the trap at (6,1), so one LeftArrow turn kills it.
        Place("Red", 4, 1);
        Drop(2, 6, 1);
        Turn(KeyCode.LeftArrow);
        Assert.Null(GameObject.Find("Red"));
        Turn(KeyCode.H);
        Turn(KeyCode.H);
        Assert.Equal(new Vector3(4, 5, 0), At("Yellow"));
        Drop(2, 6, 2);
        Turn(KeyCode.UpArrow);
        Assert.Null(GameObject.Find("Yellow"));
        Assert.True(Shows("Yellow has been shot by a trappola"));
    }

    [Fact]
    public void WallStopsABulletAndABulletRemovesTheUpgradeItHits()
    {
        Load("EasyLevel1");
        // With spawning at zero, the mine dropped at (1,4) is the only upgrade the bullet can
        // remove.
        Manager.probabilitySpawnUpgrades = 0;
        Drop(1, 1, 4);
        Player("Red").poverup = PlayerController.Poverups.pistol;
        Turn(KeyCode.E);
        Run(40);
        Assert.Null(GameObject.FindGameObjectWithTag("Upgrades"));
        Assert.Null(GameObject.FindGameObjectWithTag("Proiettile"));

        // Without a target, the bullet is gone within 60 frames.
        Load("EasyLevel1");
        Player("Red").poverup = PlayerController.Poverups.pistol;
        Turn(KeyCode.E);
        Run(60);
        Assert.Null(GameObject.FindGameObjectWithTag("Proiettile"));
    }
}
