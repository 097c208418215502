/*
 * Pairs a map object's data with its scene transform.
 */
using UnityEngine;

public class MapObjTranform
{
    public Transform objTransform;
    public MapObject mapObj;
}
