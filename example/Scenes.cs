/*
 * Builds the intro scene and the run level in code, creating GameObjects and adding components
 * with their fields wired as a scene file would hold them, then drives them through Host in fixed
 * 0.02 s frames. Intro ends by calling WorldMap, so the menu and the world map share one scene,
 * while Level unloads it first. The static fields keep handles to the objects Program reads, and
 * each new build overwrites them.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Unity's part: the two scenes built in code as a scene file would hold them, and the frames and
/// taps that drive them.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Frame length in seconds, so one second of Run is about 50 frames.
    /// </summary>
    public const float frame = 0.02f;
    public static Mill mill;
    public static Breakable stone;
    public static Transform rhino;
    public static CaveStones caveStones;

    /// <summary>
    /// Position is set before parent, and Transform.parent keeps the world position by default, so
    /// the position passed in is a world position.
    /// </summary>
    static GameObject Make(string name, Vector3 position, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        go.transform.position = position;
        go.transform.parent = parent;
        return go;
    }

    static T Add<T>(string name, Vector3 position, Transform parent = null) where T : Component, new()
    {
        return Make(name, position, parent).AddComponent<T>();
    }

    /// <summary>
    /// Euler(90, 0, 0) points the camera straight down, so screen right is +x and screen up is +z,
    /// which ScreenPoint relies on.
    /// </summary>
    static Camera TopCamera(string name, Vector3 position)
    {
        Camera cam = Add<Camera>(name, position);
        cam.transform.rotation = Quaternion.Euler(90, 0, 0);
        return cam;
    }

    /// <summary>
    /// The menu screen: the character, the butterfly and, below them, the world map. The stored
    /// run stats are what earlier runs left; keepSave keeps the saved map from a previous start.
    /// </summary>
    public static void Intro(bool keepSave = false, bool soundOn = true)
    {
        // Clears whatever scene was built before, so the static handles below point at fresh
        // objects.
        Host.UnloadScene();
        // Without keepSave every stored key goes, including the saved map and player, so the world
        // starts new.
        if (!keepSave) PlayerPrefs.DeleteAll();
        // These two stats stand for what earlier runs left: an average of 1800 and a best run of
        // 3000 meters.
        PlayerPrefs.SetInt(StatsNames.AVERAGE_DISTANCE.ToString(), 1800);
        PlayerPrefs.SetInt(StatsNames.MAX_RUN_METERS.ToString(), 3000);

        TopCamera("Main Camera", new Vector3(0, 10, -2));
        Add<GameMem>("GameMem", Vector3.zero).soundOn = soundOn;
        SoundList soundList = Add<SoundList>("Sounds", Vector3.zero);
        // Twenty sources give the fixed indexes the game plays, such as 4 and 9, a slot each.
        soundList.sounds = new AudioSource[20];
        for (int i = 0; i < 20; i++) soundList.sounds[i] = soundList.gameObject.AddComponent<AudioSource>();
        Add<EventSystem>("EventSystem", Vector3.zero);
        Add<AboControll>("Abo", new Vector3(3, 0, 2)).gameObject.AddComponent<AudioSource>();
        // A flat collider 100 by 100 wide at height zero, which ground taps land on.
        Add<BoxCollider>("planeHit", Vector3.zero).size = new Vector3(100, 0.1f, 100);

        // The character's head and eyes are children, so they turn with the key; runTarget has no
        // parent and stays at its own world point.
        Intro_Key key = Add<Intro_Key>("Key", new Vector3(-0.5f, 0, -1));
        key._animator = key.gameObject.AddComponent<Animator>();
        key.head = Make("head", new Vector3(-0.5f, 1.5f, -1), key.transform).transform;
        key.eyeR = Make("eyeR", new Vector3(-0.4f, 1.6f, -0.8f), key.head).transform;
        key.eyeL = Make("eyeL", new Vector3(-0.6f, 1.6f, -0.8f), key.head).transform;
        key.runTarget = Make("runTarget", new Vector3(1, 1, -1)).transform;
        key.ps = new ParticleSystem[3];
        for (int i = 0; i < 3; i++) key.ps[i] = Add<ParticleSystem>("runDust", Vector3.zero, key.transform);

        IntroTarget introTarget = Add<IntroTarget>("IntroTarget", Vector3.zero);
        introTarget.target = Make("target", new Vector3(0, 0, -4)).transform;
        introTarget.ps = Add<ParticleSystem>("tapDust", Vector3.zero);
        introTarget._audio = introTarget.gameObject.AddComponent<AudioSource>();
        introTarget.IK = key;
        // The eyes' cursor target is the tap target itself, which lets Program compare eyeTarget
        // against it.
        key.cursorTarget = introTarget.target;

        Batterfly batterfly = Add<Batterfly>("Batterfly", new Vector3(-0.5f, 1.5f, -3.5f));
        batterfly.rb = batterfly.gameObject.AddComponent<Rigidbody>();
        // The butterfly aims at the key's head while the key watches the butterfly, so each holds
        // the other's transform.
        batterfly.keyTarget = key.head;
        key.batterfly = batterfly.transform;

        mill = Add<Mill>("Mill", new Vector3(-6, 0, 3));
        mill.wings = Make("wings", new Vector3(-6, 4, 2.5f), mill.transform).transform;
        Jiggle jiggle = Add<Jiggle>("Jiggle", new Vector3(4, 1, 3));
        jiggle.shakeSpeedMin = 0.5f;
        jiggle.shakeSpeedMax = 1;
        jiggle.randomLimitX = jiggle.randomLimitY = jiggle.randomLimitZ = 0.1f;
        jiggle.randomAngleMax = 0.02f;

        WorldMap();
    }

    static void WorldMap()
    {
        // The map camera sits 90 below the origin and stays off until the map opens; the cells at
        // yLayer -100 lie 10 below it.
        Camera mapCam = TopCamera("MapCamera", new Vector3(0, -90, 0));
        mapCam.enabled = false;
        mapCam.gameObject.AddComponent<CameraMover>();

        GameObject world = Make("World", Vector3.zero);
        world.AddComponent<WorldParse>();
        world.AddComponent<SuitsManager>();
        world.AddComponent<WorldManager>();
        world.AddComponent<LoadSave>();
        world.AddComponent<StatsManager>();
        world.AddComponent<LocM2>();
        // The character level count starts at 3 here instead of the default 1.
        world.AddComponent<LevelManager>().charLevel.levelCount = 3;
        HexMapGen hexMapGen = world.AddComponent<HexMapGen>();
        hexMapGen.yLayer = -100;

        RocketManager rocket = Add<RocketManager>("Rocket", Vector3.zero);
        // Ten parts, all hidden, which RocketManager then shows according to the collected parts.
        rocket.parts = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            rocket.parts[i] = Make("part", Vector3.zero, rocket.transform);
            rocket.parts[i].SetActive(false);
        }
        Add<WimpManager>("Wimps", Vector3.zero).wimps = new[] { Make("wimp", Vector3.zero).transform, Make("wimp", Vector3.zero).transform };

        IntroMenu menu = Add<IntroMenu>("Menu", Vector3.zero);
        menu.canvas = Make("Canvas", Vector3.zero).transform;
        menu.rocketPanel = Make("RocketPanel", Vector3.zero, menu.canvas);
        menu.rocketPanel.SetActive(false);
        // The chain WorldPanel, CellPanel, TaskPanel or LockedPanel, TaskWin, Text is the one
        // CellPanelText walks with FindChild and GetChild(0) twice.
        Transform worldPanel = Make("WorldPanel", Vector3.zero, menu.canvas).transform;
        worldPanel.gameObject.SetActive(false);
        Transform cellPanel = Make("CellPanel", Vector3.zero, worldPanel).transform;
        foreach (string panel in new[] { "TaskPanel", "LockedPanel" })
        {
            Transform taskWin = Make("TaskWin", Vector3.zero, Make(panel, Vector3.zero, cellPanel).transform).transform;
            Add<Text>("Text", Vector3.zero, taskWin);
        }

        MapManager map = Add<MapManager>("MapManager", Vector3.zero);
        map.mapCam = mapCam.gameObject;
        // Five placeholder sprites, so the menu icon is found by its index in this array.
        map.icons = new Sprite[5];
        for (int i = 0; i < 5; i++) map.icons[i] = new Sprite();
        map.playerIcon = Make("PlayerIcon", Vector3.zero).transform;
        // The arrow hangs under PlayerIcon, Base and key_head, and its local scale of 2 is the
        // size it starts at.
        Transform head = Make("key_head", Vector3.zero, Make("Base", Vector3.zero, map.playerIcon).transform).transform;
        Add<uTools.myTweenScale>("arrow", Vector3.zero, head).transform.localScale = Vector3.one * 2;
        map.currentCellMenuIcon = Add<Image>("CellIcon", Vector3.zero, menu.canvas);
        map.crateSprite = new Sprite();
        map.mapObjPrefab = Make("MapObject", Vector3.zero);
        Transform shadow = Add<SpriteRenderer>("shadow", Vector3.zero, Make("body", Vector3.zero, map.mapObjPrefab.transform).transform).transform;
        Add<SpriteRenderer>("visible", Vector3.zero, shadow);
        // The map object prefab stays inactive; only the copies made from it are shown.
        map.mapObjPrefab.SetActive(false);
    }

    /// <summary>
    /// The run level: the rhino runs at the stone from the left; the cave stones wait to be placed.
    /// </summary>
    public static void Level()
    {
        Host.UnloadScene();
        TopCamera("Main Camera", new Vector3(0, 10, 0));
        Add<GameMem>("GameMem", Vector3.zero).soundOn = true;

        // The rhino's layer 8 matches the stone's layerBreak below.
        rhino = Add<BoxCollider>("Rhino", new Vector3(-5, 0, 0)).transform;
        rhino.gameObject.layer = 8;
        GameManager game = Add<GameManager>("GameManager", Vector3.zero);
        game.rhino = rhino.gameObject.AddComponent<Animator>();

        GameObject drop = Make("Drop", Vector3.zero);
        drop.AddComponent<MeshRenderer>();
        drop.AddComponent<RealParticles>();
        drop.SetActive(false);
        // Thirteen slots with only index 12 filled, which is the slot Program asks GenElements
        // for.
        GameObject[] shared = new GameObject[13];
        shared[12] = drop;
        Add<GenElements>("GenElements", Vector3.zero).groups.Add("SHARED", shared);

        stone = Add<Breakable>("Stone", new Vector3(2, 0, 0));
        stone.layerBreak = 8;
        stone.ps = Add<ParticleSystem>("stoneDust", new Vector3(2, 0.5f, 0), stone.transform);
        stone.mr = stone.gameObject.AddComponent<MeshRenderer>();
        stone.audio = stone.gameObject.AddComponent<AudioSource>();
        BoxCollider box = stone.gameObject.AddComponent<BoxCollider>();
        // A trigger collider, so the rhino passes through the stone instead of being stopped by
        // it.
        box.isTrigger = true;
        stone.cls = new Collider[] { box };

        Transform cave = Make("Cave", new Vector3(20, 0, 0)).transform;
        caveStones = Add<CaveStones>("CaveStones", new Vector3(20, 0, 0), cave);
        caveStones.stones = new Transform[3];
        // Because position is set before parent, these stones start at world x 0, not near the
        // cave at x 20, with heights 0, 1 and 2.
        for (int i = 0; i < 3; i++) caveStones.stones[i] = Make("caveStone", new Vector3(0, i, 1), cave).transform;
    }

    /// <summary>
    /// The rhino runs from the left through the stone and on, 0.25 units a frame.
    /// </summary>
    public static void RhinoRun()
    {
        // Starting at x -5 and moving 0.25 each frame for 40 frames ends at x 5, reaching the
        // stone at x 2 on the 28th step.
        rhino.position = new Vector3(-5, 0, 0);
        for (int i = 0; i < 40; i++)
        {
            rhino.position = rhino.position + Vector3.right * 0.25f;
            Host.RunFrame(frame);
        }
    }

    public static void Run(float seconds)
    {
        // Runs frames until the summed time reaches seconds, so Run(0.1f) is about five frames;
        // float rounding can add one frame.
        for (float t = 0; t < seconds; t += frame) Host.RunFrame(frame);
    }

    /// <summary>
    /// The screen point over a world point, for a camera looking straight down.
    /// </summary>
    public static Vector2 ScreenPoint(Camera cam, Vector3 world)
    {
        // k is world units per pixel, since the orthographic size is half the view height: with
        // size 5 and a height of 480 it is 10 / 480, so a point 1 unit right of the camera lies 48
        // px right of the screen centre.
        float k = 2 * cam.orthographicSize / Screen.height;
        return new Vector2(Screen.width / 2f + (world.x - cam.transform.position.x) / k, Screen.height / 2f + (world.z - cam.transform.position.z) / k);
    }

    public static Vector2 CellPoint(int x, int y)
    {
        return ScreenPoint(MapManager._MP.mapCam.GetComponent<Camera>(), HexMapGen._HMG.worldCells[x, y].cellTransform.position);
    }

    /// <summary>
    /// The text of the task or lock panel that the map shows, or null where it shows none.
    /// </summary>
    public static string CellPanelText()
    {
        Transform worldPanel = IntroMenu._IM.canvas.FindChild("WorldPanel");
        foreach (string name in new[] { "TaskPanel", "LockedPanel" })
        {
            Transform panel = worldPanel.FindChild("CellPanel").FindChild(name);
            // A panel counts only while both it and the world panel are active, and TaskPanel is
            // checked before LockedPanel.
            if (worldPanel.gameObject.activeSelf && panel.gameObject.activeSelf)
                return panel.GetChild(0).GetChild(0).GetComponent<Text>().text;
        }
        return null;
    }

    public static void Tap(Vector2 point, bool onGui = false)
    {
        // Press and release each get a frame of their own, so the code sees the press before the
        // release.
        Host.Press(point.x, point.y, onGui);
        Host.RunFrame(frame);
        Host.Release(point.x, point.y);
        Host.RunFrame(frame);
    }
}
