/*
 * Drives the game scene by text commands sent through Program.Do, such as "wait N" to let time
 * pass and "Class.method" to call a script, and checks the screen text that comes back, the saved
 * PlayerPrefs and where objects stand. Every test starts from the fresh menu that SceneTests
 * prepares, and most of them enter the game with Play. The helpers look up the player car, move
 * objects by setting their positions directly, force a crash by setting Traffic2 just ahead of the
 * car, and count road blocks at one point of the road's centre line.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;
using Xunit;

public class GameTests : SceneTests
{
    /// <summary>
    /// Looked up by name on each use, so it always gives the Player object of the scene that is
    /// running now.
    /// </summary>
    static Transform Car => GameObject.Find("Player").transform;

    static string Play() => Program.Do("StartGame.str_Game");

    /// <summary>
    /// Moves the object by setting its position, not through its Rigidbody, so the scripts only
    /// notice the move on their next step.
    /// </summary>
    static void Put(string name, Vector3 at) => GameObject.Find(name).transform.position = at;

    /// <summary>
    /// Puts Traffic2 3 units further along z than the car, which is straight ahead while the car
    /// still faces +z. The zero-length wait then lets the scripts react, and the screen text after
    /// the crash is returned.
    /// </summary>
    static string Crash()
    {
        Put("Traffic2", Car.position + new Vector3(0, 0, 3));
        return Program.Do("wait 0");
    }

    /// <summary>
    /// Counts objects named "Block" among Player.objects that stand exactly at x = 0 and the given
    /// z. The test uses exact float equality, so it only finds blocks placed on whole road
    /// positions.
    /// </summary>
    static int BlocksAt(float z) => Player.objects.Count(g => g.name == "Block" && g.transform.position.x == 0 && g.transform.position.z == z);

    [Fact]
    public void PlayShowsLoadingAndOpensTheGame()
    {
        // Calls str_Game directly rather than through Play, so the test can see the loading object
        // become active before any time has passed.
        var start = Get<StartGame>();
        start.str_Game();
        Assert.True(start.load.gameObject.activeSelf);
        Assert.StartsWith("ScenOne 1\n", Program.Do("wait 0"));
    }

    [Fact]
    public void OnlyTheChosenCarShows()
    {
        PlayerPrefs.SetString("Now Car", "Car3");
        Play();
        Assert.Equal(new[] { "Car3" }, Get<RightCar>().car.Where(c => c.activeSelf).Select(c => c.name));
    }

    [Fact]
    public void TheCarDrivesAheadAndSteers()
    {
        Play();
        Program.Do("wait 1");
        // After one second of driving straight, x is still exactly 0 and the car has gone more
        // than 5 units along z.
        Assert.Equal((0, true), (Car.position.x, Car.position.z > 5));
        Program.Do("CarUserControl.Rotation -1");
        Program.Do("wait 0.5");
        Assert.True(Car.forward.x < -0.3f);
        Program.Do("CarUserControl.Rotation 0");
        Vector3 ahead = Car.forward;
        Program.Do("wait 0.5");
        Assert.Equal(ahead.x, Car.forward.x, 3);
        Program.Do("CarUserControl.Rotation 1");
        Program.Do("wait 0.5");
        Assert.True(Car.forward.x > ahead.x + 0.3f);
    }

    [Fact]
    public void ScoreGrowsAPointASecondUntilStopped()
    {
        // The saved best of 12 is shown as it is. After 3.5 seconds the run has scored 3, one
        // point for each whole second, and Points shows the same value. Once both CarUserControl
        // and Ochki are stopped, two more seconds leave both values at 3.
        PlayerPrefs.SetInt("Score", 12);
        Play();
        string screen = Program.Do("wait 3.5");
        Assert.Contains("Best: Best score 12\nScore: 3\n", screen);
        Assert.Contains("Points: 3\n", screen);
        Program.Do("CarUserControl.Stop");
        Program.Do("Ochki.Stop");
        screen = Program.Do("wait 2");
        Assert.Contains("Score: 3\n", screen);
        Assert.Contains("Points: 3\n", screen);
    }

    [Fact]
    public void ACrashEndsTheRunOnceAndSavesScoreAndMoney()
    {
        // The run scores 3 before the crash, so money goes from 100 to 103. The best score was
        // cleared at the start of the test, so it becomes 3. The asserts check that the score was
        // added once, that the player car was removed and that the Lose buttons are shown.
        PlayerPrefs.SetInt("Money", 100);
        Play();
        Program.Do("wait 3.5");
        string screen = Crash();
        Assert.Contains("Best: Best score 3\nScore: 3\nMoney: 103$\n", screen);
        Assert.Contains("Lose\nRestart\nToMenu\nToShop\n", screen);
        Assert.Null(GameObject.Find("Player"));
        Assert.Equal((103, 3), (PlayerPrefs.GetInt("Money"), PlayerPrefs.GetInt("Score")));
    }

    [Fact]
    public void TheRoadGrowsAheadAndClearsBehind()
    {
        Play();
        // Adds a stray block at x = 200, z = 0, beside the road. After 5 seconds that block must
        // be gone, and the generated block at z = 200 must be there once, not twice. Once the car
        // has passed z = 300, a block must stand at z = 400 and the one at z = 0 must have been
        // cleared.
        GameObject.Instantiate(Get<Generetion>().Block[0], new Vector3(200, 0, 0), Quaternion.identity);
        Program.Do("wait 5");
        Assert.Equal(1, BlocksAt(200));
        Assert.DoesNotContain(Player.objects, g => g.name == "Block" && g.transform.position.x == 200);
        Program.Do("wait 7");
        Assert.True(Car.position.z > 300);
        Assert.Equal(1, BlocksAt(400));
        Assert.Equal(0, BlocksAt(0));
    }

    [Fact]
    public void TrafficDrivesQueuesAndStops()
    {
        Play();
        // After 8 seconds the front car has stopped near z = -56 and the back car has queued about
        // 7 units behind it, near z = -49. Deactivating the front car sends it back to z = 60 at
        // once, and on the next step the back car drives on at 20. With the front car active again
        // and the player placed at LaneEnd, the front car stops.
        CarWays front = GameObject.Find("Traffic1").GetComponent<CarWays>(), back = GameObject.Find("Traffic2").GetComponent<CarWays>();
        Program.Do("wait 8");
        Assert.Equal(0, front.Speed);
        Assert.InRange(front.transform.position.z, -57, -55);
        Assert.Equal(0, back.Speed);
        Assert.InRange(back.transform.position.z, -50, -48);
        front.gameObject.SetActive(false);
        Assert.Equal(60, front.transform.position.z, 3);
        Program.Do("wait 0");
        Assert.Equal(20, back.Speed);
        front.gameObject.SetActive(true);
        Put("Player", GameObject.Find("LaneEnd").transform.position);
        Program.Do("wait 0");
        Assert.Equal(0, front.Speed);
    }

    [Fact]
    public void PedestriansWalkAndStopForWhatIsAhead()
    {
        Play();
        // After one second at speed 2 the walker is near x = 32. A car 3.2 units ahead in x stops
        // it, and it walks on at 2 once the car is moved away. When the player has stood ahead
        // instead, the walker's speed is still 0 after the player is moved away.
        var human = Get<HumanScript>();
        Program.Do("wait 1");
        Assert.InRange(human.transform.position.x, 31.5f, 32.5f);
        Vector3 ahead = human.transform.position + new Vector3(3.2f, 0, 0);
        Put("Traffic2", ahead);
        Program.Do("wait 0");
        Assert.Equal(0, human.Speed);
        Put("Traffic2", new Vector3(-50, 0, -50));
        Program.Do("wait 0");
        Assert.Equal(2, human.Speed);
        Put("Player", ahead);
        Program.Do("wait 0");
        Put("Player", new Vector3(-50, 0, 50));
        Program.Do("wait 0");
        Assert.Equal(0, human.Speed);
    }

    [Fact]
    public void BarriersSwapEveryFiveSeconds()
    {
        Play();
        var regulator = Get<RegulatorTrafic>();
        // block_1 starts raised at y = 22 and block_2 lowered at 0. The two swap after 5 seconds
        // and swap back after 10.
        Assert.Equal((22f, 0f), (regulator.block_1.position.y, regulator.block_2.position.y));
        Program.Do("wait 5");
        Assert.Equal((0f, 22f), (regulator.block_1.position.y, regulator.block_2.position.y));
        Program.Do("wait 5");
        Assert.Equal((22f, 0f), (regulator.block_1.position.y, regulator.block_2.position.y));
    }

    [Fact]
    public void HelpPauseResumeRestartAndLeave()
    {
        // Help is shown when the game opens and is gone by 4.5 seconds. While paused, two seconds
        // of waiting give the same screen and leave the car where it was. Right after the Resume
        // command, with no wait, the car has already moved on. Restarting resets the score to 0,
        // and the menu and shop commands switch to their scenes.
        Assert.Contains("Help", Play());
        Assert.DoesNotContain("Help", Program.Do("wait 4.5"));
        string paused = Program.Do("RestartScript.Pause");
        Assert.Contains("Resume", paused);
        Assert.DoesNotContain("Pause", paused);
        Vector3 at = Car.position;
        Assert.Equal(paused, Program.Do("wait 2"));
        Assert.Equal(at.z, Car.position.z);
        Assert.Contains("Pause", Program.Do("RestartScript.Resume"));
        Assert.True(Car.position.z > at.z);
        Program.Do("RestartScript.Pause");
        Assert.Contains("Score: 0\n", Program.Do("RestartScript.res_Game"));
        Assert.DoesNotContain("Help", Program.Do("wait 4.5"));
        Assert.StartsWith("StartScene 1\n", Program.Do("RestartScript.go_to_Menu"));
        Play();
        Assert.StartsWith("Magazine\n", Program.Do("RestartScript.go_to_Shop"));
    }

    [Fact]
    public void TheSpeedometerLogsTheSpeedEachFrame()
    {
        Play();
        // Clears the captured error output, so only the lines written during the next second are
        // counted. There must be 51 of them, the last must equal the car's current speed to 3
        // decimals, and the speed must rise while the car accelerates.
        log.GetStringBuilder().Clear();
        Program.Do("wait 1");
        float[] speeds = log.ToString().Split('\n').Where(l => l != "").Select(l => float.Parse(l, CultureInfo.InvariantCulture)).ToArray();
        Assert.Equal(51, speeds.Length);
        Assert.Equal(Car.GetComponent<Rigidbody>().velocity.magnitude, speeds.Last(), 3);
        Assert.True(speeds.Last() > speeds.First());
    }

    [Fact]
    public void AFilledCellAndABeatenRecordStayAsTheyAre()
    {
        // Two Generetion.top calls must leave a single block at z = 200, because a filled cell is
        // not filled again. Money was cleared and the run scores 1 before the crash, so 1$ is
        // paid. The saved best of 100 is higher than that score, so it stays 100.
        PlayerPrefs.SetInt("Score", 100);
        Play();
        Program.Do("Generetion.top");
        Program.Do("Generetion.top");
        Assert.Equal(1, BlocksAt(200));
        Program.Do("wait 1.5");
        Assert.Contains("Best: Best score 100\nScore: 1\nMoney: 1$\n", Crash());
        Assert.Equal(100, PlayerPrefs.GetInt("Score"));
    }
}
