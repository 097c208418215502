/*
 * Checks the world map that the intro scene builds: world file parsing, start cell and crates,
 * saved map objects, cell taps and the task panel, world switching, camera modes and hex neighbour
 * rules. The helpers wrap the common sequence. They build the intro, run one frame, turn the map
 * on, then tap a cell, wait a second and read the cell panel text. Scenes.Intro(keepSave: true)
 * rebuilds the scene and reads back what was stored in PlayerPrefs.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MapTests
{
    static WorldManager wm { get { return WorldManager._WM; } }
    static MapManager map { get { return MapManager._MP; } }
    static HexMapGen hex { get { return HexMapGen._HMG; } }
    /// <summary>
    /// The start cell of map_00, as WorldFilesAreParsed asserts.
    /// </summary>
    static CellCoords start = new CellCoords(2, 2);

    /// <summary>
    /// One frame runs after the intro is built and before Turn(true) shows the map.
    /// </summary>
    static void OpenMap()
    {
        Scenes.Intro();
        Host.RunFrame(Scenes.frame);
        map.Turn(true);
    }

    /// <summary>
    /// Looked up by child name on the intro canvas on every read.
    /// </summary>
    static GameObject worldPanel { get { return IntroMenu._IM.canvas.FindChild("WorldPanel").gameObject; } }

    /// <summary>
    /// Returns the cell panel text, or null when the tap opened no panel, as TapsThatOpenNothing
    /// expects.
    /// </summary>
    static string TapCell(int x, int y)
    {
        Scenes.Tap(Scenes.CellPoint(x, y));
        Scenes.Run(1);
        return Scenes.CellPanelText();
    }

    [Fact]
    public void WorldFilesAreParsed()
    {
        Scenes.Intro();
        Host.RunFrame(Scenes.frame);
        // map_00 is 6 by 5 with start (2, 2), land value 3, three available types, CLEAR as water
        // and 30 land entries, matching 6 × 5 cells.
        WorldSetts setts = WorldParse._WP.LoadWorldSetts("map_00");
        Assert.Equal(new CellCoords(6, 5), setts.size);
        Assert.Equal(start, setts.startCell);
        Assert.Equal(3, setts.landValue);
        Assert.Equal(new[] { MapCellType.ICE, MapCellType.JUNGLE_VOLCANO, MapCellType.JUNGLE_MOUNT }, setts.avaibleTypes);
        Assert.Equal(new[] { MapCellType.CLEAR }, setts.waterTypes);
        Assert.Equal(30, setts.landTypes.Count);
        Assert.Equal(MapCellType.JUNGLE_MOUNT, WorldParse._WP.GetLandType(new CellCoords(3, 0), "map_00"));
        Assert.Equal(MapCellType.JUNGLE_VOLCANO, WorldParse._WP.GetLandType(new CellCoords(0, 2), "map_00"));
        Assert.Equal(MapCellType.CLEAR, WorldParse._WP.GetLandType(new CellCoords(5, 4), "map_00"));
        Assert.Equal(MapCellType.CLEAR, WorldParse._WP.GetLandType(new CellCoords(6, 0), "map_00"));

        // Loading a world also sets the suit theme: moon_00 gives MOON and map_00 gives DEFAULT.
        WorldParse._WP.LoadWorldSetts("moon_00");
        Assert.Equal(SuitsManager.SuitTheme.MOON, SuitsManager._SM.currentTheme);
        WorldParse._WP.LoadWorldSetts("map_00");
        Assert.Equal(SuitsManager.SuitTheme.DEFAULT, SuitsManager._SM.currentTheme);
    }

    [Fact]
    public void MapStartsOnTheStartCellWithTenCrates()
    {
        Scenes.Intro();
        Host.RunFrame(Scenes.frame);
        Assert.Equal("map_00", wm.currentWorldName);
        Assert.Equal(start, wm.worldPlayer.currentCell.coords);
        Assert.True(PlayerPrefs.HasKey("Player"));
        // The map camera centres on the start cell in x and z, and the player icon sits exactly on
        // it.
        Vector3 cell = hex.GetCell(start).cellTransform.position;
        Assert.Equal(cell.x, map.mapCam.transform.position.x);
        Assert.Equal(cell.z, map.mapCam.transform.position.z);
        Assert.Equal(cell, map.playerIcon.position);
        // The menu icon is the ICE sprite, indexed by the MapCellType value.
        Assert.Same(map.icons[(int)MapCellType.ICE], map.currentCellMenuIcon.sprite);
        // Ten crates, all at distinct coordinates, and none on a CLEAR cell.
        List<CellCoords> crates = map.mapObjectsList.ConvertAll(m => m.mapObj.coords);
        Assert.Equal(10, crates.Distinct().Count());
        Assert.DoesNotContain(crates, c => hex.GetCell(c).hexCell.cellType == MapCellType.CLEAR);

        // Marks the first saved crate collected under "map_00_MapObjs". After a rebuild with
        // keepSave it comes back at the same coordinates, collected and hidden.
        List<MapObject> saved = PlayerPrefsSerializer.Load<List<MapObject>>("map_00_MapObjs");
        saved[0].collected = true;
        PlayerPrefsSerializer.Save("map_00_MapObjs", saved);
        Scenes.Intro(keepSave: true);
        Host.RunFrame(Scenes.frame);
        Assert.Equal(crates, map.mapObjectsList.ConvertAll(m => m.mapObj.coords));
        Assert.True(map.mapObjectsList[0].mapObj.collected);
        Assert.False(map.mapObjectsList[0].objTransform.gameObject.activeSelf);

        // A plain rebuild places the crates at the same coordinates again.
        Scenes.Intro();
        Host.RunFrame(Scenes.frame);
        Assert.Equal(crates, map.mapObjectsList.ConvertAll(m => m.mapObj.coords));
    }

    [Fact]
    public void OpeningTheMapAppliesACompletedTask()
    {
        OpenMap();
        Assert.True(map.enabled && map.mapCam.GetComponent<Camera>().enabled);
        map.Turn(false);
        Assert.False(map.enabled || map.mapCam.GetComponent<Camera>().enabled);

        // A completed task toward (1, 2) moves the player there when the map turns on, clears the
        // task and unlocks the cell. After one second the icon reaches the cell's x.
        HexCell target = hex.GetCell(new CellCoords(1, 2)).hexCell;
        wm.worldPlayer.currentTask = new WorldCellTask { targetCell = target, complete = true };
        map.Turn(true);
        Assert.Same(target, wm.worldPlayer.currentCell);
        Assert.Null(wm.worldPlayer.currentTask);
        Assert.False(target.locked);
        Scenes.Run(1);
        Assert.Equal(hex.GetCell(target.coords).cellTransform.position.x, map.playerIcon.position.x);
    }

    [Fact]
    public void TapsThatOpenNothing()
    {
        OpenMap();
        // Pressing a neighbour and releasing 20 pixels right one frame later is a drag and must
        // open no panel.
        Vector2 neighbour = Scenes.CellPoint(1, 2);
        Host.Press(neighbour.x, neighbour.y);
        Host.RunFrame(Scenes.frame);
        Host.Release(neighbour.x + 20, neighbour.y);
        Scenes.Run(1);
        // (3, 2) and the CLEAR cell (5, 4) open nothing. Tapping the player's own cell (2, 2)
        // opens nothing either but fires PreRun.
        Assert.Null(TapCell(3, 2));
        Assert.Null(TapCell(5, 4));
        Assert.DoesNotContain("PreRun", Intro_Key._IK._animator.triggers);
        Assert.Null(TapCell(2, 2));
        Assert.Contains("PreRun", Intro_Key._IK._animator.triggers);
    }

    [Fact]
    public void TapOnANeighbourShowsTaskMetresOrLevelLock()
    {
        OpenMap();
        // A locked neighbour shows 2100 metres. Each later check first closes the panel and waits
        // a second.
        Assert.Contains(">2100<", TapCell(1, 2));

        map.CloseCellTask();
        Scenes.Run(1);
        LevelManager._LM.charLevel.levelCount = 1;
        // At level 1, cell (1, 1) shows a level lock of 2 and plays the sound at index 18.
        Assert.Equal("Level needed\n2", TapCell(1, 1));
        Assert.True(SoundList._SL.sounds[18].isPlaying);

        map.CloseCellTask();
        Scenes.Run(1);
        hex.UnlockCell(new CellCoords(1, 2));
        // Once unlocked, (1, 2) shows 1200 metres.
        Assert.Contains(">1200<", TapCell(1, 2));

        map.CloseCellTask();
        Scenes.Run(1);
        LevelManager._LM.charLevel.levelCount = 5;
        PlayerPrefs.SetInt(StatsNames.AVERAGE_DISTANCE.ToString(), 500);
        PlayerPrefs.SetInt(StatsNames.MAX_RUN_METERS.ToString(), 600);
        // At level 5 with stored average 500 and maximum 600, (2, 1) shows 1000 metres.
        Assert.Contains(">1000<", TapCell(2, 1));
    }

    [Fact]
    public void TaskPanelClosesOrGoes()
    {
        OpenMap();
        Vector3 home = map.playerIcon.position;
        TapCell(1, 2);
        // Closing hides WorldPanel at once and leaves the icon at home.
        map.CloseCellTask();
        Assert.False(worldPanel.activeSelf);
        Scenes.Run(1);
        Assert.Equal(home, map.playerIcon.position);

        TapCell(1, 2);
        // GoToCell stores a 2100 metre task for (1, 2) and fires PreRun. The arrow under the
        // player icon loses its scale tween and ends at zero scale.
        map.GoToCell();
        Scenes.Run(1);
        Assert.Equal(2100, wm.worldPlayer.currentTask.meters);
        Assert.Equal(new CellCoords(1, 2), wm.worldPlayer.currentTask.targetCell.coords);
        Assert.Contains("PreRun", Intro_Key._IK._animator.triggers);
        Transform arrow = map.playerIcon.FindChild("Base").FindChild("key_head").FindChild("arrow");
        Assert.False(arrow.GetComponent<uTools.myTweenScale>().enabled);
        Assert.Equal(Vector3.zero, arrow.localScale);
    }

    [Fact]
    public void MovingOntoACrateCollectsIt()
    {
        OpenMap();
        MapObjTranform crate = map.mapObjectsList[0];
        // A completed task onto the first crate's cell collects it and adds it to mainMapObjects.
        // Exactly one rocket part becomes active and the rocket panel opens.
        wm.worldPlayer.currentTask = new WorldCellTask { targetCell = hex.GetCell(crate.mapObj.coords).hexCell, complete = true };
        map.Turn(true);
        Scenes.Run(1);
        Assert.True(crate.mapObj.collected);
        Assert.Contains(crate.mapObj, wm.worldPlayer.mainMapObjects);
        Assert.Single(RocketManager._RM.parts, p => p.activeSelf);
        Assert.True(SoundList._SL.sounds[4].isPlaying);
        Assert.True(IntroMenu._IM.rocketPanel.activeSelf);
    }

    [Fact]
    public void SwitchingWorldsKeepsEachWorldAndPlayer()
    {
        Scenes.Intro();
        Host.RunFrame(Scenes.frame);
        WorldPlayer earthPlayer = wm.worldPlayer;
        // SwitchWorld alternates between map_00 and moon_00 and keeps one WorldPlayer per world,
        // so returning gives back the same instance.
        wm.SwitchWorld();
        Assert.Equal("moon_00", wm.currentWorldName);
        Assert.Equal(SuitsManager.SuitTheme.MOON, SuitsManager._SM.currentTheme);
        Assert.Equal(MapCellType.MOON, wm.worldPlayer.currentCell.cellType);
        WorldPlayer moonPlayer = wm.worldPlayer;
        wm.SwitchWorld();
        Assert.Equal("map_00", wm.currentWorldName);
        Assert.Same(earthPlayer, wm.worldPlayer);
        // Returning to map_00 restores its cell types, with the start cell ICE again.
        Assert.Equal(MapCellType.ICE, hex.GetCell(start).hexCell.cellType);
        wm.SwitchWorld();
        Assert.Same(moonPlayer, wm.worldPlayer);
    }

    [Fact]
    public void LevelPaysForUnlockedCellsAndTypesHaveNames()
    {
        Scenes.Intro();
        Host.RunFrame(Scenes.frame);
        // At level 7 with two extra cells unlocked, one cell remains available.
        LevelManager._LM.charLevel.levelCount = 7;
        hex.UnlockCell(new CellCoords(1, 2));
        hex.UnlockCell(new CellCoords(1, 1));
        Assert.Equal(1, wm.AvailableCellsCount());
        Assert.Equal("MOON FIELDS", WorldManager.GetMapTypeName(MapCellType.MOON));
        Assert.Equal("CLEAR", WorldManager.GetMapTypeName(MapCellType.CLEAR));
        Assert.Equal("HUGE STONES", wm.GetStringMapType(new CellCoords(1, 2)));
    }

    [Fact]
    public void CameraModeToggles()
    {
        OpenMap();
        Camera cam = map.mapCam.GetComponent<Camera>();
        // The first switch goes to FAR with farSize, and the second returns to defaultSize.
        map.SwitchCameraMode();
        Assert.Equal(CameraMover.MapCamStates.FAR, CameraMover._CM.state);
        Assert.Equal(CameraMover._CM.farSize, cam.orthographicSize);
        map.SwitchCameraMode();
        Assert.Equal(CameraMover._CM.defaultSize, cam.orthographicSize);
    }

    [Fact]
    public void HexNeighboursFollowOddRowsAndGridEdges()
    {
        Scenes.Intro();
        Host.RunFrame(Scenes.frame);
        // Diagonal neighbours in the adjacent row sit at x and x+1 for the odd row 1. For the even
        // row 2 they sit at x-1 and x.
        Assert.True(hex.IsCellsNear(new CellCoords(2, 1), new CellCoords(3, 0)));
        Assert.False(hex.IsCellsNear(new CellCoords(2, 1), new CellCoords(1, 0)));
        Assert.True(hex.IsCellsNear(start, new CellCoords(1, 1)));
        Assert.False(hex.IsCellsNear(start, new CellCoords(3, 1)));
        // Radius 0 gives 6 inside the grid, 2 at corner (0, 0) and 3 at edge (5, 1). Radius 1
        // gives 18, the 6 cells of the first ring plus 12 of the second.
        Assert.Equal(6, hex.GetNearHexes(2, 2, 0).Count);
        Assert.Equal(2, hex.GetNearHexes(0, 0, 0).Count);
        Assert.Equal(3, hex.GetNearHexes(5, 1, 0).Count);
        Assert.Equal(18, hex.GetNearHexes(2, 2, 1).Count);
    }
}
