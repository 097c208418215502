/*
 * While the mouse is held, moves target to where the camera ray hits the object named planeHit,
 * plays particles there and tells IK to look at the cursor. Two seconds without a hold put target
 * back at its start position.
 */
using UnityEngine;

public class IntroTarget : MonoBehaviour {
	
	public static IntroTarget _IT;
	
	public Transform target;

	float timer;
	float nextMove = 2;
	
	Vector3 nextTarget;
	bool process;
	
	RaycastHit hit;
	
	public ParticleSystem ps;
	public AudioSource _audio;
	
	Vector3 initTarget;
	public Intro_Key IK;
	
	void Start () {
	
		_IT = this;
		
		initTarget = target.position;
	}
	
	void Update () {
		timer += Time.deltaTime;
		
		if(timer >= nextMove)
		{
			target.position = initTarget;
		}
		
		// A click over the GUI plays a different sound and never moves the target.
		bool onGui = ClickEvent.IsGUIPress();
		if(Input.GetButtonDown("Fire1"))
		{
			if(onGui)
				SoundList._SL.PlaySound(9);
			else
				SoundList._SL.PlaySound(4);
		}
		
		if(Input.GetButton("Fire1") && !onGui)
		{
			timer = 0; // stop
			
			// raycast
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			// The ray only reaches 46 units.
			if(Physics.Raycast(ray, out hit, 46))
			{
				if(hit.collider.gameObject.name.Equals("planeHit"))
				{
					target.position = hit.point;
					ps.transform.position = hit.point;
					ps.Play();
					
					IK.SendMessage("SetCursorTarget", SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}
}
