/*
 * Serializable record of a collectible placed on a cell of a named map.
 */
using System;

[Serializable]
public class MapObject
{
    public MapObjectType type;
    public CellCoords coords;
    public bool collected;
    public string mapName;
    public int enumID;
}
