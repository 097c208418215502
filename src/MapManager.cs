/*
 * Drives the world map screen: it places the camera and player icon on hex cells, turns clicks on
 * the map into cell selections, and builds distance tasks for neighbouring cells. Start loads the
 * current world, then its saved map objects, marks objects the player already holds as collected,
 * and refreshes the map. Map input runs in LateUpdate only while Turn has enabled the component.
 * Every icon move goes through one coroutine guarded by the playerIconMoveToPos flag, and a
 * finished full move collects objects on the player's cell and calls UpdateMap. Map objects pair a
 * saved MapObject with its scene Transform and are saved through PlayerPrefsSerializer under a key
 * per world name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MapManager : MonoBehaviour
{
    /// <summary>
    /// Static instance set in Awake; other managers such as WorldManager reach the map through it.
    /// </summary>
    public static MapManager _MP;
    public GameObject mapCam;
    public Sprite[] icons;
    public Transform playerIcon;
    /// <summary>
    /// Every map object of the loaded world; LoadMapObj replaces it, and visibility, collection and
    /// saving all walk it.
    /// </summary>
    public List<MapObjTranform> mapObjectsList = new List<MapObjTranform>();
    /// <summary>
    /// Task built by ShowTaskP for the selected cell; it only reaches the player when GoToCell
    /// copies it over.
    /// </summary>
    WorldCellTask currentTask;
    int openedLayer = 30;
    int defaultLayer = 29;
    Camera cam;
    public UnityEngine.UI.Image currentCellMenuIcon;

    public GameObject mapObjPrefab;
    public Sprite crateSprite;

    void Awake()
    {
        _MP = this;
    }




    void Start()
    {
        cam = mapCam.GetComponent<Camera>();
        LoadNewWorld(WorldManager._WM.currentWorldName);
       
        // Stays disabled so LateUpdate ignores input until Turn(true) shows the map.
        this.enabled = false;

        SetToPos(WorldManager._WM.worldPlayer.currentCell.coords);
        playerIcon.position = Vector3.up * 50.1f;
        PlayerSetToCoords(WorldManager._WM.worldPlayer.currentCell.coords);


        // Map objects are loaded after the world, so their coords are placed against the loaded
        // cells.
        LoadMapObj(WorldManager._WM.currentWorldName);
        WimpManager._WM.ReSetupWimps();


        WorldManager._WM.SetupPlayersObjList();

        // Objects already in the player's inventory are marked collected, so
        // CheckVisibleMapObjects hides them and SetMapObjectsToPlayer skips them; HavePlayerObj
        // matches by type and coords.
        foreach(MapObjTranform obj in mapObjectsList)
        {
            if (WorldManager._WM.HavePlayerObj(obj.mapObj))
                obj.mapObj.collected = true;
        }


        UpdateMap();

    }
  
    /// <summary>
    /// Refreshes the hex map through HexMapGen first, then re-evaluates each map object's
    /// visibility and layer against the refreshed cells.
    /// </summary>
    public void UpdateMap()
    {
        HexMapGen._HMG.UpdateMap2();
        CheckVisibleMapObjects();
    }
    /// <summary>
    /// 'NONE' means no world is loaded yet, so nothing is stored and map_00 is chosen; otherwise
    /// the outgoing world and its player are stored under the old name before currentWorldName
    /// changes. After loading, the new world is stored under its own name and the camera and icon
    /// jump to the player's cell.
    /// </summary>
    internal void LoadNewWorld(string name)
    {
      
        if (name != "NONE") WorldManager._WM.SetWorldToList();
        else name = "map_00";

        WorldManager._WM.currentWorldName = name;
        if (HexMapGen._HMG.LoadWorld(name))
        {
            LoadSave._LS.SavePlayer(string.Empty);
        }

        WorldManager._WM.SetWorldToList();

        SetToPos(WorldManager._WM.worldPlayer.currentCell.coords);
        PlayerSetToCoords(WorldManager._WM.worldPlayer.currentCell.coords);
    }




    
    /// <summary>
    /// Shows (true) or hides (false) the map. Showing resets the camera state, stops running
    /// coroutines, hides the task panel and clears the flags those coroutines would have reset. If
    /// the player's task is complete, the player is then moved to the task's target cell and the
    /// task is cleared. In both cases the camera moves to the player's cell, and enabled follows
    /// turn, which gates LateUpdate input.
    /// </summary>
    public void Turn(bool turn)
    {
        CameraMover._CM.Turn(turn);
        if (turn)
        {
            CameraMover._CM.ToggleState(CameraMover.MapCamStates.DEFAULT);

            StopAllCoroutines();
            // StopAllCoroutines can cut an icon move short before it clears this flag, which would
            // otherwise block every later click and move.
            playerIconMoveToPos = false;
            Transform taskPanel = IntroMenu._IM.canvas.FindChild("WorldPanel");
            showTaskP = false;
            taskPanel.gameObject.SetActive(false);

            MoveToPos(WorldManager._WM.worldPlayer.currentCell.coords);
            if (WorldManager._WM.worldPlayer.currentTask != null && WorldManager._WM.worldPlayer.currentTask.complete)
            {
                MapCell targetCell = HexMapGen._HMG.GetCell(WorldManager._WM.worldPlayer.currentTask.targetCell.coords);
                WorldManager._WM.worldPlayer.currentTask = null;

                // The camera jumps to the target cell and the player is registered there, which
                // opens and unlocks it, before the icon animates over; the finished animation then
                // collects objects on that cell.
                SetToPos(targetCell.hexCell.coords);
                WorldManager._WM.SetPlayerToCell(targetCell.hexCell);
                PlayerMoveToCoords(targetCell.hexCell.coords);
            }
        }
        MoveToPos(WorldManager._WM.worldPlayer.currentCell.coords);
        this.enabled = turn;
      
    }

    public void SwitchCameraMode()
    {
        CameraMover._CM.SwitchMode();
    }
    /// <summary>
    /// Screen position of the last Fire1 press, compared on release to tell a click from a drag.
    /// </summary>
    Vector3 pressPos = Vector3.zero;
         
    /// <summary>
    /// Handles a map click on Fire1 release: it finds the nearest cell centre within half a hex
    /// width of the pointer, then acts on the player's own cell or a neighbour.
    /// </summary>
    void LateUpdate()
    {
      
       
        if (ClickEvent.IsGUIPress()) { return; }

        if (Input.GetButtonDown("Fire1"))
        {            
            pressPos = Input.mousePosition;
        }

        if (Input.GetButtonUp("Fire1"))  
        {
            // No selection is made while the icon is moving.
            if (playerIconMoveToPos) return;

            Vector3 pressPoint = cam.ScreenToWorldPoint(Input.mousePosition);
            // The world point is put at the grid's layer height, so it is compared with the cell
            // centres on that layer.
            pressPoint = new Vector3(pressPoint.x, HexMapGen._HMG.yLayer, pressPoint.z);

            float dist = Vector3.Distance(Input.mousePosition, pressPos);

            // A press and release more than 10 screen pixels apart count as a drag and are
            // ignored.
            if (dist > 10)
            {
                return;
            }


            float minDist = 1000;
            // (-1,-1) marks no hit. A cell only counts if its centre lies within half a hex width:
            // with hexWidth 2, the pointer must be within 1 unit.
            Vector2 minCoords = -Vector3.one;
            for (int j = 0; j < HexMapGen._HMG.gridHeight; j++)
            {
                for (int i = 0; i < HexMapGen._HMG.gridWidth; i++)
                {
                    
                    float distance = Vector3.Distance(HexMapGen._HMG.worldCells[i, j].cellTransform.position, pressPoint);

                    if (distance > (HexMapGen._HMG.hexWidth / 2))
                    {
                        continue;
                    }
                    if (distance < minDist)
                    {
                        minDist = distance;
                        minCoords = new Vector2(i, j);
                    }

                }



            }

            if (minCoords.x == -1) return;
            MapCell targetCell = HexMapGen._HMG.worldCells[(int)minCoords.x, (int)minCoords.y];
            CellCoords playerCoords = WorldManager._WM.worldPlayer.currentCell.coords;

            // Clicking the player's own cell triggers the go action directly.
            if (targetCell.hexCell.Equals(WorldManager._WM.worldPlayer.currentCell))
            {
                //move to there!
                IntroMenu._IM.GOButton();
                return;
            }

            // Only neighbouring cells open a task panel, and CLEAR cells never do; clicks on cells
            // farther away have no effect.
            if (HexMapGen._HMG.IsCellsNear(playerCoords, targetCell.hexCell.coords))
            {
                if (targetCell.hexCell.cellType == MapCellType.CLEAR) return;
                ShowCellTask(targetCell.hexCell.coords);
            }

        }
    }

    public void AnimateGo()
    {
        StartCoroutine(ScaleArrow());
    }

    /// <summary>
    /// Shrinks the arrow under the player icon from scale 2 to 0 over 0.5 s with EaseInOutBack.
    /// Values are clamped at zero because the back easing overshoots past its end value. The tween
    /// component is disabled first so it no longer drives the scale.
    /// </summary>
    IEnumerator ScaleArrow()
    {
        float time = 0.5f;

        Transform arrow = playerIcon.FindChild("Base").FindChild("key_head").FindChild("arrow");
        arrow.GetComponent<uTools.myTweenScale>().enabled = false;
        float start = 2;
        float t = 0;
        while (t < 1f)
        {
            float val = EasingFunction.EaseInOutBack(start, 0, t);
            if (val < 0) val = 0;
            arrow.localScale = Vector3.one * val;
            yield return null;
            t += Time.deltaTime / time;
        }
    }

    /// <summary>
    /// Truncated straight-line distance in grid units: (0,0) to (2,3) gives 3.605, returned as 3.
    /// </summary>
    private int CoordsDistance(CellCoords a, CellCoords b)
    {
        return (int)Vector2.Distance(new Vector2(a.x, a.y), new Vector2(b.x, b.y));
    }


    /// <summary>
    /// Animated camera move through CameraMover, unlike SetToPos, which jumps the map camera's x
    /// and z and keeps its height.
    /// </summary>
    void MoveToPos(CellCoords coords)
    {
        CameraMover._CM.MoveToPos(HexMapGen._HMG.worldCells[coords.x, coords.y].cellTransform.position);
    }
    void SetToPos(CellCoords cell)
    {
        Vector3 pos = HexMapGen._HMG.worldCells[cell.x, cell.y].cellTransform.position;
        mapCam.transform.position = new Vector3(pos.x, mapCam.transform.position.y, pos.z);
    }

    void PlayerSetToCoords(CellCoords cell)
    {
        Vector3 pos = HexMapGen._HMG.worldCells[cell.x, cell.y].cellTransform.position;
        PlayerSetToPos(pos);
    }
    void PlayerMoveToCoords(CellCoords cell)
    {
        Vector3 pos = HexMapGen._HMG.worldCells[cell.x, cell.y].cellTransform.position;
        PlayerMoveToPos(pos, false);
    }
    void PlayerMoveToCoords(CellCoords cell, bool half)
    {
        Vector3 pos = HexMapGen._HMG.worldCells[cell.x, cell.y].cellTransform.position;
        PlayerMoveToPos(pos, half);
    }

    /// <summary>
    /// Both icon setters do nothing while a move animation runs, so a move in progress is never
    /// overridden; PlayerMoveToPos starts a 0.7 s move.
    /// </summary>
    void PlayerSetToPos(Vector3 pos)
    {
        if (playerIconMoveToPos == false)
        {
            playerIcon.position = pos;
            SetCurrentCellMenuIcon();
        }
    }
    void PlayerMoveToPos(Vector3 pos, bool half)
    {
        if (playerIconMoveToPos == false)
        {
            StartCoroutine(PlayerIconMoveToPos(pos, 0.7f, half));
        }
    }

    /// <summary>
    /// Set for the whole of an icon move; it blocks clicks in LateUpdate and calls to the icon
    /// setters.
    /// </summary>
    bool playerIconMoveToPos = false;
    /// <summary>
    /// Set while a task panel is open, so further cell clicks don't restart ShowTaskP; CloseTaskP
    /// and Turn clear it.
    /// </summary>
    bool showTaskP = false;
    bool closeTaskP = false;

  
    /// <summary>
    /// Lerps the icon horizontally to pos over time seconds, keeping the icon's current height.
    /// With half set, it stops at the midpoint (t &gt;= 0.5) and skips the arrival step. Otherwise
    /// it snaps to pos, collects objects on the player's registered cell rather than on pos, and
    /// refreshes the map. The flag is cleared on both exits.
    /// </summary>
    IEnumerator PlayerIconMoveToPos(Vector3 pos, float time, bool half)
    {
        playerIconMoveToPos = true;
        pos.y = playerIcon.position.y;
        Vector3 start = playerIcon.position;

        float t = 0;
        while (t <= 1)
        {
            
            playerIcon.position = Vector3.Lerp(start, pos, t);

            if (half && t >= 0.5f)
            {
                playerIconMoveToPos = false;
                yield break;
            }           

            yield return null;
            t += Time.deltaTime / time;
        }
       
        playerIcon.position = pos;

        SetMapObjectsToPlayer();
        UpdateMap();

        playerIconMoveToPos = false;


    }
    
    
    public void ShowCellTask(CellCoords coords)
    {
        Debug.Log("ShowCELL TASK");
        if (showTaskP==false)
        StartCoroutine(ShowTaskP(coords));
    }

    /// <summary>
    /// Hides the panel at once, then walks the icon back from the half-way point to the player's
    /// cell before clearing the show flag.
    /// </summary>
    public void CloseCellTask()
    {
        Transform taskPanel = IntroMenu._IM.canvas.FindChild("WorldPanel");
        taskPanel.gameObject.SetActive(false);
        StartCoroutine(CloseTaskP());
    }
    /// <summary>
    /// Accepts the task shown in the panel by handing currentTask to the player, then hides the
    /// panel, fires the go action, centres the camera on the icon and plays the arrow animation.
    /// </summary>
    public void GoToCell()
    {
        WorldManager._WM.worldPlayer.currentTask = currentTask;
        Transform taskPanel = IntroMenu._IM.canvas.FindChild("WorldPanel");
        taskPanel.gameObject.SetActive(false);
        IntroMenu._IM.GOButton();
        CameraMover._CM.MoveToPos(playerIcon.position);
        StartCoroutine(ScaleArrow());
    }

    /// <summary>
    /// Moves the icon half-way toward the chosen cell, then fills the world panel. It shows a
    /// distance task when the cell is open or enough levels are available, and otherwise the locked
    /// panel with the required level.
    /// </summary>
    IEnumerator ShowTaskP(CellCoords coords)
    {
        showTaskP = true;

        MapCell cell = HexMapGen._HMG.GetCell(coords);



        Vector3 pos = HexMapGen._HMG.worldCells[coords.x, coords.y].cellTransform.position;


        yield return StartCoroutine(PlayerIconMoveToPos(pos, 1, true));

        Transform taskPanel = IntroMenu._IM.canvas.FindChild("WorldPanel");
        int unlocked = HexMapGen._HMG.UnlockedCellsCount();
        int playerLevel = LevelManager._LM.charLevel.levelCount;

        int avaible = WorldManager._WM.AvailableCellsCount();
        // Open cells never need levels, so availability is forced to 0 and the task panel shows.
        if (!cell.hexCell.locked)
        {
            avaible = 0;
        }

        taskPanel.FindChild("CellPanel").FindChild("TaskPanel").gameObject.SetActive(avaible >= 0);
        taskPanel.FindChild("CellPanel").FindChild("LockedPanel").gameObject.SetActive(!(avaible >= 0));
        if (avaible >= 0)
        {
            UnityEngine.UI.Text taskText = taskPanel.FindChild("CellPanel").FindChild("TaskPanel").FindChild("TaskWin").GetChild(0).GetComponent<UnityEngine.UI.Text>();

            
            

            int averDistance = StatsManager._ST.GetStats(StatsNames.AVERAGE_DISTANCE);
            int maxDistance = StatsManager._ST.GetStats(StatsNames.MAX_RUN_METERS);

            // For a locked cell, the target lies a quarter of the way from the average to the best
            // run, rounded down to hundreds, with a floor of 1000: average 1234 and max 2000 give
            // 1234 + 191 = 1425, then 1400. An open cell asks for 70% of the average, rounded down
            // to hundreds, with no floor: 2350 gives 1645, then 1600.
            int needDistance = 1000;
            if (cell.hexCell.locked)
            {
                needDistance = averDistance + (maxDistance - averDistance) / 4;
                needDistance = (int)(needDistance / 100f) * 100;
                if (needDistance < 1000) needDistance = 1000;
            }
            else
            {
                needDistance = (int)(averDistance*0.7f);
                needDistance = (int)(needDistance / 100f) * 100;
            }

            


            currentTask = new WorldCellTask();
            currentTask.meters = needDistance;
            currentTask.targetCell = HexMapGen._HMG.GetCell(coords).hexCell;



            string needText = LocM2._LC2.GetLocText("mapConditionDist", LocType.STATS);
            string needDist = "<color=#FF0000FF>" + needDistance.ToString() + "</color>";
            // The localised text's &X& placeholder is replaced with the distance wrapped in a
            // rich-text colour tag.
            needText = needText.Replace("&X&", needDist);

            taskText.text = needText;
        }
        else
        {
            UnityEngine.UI.Text taskText = taskPanel.FindChild("CellPanel").FindChild("LockedPanel").FindChild("TaskWin").FindChild("Text").GetComponent<UnityEngine.UI.Text>();

            // avaible is negative here, so playerLevel - avaible equals twice the unlocked count:
            // level 5 with 4 cells unlocked gives 5 - 8 = -3, and 8 is shown.
            taskText.text = LocM2._LC2.GetLocText("reqLevel", LocType.STATS) + "\n" + (playerLevel + -avaible);
            SoundList._SL.PlaySound(18);

        }


        taskPanel.gameObject.SetActive(true);

    }

    IEnumerator CloseTaskP()
    {
        closeTaskP = true;
        Vector3 pos = HexMapGen._HMG.GetCell(WorldManager._WM.worldPlayer.currentCell.coords).cellTransform.position;
        yield return StartCoroutine(PlayerIconMoveToPos(pos, 0.5f, false));

        closeTaskP = false;
        showTaskP = false;
    }


    
    /// <summary>
    /// Indexes icons by the integer value of the current cell's type, so the array must follow
    /// MapCellType's order.
    /// </summary>
    public void SetCurrentCellMenuIcon()
    {
        currentCellMenuIcon.sprite = icons[(int)WorldManager._WM.worldPlayer.currentCell.cellType];
    }

    #region MAP_OBJ

    /// <summary>
    /// The prefab's first child's first child holds the shadow renderer, and that renderer's first
    /// child holds the visible one; both get the same sprite.
    /// </summary>
    void SetupSpriteMapObj(Transform obj, Sprite sprite)
    {        
        Transform visible = obj.GetChild(0).GetChild(0).GetChild(0);
        visible.GetComponent<SpriteRenderer>().sprite = sprite;

        Transform shadow = obj.GetChild(0).GetChild(0);
        shadow.GetComponent<SpriteRenderer>().sprite = sprite;        
    }

    /// <summary>
    /// Like SetupSpriteMapObj, but it also tints the shadow renderer only.
    /// </summary>
    void SetupSpriteColorMapObj(Transform obj, Sprite sprite, Color color)
    {
        Transform visible = obj.GetChild(0).GetChild(0).GetChild(0);
        visible.GetComponent<SpriteRenderer>().sprite = sprite;

        Transform shadow = obj.GetChild(0).GetChild(0);
        shadow.GetComponent<SpriteRenderer>().color = color;
        shadow.GetComponent<SpriteRenderer>().sprite = sprite;  
    }


    /// <summary>
    /// Toggles the inner visible sprite and leaves the shadow renderer active.
    /// </summary>
    void TurnMapObjShadow(Transform obj, bool shadow)
    {
        Transform visible = obj.GetChild(0).GetChild(0).GetChild(0);
        visible.gameObject.SetActive(shadow);
    }

    void SetObjTransformToCell(MapCell cell, Transform obj)
    {
        obj.position = cell.cellTransform.position;
    }

    /// <summary>
    /// The no-fog-of-war option forces the object active, including collected objects that callers
    /// ask to hide.
    /// </summary>
    void SetVisibleTransformObj(Transform obj, bool visible)
    {
        if (GameMem._GM.mapNoFogOfWar)
        {
            obj.gameObject.SetActive(true);
            return;
        }
        obj.gameObject.SetActive(visible);
    }


    Transform CreateObjTransform(Sprite sprite)  //visible  
    {
        GameObject go = Instantiate(mapObjPrefab);
        SetupSpriteMapObj(go.transform, sprite);
        return go.transform;
    }
    Transform CreateObjTransform()
    {
        GameObject go = Instantiate(mapObjPrefab);
        return go.transform;
    }

    /// <summary>
    /// Instantiates the prefab with its sprite and registers the new pair in mapObjectsList.
    /// </summary>
    MapObjTranform CreateMapObj(MapObjectType type, Sprite sprite)  //no objdata
    {
        Transform trans = CreateObjTransform(sprite);

        MapObjTranform mot = new MapObjTranform();
        MapObject newObj = new MapObject();
        newObj.type = type;

        mot.objTransform = trans;
        mot.mapObj = newObj;

        mapObjectsList.Add(mot);

        return mot;
    }
    /// <summary>
    /// Also records the current world name on the object, which SetupPlayersObjList later compares
    /// against.
    /// </summary>
    MapObjTranform CreateMapObj(MapObjectType type)  //no objdata
    {
        Transform trans = CreateObjTransform();

        MapObjTranform mot = new MapObjTranform();
        MapObject newObj = new MapObject();
        newObj.type = type;

        mot.objTransform = trans;
        mot.mapObj = newObj;
        mot.mapObj.mapName = WorldManager._WM.currentWorldName;
        mapObjectsList.Add(mot);

        return mot;
    }

    void SetMapObjToCell(MapCell cell, MapObjTranform mot)  //setup from cell
    {        
        mot.mapObj.coords = cell.hexCell.coords;
        SetObjTransformToCell(cell, mot.objTransform);   
    }
    /// <summary>
    /// The offset is applied in the x/z plane: (0.5, 0.5) shifts the object half a unit along x and
    /// z from the cell centre.
    /// </summary>
    void SetMapObjToCellOffset(MapCell cell, MapObjTranform mot, Vector2 offset)  //setup from cell
    {
        mot.mapObj.coords = cell.hexCell.coords;
        mot.objTransform.position = cell.cellTransform.position + new Vector3(offset.x, 0, offset.y);
    }

    void CreateSetMapObj(MapObjectType type, int enumID, Sprite sprite, CellCoords coords)
    {
        MapObjTranform mot = CreateMapObj(type, sprite);

        mot.mapObj.enumID = enumID;
       
        MapCell setCell = HexMapGen._HMG.GetCell(coords);
        SetMapObjToCell(setCell, mot);
    }

    /// <summary>
    /// Every rocket-part crate is created here, whether freshly placed or reloaded.
    /// </summary>
    MapObjTranform CreateSetRandomCrate(MapObjectType type, Sprite sprite, CellCoords coords, Vector2 offset, Color color)
    {
        MapObjTranform mot = CreateMapObj(type);
        SetupSpriteColorMapObj(mot.objTransform, sprite, color);

        MapCell setCell = HexMapGen._HMG.GetCell(coords);
        SetMapObjToCellOffset(setCell, mot, offset);
        return mot;
    }
    
    /// <summary>
    /// Collected objects are hidden; the others follow their cell's hide flag and take their cell's
    /// layer, so an object shows and renders with the cell it stands on.
    /// </summary>
    public void CheckVisibleMapObjects()
    {
        CellCoords playerCoords = WorldManager._WM.worldPlayer.currentCell.coords;
        List<MapCell> nearActiveHexes = HexMapGen._HMG.GetNearHexes(playerCoords.x, playerCoords.y, 0);

        List<CellCoords> visibles = new List<CellCoords>();
        foreach(MapCell mc in nearActiveHexes)
        {
            visibles.Add(mc.hexCell.coords);
        }

        foreach (MapObjTranform mot in mapObjectsList)
        {


            if (mot.mapObj.collected)
            {
                SetVisibleTransformObj(mot.objTransform, false);
                continue;
            }

            SetVisibleTransformObj(mot.objTransform, !HexMapGen._HMG.GetCell(mot.mapObj.coords).hexCell.hide);
            mot.objTransform.gameObject.layer = HexMapGen._HMG.GetCell(mot.mapObj.coords).cellTransform.gameObject.layer;   
           

        }
    }

   
    /// <summary>
    /// Collects every uncollected object on the player's cell: it marks the object, adds it to the
    /// player's inventory, and for rocket parts advances the rocket and opens its menu.
    /// SetupPlayersObjList runs afterwards to refresh inventory-driven state.
    /// </summary>
    public void SetMapObjectsToPlayer()
    {
        CellCoords coords = WorldManager._WM.worldPlayer.currentCell.coords;

        foreach (MapObjTranform mot in mapObjectsList)
        {

            if (mot.mapObj.collected) continue;

            if (mot.mapObj.coords.Equals(coords))
            {
                mot.mapObj.collected = true;
                WorldManager._WM.worldPlayer.mainMapObjects.Add(mot.mapObj);


                switch (mot.mapObj.type)
                {
                    case MapObjectType.ROCKET_PART:
                        RocketManager._RM.AddNextRocketPart();
                        SoundList._SL.PlaySound(4);

                        IntroMenu._IM.RocketButton();
                        break;
                }
            }
        }

        WorldManager._WM.SetupPlayersObjList();

    }

    /// <summary>
    /// Places ten rocket-part crates on non-CLEAR cells. The fixed seed makes any random picks
    /// repeat between runs, and the generator is reseeded from the tick count afterwards. The index
    /// steps forward by a tenth of the remaining cells and falls back to a random one when it runs
    /// past the end: with 50 cells it picks index 10, then 14 (49/10 = 4). Each picked cell is
    /// removed, so no cell gets two crates, and at least ten valid cells are needed.
    /// </summary>
    void SetRandomCellsRocketParts()
    {
       

        UnityEngine.Random.InitState(2);

        int w = WorldManager._WM.world.GetLength(0);
        int h = WorldManager._WM.world.GetLength(1);

        List<CellCoords> validCells = new List<CellCoords>();
        for(int j = 0; j < h; j++)
        {
            for(int i = 0; i < w; i++)
            {
                if (WorldManager._WM.world[i,j].cellType != MapCellType.CLEAR) validCells.Add(new CellCoords(i, j));
            }
        }

        int count = 10;

        int rand = 5;
        while (count > 0)
        {
            rand += validCells.Count / 10;
            if (rand >= validCells.Count) rand = UnityEngine.Random.Range(0, validCells.Count);

            CellCoords validCell = validCells[rand];
            validCells.RemoveAt(rand);
            count--;

            CreateSetRandomCrate(MapObjectType.ROCKET_PART, crateSprite, validCell, Vector2.one * 0.5f, ColorsManager.GetHexColor(255, 153, 0, 255));
        }

        UnityEngine.Random.InitState(System.Environment.TickCount);
    }




    /// <summary>
    /// Saves only the MapObject data of each entry, under the world name plus "_MapObjs".
    /// </summary>
    void SaveMapObj(string mapName)
    {
        List<MapObject> mapObjsSaveList = new List<MapObject>();
        foreach (MapObjTranform mot in mapObjectsList)
        {
            mapObjsSaveList.Add(mot.mapObj);
        }

        PlayerPrefsSerializer.Save(mapName + "_MapObjs", mapObjsSaveList);
    }

    /// <summary>
    /// With no saved list, a new one is created, seeded with rocket parts only for map_00, and
    /// saved at once so later loads find it.
    /// </summary>
    void LoadMapObj(string mapName)
    {
        mapObjectsList = new List<MapObjTranform>();
        List<MapObject> loadList = PlayerPrefsSerializer.Load<List<MapObject>>(mapName + "_MapObjs");

        if (loadList == null)
        {

            Debug.Log("NO OBJLIST, CREATE A NEW...");

            if (mapName == "map_00")
            {
                SetRandomCellsRocketParts();
            }

            SaveMapObj(mapName);
            return;
        }

        // Only ROCKET_PART entries are rebuilt; the loaded object replaces the new one, so its
        // collected flag and world name survive.
        foreach (MapObject obj in loadList)
        {
            switch (obj.type)
            {
                case MapObjectType.ROCKET_PART:
                    MapObjTranform mot = CreateSetRandomCrate(MapObjectType.ROCKET_PART, crateSprite, obj.coords, Vector2.one * 0.5f, ColorsManager.GetHexColor(255, 153, 0, 255));
                    mot.mapObj = obj;
                    break;
            }
        }
    }
    #endregion


}
