/*
 * Spins the wings about their own up axis at 20 degrees per second in the negative direction.
 */
using UnityEngine;

public class Mill : MonoBehaviour {
	public Transform wings;
	float speed = 20;
	
	void Update () {
		wings.RotateAround(wings.position, wings.up, -speed * Time.deltaTime);
	}
}
