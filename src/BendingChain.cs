/*
 * Serializable data holders with no behaviour: BendingSegment holds the tuning and per-chain
 * runtime state for bending a transform chain, and NonAffectedJoints pairs a joint with an effect
 * weight.
 */
using UnityEngine;
using System;

[Serializable]
public class BendingSegment
{
    public float bendingMultiplier = 0.6f;
    public float maxAngleDifference = 30;
    public float maxBendingAngle = 80;
    public float responsiveness = 5.0f;
    public Transform firstTransform;
    public Transform lastTransform;
    public float thresholdAngleDifference;
    
    internal float  angleH = 0;
    internal float  angleV = 0;
    internal Vector3  dirUp;
    internal Vector3 referenceLookDir;
    internal Vector3 referenceUpDir;
    internal int chainLength;
    internal Quaternion[] origRotations;
}

[Serializable]
public class NonAffectedJoints 
{
	public Transform joint;
	public float effect;
}
