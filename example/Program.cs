// The host's part, as Unity's player does it: the build order (golf_menu, then Hole01 to Hole18), each
// scene built in code as its scene file would hold it, then typed taps, keys, drags and waits from
// standard input, with frames after each.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    // The par of each hole, Hole01 first.
    static readonly int[] pars = { 4, 4, 3, 5, 4, 4, 3, 4, 5, 4, 3, 4, 5, 4, 4, 3, 5, 4 };

    public static void Main()
    {
        Build();
        SceneManager.LoadScene(0);
        Player.Frame();
        for (string line; !Player.quit && (line = Console.ReadLine()) != null;)
            Run(line);
    }

    public static void Build()
    {
        Player.scenes.Add(("golf_menu", () => Wire(Add<MainMenu>(), Add<AdsManager>())));
        for (int number = 1; number <= 18; number++)
        {
            int hole = number;
            Player.scenes.Add(("Hole" + hole.ToString("00"), () => Hole(hole)));
        }
    }

    static void Hole(int number)
    {
        var parScript = Add<ParScript>();
        parScript.holeNumber = number;
        parScript.par = pars[number - 1];
        var aimCamera = Add<AimCamera>();
        Wire(aimCamera);
        aimCamera.aimCamera.enabled = false;
        var view = aimCamera.aimCamera.gameObject;
        view.AddComponent<RollCamMobile>();
        var gameMenu = Add<GameMenu>();
        Wire(view.AddComponent<ColorCorrectionEffect>(), view.AddComponent<GrayscaleEffect>(),
            Add<Scorecard>(), gameMenu, Add<GameOver>(), Add<AdsManager>());
        // The round opens on the start screen.
        foreach (var screen in new[] { gameMenu.PauseMenu, gameMenu.GameScreen, gameMenu.FlyOverScreen, gameMenu.scoreBoard, gameMenu.inTheHole })
            screen.SetActive(false);
        if (number == 1) Wire(Add<startGame>());
    }

    static T Add<T>() where T : Component => new GameObject(typeof(T).Name).AddComponent<T>();

    static IEnumerable<Component> Components() => Player.objects.SelectMany(o => o.GetComponents<Component>());

    // Sets the public fields as a scene file would: a field of one of the game's types points at the
    // scene's component of that type; any other engine object gets one of its own, named after the field.
    static void Wire(params Component[] components)
    {
        foreach (var c in components)
            foreach (var field in c.GetType().GetFields())
            {
                var type = field.FieldType;
                if (field.GetValue(c) != null || !typeof(Object).IsAssignableFrom(type)) continue;
                var value = type.Assembly == typeof(MainMenu).Assembly ? Components().First(type.IsInstanceOfType)
                    : type == typeof(GameObject) ? new GameObject(field.Name)
                    : typeof(Component).IsAssignableFrom(type) ? new GameObject(field.Name).AddComponent(type)
                    : (Object)Activator.CreateInstance(type);
                value.name ??= c.GetType().Name + "." + field.Name;
                field.SetValue(c, value);
            }
    }

    /// <summary>The active scene's component of the type named.</summary>
    public static Component Find(string type) => Components().FirstOrDefault(c => c.GetType().Name == type);

    /// <summary>Runs one typed line, then its frames.</summary>
    public static void Run(string line)
    {
        var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (word.FirstOrDefault())
        {
            case "key":
                Input.keysDown.Add(Enum.Parse<KeyCode>(word[1]));
                break;
            case "drag":
                Finger(TouchPhase.Began, word[1]);
                Player.Frame();
                Finger(TouchPhase.Moved, word[2]);
                Player.Frame();
                Finger(TouchPhase.Ended, word[2]);
                break;
            case "wait":
                for (int frames = (int)Math.Round(float.Parse(word[1]) * 60); frames > 1; frames--) Player.Frame();
                break;
            case "show":
                Show();
                break;
            case null:
                break;
            default:
                Tap(word[0]);
                break;
        }
        Player.Frame();
    }

    static void Finger(TouchPhase phase, string x) =>
        Input.touches = new[] { new Touch { phase = phase, position = new Vector2(float.Parse(x), 0) } };

    /// <summary>Calls Type.method as a button wired to it would.</summary>
    public static void Tap(string command)
    {
        var name = command.Split('.');
        var target = Find(name[0]);
        var method = target?.GetType().GetMethod(name.Last(), Type.EmptyTypes);
        if (method == null)
            Console.WriteLine("No " + command + " in " + SceneManager.GetActiveScene().name);
        else if (method.Invoke(target, null) is IEnumerator routine)
            ((MonoBehaviour)target).StartCoroutine(routine);
    }

    static void Show()
    {
        Console.WriteLine(SceneManager.GetActiveScene().name + ", time scale " + Time.timeScale);
        foreach (var o in Player.objects.Where(o => o.activeSelf))
        {
            var text = o.GetComponent<Text>();
            var button = o.GetComponent<Button>();
            var audio = o.GetComponent<AudioSource>();
            var camera = o.GetComponent<Camera>();
            Console.WriteLine("  " + o.name + (text ? ": " + text.text
                : button ? ": interactable " + button.interactable
                : audio ? ": mute " + audio.mute
                : camera ? (camera.enabled ? ": on, angles " : ": off, angles ") + o.transform.eulerAngles
                : ""));
        }
    }
}
