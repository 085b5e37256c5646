/*
 * Plays the game through whole scenes, one xUnit fact per behaviour. Each test builds a scene with
 * Play.Scene, feeds touches, swipes, keys and waits through Play.Moves, then checks what the
 * scripts left behind: their static fields, PlayerPrefs values, texts, animation clips, logged
 * sounds, and which objects remain in Engine.objects. Touch coordinates are screen pixels that
 * land on the buttons Scenes places, such as 760 440 for pause, 680 440 for home and 600 440 for
 * play again. The scripts keep much of their state in static fields shared across tests, and every
 * test begins with its own Play.Scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test a job, played through the example's scenes.</summary>
public class JobTests
{
    [Fact]
    public void HomeShowsTheBestAndATouchStartsARun()
    {
        Play.Scene("Menu", "High_Score=120");
        Assert.True(PONMenu.home);
        Assert.Equal("Idle", Play.Clip);
        Assert.True(Play.Find("camfront").GetComponent<Camera>().enabled);
        Assert.Equal("120", Play.Text("highscore"));
        // The coin count is set to 3 so that the 0 asserted below shows that starting a run resets
        // both the count and its text.
        UpdaterScript.coincount = 3;
        Play.Moves("touch 400 240");
        Assert.True(PONMenu.playing);
        Assert.False(PONMenu.home);
        Assert.True(Play.Find("camback").GetComponent<Camera>().enabled);
        Assert.False(Play.Find("camfront").GetComponent<Camera>().enabled);
        Assert.Equal("0", Play.Text("coins"));
        Assert.Equal("Run", Play.Clip);
        Assert.Equal(myFirstPersonController.forwardSpeedBackup, myFirstPersonController.forwardSpeed);
        float z = Play.Runner.z;
        Play.Moves("wait 1");
        // forwardSpeed starts at 10, so one second of running moves the runner 10 units along z,
        // checked to one decimal place.
        Assert.Equal(z + 10, Play.Runner.z, 1);
    }

    [Fact]
    public void ScoreGains8Every2UnitsAndTheLaneFollowsX()
    {
        Play.Scene();
        Play.Moves("touch 400 240;wait 3");
        // The score is 8 for each full 2 units run: at z 31.2, for example, (int)(31.2 / 2) is 15,
        // which gives 120.
        Assert.Equal(8 * (int)(Play.Runner.z / 2), UpdaterScript.score);
        Assert.Equal(UpdaterScript.score + "", Play.Text("score"));
        // Lanes x -3, 0 and 3 count as 0, 1 and 2, and a run starts in the middle lane.
        Assert.Equal(1, UpdaterScript.xposcount);
        Play.Moves("swipe left;wait 0.1");
        Assert.Equal(0, UpdaterScript.xposcount);
        Play.Moves("swipe right;swipe right;wait 0.1");
        Assert.Equal(2, UpdaterScript.xposcount);
    }

    [Fact]
    public void TheTrackSpawnsItemsCarsCoinsAndAPlane()
    {
        Play.Scene();
        // The right swipe puts the runner in lane x 3. After 5.2 seconds exactly one clone stands
        // at x 3 or beyond: the item placed in the runner's side lane, about 80 ahead.
        Play.Moves("touch 400 240;swipe right;wait 5.2");
        var item = Engine.objects.Single(o => o.name.EndsWith("(Clone)") && o.transform.position.x >= 3);
        Assert.InRange(item.transform.position.z, 80, 81);
        Assert.InRange(Play.Find("Plane2(Clone)").transform.position.z, 150, 151);
        var coin = Play.Find("Coin0(Clone)");
        // A coin may not have spawned yet, so its lane is checked only when there is one.
        if (coin != null) Assert.Equal(-3, coin.transform.position.x);
        // One car has spawned, so forwardSpeed is 0.3 over its starting value.
        Assert.Equal(myFirstPersonController.forwardSpeedBackup + 0.3f, myFirstPersonController.forwardSpeed, 3);
        var car = Play.Find("Car0(Clone)").transform;
        float z = car.position.z;
        Assert.InRange(z, 100, 150);
        Play.Moves("wait 0.02");
        // During the short wait the car's z is expected to fall by 50 times Host.Step, checked to
        // two decimal places.
        Assert.Equal(z - 50 * Host.Step, car.position.z, 2);
    }

    [Fact]
    public void SwipesJumpAttackAndChangeLane()
    {
        Play.Scene();
        Play.Moves("touch 400 240;swipe up");
        Assert.True(GestureDetection.jumping);
        Assert.Equal("Jump", Play.Clip);
        // audio.played lists clips in play order, so the jump sound comes just before the angry
        // one.
        Assert.EndsWith("jump angry ", Scenes.runner.audio.played);
        // A lane change during the jump keeps its lane.
        Play.Moves("swipe left;wait 0.2");
        // 0.2 seconds into the jump, the runner is more than 3 units above the ground top at y -1.
        Assert.True(Play.Runner.y > 2);
        Play.Moves("wait 1.5");
        Assert.False(GestureDetection.jumping);
        // After 1.7 seconds the jump has ended. The runner stands on the ground again, in the lane
        // that the mid-air swipe chose.
        Assert.Equal(-1, Play.Runner.y, 2);
        Assert.Equal(-3, Play.Runner.x);
        Play.Moves("swipe right;swipe right;wait 0.1");
        Assert.Equal(3, Play.Runner.x);
        float z = Play.Runner.z;
        Play.Moves("swipe down;wait 0.5");
        Assert.True(GestureDetection.hitting);
        Assert.StartsWith("Attack", Play.Clip);
        Assert.EndsWith("sword ", Scenes.runner.audio.played);
        // The attack carries the runner more than 7 units in 0.5 seconds, where the normal speed
        // of 10 would give only 5.
        Assert.True(Play.Runner.z > z + 7);
    }

    [Fact]
    public void ACarCrashStopsTheRun()
    {
        Play.Scene();
        Play.Moves("touch 400 240;wait 8");
        Assert.False(PONMenu.playing);
        Assert.Equal("Death", Play.Clip);
        // With no swipes the runner stays in lane 0 and a car reaches it within 8 seconds; the car
        // logs the hit sound and then the cry.
        Assert.Equal("hit cry ", Play.Find("Car0(Clone)").audio.played);
        float z = Play.Runner.z;
        Play.Moves("wait 1");
        // A stopped run no longer moves the runner.
        Assert.Equal(z, Play.Runner.z);
    }

    [Fact]
    public void AnEnemyKillsTheRunnerWhoIsNotAttacking()
    {
        Play.Scene();
        Play.Moves("touch 400 240;swipe left");
        // The enemy stands at x 0 while the runner is at x -3. Its box centre sits 3 to the left,
        // at x -3, which puts it in the runner's lane, 10 units ahead.
        var enemy = Play.Spawn(Play.Track.builtenemy1, 0, 0.1f, Play.Runner.z + 10);
        Play.Moves("wait 2");
        Assert.False(PONMenu.playing);
        Assert.Equal("Death", Play.Clip);
        // The enemy answers with Attack2 and queues Idle after it.
        Assert.Equal("Attack2", enemy.animation.clip);
        Assert.Equal("Idle", enemy.animation.queued);
        Assert.Equal("kick tic ", enemy.audio.played);
    }

    [Fact]
    public void ACoinTouchedCountsAndIsSavedAtHome()
    {
        Play.Scene("Menu", "Total_Coin=5");
        Play.Moves("touch 400 240");
        // Spawned 5 ahead, the coin is reached in about half a second at speed 10, well within the
        // wait.
        Play.Spawn(Play.Track.builtCoin0, 0, 0, Play.Runner.z + 5);
        Play.Moves("wait 1");
        Assert.Equal(1, UpdaterScript.coincount);
        Assert.Equal("1", Play.Text("coins"));
        Assert.Null(Play.Find("Coin0(Clone)"));
        // Going home adds this run's 1 coin to the saved 5, which gives 6.
        Play.Moves("touch 680 440");
        Assert.Equal(1, PlayerPrefs.GetInt("This_Coin_Score"));
        Assert.Equal(6, PlayerPrefs.GetInt("Total_Coin"));
        Assert.Equal("6", Play.Text("totalcoin"));
    }

    [Fact]
    public void ThePauseButtonTogglesTheTimeScale()
    {
        Play.Scene();
        // Pausing sets Time.timeScale to 0, so the wait's frames move nothing.
        Play.Moves("touch 400 240;touch 760 440");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("Resume", Play.Find("pauseLabel").GetComponent<TextMesh>().text);
        float z = Play.Runner.z;
        Play.Moves("wait 1");
        Assert.Equal(z, Play.Runner.z);
        Play.Moves("touch 760 440");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("Pause", Play.Find("pauseLabel").GetComponent<TextMesh>().text);
        // Home or play again while paused leaves no pause behind.
        Play.Moves("touch 760 440;touch 680 440");
        Assert.Equal(1, Time.timeScale);
        Assert.False(pause1.paused);
        // 600 440 is the play-again button.
        Play.Moves("touch 760 440;touch 600 440");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("Pause", Play.Find("pauseLabel").GetComponent<TextMesh>().text);
    }

    [Fact]
    public void HomeSavesTheRunAndClearsTheTrack()
    {
        Play.Scene("Menu", "Total_Coin=2");
        Play.Moves("touch 400 240;swipe left;wait 2");
        // The trash is spawned in the runner's lane, 30 ahead, and home is touched before the
        // runner reaches it.
        Play.Spawn(Play.Track.builttrash, -3, 1.1f, Play.Runner.z + 30);
        UpdaterScript.coincount = 3;
        Play.Moves("touch 680 440");
        int score = UpdaterScript.score;
        Assert.True(score > 0);
        Assert.Equal(score, PlayerPrefs.GetInt("This_Score"));
        Assert.Equal(score, PlayerPrefs.GetInt("High_Score"));
        Assert.Equal(3, PlayerPrefs.GetInt("This_Coin_Score"));
        // The 3 coins set above plus the saved 2 give 5.
        Assert.Equal(5, PlayerPrefs.GetInt("Total_Coin"));
        Assert.Equal(score + "", Play.Text("highscore"));
        Assert.Equal("5", Play.Text("totalcoin"));
        Assert.Equal(0, Play.Runner.z);
        // Going home leaves the runner at z 0 with forwardSpeed 0, unlike a game over, which
        // restores the backup speed.
        Assert.Equal(0, myFirstPersonController.forwardSpeed);
        Assert.Equal("Idle", Play.Clip);
        Assert.True(Play.Find("camfront").GetComponent<Camera>().enabled);
        // The stub's AndroidJavaObject only logs its calls, so this line shows that home called
        // Launch on the current activity.
        Assert.Contains("Android currentActivity.Launch", Debug.lines);
        Assert.Null(Play.Find("trash(Clone)"));
        Assert.Null(Play.Find("Plane2(Clone)"));
    }

    [Fact]
    public void PlayAgainSavesAndClearsTheLastRun()
    {
        Play.Scene();
        Play.Moves("touch 400 240;wait 6");
        float z = Play.Runner.z;
        // The enemy and the barricade are spawned 30 ahead, so they still exist when play again is
        // touched.
        Play.Spawn(Play.Track.builtenemy1, 6, 0.1f, z + 30);
        Play.Spawn(Play.Track.builtbaricade1, 3, 0.4f, z + 30);
        var old = Engine.objects.Where(o => o.name.EndsWith("(Clone)")).ToList();
        Assert.Contains(old, o => o.name == "Car0(Clone)");
        Assert.Contains(old, o => o.name == "Plane2(Clone)");
        int score = UpdaterScript.score;
        Play.Moves("touch 600 440");
        // The Began frame of the touch may still score a step.
        Assert.InRange(PlayerPrefs.GetInt("This_Score"), score, score + 8);
        Assert.True(PONMenu.playing);
        Assert.True(Play.Runner.z < 1);
        // None of the clones from before play again remain in the scene.
        Assert.Empty(old.Intersect(Engine.objects));
    }

    [Fact]
    public void RateOpensTheStorePage()
    {
        Play.Scene();
        Play.Moves("touch 40 440");
        // 40 440 is the rate button.
        Assert.Contains("OpenURL market://details?id=YOUR_APP_ID", Debug.lines);
        Assert.False(PONMenu.playing);
    }

    [Fact]
    public void TheTutorialScrollsAndBlocksRunRateAndBack()
    {
        Play.Scene();
        Assert.False(Play.Find("tutorialscroll").guiElement.enabled);
        Play.Moves("touch 120 440");
        Assert.True(pause1.tuting);
        Assert.True(Play.Find("tutorialscroll").guiElement.enabled);
        // While the tutorial is open, the run touch, the rate button and Escape all do nothing.
        Play.Moves("swipe up;touch 40 440;key Escape");
        Assert.False(PONMenu.playing);
        Assert.DoesNotContain(Debug.lines, l => l.StartsWith("OpenURL"));
        Assert.False(Application.quit);
        // row 0 started at y 100, so the swipe moved the scroll up 200 pixels. The touch at 400
        // 300 hits it at its new place and closes the tutorial.
        Assert.Equal(300, Play.Find("row 0").transform.position.y);
        Play.Moves("touch 400 300");
        Assert.False(pause1.tuting);
        Assert.False(Play.Find("tutorialscroll").guiElement.enabled);
    }

    [Fact]
    public void BackAtHomeQuits()
    {
        Play.Scene();
        Play.Moves("key Escape");
        Assert.True(Application.quit);
    }

    [Fact]
    public void PassedAndTimedObjectsAreDestroyed()
    {
        Play.Scene();
        // The two trash items differ only in z: the one at z 2000 is expected gone after the
        // minute's wait, while the one at z 1000 stays.
        var far = Play.Spawn(Play.Track.builttrash, 3, 1.1f, 2000);
        var near = Play.Spawn(Play.Track.builttrash, 3, 1.1f, 1000);
        // The timed object is expected to vanish after 1.1 seconds. Setting detachChildren keeps
        // its child part in the scene, where removal would otherwise take the children with it.
        var timed = new GameObject("timed").AddComponent<TimedObjectDestructor>();
        timed.detachChildren = true;
        var part = new GameObject("part");
        part.transform.parent = timed.transform;
        Play.Moves("wait 1.1");
        Assert.DoesNotContain(timed.gameObject, Engine.objects);
        Assert.Contains(part, Engine.objects);
        Play.Moves("wait 60");
        Assert.DoesNotContain(far, Engine.objects);
        Assert.Contains(near, Engine.objects);

        Play.Moves("touch 400 240");
        var passed = new[]
        {
            Play.Spawn(Play.Track.builtCar0, 3, 0, 20), Play.Spawn(Play.Track.builtenemy1, 6, 0.1f, 20),
            Play.Spawn(Play.Track.builtbaricade1, 3, 0.4f, 20), Play.Spawn(Play.Track.builtPlane2, -5.17f, 9.6f, 60),
        };
        // Moving the runner to z 300 leaves every item at z 20 to 60 behind it, and a single frame
        // removes all four.
        Scenes.runner.transform.position = new Vector3(0, -1, 300);
        Play.Moves("wait 0.02");
        Assert.Empty(passed.Intersect(Engine.objects));
    }

    [Fact]
    public void TheFlameStaysHidden()
    {
        Play.Scene();
        var flame = Play.Find("flame").renderer;
        Assert.False(flame.enabled);
        Play.Moves("touch 400 240;wait 1");
        // The flame is forced on before each restart and each return home, and is expected hidden
        // again one frame later.
        flame.enabled = true;
        Play.Moves("touch 600 440;wait 0.02");
        Assert.False(flame.enabled);
        flame.enabled = true;
        Play.Moves("touch 680 440;wait 0.02");
        Assert.False(flame.enabled);
    }

    [Fact]
    public void GameOverSavesAndShowsTheScores()
    {
        Play.Scene("Menu", "Lion_Score=30");
        // A score of 40 beats the saved Lion_Score of 30, so This_Score and Lion_Score both become
        // 40 and the live score resets to 0.
        UpdaterScript.score = 40;
        Play.Find("Ground").GetComponent<collision>().gameOver();
        Assert.Equal(40, PlayerPrefs.GetInt("This_Score"));
        Assert.Equal(40, PlayerPrefs.GetInt("Lion_Score"));
        Assert.Equal(0, UpdaterScript.score);
        Assert.Equal(myFirstPersonController.forwardSpeedBackup, myFirstPersonController.forwardSpeed);
        // Two frames pass before the GameOver scene is checked.
        Play.Moves("wait 0.02;wait 0.02");
        Assert.Equal("GameOver", Scenes.current);
        Assert.Equal("40", Play.Find("lastScore").GetComponent<TextMesh>().text);
        Assert.Equal("40", Play.Text("best"));
        Assert.Equal("Walk", Play.Find("character").animation.clip);
        // 300 100 is the game-over Play button and 500 100 its Home button.
        Play.Moves("touch 300 100");
        Assert.Equal("loading", Scenes.current);
        Play.Scene("GameOver");
        Play.Moves("touch 500 100");
        Assert.Equal("Menu", Scenes.current);
    }

    [Fact]
    public void HelpersRunThroughCoroutines()
    {
        Play.Scene();
        var gestures = Scenes.runner.GetComponent<GestureDetection>();
        Scenes.model.animation.Play("Run");
        gestures.goIdle();
        Assert.Equal("Idle", Play.Clip);
        var flame = Play.Find("flame").transform;
        var model = Scenes.model.GetComponent<eric>();
        // The flame is thrown from the origin to (0, 5, 5) over 0.5 seconds, so after 0.6 it has
        // landed at z 5.
        model.StartCoroutine_Auto(model.jumpObject(flame, new Vector3(0, 0, 0), new Vector3(0, 5, 5), 0.5f));
        gestures.StartCoroutine_Auto(gestures.jumpStart());
        Play.Moves("wait 0.6");
        Assert.Equal(5, flame.position.z);
        Assert.False(gestures.allowGoUp);
        Assert.True(Play.Runner.y > -1);
    }
}
