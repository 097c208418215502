/*
 * Column x and row y of a cell in the hex grid.
 */
using System;

[Serializable]
public struct CellCoords
{
    public int x;
    public int y;

    public CellCoords(int x, int y)
    {
        this.x = x;
        this.y = y;
    }
}
