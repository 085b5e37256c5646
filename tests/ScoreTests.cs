using UnityEngine;
using Xunit;

public class ScoreTests
{
    [Fact]
    public void ScoreGains8Every2Units()
    {
        Engine.Clear();
        var template = new GameObject("template");
        Engine.Prefab(template);
        var runner = new GameObject("Player");
        var updater = runner.AddComponent<UpdaterScript>();
        updater.guiscore = new GameObject("score").AddComponent<GUIText>();
        updater.coinscore = new GameObject("coins").AddComponent<GUIText>();
        updater.builtCar0 = updater.builtCoin0 = updater.builtPlane2 = template.transform;
        UpdaterScript.score = 0;
        for (int z = 1; z <= 1005; z++)
        {
            runner.transform.position = new Vector3(0, 0, z * 0.1f);
            Engine.Frame(1 / 60f);
        }
        Assert.Equal(400, UpdaterScript.score);
        Assert.Equal("400", updater.guiscore.text);
    }
}
