/*
 * Links a cell's data to the scene object placed for it.
 */
using UnityEngine;

public class MapCell
{
    public HexCell hexCell;
    public Transform cellTransform;
}
