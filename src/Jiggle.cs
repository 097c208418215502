/*
 * Jitters the object around the rest pose that Init captures. At random intervals between
 * shakeSpeedMin and shakeSpeedMax it picks a new offset position and rotation, then eases toward
 * them every frame. Setting move makes the intervals ten times shorter and the offsets ten times
 * larger.
 */
using UnityEngine;

public class Jiggle : MonoBehaviour {
	public static Jiggle _J;
	
	public float shakeSpeedMin; // random time in sec
	public float shakeSpeedMax; // random time in sec
	public float randomLimitX;
	public float randomLimitY;
	public float randomLimitZ;
	public float randomAngleMax; // max random angle
	int moveRandomMult;

	float timer;
	float shakeTime = 1; // time of shake
	
	Vector3 newPos;
	Quaternion newRot;
	Vector3 restPos;
	Quaternion restRot;
	
	public bool move;
	
	void Awake()
	{
		_J = this;
	}
	
	void Start () {
		Init();
	}
	
	public void Init()
	{
		newPos = restPos = transform.position;
		newRot = restRot = transform.rotation;
		
		this.enabled = true;
	}
	
	public void Stop()
	{
		this.enabled = false;
	}

	void Update () {
		timer += Time.deltaTime;
		
		if(move)
			moveRandomMult = 10;
		else
			moveRandomMult = 1;
		
		if(timer > shakeTime)
		{
			timer = 0;
			
			shakeTime = Random.Range(shakeSpeedMin / moveRandomMult, shakeSpeedMax / moveRandomMult);
			
			newPos = new Vector3(restPos.x + Random.Range(-randomLimitX * moveRandomMult, randomLimitX * moveRandomMult),
							restPos.y + Random.Range(-randomLimitY * moveRandomMult, randomLimitY * moveRandomMult),
							restPos.z + Random.Range(-randomLimitZ * moveRandomMult, randomLimitZ * moveRandomMult));
			
			// The offsets are added to the rest rotation's raw x, y and z quaternion components
			// with w set to 1, not applied as Euler angles.
			newRot = new Quaternion(restRot.x + Random.Range(-randomAngleMax * moveRandomMult, randomAngleMax * moveRandomMult),
							restRot.y + Random.Range(-randomAngleMax * moveRandomMult, randomAngleMax * moveRandomMult),
							restRot.z + Random.Range(-randomAngleMax * moveRandomMult, randomAngleMax * moveRandomMult), 1);
		}
		
		// The blend factor (shakeTime - timer) * deltaTime is largest right after a new pick and
		// falls toward zero as the interval ends; for example, shakeTime 1, timer 0.2 and 60 fps
		// give 0.8/60 ≈ 0.013.
		transform.position = Vector3.Slerp(transform.position, newPos, (shakeTime - timer) * Time.deltaTime);
		transform.rotation = Quaternion.Slerp(transform.rotation, newRot, (shakeTime - timer) * Time.deltaTime);
	}
	
    /// <summary>
    /// Quadratic ease-in-out, where t is elapsed time, b the start, c the change and d the
    /// duration; at t = d/2 it returns b + c/2.
    /// </summary>
    float EaseInOut(float t, float b , float c, float d)
    {
        t = t/ (d/2);
		if (t < 1) return c/2*t*t + b;
		t--;
		return -c/2 * (t*(t-2) - 1) + b;
    }
}
