/*
 * On each enable, puts every stone 6 to 12 units to the right of the parent's x and keeps its y
 * and z.
 */
using UnityEngine;

public class CaveStones : MonoBehaviour {
	public Transform[] stones;
	void OnEnable()
	{
		float x = transform.parent.position.x;
		
		for(int i=0; i<stones.Length; i++)
			stones[i].position = new Vector3(x + Random.Range(6f, 12f), stones[i].position.y, stones[i].position.z);
	}
}
