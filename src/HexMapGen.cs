using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Builds the current world's cells as pointy-top hexes in odd-r offset rows: odd rows are shifted
/// half a hex to the right.
/// </summary>
public class HexMapGen : MonoBehaviour
{
    public static HexMapGen _HMG;
    public MapCell[,] worldCells;
    public int gridWidth;
    public int gridHeight;
    public float hexWidth = 1;
    public float yLayer;
    List<Transform> cellObjects = new List<Transform>();

    void Awake()
    {
        _HMG = this;
    }

    /// <summary>
    /// Returns true only for a world that was not loaded before; a known one is restored as it was
    /// left.
    /// </summary>
    public bool LoadWorld(string name)
    {
        WorldSetts setts = WorldParse._WP.LoadWorldSetts(name);
        gridWidth = setts.size.x;
        gridHeight = setts.size.y;

        bool newWorld = !WorldManager._WM.worldsList.ContainsKey(name);
        if (newWorld)
        {
            HexCell[,] world = new HexCell[gridWidth, gridHeight];
            for (int j = 0; j < gridHeight; j++)
            {
                for (int i = 0; i < gridWidth; i++)
                {
                    world[i, j] = new HexCell();
                    world[i, j].coords = new CellCoords(i, j);
                    world[i, j].cellType = WorldParse._WP.GetLandType(world[i, j].coords, name);
                }
            }
            WorldManager._WM.SetWorld(world);
        }
        else WorldManager._WM.SetCurrentWorld(name);

        worldCells = WorldManager._WM.HexCellToMapCell(WorldManager._WM.world);
        PlaceCells();

        if (newWorld) WorldManager._WM.CreatePlayer(setts.startCell);
        return newWorld;
    }

    /// <summary>
    /// Reuses the previous world's cell objects and hides those left over.
    /// </summary>
    void PlaceCells()
    {
        int k = 0;
        for (int j = 0; j < gridHeight; j++)
        {
            for (int i = 0; i < gridWidth; i++, k++)
            {
                if (k == cellObjects.Count) cellObjects.Add(new GameObject("cell").transform);
                Transform cell = cellObjects[k];
                cell.gameObject.SetActive(true);
                cell.position = new Vector3(i * hexWidth + (j % 2) * hexWidth / 2, yLayer, j * hexWidth * 0.866f);
                worldCells[i, j].cellTransform = cell;
            }
        }

        for (; k < cellObjects.Count; k++)
            cellObjects[k].gameObject.SetActive(false);
    }

    public MapCell GetCell(CellCoords coords)
    {
        return worldCells[coords.x, coords.y];
    }

    List<CellCoords> Neighbours(CellCoords c)
    {
        int shift = c.y % 2;
        CellCoords[] near = {
            new CellCoords(c.x - 1, c.y), new CellCoords(c.x + 1, c.y),
            new CellCoords(c.x - 1 + shift, c.y - 1), new CellCoords(c.x + shift, c.y - 1),
            new CellCoords(c.x - 1 + shift, c.y + 1), new CellCoords(c.x + shift, c.y + 1) };

        return new List<CellCoords>(near).FindAll(n => n.x >= 0 && n.y >= 0 && n.x < gridWidth && n.y < gridHeight);
    }

    public bool IsCellsNear(CellCoords a, CellCoords b)
    {
        return Neighbours(a).Contains(b);
    }

    /// <summary>
    /// The cells within r + 1 steps of (x, y), without the cell itself.
    /// </summary>
    public List<MapCell> GetNearHexes(int x, int y, int r)
    {
        CellCoords center = new CellCoords(x, y);
        List<CellCoords> near = new List<CellCoords> { center };
        for (int step = 0; step <= r; step++)
        {
            foreach (CellCoords c in near.ToArray())
            {
                foreach (CellCoords n in Neighbours(c))
                    if (!near.Contains(n)) near.Add(n);
            }
        }

        near.Remove(center);
        return near.ConvertAll(c => GetCell(c));
    }

    public int UnlockedCellsCount()
    {
        int count = 0;
        foreach (MapCell cell in worldCells)
        {
            if (!cell.hexCell.locked) count++;
        }
        return count;
    }

    public void OpenCell(CellCoords coords)
    {
        GetCell(coords).hexCell.hide = false;
        foreach (CellCoords n in Neighbours(coords))
            GetCell(n).hexCell.hide = false;
    }

    public void UnlockCell(CellCoords coords)
    {
        GetCell(coords).hexCell.locked = false;
    }

    /// <summary>
    /// Shown cells go on the opened layer (30), hidden ones on the default layer (29).
    /// </summary>
    public void UpdateMap2()
    {
        foreach (MapCell cell in worldCells)
            cell.cellTransform.gameObject.layer = cell.hexCell.hide ? 29 : 30;
    }
}
