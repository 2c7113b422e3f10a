using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts keep their state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game afresh, with its statics cleared and saved settings in a new file.</summary>
public abstract class Play
{
    protected Play()
    {
        Player.lose = false;
        Player.Scores = 0;
        Player.Hero = 0;
        Player.FallSpeed = 3f;
        StartScripte.slide = 0;
        CutsceneScripte.slide = 0;
        ChooseE.SelectedHero = false;
        ChooseK.SelectedHero = false;
        Engine.Quit = false;
        PlayerPrefs.path = Path.GetTempFileName();
        Game.Register();
    }

    protected static bool Active(string name)
    {
        return Engine.Scene.Any(o => o.activeInHierarchy && o.name == name);
    }

    protected static T Get<T>(string name) where T : class
    {
        return Game.Find(name).GetComponent<T>();
    }

    protected static string Parameter(string name, string parameter)
    {
        return Get<Animator>(name).parameters.GetValueOrDefault(parameter);
    }
}
