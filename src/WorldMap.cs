/*
 * Holds the cell type enum plus serializable records for a world's player state and cell tasks.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Values are used as integers: as icon indices in MapManager and as [LANDS] numbers in WorldParse.
/// </summary>
public enum MapCellType
{
    CLEAR,

    MOON, //meteors
    ICE, 
    JUNGLE_VOLCANO,
    JUNGLE_MOUNT    
}


public class WorldCell : MapCell
{
    public MapCellType cellType = MapCellType.CLEAR;
    public bool hide = true;
}

[Serializable]
public class WorldPlayer
{
    public HexCell currentCell;   
    public List<HexCell> openedCells;
    public List<MapObject> mainMapObjects = new List<MapObject>();

    public WorldCellTask currentTask;
}

[Serializable]
public class WorldCellTask
{
    public int meters;
    public HexCell targetCell;
    public bool complete = false;
}
