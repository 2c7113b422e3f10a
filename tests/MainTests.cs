/*
 * Plays the Main scene: the spawned food and bombs, scoring and fall speed, and saving the best
 * score. It also covers the end panel past 100 points, keyboard and mouse movement of the hero,
 * and the Restart, Again, Menu and EndGood buttons. Falling finds a spawned object by tag, and
 * Catch moves it onto the hero and waits a frame. This lets a test score or lose without
 * simulating the fall. Play's reset gives each test 0 points, fall speed 3 and no loss.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainTests : Play
{
    /// <summary>
    /// Enumerable.First throws when nothing has the tag, so callers must run after the spawners
    /// have made one.
    /// </summary>
    static GameObject Falling(string tag)
    {
        return Engine.Scene.First(o => o.tag == tag);
    }

    /// <summary>Lets the first falling object with the tag reach the hero.</summary>
    static void Catch(string tag)
    {
        Falling(tag).transform.position = Game.Find("Player").transform.position;
        Game.Do("wait 1");
    }

    [Fact]
    public void ARunDropsFoodAndBombsScoresCatchesAndEndsOnABomb()
    {
        Player.Hero = 2;
        Game.Do("load Main");
        // Hero 2 sets Who to 2 and plays only Voice2.
        Assert.Equal("2", Parameter("Player", "Who"));
        Assert.True(Get<AudioSource>("Voice2").isPlaying && !Get<AudioSource>("Voice1").isPlaying);
        // Right after loading, one Eat, one Eat2 and one Bomb clone exist, in that order, each
        // between y 5.4 and 5.49.
        var spawned = Engine.Scene.Where(o => o.name.EndsWith("(Clone)")).ToList();
        Assert.Equal(new[] { "Eat", "Eat2", "Bomb" }, spawned.Select(o => o.tag));
        Assert.All(spawned, o => Assert.InRange(o.transform.position.y, 5.4f, 5.49f));
        // An Eat is worth 1 point, raises fall speed from 3 to 3.03, and is removed once caught.
        Catch("Eat");
        Assert.Equal("1", Get<Text>("Score").text);
        Assert.Equal(3.03f, Player.FallSpeed, 3);
        Assert.DoesNotContain(Engine.Scene, o => o.tag == "Eat");
        // A bomb sets Player.lose, fires Die and shows Restart.
        Catch("Bomb");
        Assert.True(Player.lose);
        Assert.Equal("trigger", Parameter("Player", "Die"));
        Assert.True(Active("Restart"));
    }

    [Theory]
    [InlineData(10, 10)]
    [InlineData(3, 5)]
    public void ABombSavesTheBestScoreOnlyWhenBeaten(int saved, int best)
    {
        // Eat2 is worth 5 and raises speed from 3 to 3.1. After the bomb and a reload, Best shows
        // the larger score: a saved 10 stays over 5, while a saved 3 gives way to 5.
        PlayerPrefs.SetInt("Score", saved);
        Game.Do("load Main");
        Catch("Eat2");
        Assert.Equal(5, Player.Scores);
        Assert.Equal(3.1f, Player.FallSpeed, 3);
        Catch("Bomb");
        Game.Do("load Main");
        Assert.Equal(best.ToString(), Get<Text>("Best").text);
    }

    [Fact]
    public void AboveAHundredTheEndPanelShowsOnce()
    {
        Game.Do("load Main");
        Player.Scores = 100;
        Game.Do("wait 1");
        // At exactly 100 EndGood stays hidden. At 101 it shows and Hundred plays, so the panel
        // needs a score strictly above 100.
        Assert.False(Active("EndGood"));
        Player.Scores = 101;
        Game.Do("wait 1");
        Assert.True(Active("EndGood") && Get<AudioSource>("Hundred").isPlaying);
        // EndGood's Start, on the panel's first frame, clears the click that a hover set before it.
        Game.Do("send EndGood OnMouseOver");
        Assert.Equal("False", Parameter("Cursor", "click"));
        // Hiding the panel and waiting 30 frames with the score still at 101 shows that EndGood
        // does not come back.
        Game.Find("EndPanel").SetActive(false);
        Game.Do("wait 30");
        Assert.False(Active("EndGood"));
    }

    [Fact]
    public void WhatFallsPastTheFieldGoesAndSpeedsTheRestUpToFifteen()
    {
        Game.Do("load Main");
        Player.FallSpeed = 14.995f;
        Falling("Eat").transform.position = new Vector3(-3, -6.5f);
        Falling("Bomb").transform.position = new Vector3(3, -6.5f);
        // Both items pass below the field at y -6.5 in one frame and are removed. Together they
        // raise speed by 0.01, from 14.995 to 15.005, so both raises still land when starting just
        // under fifteen.
        Game.Do("wait 1");
        Assert.Equal(15.005f, Player.FallSpeed, 3);
        Assert.DoesNotContain(Engine.Scene, o => o.tag == "Eat" || o.tag == "Bomb");
    }

    [Fact]
    public void SpawnersQuickenToTheirFloorsAndStopAfterALoss()
    {
        Game.Do("load Main");
        SpawnBombs food = Get<SpawnBombs>("Food"), bombs = Get<SpawnBombs>("Bombs");
        // Intervals start at 1.4 for food and 1.49 for bombs. Set near their floors, they sit at
        // 0.15 and 0.29 after 75 frames, and 20 more frames leave them there.
        Assert.Equal(1.4f, food.sec, 3);
        Assert.Equal(1.49f, bombs.sec, 3);
        food.sec = 0.25f;
        bombs.sec = 0.3f;
        Game.Do("wait 75");
        Assert.Equal(0.15f, food.sec, 3);
        Assert.Equal(0.29f, bombs.sec, 3);
        Game.Do("wait 20");
        Assert.Equal(0.15f, food.sec, 3);
        Assert.Equal(0.29f, bombs.sec, 3);
        Player.lose = true;
        Game.Do("wait 20");
        // After a loss, 20 frames pass with no clone above y 5, where new ones appear, so spawning
        // has stopped.
        Assert.DoesNotContain(Engine.Scene, o => o.name.EndsWith("(Clone)") && o.transform.position.y > 5);
    }

    [Fact]
    public void KeysMoveTheHeroAndTurnIt()
    {
        Game.Do("load Main");
        Transform hero = Game.Find("Player").transform;
        Game.Do("hold d 50");
        // Fifty frames of d reach x 9 and five of a take back 0.9, so horizontal moves are 0.18
        // per frame. The sign of the scale's x shows the facing: positive after d, negative after
        // a.
        Assert.Equal(9f, hero.position.x, 2);
        Game.Do("hold w 25");
        Assert.Equal(-4f + 6.84f / 2, hero.position.y, 2);
        Assert.True(hero.localScale.x > 0);
        Game.Do("hold a 5");
        Assert.Equal(8.1f, hero.position.x, 2);
        Assert.True(hero.localScale.x < 0);
    }

    [Fact]
    public void AfterALossTheKeysNoLongerMoveTheHero()
    {
        Game.Do("load Main");
        Player.lose = true;
        Game.Do("hold d 20");
        // With lose set, 20 frames of d leave x at 0.
        Assert.Equal(0f, Game.Find("Player").transform.position.x);
    }

    [Theory]
    [InlineData(496, 288, -2f, -1f, true)]
    [InlineData(640, 0, 0f, -4.5f, false)]
    [InlineData(1280, 0, 6.5f, -3f, false)]
    [InlineData(0, 720, -6.5f, 5f, true)]
    [InlineData(636, 288, -0.056f, -1f, false)]
    public void HoldingTheMouseMovesTheHeroToThePointerWithinTheField(int screenX, int screenY, float x, float y, bool facingLeft)
    {
        Game.Do("load Main");
        // Rows fit 72 pixels per unit around 640, 360, so 496, 288 gives -2, -1. Far pointers are
        // held in the field, with x within ±6.5. The last row ends just left of centre yet is not
        // facing left.
        Game.Do($"mouse {screenX} {screenY} 100");
        Transform hero = Game.Find("Player").transform;
        Assert.Equal(x, hero.position.x, 2);
        Assert.Equal(y, hero.position.y, 2);
        Assert.Equal(facingLeft, hero.localScale.x < 0);
    }

    [Fact]
    public void RestartWaitsForItsSoundThenShowsTheRunsEnding()
    {
        Player.Hero = 1;
        Game.Do("load Main");
        Catch("Bomb");
        // Restart keeps Main while its sound plays. 25 frames later the cutscene opens on EndEmer,
        // the loss slide for hero 1.
        Game.Do("click Restart");
        Assert.Equal("Main", Engine.SceneName);
        Game.Do("wait 25");
        Assert.Equal("Cutscene", Engine.SceneName);
        Assert.True(Active("EndEmer"));
    }

    [Fact]
    public void AgainWaitsForItsSoundThenStartsANewRun()
    {
        Game.Do("load Main");
        Catch("Eat2");
        Catch("Bomb");
        // Again leaves lose set until its delayed reload. That reload starts a run with lose
        // cleared, RestartPanel hidden, speed 3 and 0 points.
        Game.Do("click Again");
        Assert.True(Player.lose);
        Game.Do("wait 25");
        Assert.Equal("Main", Engine.SceneName);
        Assert.False(Player.lose || Active("RestartPanel"));
        Assert.Equal(3f, Player.FallSpeed);
        Assert.Equal(0, Player.Scores);
    }

    [Fact]
    public void MenuResetsEverythingToTheHeroChoice()
    {
        Player.Hero = 2;
        ChooseE.SelectedHero = ChooseK.SelectedHero = true;
        Game.Do("load Main");
        Catch("Eat2");
        Catch("Bomb");
        // Menu goes straight to Choose. It clears the loss, both card selections and the hero, and
        // puts speed back to 3.
        Game.Do("click Menu");
        Assert.Equal("Choose", Engine.SceneName);
        Assert.False(Player.lose || ChooseE.SelectedHero || ChooseK.SelectedHero);
        Assert.Equal(0, Player.Hero);
        Assert.Equal(3f, Player.FallSpeed);
    }

    [Fact]
    public void EndGoodWaitsForItsSoundThenOpensTheCutscene()
    {
        Game.Do("load Main");
        Player.Scores = 101;
        Game.Do("wait 1");
        // EndGood, shown at 101, waits like Restart before opening Cutscene.
        Game.Do("click EndGood");
        Assert.Equal("Main", Engine.SceneName);
        Game.Do("wait 25");
        Assert.Equal("Cutscene", Engine.SceneName);
    }
}
