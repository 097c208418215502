/*
 * Moves an object in short random hops inside a fixed box, nudged toward or away from keyTarget so
 * it tends to hover between 1.5 and 3.2 units from it. Every 0.1–0.3 seconds Update picks a new
 * goal, and on the frames in between it eases its position and facing toward that goal.
 */
using UnityEngine;

public class Batterfly : MonoBehaviour
{
	public Animator _animator;
	public Rigidbody rb;
	
	float wings;
	float timeWings;
	
	Vector3 nextTarget;

	float seekTimer;
	bool seek;
	
	Vector3 newPos;
	float nextMove;
	Transform _transform;
	
	Vector3 toTargetVector;
	public Transform keyTarget;
	float toTargetDistance;
	
	float step = 0.5f;
	
	// Use this for initialization
	void Start () {
		_transform = GetComponent<Transform>();
	}
	
	// Update is called once per frame
	void Update () {
		
		timeWings += Time.deltaTime;

		if(timeWings >= nextMove)
		{
			timeWings = 0;
			nextMove = Random.Range(0.1f, 0.3f);
		
			// The pull toward or away from keyTarget is the value computed at the end of the
			// previous frame, and each axis adds up to ±step (0.5) of jitter.
			newPos = toTargetVector + _transform.position + 
				new Vector3(Random.Range(-step, step), Random.Range(-step, step), Random.Range(-step, step));
			
			// Clamp the goal into the box x -1.5..0.5, y 0.4..2.5, z -4..-3.
			if(newPos.z > -3) newPos.z = -3;
			if(newPos.z < -4) newPos.z = -4;
			
			if(newPos.y > 2.5f) newPos.y = 2.5f;
			if(newPos.y < 0.4f) newPos.y = 0.4f;
			
			if(newPos.x > 0.5f) newPos.x = 0.5f;
			if(newPos.x < -1.5f) newPos.x = -1.5f;
			
		}else{
			_transform.rotation = Quaternion.Slerp(_transform.rotation, Quaternion.LookRotation(newPos - rb.transform.position), Time.deltaTime * 3);
			_transform.position = Vector3.Slerp(_transform.position, newPos, Time.deltaTime * 6);
		}
		
		toTargetDistance = Vector3.Distance(keyTarget.position, _transform.position);
		
		if(toTargetDistance > 3.2f)
			toTargetVector = (keyTarget.position - _transform.position).normalized * 0.3f;
		else if(toTargetDistance < 1.5f)
			toTargetVector = (_transform.position - keyTarget.position).normalized * 0.3f;
		else
			toTargetVector = Vector3.zero;
	}
}
