using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds the example's scenes and plays its moves, each test with its own PlayerPrefs.</summary>
static class Play
{
    public static UpdaterScript Track => Scenes.runner.GetComponent<UpdaterScript>();
    public static Vector3 Runner => Scenes.runner.transform.position;
    public static string Clip => Scenes.model.animation.clip;

    /// <summary>Builds the scene on fresh PlayerPrefs (lines of key=value) and runs its first frame.</summary>
    public static void Scene(string name = "Menu", params string[] prefs)
    {
        PlayerPrefs.path = Path.GetTempFileName();
        File.WriteAllLines(PlayerPrefs.path, prefs);
        GestureDetection.jumping = GestureDetection.hitting = false;
        Scenes.Build(name);
        Moves("wait 0.02");
    }

    /// <summary>Plays the example's moves, separated by semicolons.</summary>
    public static void Moves(string moves) => Host.Run(new StringReader(moves.Replace(';', '\n')));

    public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);
    public static string Text(string name) => Find(name).guiText.text;

    public static GameObject Spawn(Transform template, float x, float y, float z) =>
        ((Transform)Object.Instantiate(template, new Vector3(x, y, z), Quaternion.Euler(0, 180, 0))).gameObject;
}
