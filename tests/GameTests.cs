/*
 * Drives the scenes outside a run through Game.Do commands, then checks the state they leave
 * behind. It covers the Start slides and the Exit and patrons buttons, the two hero cards on
 * Choose, and the slide and animated forms of the Cutscene for the intro, a loss and a win. Each
 * test loads a scene, sets statics such as Player.Hero, Player.lose or the slide counters, and
 * sends input or messages. It then reads active objects, animator parameters, playing sounds and
 * Engine.SceneName. Play resets those statics first, so each test sets only what it needs.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneTests : Play
{
    [Fact]
    public void SpaceWalksTheIntroSlidesThenOpensChoose()
    {
        Game.Do("load Start");
        Assert.True(Active("Slide1"));
        Game.Do("key space");
        Assert.True(Active("Slide2") && !Active("Slide1"));
        Game.Do("key space");
        Assert.True(Active("Slide3") && !Active("Slide2"));
        Game.Do("key space");
        Assert.Equal("Choose", Engine.SceneName);
        // After leaving for Choose the counter is expected back at 0, so a later return to Start
        // begins on the first slide.
        Assert.Equal(0, StartScripte.slide);
    }

    [Fact]
    public void SlideCountersOutsideTheirStepsMoveNoSlide()
    {
        Game.Do("load Start");
        // 4 is past the intro's slides, so two frames later the scene is still Start and Slide1 is
        // still shown.
        StartScripte.slide = 4;
        Game.Do("wait 2");
        Assert.Equal("Start", Engine.SceneName);
        Assert.True(Active("Slide1"));

        Player.Hero = 2;
        Player.lose = true;
        Game.Do("load Cutscene");
        // With a loss, setting the counter to 2 directly, without a space press, is expected to
        // show neither Again nor Menu.
        CutsceneScripte.slide = 2;
        Game.Do("wait 1");
        Assert.False(Active("Again") || Active("Menu"));

        Player.lose = false;
        Game.Do("load Cutscene");
        // Without a loss, slide 5 ends the intro: the next frame loads Main and clears the
        // counter.
        CutsceneScripte.slide = 5;
        Game.Do("wait 1");
        Assert.Equal("Main", Engine.SceneName);
        Assert.Equal(0, CutsceneScripte.slide);
    }

    [Theory]
    [InlineData("ChooseE", 1)]
    [InlineData("ChooseK", 2)]
    public void ACardAnswersThePointerAndItsAnimationPicksTheHero(string card, int hero)
    {
        Game.Do("load Choose");
        // A hover sets the card animator's Press to True. The click clears it and fires the around
        // trigger, and the hero is picked only when the animation sends Moved.
        Engine.Send(Game.Find(card), "OnMouseOver");
        Assert.Equal("True", Parameter(card, "Press"));
        Game.Do("click " + card);
        Assert.Equal("False", Parameter(card, "Press"));
        Assert.Equal("trigger", Parameter(card, "around"));
        // The sound is fetched before Moved is sent, so the check shows that Moved itself starts
        // it. The hero number comes from the data row: 1 for ChooseE, 2 for ChooseK.
        AudioSource sound = Get<AudioSource>(card);
        Engine.Send(Game.Find(card), "Moved");
        Assert.True(sound.isPlaying);
        Assert.Equal(hero, Player.Hero);
        Game.Do("wait 1");
        Assert.Equal("Cutscene", Engine.SceneName);
    }

    [Fact]
    public void NextLoadsTheCutsceneOnlyOnceBothHeroesAreSelected()
    {
        Game.Do("load Choose");
        // Nextt is sent once. With only ChooseE selected, three frames pass and the scene stays.
        // Setting ChooseK afterwards is enough for the next frame to load Cutscene, so the check
        // repeats every frame rather than only at the send.
        Game.Do("send Next Nextt");
        ChooseE.SelectedHero = true;
        Game.Do("wait 3");
        Assert.Equal("Choose", Engine.SceneName);
        ChooseK.SelectedHero = true;
        Game.Do("wait 1");
        Assert.Equal("Cutscene", Engine.SceneName);
    }

    [Fact]
    public void TheIntroShowsTheHerosSlidesThenStartsTheGame()
    {
        Player.Hero = 2;
        Game.Do("load Cutscene");
        // Hero 2 selects the StartKif slides and the Simple sound, and the StartEmer set stays
        // hidden.
        Assert.True(Active("StartKif_1") && !Active("StartEmer_1"));
        Assert.True(Get<AudioSource>("Simple").isPlaying);
        Game.Do("key space");
        Game.Do("key space");
        Assert.True(Active("StartKif_3") && !Active("StartKif_2"));
        Game.Do("key space");
        Assert.Equal("Main", Engine.SceneName);
    }

    [Theory]
    [InlineData(2, 99, "EndKif", "Lose")]
    [InlineData(1, 99, "EndEmer", "Lose")]
    [InlineData(2, 100, "WinKif", "Win")]
    [InlineData(1, 100, "WinEmer", "Win")]
    public void ARunsEndPicksTheEndingAndOffersTheButtonsAtItsSecondSlide(int hero, int score, string slide, string sound)
    {
        // Score 99 picks the End slide and the Lose sound, and 100 picks the Win pair, so a win
        // starts at exactly 100. The hero picks Kif or Emer.
        Player.Hero = hero;
        Player.Scores = score;
        Player.lose = true;
        Game.Do("load Cutscene");
        // Exactly one of the six slide objects may be active, compared as a one-item sequence.
        Assert.Equal(new[] { slide }, new[] { "StartKif_1", "StartEmer_1", "EndKif", "EndEmer", "WinKif", "WinEmer" }.Where(Active));
        Assert.True(Get<AudioSource>(sound).isPlaying);
        Assert.Equal(score.ToString(), Get<UnityEngine.UI.Text>("LastScore").text);
        Assert.False(Active("Again"));
        Game.Do("key space");
        Assert.True(Active("Again") && Active("Menu"));
        // Next sent to Slides leaves for Main.
        Game.Do("send Slides Next");
        Assert.Equal("Main", Engine.SceneName);
    }

    [Fact]
    public void WithoutAHeroTheCutsceneShowsAndPlaysNothing()
    {
        Game.Do("load Cutscene");
        // Underscore names match intro slides such as StartKif_1. With Hero at 0 none of them
        // shows, no AudioSource plays and Animation gets no parameter, though Dark still gets its
        // start trigger.
        Assert.DoesNotContain(Engine.Scene, o => o.activeInHierarchy && o.name.Contains('_'));
        Assert.DoesNotContain(Engine.Scene, o => o.GetComponent<AudioSource>()?.isPlaying == true);
        Assert.Empty(Get<Animator>("Animation").parameters);
        Assert.Equal("trigger", Parameter("Dark", "start"));
    }

    [Theory]
    [InlineData(1, false, 0, "Э", "Simple")]
    [InlineData(2, false, 0, "К", "Simple")]
    [InlineData(2, true, 99, "DieK", "Lose")]
    [InlineData(1, true, 100, "WinЭ", "Win")]
    public void TheAnimatedCutsceneTriggersTheHerosScene(int hero, bool lose, int score, string trigger, string sound)
    {
        Player.Hero = hero;
        Player.lose = lose;
        Player.Scores = score;
        Game.Do("load Cutscene");
        Assert.Equal("trigger", Parameter("Dark", "start"));
        // Each row expects exactly one trigger on Animation, chosen by hero, loss and score with
        // the same 100 threshold, plus the matching sound.
        Assert.Equal(new[] { trigger }, Get<Animator>("Animation").parameters.Keys);
        Assert.True(Get<AudioSource>(sound).isPlaying);
        Game.Do("send Animation RestartsGaym");
        Assert.True(Active("Menu"));
        Game.Do("send Animation Next");
        Assert.Equal("Main", Engine.SceneName);
    }

    [Fact]
    public void TheCursorHidesThePointerFollowsTheMouseAndShowsButtonHover()
    {
        Game.Do("load Start");
        Assert.False(UnityEngine.Cursor.visible);
        // Mouse 712, 432 maps to world 1, 1. The Main tests fit the same mapping of 72 pixels per
        // unit around 640, 360: (712 - 640) / 72 = 1.
        Game.Do("mouse 712 432 1");
        Assert.True(Game.Find("Cursor").transform.position == new Vector3(1, 1, 0));
        // Hovering a button sets the cursor animator's click to True, and leaving clears it.
        Engine.Send(Game.Find("Exit"), "OnMouseOver");
        Assert.Equal("True", Parameter("Cursor", "click"));
        Engine.Send(Game.Find("Exit"), "OnMouseExit");
        Assert.Equal("False", Parameter("Cursor", "click"));
    }

    [Fact]
    public void ExitQuitsTheGame()
    {
        Game.Do("load Start");
        Game.Do("click Exit");
        Assert.True(Engine.Quit);
    }

    [Fact]
    public void ThePatronsMenuOpensAndItsLinksGoToTheBrowser()
    {
        Game.Do("load Start");
        Game.Do("click Patrons");
        Assert.Equal("MenuPatrons", Engine.SceneName);
        var printed = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(printed);
        Game.Do("click Patreon");
        Game.Do("click Vk");
        // Console.Out is restored before the asserts, so a failing check does not leave later
        // output redirected.
        Console.SetOut(console);
        Assert.Contains("https://www.patreon.com/examplestudio", printed.ToString());
        Assert.Contains("https://vk.com/examplestudio", printed.ToString());
        Assert.Equal("MenuPatrons", Engine.SceneName);
    }
}
