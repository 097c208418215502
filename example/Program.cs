/*
 * Drives the intro scene, the world map and the run level through a fixed script of frames and
 * taps, then prints state read from the objects each step leaves behind. Scenes builds each scene
 * and advances time, and every reading goes through the static instance fields such as _IK, _WM
 * and _MP. The calls only work in this order: Intro must run first so that those instances exist,
 * and Level unloads the intro scene before the last block reads only run-level objects.
 */
using System;
using UnityEngine;

/// <summary>
/// Runs the intro scene, the world map and the run level once with a short fixed input, and prints
/// what happened, read from the objects themselves.
/// </summary>
public static class Program
{
    static void Say(string line)
    {
        Console.WriteLine("> " + line);
    }

    /// <summary>
    /// Formats a cell as "x,y (type)", which needs the world map from Intro to be loaded.
    /// </summary>
    static string Cell(HexCell cell)
    {
        return cell.coords.x + "," + cell.coords.y + " (" + WorldManager._WM.GetStringMapType(cell.coords) + ")";
    }

    public static void Main()
    {
        Scenes.Intro();
        // Two seconds of frames give the idle behaviour, the butterfly and the mill time to move
        // before they are read.
        Scenes.Run(2);
        Animator animator = Intro_Key._IK._animator;
        Say("character idles: triggers " + string.Join(",", animator.triggers) + ", HeadPos " + animator.floats["HeadPos"].ToString("0.00")
            + ", eyes " + Vector3.Angle(Intro_Key._IK.eyeR.forward, Intro_Key._IK.batterfly.position - Intro_Key._IK.eyeR.position).ToString("0") + " degrees off the butterfly");
        Say("butterfly at " + Show(Intro_Key._IK.batterfly.position) + "; mill wings turned " + Vector3.Angle(Vector3.forward, Scenes.mill.wings.forward).ToString("0") + " degrees in 2 s");
        Say("jiggle at " + Show(Jiggle._J.transform.position));
        Say("abo scream playing: " + AboControll._AC.GetComponent<AudioSource>().isPlaying);
        // These 3.1 s bring the total to just over 5 s since the intro started.
        Scenes.Run(3.1f);
        Say("abo shown after 5 s: " + AboControll._AC.gameObject.activeSelf);

        // Without the GUI flag this press reaches the large ground collider built in Intro.
        Scenes.Tap(new Vector2(460, 240));
        Scenes.Run(0.3f);
        Say("tap on the ground: target at " + Show(IntroTarget._IT.target.position) + ", particles " + IntroTarget._IT.ps.isPlaying
            + ", sound 4 " + SoundList._SL.sounds[4].isPlaying + ", eyes on the cursor " + (Intro_Key._IK.eyeTarget == Intro_Key._IK.cursorTarget));
        // With onGui set, the press counts as a press over the UI, so the ground target should
        // stay where the last tap left it.
        Scenes.Tap(new Vector2(100, 100), true);
        Say("tap on the GUI: sound 9 " + SoundList._SL.sounds[9].isPlaying + ", target at " + Show(IntroTarget._IT.target.position));
        Scenes.Run(3.2f);
        Say("3 s later: target back at " + Show(IntroTarget._IT.target.position) + ", eyes on the butterfly " + (Intro_Key._IK.eyeTarget == Intro_Key._IK.batterfly));

        WorldManager wm = WorldManager._WM;
        Say("world " + wm.currentWorldName + " " + HexMapGen._HMG.gridWidth + "x" + HexMapGen._HMG.gridHeight + ", player on " + Cell(wm.worldPlayer.currentCell)
            + ", " + MapManager._MP.mapObjectsList.Count + " crates, menu icon " + Array.IndexOf(MapManager._MP.icons, MapManager._MP.currentCellMenuIcon.sprite));
        MapManager._MP.Turn(true);
        Scenes.Run(0.5f);
        Say("map opened: camera on " + CameraMover._CM.GetComponent<Camera>().enabled + ", available cells " + wm.AvailableCellsCount());
        // CellPoint turns the world position of cell 1,2 into a screen point through the map
        // camera, so this tap lands on that cell.
        Scenes.Tap(Scenes.CellPoint(1, 2));
        Scenes.Run(1);
        Say("tap on cell 1,2: " + Scenes.CellPanelText().Replace("\n", " "));
        // Closing the panel and tapping the same cell again puts the map back into the selected
        // state that GoToCell needs.
        MapManager._MP.CloseCellTask();
        Scenes.Run(1);
        Say("panel closed: icon at " + Show(MapManager._MP.playerIcon.position));
        Scenes.Tap(Scenes.CellPoint(1, 2));
        Scenes.Run(1);
        MapManager._MP.GoToCell();
        Scenes.Run(1);
        Say("go: task " + wm.worldPlayer.currentTask.meters + " m to " + Cell(wm.worldPlayer.currentTask.targetCell) + ", triggers " + string.Join(",", animator.triggers)
            + ", key at " + Show(Intro_Key._IK.transform.position));

        // Marking the task complete stands in for playing the run, so reopening the map then acts
        // on a finished task.
        wm.worldPlayer.currentTask.complete = true;
        MapManager._MP.Turn(true);
        Scenes.Run(1);
        Say("run done, map opened: player on " + Cell(wm.worldPlayer.currentCell) + ", rocket parts " + Array.FindAll(RocketManager._RM.parts, p => p.activeSelf).Length
            + ", rocket panel " + IntroMenu._IM.rocketPanel.activeSelf);

        // Two switches should land on the first world again, which shows whether the player's cell
        // is kept for each world.
        wm.SwitchWorld();
        Say("switched to " + wm.currentWorldName + ", suit " + SuitsManager._SM.currentTheme + ", player on " + Cell(wm.worldPlayer.currentCell));
        wm.SwitchWorld();
        Say("switched back to " + wm.currentWorldName + ", player on " + Cell(wm.worldPlayer.currentCell));
        MapManager._MP.SwitchCameraMode();
        Say("camera mode " + CameraMover._CM.state + ", size " + CameraMover._CM.GetComponent<Camera>().orthographicSize);

        Scenes.Level();
        Scenes.Run(0.1f);
        Say("cave stones at x " + string.Join(", ", Array.ConvertAll(Scenes.caveStones.stones, s => s.position.x.ToString("0.0"))));
        // GenElements returns the first inactive pooled instance, so with this one deactivated, a
        // later request for the same prefab hands back this very object and lets the script follow
        // it.
        GameObject drop = GenElements._GE.GetElement("SHARED", 12, Vector3.zero, Quaternion.identity);
        drop.SetActive(false);
        // A fixed seed makes the random parts of the break come out the same on every run.
        UnityEngine.Random.InitState(14);
        Scenes.RhinoRun();
        Say("rhino ran through the stone: mesh shown " + Scenes.stone.mr.enabled + ", broke stones " + GameManager._GM.tempStats[SessionStats.BROKE_STONES]
            + ", rhino " + string.Join(",", GameManager._GM.rhino.triggers));
        Say("a drop flies from the stone: " + drop.activeSelf + ", at " + Show(drop.transform.position));
        // Eight seconds outlast the drop's flight and blinking, after which RealParticles
        // deactivates it.
        Scenes.Run(8);
        Say("8 s later the drop is back in the pool: " + !drop.activeSelf);
        // Turning the stone off and on runs its enable handling again, and the next line reads
        // whether the mesh renderer is shown afterwards.
        Scenes.stone.gameObject.SetActive(false);
        Scenes.stone.gameObject.SetActive(true);
        Say("stone enabled again: mesh shown " + Scenes.stone.mr.enabled);
    }

    /// <summary>
    /// Formats each component with two decimals, for example (1.50, 0.00, -4.00).
    /// </summary>
    static string Show(Vector3 v)
    {
        return "(" + v.x.ToString("0.00") + ", " + v.y.ToString("0.00") + ", " + v.z.ToString("0.00") + ")";
    }
}
