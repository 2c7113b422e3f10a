// The host: a console program that does the part Unity plays for the game in src/. It builds the
// game's scenes from the real scripts on the engine stand-in (stubs/UnityEngine), with blank
// placeholders where art and sound would be, feeds them the typed commands and prints what a
// player would see. Commands: key K, hold K N, mouse X Y N, click NAME, send NAME METHOD,
// touch NAME X Y, release NAME, wait N, load SCENE.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Game
{
    /// <summary>
    /// Holds the joysticks that have a pointer down. The first touch of a stick sends OnPointerDown
    /// and adds it here, and each later touch sends OnDrag. A release sends OnPointerUp only for a
    /// stick found here.
    /// </summary>
    static readonly HashSet<Joystick> pressed = new HashSet<Joystick>();

    public static void Main()
    {
        // Scenes must be registered before the first load, because Engine.Load builds only a scene
        // found under its name.
        Register();
        Do("load Start");
        Console.WriteLine(Show());
        // Runs until the game sets Engine.Quit or input ends, and prints the whole scene again
        // after each command.
        for (string line; !Engine.Quit && (line = Console.ReadLine()) != null;)
        {
            try
            {
                Do(line);
                Console.WriteLine(Show());
            }
            catch (ArgumentException e)
            {
                // A bad command prints only its reason, with no scene, and the loop goes on; an
                // exception of any other type ends the program.
                Console.WriteLine(e.Message);
            }
        }
        Console.WriteLine(Engine.Quit ? "The game quit." : "Input ended.");
    }

    /// <summary>Runs one command; an ArgumentException says what was wrong with it.</summary>
    public static void Do(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // The case key is the command word and the word count, so "hold w 5" becomes "hold 3". A
        // wrong number of words, or a command word in other letter case, falls to the default.
        switch (w.Length == 0 ? "" : w[0] + " " + w.Length)
        {
            case "key 2": Hold(w[1], 1); break;
            case "hold 3": Hold(w[1], Number(w[2])); break;
            // The button stays down at that screen point for the given frames and is then let go
            // where it was, with no frame run after. "mouse 640 360 3" presses at the middle of a
            // 1280x720 screen for three frames.
            case "mouse 4":
                Input.SetMouse(true, new Vector3(Number(w[1]), Number(w[2])));
                Run(Number(w[3]));
                Input.SetMouse(false, Input.mousePosition);
                break;
            case "click 2":
                GameObject target = Find(w[1]);
                // The pointer enters, presses, waits a frame, leaves and waits a frame.
                // OnMouseOver is delivered even when the press then fails for want of an
                // OnMouseDown.
                Engine.Send(target, "OnMouseOver");
                if (!Engine.Send(target, "OnMouseDown")) throw new ArgumentException(w[1] + " takes no click.");
                Run(1);
                Engine.Send(target, "OnMouseExit");
                Run(1);
                break;
            case "send 3":
                if (!Engine.Send(Find(w[1]), w[2])) throw new ArgumentException(w[1] + " has no " + w[2] + ".");
                Run(1);
                break;
            case "touch 4":
                Joystick stick = Stick(w[1]);
                var data = new PointerEventData { position = new Vector2(Number(w[2]), Number(w[3])) };
                // HashSet.Add is true only for a stick not yet pressed. Sending "touch Fixed 200
                // 200" twice gives a press and then a drag, both at (200, 200).
                if (pressed.Add(stick)) stick.OnPointerDown(data);
                else stick.OnDrag(data);
                Run(1);
                break;
            case "release 2":
                stick = Stick(w[1]);
                if (pressed.Remove(stick)) stick.OnPointerUp(new PointerEventData());
                Run(1);
                break;
            case "wait 2": Run(Number(w[1])); break;
            case "load 2":
                Engine.Load(w[1]);
                Run(1);
                break;
            default: throw new ArgumentException("No such command: " + line);
        }
    }

    /// <summary>The scene's name and time, then each active object with what it shows.</summary>
    public static string Show()
    {
        var shown = new StringBuilder($"[{Engine.SceneName}] at {Time.time:0.00} s");
        // Inactive objects and children of inactive parents are left out, so a hidden panel's
        // buttons appear only once the panel is shown.
        foreach (GameObject o in Engine.Scene.Where(o => o.activeInHierarchy))
        {
            // RectTransform objects, such as the joystick parts, show their anchored UI position;
            // all others show their world position.
            shown.Append("\n  " + o.name + " at " + Place(o.transform is RectTransform r ? r.anchoredPosition : o.transform.position));
            if (o.transform.localScale.x < 0) shown.Append(" facing left");
            if (o.GetComponent<Text>() is Text text) shown.Append($" text \"{text.text}\"");
            if (o.GetComponent<Animator>() is Animator animator && animator.parameters.Count > 0)
            {
                // Only an animator that has been given parameters is listed, as name=value.
                shown.Append(" animator " + string.Join(" ", animator.parameters.Select(p => p.Key + "=" + p.Value)));
            }
            if (o.GetComponent<AudioSource>() is AudioSource sound && sound.isPlaying) shown.Append(" (sound playing)");
            if (o.GetComponent<Joystick>() is Joystick j) shown.Append($" Horizontal {j.Horizontal:0.##} Vertical {j.Vertical:0.##}");
        }
        return shown.ToString();
    }

    static string Place(Vector3 p)
    {
        // The z part is printed only when it is not zero: (1.5, -4) for a flat object, (0, 0, 2.5)
        // for one moved in depth.
        return p.z == 0 ? $"({p.x:0.##}, {p.y:0.##})" : $"({p.x:0.##}, {p.y:0.##}, {p.z:0.##})";
    }

    /// <summary>Runs the frames, and one more after a scene load so that its scripts have started.</summary>
    static void Run(int frames)
    {
        for (int i = 0; i < frames && !Engine.Quit; i++)
        {
            GameObject first = Engine.Scene.FirstOrDefault();
            Engine.Step();
            // A load replaces the scene's objects, so a new first object means the frame just run
            // loaded a scene. On the last frame this adds one more: Run(1) across a load runs two
            // frames, so the new scene's scripts have had Start and a first Update.
            if (Engine.Scene.FirstOrDefault() != first && i == frames - 1) frames++;
        }
    }

    static void Hold(string key, int frames)
    {
        // The key reads as held for the given frames. The extra frame after letting go is the one
        // in which GetKeyUp reports it, because Input compares with the keys held in the frame
        // before.
        Input.SetKey(key, true);
        Run(frames);
        Input.SetKey(key, false);
        Run(1);
    }

    static int Number(string word)
    {
        if (!int.TryParse(word, out int n)) throw new ArgumentException(word + " is not a whole number.");
        return n;
    }

    public static GameObject Find(string name)
    {
        // Names match in any letter case and the first active object of that name wins. An object
        // inside an inactive panel cannot be found until the panel is shown.
        return Engine.Scene.FirstOrDefault(o => o.activeInHierarchy && o.name.Equals(name, StringComparison.OrdinalIgnoreCase))
            ?? throw new ArgumentException("There is no active object " + name + ".");
    }

    static Joystick Stick(string name)
    {
        return Find(name).GetComponent<Joystick>() ?? throw new ArgumentException(name + " is no joystick.");
    }

    /// <summary>Sets a serialized field, private ones too, as the Inspector does.</summary>
    public static void Inspector(object script, string field, object value)
    {
        // GetField does not return private fields declared on a base class, so the search climbs
        // from the script's own type through its bases. The field must exist on one of them;
        // background, which VariableJoystick uses without declaring it, is found on a base.
        for (Type type = script.GetType(); ; type = type.BaseType)
        {
            FieldInfo f = type.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (f == null) continue;
            f.SetValue(script, value);
            return;
        }
    }

    static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null, bool active = true)
    {
        var made = new GameObject(name);
        made.transform.position = new Vector3(x, y);
        made.transform.parent = parent?.transform;
        made.SetActive(active);
        return made;
    }

    static AudioSource Sound(string name)
    {
        return Make(name).AddComponent<AudioSource>();
    }

    static void MakeCursor()
    {
        GameObject pointer = Make("Cursor");
        pointer.AddComponent<Animator>();
        pointer.AddComponent<Cursor>().target = pointer.transform;
    }

    static void Spawner(string name, string tag)
    {
        // Instantiate copies the tag and both components to each clone. The constructor has put
        // the prefab in the scene, and removing it keeps its Fall script from starting or moving
        // it.
        var prefab = new GameObject(tag) { tag = tag };
        prefab.AddComponent<Fall>();
        prefab.AddComponent<Collider2D>();
        // A prefab: outside the scene until cloned.
        Engine.Scene.Remove(prefab);
        Make(name).AddComponent<SpawnBombs>().bomb = prefab;
    }

    static T Stick<T>(string name, float x) where T : Joystick, new()
    {
        T stick = Make(name, x, 200).AddComponent<T>();
        // Adding a RectTransform replaces the new object's Transform, so the background and handle
        // carry UI sizes and anchored positions. The background is 200 by 200 and the handle half
        // that.
        var background = new GameObject(name + "Background").AddComponent<RectTransform>();
        background.parent = stick.transform;
        background.sizeDelta = new Vector2(200, 200);
        var handle = new GameObject(name + "Handle").AddComponent<RectTransform>();
        handle.parent = background;
        handle.sizeDelta = new Vector2(100, 100);
        // background and handle are serialized private fields, set here by reflection before the
        // first frame, as they would be in a saved scene.
        Inspector(stick, "background", background);
        Inspector(stick, "handle", handle);
        return stick;
    }

    public static void Register()
    {
        // Each builder runs inside Engine.Load after the old scene is cleared, so every load makes
        // fresh objects whose scripts start again.
        Engine.Scenes["Start"] = () =>
        {
            GameObject slides = Make("Slides");
            slides.AddComponent<StartScripte>();
            SwapScen swap = slides.AddComponent<SwapScen>();
            swap.Scene1 = Make("Slide1");
            swap.Scene2 = Make("Slide2");
            swap.Scene3 = Make("Slide3");
            MenuPatrons patrons = Make("Patrons", -3, -3).AddComponent<MenuPatrons>();
            patrons.Click = patrons.gameObject.AddComponent<AudioSource>();
            Make("Exit", 3, -3).AddComponent<ExitGame>();
            MakeCursor();
        };
        Engine.Scenes["Choose"] = () =>
        {
            ChooseE e = Make("ChooseE", -3, 0).AddComponent<ChooseE>();
            e.animator = e.gameObject.AddComponent<Animator>();
            e.audios = e.gameObject.AddComponent<AudioSource>();
            ChooseK k = Make("ChooseK", 3, 0).AddComponent<ChooseK>();
            k.animator = k.gameObject.AddComponent<Animator>();
            k.audios = k.gameObject.AddComponent<AudioSource>();
            Make("Next", 0, -4).AddComponent<ChooseSwap>();
            MakeCursor();
        };
        Engine.Scenes["Cutscene"] = () =>
        {
            GameObject slides = Make("Slides");
            slides.AddComponent<CutsceneScripte>();
            SwapCutscene swap = slides.AddComponent<SwapCutscene>();
            foreach (string slide in new[] { "StartKif_1", "StartKif_2", "StartKif_3", "StartEmer_1", "StartEmer_2", "StartEmer_3", "EndKif", "EndEmer", "WinKif", "WinEmer" })
            {
                // SwapCutscene's slide fields are set by name through reflection, and every slide
                // starts hidden.
                Inspector(swap, slide, Make(slide, active: false));
            }
            GameObject again = Make("Again", -2, -3, active: false);
            again.AddComponent<Restart2>().audios = again.AddComponent<AudioSource>();
            GameObject menu = Make("Menu", 2, -3, active: false);
            menu.AddComponent<Restart3>();
            swap.restart = menu;
            swap.restart2 = again;
            Cutscene animation = Make("Animation").AddComponent<Cutscene>();
            animation.animator = animation.gameObject.AddComponent<Animator>();
            animation.dark = Make("Dark").AddComponent<Animator>();
            animation.restart = menu;
            // One AudioSource for each of win, lose and simple is shared by Cutscene and
            // SwapCutscene, so both see the same one playing.
            animation.win = swap.win = Sound("Win");
            animation.lose = swap.lose = Sound("Lose");
            animation.simple = swap.simple = Sound("Simple");
            GameObject last = Make("LastScore", 0, 4);
            last.AddComponent<LastScore>().Score = last.AddComponent<Text>();
            MakeCursor();
        };
        Engine.Scenes["Main"] = () =>
        {
            GameObject hero = Make("Player", 0, -4);
            Player player = hero.AddComponent<Player>();
            hero.AddComponent<MoveUi>();
            hero.AddComponent<ClickMove>().speed = 10;
            hero.AddComponent<Animator>();
            hero.AddComponent<Rigidbody2D>();
            hero.AddComponent<Collider2D>();
            player.audios1 = Sound("Voice1");
            player.audios2 = Sound("Voice2");
            player.OneHundred = Sound("Hundred");
            Spawner("Food", "Eat");
            Spawner("Food2", "Eat2");
            Spawner("Bombs", "Bomb");
            GameObject score = Make("Score", -5, 4);
            score.AddComponent<Score>().MyScore = score.AddComponent<Text>();
            GameObject best = Make("Best", 5, 4);
            best.AddComponent<BestCore>().MyScore = best.AddComponent<Text>();
            // Both panels start hidden, and Find and Show skip their buttons until the panel is
            // set active.
            player.restart = Make("RestartPanel", active: false);
            GameObject restart = Make("Restart", -3, 0, player.restart);
            restart.AddComponent<Restart>().audios = restart.AddComponent<AudioSource>();
            GameObject again = Make("Again", -1, 0, player.restart);
            again.AddComponent<Restart2>().audios = again.AddComponent<AudioSource>();
            Make("Menu", 1, 0, player.restart).AddComponent<Restart3>();
            Make("Exit", 3, 0, player.restart).AddComponent<ExitGame>();
            player.End = Make("EndPanel", active: false);
            GameObject good = Make("EndGood", 0, 0, player.End);
            good.AddComponent<EndGood>().audios = good.AddComponent<AudioSource>();
            MakeCursor();
        };
        Engine.Scenes["MenuPatrons"] = () =>
        {
            Make("Patreon", -3, 0).AddComponent<GoToPatron>();
            Make("Vk", 3, 0).AddComponent<GoToVk>();
            Make("Menu", 0, -3).AddComponent<Restart3>();
            Make("Exit", 3, -3).AddComponent<ExitGame>();
            MakeCursor();
        };
        Engine.Scenes["Joystick"] = () =>
        {
            Stick<FixedJoystick>("Fixed", 200);
            Stick<FloatingJoystick>("Floating", 450);
            Stick<DynamicJoystick>("Dynamic", 700);
            VariableJoystick variable = Stick<VariableJoystick>("Variable", 950);
            // The Variable stick is switched to Dynamic before its first frame, so its Start
            // already sees that type and hides the background until a touch.
            Inspector(variable, "joystickType", JoystickType.Dynamic);
            GameObject ball = Make("Ball");
            JoystickPlayerExample example = ball.AddComponent<JoystickPlayerExample>();
            example.speed = 5;
            example.variableJoystick = variable;
            example.rb = ball.AddComponent<Rigidbody>();
        };
    }
}
