/*
 * These tests check the rules the game scripts follow. They cover which item spawns for each
 * random roll, how swipes become lane changes, jumps and attacks, when best scores are saved, and
 * what an attacked enemy does. Each test starts from `Play.Scene`, which builds the scene on fresh
 * PlayerPrefs. Frames are then driven either by scripted moves or by stepping `Engine.Frame`
 * directly.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on.</summary>
public class RuleTests
{
    /// <summary>
    /// Feeds one touch through Began, Moved and Ended, one frame each, from screen point (400, 240)
    /// to that point plus (dx, dy). For example, `Swipe(80, 10)` ends at (480, 250). The wait
    /// afterwards lets the resulting move play out.
    /// </summary>
    static void Swipe(float dx, float dy)
    {
        var start = new Vector2(400, 240);
        var end = new Vector2(400 + dx, 240 + dy);
        foreach (var touch in new[] { new Touch { phase = TouchPhase.Began, position = start }, new Touch { phase = TouchPhase.Moved, position = end }, new Touch { phase = TouchPhase.Ended, position = end } })
        {
            Input.touches = new[] { touch };
            Engine.Frame(Host.Step);
        }
        Input.touches = new Touch[0];
        Play.Moves("wait 0.1");
    }

    [Fact]
    public void ItemsFollowTheTableInTheSideLaneAndCoinsTakeAnotherLane()
    {
        Play.Scene();
        var track = Play.Track;
        // Indexed by lane, then item. The middle lane is null because no obstacle is expected
        // there.
        string[][] names = { new[] { "baricade1", "baricade2l", "hydro1", "enemy1", "trash", "hotdogsleft" }, null, new[] { "baricade1", "baricade2r", "hydro1", "enemy1", "trash", "hotdogsright" } };
        for (int k = 1; k <= 120; k++)
        {
            // Lane cycles 1, 2, 0, which puts the runner at x 0, 3, -3. Each step moves the runner
            // 40 further along z, and the obstacle is expected 40 ahead of it.
            int lane = k % 3;
            var before = Engine.objects.ToList();
            Scenes.runner.transform.position = new Vector3(3 * lane - 3, -1, 40 * k + 0.5f);
            Engine.Frame(Host.Step);
            var spawned = Engine.objects.Except(before).Where(o => o.name != "Plane2(Clone)").ToList();
            int rand = track.rand;
            // Maps the roll to an item index. A roll of 9 gives 0, 10 and 35 give 1, and 36 gives
            // 2.
            int item = rand < 10 ? 0 : rand <= 35 ? 1 : rand <= 45 ? 2 : rand <= 65 ? 3 : rand <= 75 ? 4 : 5;
            Assert.Equal(item, track.item);
            var obstacle = spawned.SingleOrDefault(o => o.transform.position.z == 40 * k + 40.5f);
            if (lane == 1) Assert.Null(obstacle);
            else
            {
                Assert.Equal(names[lane][item] + "(Clone)", obstacle.name);
                // Item 3 sits 3 to the right of the lane. In lane 0 (x -3), it appears at x 0.
                Assert.Equal(3 * lane - 3 + (item == 3 ? 3 : 0), obstacle.transform.position.x);
            }
            var coin = spawned.SingleOrDefault(o => o.name == "Coin0(Clone)");
            // When a coin appears, it sits at x 3 if the runner is at x -3, and at x -3 otherwise.
            if (coin != null) Assert.Equal(lane == 0 ? 3 : -3, coin.transform.position.x);
        }
    }

    [Fact]
    public void SwipesFollowTheDirectionRulesAndLaneEdges()
    {
        Play.Scene();
        Play.Moves("touch 400 240");
        // Too short: nothing.
        Swipe(0, 40);
        Assert.False(GestureDetection.jumping);
        // Mostly sideways under the comfort zone: a lane change, not a jump.
        Swipe(80, 10);
        Assert.False(GestureDetection.jumping);
        Assert.Equal(3, Play.Runner.x);
        Swipe(0, 80);
        Assert.True(GestureDetection.jumping);
        // No new jump until landed.
        Play.Moves("wait 0.2");
        float y = Play.Runner.y;
        Swipe(0, 200);
        // A lower y shows the runner still falling, so the second swipe started no jump.
        Assert.True(Play.Runner.y < y);
        Play.Moves("wait 1.5");
        Assert.False(GestureDetection.jumping);
        // A diagonal passes both tests, and down is checked first.
        Swipe(60, -60);
        Assert.True(GestureDetection.hitting);
        Assert.Equal(3, Play.Runner.x);
        // From x 3, two left swipes reach x -3, and the third leaves the runner at that edge.
        Play.Moves("wait 0.5;swipe left;wait 0.1;swipe left;wait 0.1;swipe left;wait 0.1");
        Assert.Equal(-3, Play.Runner.x);
    }

    [Fact]
    public void BestScoresAreReplacedOnlyWhenHigher()
    {
        Play.Scene("Menu", "High_Score=1000", "Lion_Score=1000");
        Play.Moves("touch 400 240;wait 2;touch 600 440;wait 1;touch 680 440");
        Assert.True(PlayerPrefs.GetInt("This_Score") > 0);
        Assert.Equal(1000, PlayerPrefs.GetInt("High_Score"));
        Assert.Equal("1000", Play.Text("highscore"));
        // 999 is below the stored 1000, so `This_Score` changes but `Lion_Score` must not.
        UpdaterScript.score = 999;
        Play.Track.builtPlane2.gameObject.GetComponent<planeplayercollision>().gameOver();
        Assert.Equal(999, PlayerPrefs.GetInt("This_Score"));
        Assert.Equal(1000, PlayerPrefs.GetInt("Lion_Score"));
    }

    [Fact]
    public void AnAttackedEnemyIsKnockedAwayAndKillsNoMore()
    {
        Play.Scene();
        Play.Moves("touch 400 240;swipe left;wait 0.1");
        var enemy = Play.Spawn(Play.Track.builtenemy1, 0, 0.1f, Play.Runner.z + 8);
        float z = enemy.transform.position.z;
        Play.Moves("swipe down;wait 1");
        Assert.True(PONMenu.playing);
        Assert.Equal("Death", enemy.animation.clip);
        Assert.Equal(3, enemy.transform.position.x);
        // The knock pushes the enemy 20 along z, checked to 3 decimal places.
        Assert.Equal(z + 20, enemy.transform.position.z, 3);
        GestureDetection.hitting = false;
        // With hitting cleared, the dead enemy is moved 5 ahead so it reaches the runner without
        // ending the game.
        enemy.transform.position = new Vector3(0, 0.1f, Play.Runner.z + 5);
        Play.Moves("wait 1");
        Assert.True(PONMenu.playing);
    }
}
