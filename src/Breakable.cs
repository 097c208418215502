/*
 * Breaks the object once when a collider on layer layerBreak enters its trigger. It plays
 * particles and sound, hides the mesh, disables the colliders and notifies the intruder's root,
 * the game manager and the main camera, and with a 10% chance it drops a shared element. OnEnable
 * restores the object so it can be reused.
 */
using UnityEngine;

public class Breakable : MonoBehaviour {

	public int layerBreak;
	public ParticleSystem ps;
	public MeshRenderer mr;
	public AudioSource audio;
	public Collider[] cls;
	
	/// <summary>
	/// Stops a second break until OnEnable resets it.
	/// </summary>
	bool _active = true;
	
	void OnTriggerEnter(Collider other)
	{
		if (!_active)
			return;
		
		if(other.transform.gameObject.layer == layerBreak)
		{
			_active = false;
			ps.Play();
			mr.enabled = false;
			for(int i=0; i<cls.Length; i++)
				cls[i].enabled = false;
			
			if(GameMem._GM.soundOn)
				audio.Play();
			
			other.transform.root.SendMessage("Breakable", SendMessageOptions.DontRequireReceiver);
			
			if(GameManager._GM != null)
			{
				GameManager._GM.RhinoBreak();
				GameManager._GM.IncTempStat(SessionStats.BROKE_STONES);
			}
			
			Camera.main.SendMessage("Shake", 0.01f, SendMessageOptions.DontRequireReceiver);
			
			if(GenElements._GE != null)
			{
				// The integer Random.Range excludes 100, so values 0..9 out of 100 give a 10%
				// chance.
				if(Random.Range(0,100) < 10)
				{
					Vector3 power = (Vector3.right + Vector3.up) * 15;
					Vector3 rot = new Vector3(0, 0, Random.Range(-100, 100));
					float blinkTimer = 5;
				
					GameObject go = GenElements._GE.GetElement("SHARED", 12, ps.transform.position, Quaternion.Euler(-180, 0, 208));
					go.GetComponent<RealParticles>().DropIt(power, rot, blinkTimer, 12);
				}
			}
		}
	}
	
	void OnEnable(){
		_active = true;
		mr.enabled = true;
		for(int i=0; i<cls.Length; i++)
			cls[i].enabled = true;
	}
}
