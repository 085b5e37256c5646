// The start: does the host's part that Unity would do. It builds the game's scenes in code, reads
// touches typed on standard input, and runs frames of 1/60 s on the engine stand-in (stubs/).
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Host
{
    /// <summary>
    /// One frame lasts 1/60 s, so "wait S" runs round(S / Step) frames: wait 0.5 gives 30 frames,
    /// and wait 0.02 gives round(1.2) = 1 frame.
    /// </summary>
    public const float Step = 1 / 60f;
    /// <summary>
    /// The middle of the 800 x 480 screen, where every swipe starts.
    /// </summary>
    static readonly Vector2 centre = new Vector2(400, 240);

    public static void Main(string[] args)
    {
        // With no argument the name is "Menu", which Scenes.Build treats like any other
        // non-GameOver name and builds the game.
        Scenes.Build(args.Length > 0 ? args[0] : "Menu");
        // Runs one frame with no touches, so the scene's scripts have run before the first move is
        // read.
        Frame();
        Run(Console.In);
        Print();
    }

    /// <summary>Plays the lines of moves: touch X Y, swipe up|down|left|right, wait S, key Escape, print.</summary>
    public static void Run(TextReader moves)
    {
        // Application.quit is checked before each read, so a frame that sets it ends the input as
        // well as end of stream does.
        for (string line; !Application.quit && (line = moves.ReadLine()) != null;)
        {
            var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0 || w[0].StartsWith("#")) continue;
            try
            {
                switch (w[0])
                {
                    case "touch":
                        // A tap takes two frames: Began and then Ended at the same point, with no
                        // Moved in between.
                        var at = new Vector2(float.Parse(w[1]), float.Parse(w[2]));
                        Frame(new Touch { phase = TouchPhase.Began, position = at });
                        Frame(new Touch { phase = TouchPhase.Ended, position = at });
                        break;
                    case "swipe":
                        var move = new[] { new Vector2(0, 200), new Vector2(0, -200), new Vector2(-200, 0), new Vector2(200, 0) }
                            // An unknown direction makes IndexOf return -1, so the indexing throws
                            // IndexOutOfRangeException and the line is reported as unreadable.
                            [Array.IndexOf(new[] { "up", "down", "left", "right" }, w[1])];
                        // A finger's swipe: down at the centre, 200 pixels that way over four frames, up.
                        var step = new Vector2(move.x / 4, move.y / 4);
                        Frame(new Touch { phase = TouchPhase.Began, position = centre });
                        for (int i = 1; i <= 4; i++)
                            Frame(new Touch { phase = TouchPhase.Moved, position = new Vector2(centre.x + step.x * i, centre.y + step.y * i), deltaPosition = step });
                        Frame(new Touch { phase = TouchPhase.Ended, position = new Vector2(centre.x + move.x, centre.y + move.y) });
                        break;
                    case "wait":
                        for (int i = (int)Math.Round(float.Parse(w[1]) / Step); i > 0; i--) Frame();
                        break;
                    case "key":
                        // The key is down for exactly one frame and is cleared before the next
                        // move.
                        Input.keys.Add(Enum.Parse<KeyCode>(w[1]));
                        Frame();
                        Input.keys.Clear();
                        break;
                    case "print":
                        Print();
                        break;
                    default:
                        throw new FormatException();
                }
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
            {
                Console.WriteLine("can't read: " + line);
            }
        }
    }

    /// <summary>Runs one frame with these touches; a level that a script asked for is built for the next.</summary>
    static void Frame(params Touch[] touches)
    {
        Input.touches = touches;
        Engine.Frame(Step);
        // Touches are cleared so that later frames, such as those of a wait, see no finger.
        Input.touches = new Touch[0];
        // The requested scene is built after the frame finishes, so the next frame runs in it.
        if (Application.levelRequested != null) Scenes.Build(Application.levelRequested);
    }

    public static void Print()
    {
        Console.WriteLine($"scene {Scenes.current}: home {PONMenu.home}, first {PONMenu.first}, playing {PONMenu.playing}, paused {pause1.paused}, tuting {pause1.tuting}, time scale {Time.timeScale}");
        // Only the game scene has a runner, so the GameOver scene skips this line.
        if (Scenes.runner != null)
            Console.WriteLine($"runner {Scenes.runner.transform.position}, clip {Scenes.model.animation.clip}, speed {myFirstPersonController.forwardSpeed}");
        Console.WriteLine($"score {UpdaterScript.score}, coincount {UpdaterScript.coincount}");
        foreach (var o in Engine.objects)
            if (o.guiText != null || o.GetComponent<TextMesh>() != null)
                Console.WriteLine($"text {o.name}: {(o.guiText != null ? o.guiText.text : o.GetComponent<TextMesh>().text)}");
        if (File.Exists(PlayerPrefs.path)) Console.WriteLine("prefs " + string.Join(", ", File.ReadAllLines(PlayerPrefs.path)));
        // Objects are grouped by name, so three live coins print as "Coin0 x3".
        Console.WriteLine("objects " + string.Join(", ", Engine.objects.GroupBy(o => o.name).Select(g => g.Key + " x" + g.Count())));
    }
}
