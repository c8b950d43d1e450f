// The scenes, built from the scripts with their references set as a scene file would. No art:
// buttons and panels are plain objects on the canvas.
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;

/// <summary>
/// Each builder runs inside Player.Load, which wakes scripts only after the builder returns, so
/// fields set after AddComponent are in place before Awake, OnEnable and Start.
/// </summary>
public static class Scenes
{
    public static void Menu()
    {
        // Program.Screen finds the object named Canvas and prints only its active descendants, so
        // every scene needs one, and plain children of it stand for buttons and panels.
        Transform canvas = Obj("Canvas").transform;
        GameObject menu = Obj("Menu");
        menu.AddComponent<AudioSource>();
        var start = menu.AddComponent<StartGame>();
        start.sceneToLoad = "ScenOne 1";
        start.bestScore = Label("Best", canvas);
        start.money = Label("Money", canvas);
        start.musicOn = Obj("MusicOn", canvas);
        start.musicOff = Obj("MusicOff", canvas);
        foreach (string button in new[] { "Play", "Shop", "Exit" })
            Obj(button, canvas);
        // AddComponent puts the RectTransform in place of the plain Transform, so parenting must
        // come after it: parenting first through Obj would leave the old Transform among the
        // canvas children and the new one with no parent.
        start.load = new GameObject("Loading").AddComponent<RectTransform>();
        start.load.SetParent(canvas, false);
    }

    /// <summary>
    /// The cars stand 10.5 apart along +x with Car1 at the stand, each with its lock as child 0.
    /// </summary>
    public static void Shop()
    {
        Transform canvas = Obj("Canvas").transform;
        Text money = Label("Money", canvas);
        GameObject stand = Obj("Stand");
        // To overlap on x, twice the x distance must be below the two widths, 2 + 2 = 4: Car1 at 0
        // gives 0 and overlaps the stand, while Car2 at 10.5 gives 21 and does not.
        Box(stand, 2, 2, 2, true);
        var select = stand.AddComponent<SelectCar>();
        select.moneyText = money;
        select.HowMuchButton = Label("Price", canvas, "10000$").gameObject;
        select.BuyButton = Obj("Buy", canvas);
        select.SelectButton = Obj("Select", canvas);
        select.shadowCar = Obj("ShadowCar");
        GameObject row = Obj("Cars");
        for (int i = 0; i < 6; i++)
        {
            // The cars sit at x = 0 to 52.5 under the one Cars transform given to MoveInShop, so
            // moving that transform moves them all.
            GameObject car = Obj("Car" + (i + 1), row.transform, 10.5f * i);
            Box(car, 2, 2, 4, false);
            Obj("Lock", car.transform);
        }
        GameObject shop = Obj("Shop");
        var move = shop.AddComponent<MoveInShop>();
        move.MoveCube = row.transform;
        move.LeftArrow = Obj("LeftArrow", canvas);
        move.RightArrow = Obj("RightArrow", canvas);
        var magazine = shop.AddComponent<Magazine>();
        magazine.moneyText = money;
        magazine.reclam = Obj("WatchAd", canvas);
        magazine.congratulations = Hidden(Obj("Congratulations", canvas));
        magazine.notLoaded = Hidden(Obj("NotLoaded", canvas));
        Obj("Back", canvas);
    }

    /// <summary>
    /// The player car at the origin, on a first road block; crashes end the run through the
    /// HalpForGener events of traffic, pedestrians and barriers.
    /// </summary>
    public static void Game()
    {
        Transform canvas = Obj("Canvas").transform;
        GameObject car = Obj("Player");
        car.tag = "Car";
        car.AddComponent<Rigidbody>();
        // The player box is solid, while traffic, pedestrians and barriers are triggers, and one
        // trigger in a pair is enough for trigger messages.
        Box(car, 2, 1.5f, 4, false);
        car.AddComponent<CarController>();
        var user = car.AddComponent<CarUserControl>();
        user.bestScore = Label("Best", canvas);
        user.scoreText = Label("Score", canvas);
        user.moneyText = Label("Money", canvas);
        car.AddComponent<RightCar>().car = Enumerable.Range(1, 6).Select(i => Obj("Car" + i, car.transform)).ToArray();
        car.AddComponent<Speedometr>();
        GameObject game = Obj("Game");
        var ochki = game.AddComponent<Ochki>();
        ochki.lol = Label("Points", canvas);
        var restart = game.AddComponent<RestartScript>();
        restart.stop = Obj("Pause", canvas);
        restart.resume = Hidden(Obj("Resume", canvas));
        restart.HelpPanel = Obj("Help", canvas);
        GameObject lose = Hidden(Obj("Lose", canvas));
        foreach (string button in new[] { "Restart", "ToMenu", "ToShop" })
            Obj(button, lose.transform);
        foreach (string button in new[] { "Left", "Straight", "Right" })
            Obj(button, canvas);
        // Crash listeners run in this order. Hiding the player car comes last because it sends
        // OnDisable to the car's scripts and stops their coroutines, and the calls on those
        // scripts must come first.
        UnityAction[] crash = { user.Stop, user.playerLose, ochki.Stop, () => lose.SetActive(true), () => car.SetActive(false) };
        // Each template's Generetion.Block refers to this one array, so prefabs[1] is still seen
        // even though it is set after the first block is built; Instantiate copies the array only
        // when a block is placed.
        var prefabs = new GameObject[2];
        // Prefab takes each template out of the scene before Load enables it, so the template
        // scripts never run.
        prefabs[0] = Player.Prefab(Block(prefabs, crash, 10));
        prefabs[1] = Player.Prefab(Block(prefabs, crash, -10));
        // This copy is made while loading, so Instantiate does not wake it; Load enables it along
        // with the other root objects.
        GameObject.Instantiate(prefabs[0], Vector3.zero, Quaternion.identity);
    }

