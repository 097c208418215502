/*
 * Keeps each world's cell grid and player state in dictionaries keyed by world name, with world
 * and worldPlayer holding the active pair. The name "NONE" means no world is loaded, and the
 * list-storing methods do nothing then. SyncMap pulls the live cells from HexMapGen into world
 * before storing them. SetPlayerToCell opens and unlocks the player's cell and refreshes the map's
 * cell icon.
 */
using UnityEngine;
using System.Collections.Generic;

public class WorldManager : MonoBehaviour
{
    public static WorldManager _WM;
        
    public Dictionary<string, HexCell[,]> worldsList = new Dictionary<string, HexCell[,]>();
    public HexCell[,] world;
    public Dictionary<string, WorldPlayer> worldsPlayersList = new Dictionary<string, WorldPlayer>();
    public WorldPlayer worldPlayer;

    public string currentWorldName = "NONE";

    void Awake()
    {
        _WM = this;
    }

    public void UpdateCurrentWorld()
    {
        SetCurrentWorld(currentWorldName);
    }

    /// <summary>
    /// Throws KeyNotFoundException if the name was never stored with SetWorldToList.
    /// </summary>
    public void SetCurrentWorld(string name)
    {
        currentWorldName = name;
        worldPlayer = worldsPlayersList[currentWorldName];
        world = worldsList[currentWorldName]; 
    }

    void SetWorldPlayerToList()
    {        
        if (currentWorldName == "NONE")
            return;

        if (!worldsPlayersList.ContainsKey(currentWorldName))
        {
            worldsPlayersList.Add(currentWorldName, worldPlayer);
        }else worldsPlayersList[currentWorldName] = worldPlayer;
    }

    /// <summary>
    /// Stores the active world and player under the current name, replacing any earlier entry.
    /// </summary>
    public void SetWorldToList()
    {
        if (currentWorldName == "NONE")
            return;

        SetWorldPlayerToList();

        if (!worldsList.ContainsKey(currentWorldName))
        {
            worldsList.Add(currentWorldName, world);
        }
        else worldsList[currentWorldName] = world;
    }

    /// <summary>
    /// Each unlocked cell costs two levels: level 7 with 3 unlocked cells leaves 7 - 6 = 1, and a
    /// negative result means more levels are needed.
    /// </summary>
    public int AvailableCellsCount()
    {
        int unlocked = HexMapGen._HMG.UnlockedCellsCount();
        int playerLevel = LevelManager._LM.charLevel.levelCount;

        int avaible = playerLevel - (unlocked*2);
        return avaible;
    }
    
    public void SetWorld(HexCell[,] map)
    {
        Debug.Log("World loaded...");
        world = map;
    }

    public bool isWorld()
    {
        return currentWorldName != "NONE";
    }

    public Dictionary<string, HexCell[,]> GetWorlds()
    {        
        SyncMap();
        return worldsList;
    } 
    public void MapCellToHexCell(MapCell[,] mapCells)  //conver from Hmg to this
    {
        int w = mapCells.GetLength(0);
        int h = mapCells.GetLength(1);
        world = new HexCell[w, h];
        for (int j = 0; j < h; j++)
        {
            for (int i = 0; i < w; i++)
            {
                world[i, j] = mapCells[i, j].hexCell;
            }        
        }
    }
    /// <summary>
    /// The new MapCells get only their hexCell; cellTransform stays unset.
    /// </summary>
    public MapCell[,] HexCellToMapCell(HexCell[,] hexCells)  //conver from this to Hmg
    {
        int w = hexCells.GetLength(0);
        int h = hexCells.GetLength(1);
        MapCell[,] newWorldCells = new MapCell[w, h];
        for (int j = 0; j < h; j++)
        {
            for (int i = 0; i < w; i++)
            {
                newWorldCells[i, j] = new MapCell();
                newWorldCells[i, j].hexCell = hexCells[i, j];                
            }
        }
        return newWorldCells;
    }

    public void SyncMap()
    {
        if (HexMapGen._HMG != null)
        {
            MapCellToHexCell(HexMapGen._HMG.worldCells);       
        }

        SetWorldToList();
    }

    public void SetPlayerToCell(HexCell cell)
    {
        worldPlayer.currentCell = cell;
        HexMapGen._HMG.OpenCell(worldPlayer.currentCell.coords);
        HexMapGen._HMG.UnlockCell(cell.coords);
        MapManager._MP.SetCurrentCellMenuIcon();
    }

    public void CreatePlayer(CellCoords coords)
    {
        worldPlayer = new WorldPlayer();
        MapCell cell = HexMapGen._HMG.GetCell(coords);
        SetPlayerToCell(cell.hexCell);
    }

    public string GetStringMapType(CellCoords coords)
    {
        return GetMapTypeName(world[coords.x, coords.y].cellType);
    }

    

    /// <summary>
    /// Returns after the first rocket part belonging to the current world, so FillRocketParts runs
    /// at most once per call, and not at all when no such part is held.
    /// </summary>
    public void SetupPlayersObjList() //setup inventory objs
    {
        foreach (MapObject obj in worldPlayer.mainMapObjects)
        {
            if (obj.mapName != WorldManager._WM.currentWorldName) continue;
            switch (obj.type)
            {
                case MapObjectType.ROCKET_PART:
                    RocketManager._RM.FillRocketParts();
                    return;
            }

        }
    }

    /// <summary>
    /// Matches by type and coords only, so an object of the same type at the same coords in another
    /// world also counts.
    /// </summary>
    public bool HavePlayerObj(MapObject obj)
    {
        foreach (MapObject tobj in worldPlayer.mainMapObjects)
        {
            if (tobj.type == obj.type && tobj.coords.Equals(obj.coords))
            {
                return true;
            }
        }

        return false;
    }


    /// <summary>
    /// Toggles between map_00 and moon_00; from any other world it goes to map_00.
    /// </summary>
    public void SwitchWorld()
    {
        if (MapManager._MP)
        {
            //common map
            string nextType = string.Empty;
            if (_WM.currentWorldName == "map_00")
            {
                nextType = "moon_00";
            }
            else
            {
                nextType = "map_00";
            }


            MapManager._MP.LoadNewWorld(nextType);
        }

        if (Intro2._I2)
        {
            Intro2._I2.Clear();
        }
    }


    /// <summary>
    /// Gives display names for four cell types; the rest, CLEAR included, use the enum name.
    /// </summary>
    public static string GetMapTypeName(MapCellType type)
    {
        string name = type.ToString();

        switch (type)
        {
            case MapCellType.MOON: name = "MOON FIELDS"; break;
            case MapCellType.ICE: name = "SNOW FIELDS"; break;
            case MapCellType.JUNGLE_VOLCANO: name = "VOLCANO"; break;
            case MapCellType.JUNGLE_MOUNT: name = "HUGE STONES"; break;
        }

        return name;
    }
}