    /// <summary>
    /// A 200 by 200 cell: edge triggers grow the road; two traffic cars drive one lane (x = lane)
    /// to its end; a pedestrian walks toward +x; two barriers stand across a side road.
    /// </summary>
    static GameObject Block(GameObject[] prefabs, UnityAction[] crash, float lane)
    {
        GameObject block = Obj("Block");
        Box(block, 200, 10, 200, true);
        var generation = block.AddComponent<Generetion>();
        generation.Block = prefabs;
        Halp(Box(Obj("Top", block.transform, 0, 0, 80), 200, 10, 10, true), generation.top);
        Halp(Box(Obj("Down", block.transform, 0, 0, -80), 200, 10, 10, true), generation.down);
        Halp(Box(Obj("Left", block.transform, 80), 10, 10, 200, true), generation.left);
        Halp(Box(Obj("Right", block.transform, -80), 10, 10, 200, true), generation.right);
        // way is 1 for lane 10 and -1 for lane -10.
        float way = lane / 10;
        var traffic = new CarWays[2];
        for (int i = 0; i < 2; i++)
        {
            // With lane 10 the cars start at z 60 and 80, turned 180 degrees to face -z toward
            // LaneEnd at -60. With lane -10 they start at -60 and -80, facing +z toward LaneEnd at
            // 60.
            GameObject t = Halp(Box(Obj("Traffic" + (i + 1), block.transform, lane, 0, (60 + 20 * i) * way), 2, 1.5f, 4, true), crash);
            t.tag = "ind_Car";
            t.transform.localRotation = Quaternion.Euler(0, 90 + 90 * way, 0);
            traffic[i] = t.AddComponent<CarWays>();
            traffic[i].Speed = 20;
            // The sensor is a child 4 ahead on local z, so it turns and moves with its car.
            Box(Obj("Sensor", t.transform, 0, 0, 4), 2, 1.5f, 2, true).AddComponent<ControlCar>().lol = traffic[i];
        }
        Box(Obj("LaneEnd", block.transform, lane, 0, -60 * way), 4, 4, 4, true).AddComponent<Stop_car>().lol = traffic[0];
        GameObject human = Halp(Box(Obj("Human", block.transform, 30, 0, -30), 1, 2, 1, true), crash);
        human.tag = "Human";
        human.transform.localRotation = Quaternion.Euler(0, 90, 0);
        var walk = human.AddComponent<HumanScript>();
        walk.Speed = 2;
        Box(Obj("Sensor", human.transform, 0, 0, 2), 1, 2, 1, true).AddComponent<Human_Control>().lol = walk;
        var regulator = Obj("Regulator", block.transform, 60).AddComponent<RegulatorTrafic>();
        regulator.block_1 = Halp(Box(Obj("Barrier1", regulator.transform, 0, 0, 20), 6, 4, 1, true), crash).transform;
        regulator.block_2 = Halp(Box(Obj("Barrier2", regulator.transform, 0, 0, -20), 6, 4, 1, true), crash).transform;
        regulator.block_1.gameObject.tag = regulator.block_2.gameObject.tag = "Trafic";
        return block;
    }

    /// <summary>
    /// Parenting before setting localPosition makes x, y and z relative to the parent; with no
    /// parent they are world coordinates.
    /// </summary>
    static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent, false);
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    static GameObject Hidden(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    static Text Label(string name, Transform canvas, string text = "")
    {
        Text label = Obj(name, canvas).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// The box is centred on the object and stays axis-aligned.
    /// </summary>
    static GameObject Box(GameObject go, float x, float y, float z, bool trigger)
    {
        var box = go.AddComponent<BoxCollider>();
        box.size = new Vector3(x, y, z);
        box.isTrigger = trigger;
        return go;
    }

    static GameObject Halp(GameObject go, params UnityAction[] calls)
    {
        var halp = go.AddComponent<HalpForGener>();
        halp.SendTriggerEnterEvent = new UnityEvent();
        foreach (UnityAction call in calls)
            halp.SendTriggerEnterEvent.AddListener(call);
        return go;
    }
}
