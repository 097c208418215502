/*
 * Turns an intro character's eyes and head toward a target, fires random head animations, and
 * plays a scripted run once SetPreRun is called. The eyes follow every frame. The head only turns
 * once the target leaves a 30° cone, and then it tracks inside a 5° cone for three seconds.
 * SetCursorTarget, sent by message, moves the gaze to the cursor, and three idle seconds on the
 * cursor return it to batterfly.
 */
using UnityEngine;
using System.Collections;

public class Intro_Key : MonoBehaviour {

	public static Intro_Key _IK;
	
	public Animator _animator;
	
	public Transform eyeTarget;
	public Transform cursorTarget;
	public Transform eyeR;
	public Transform eyeL;
	public Transform head;
	public Transform batterfly;
	
	Transform res;
	
	float headTimer;
	float nextHead = 1;
	
	Quaternion headLook;
	bool process;
	float speedHead = 7;
	
	float seekAngle = 30;
	public bool seeToBatterfly;
	float seekTimer;
	public bool seek;
	
	float noMove;
	
	public Transform runTarget;
	
	public ParticleSystem[] ps;
	
	public bool canToChange = true;
	
	bool startRun;
	
	void Awake()
	{
		_IK = this;
	}
	
	void Start () {
		SetNewTarget(batterfly);
		
		StartCoroutine(StartAboScream());
	}
	
	/// <summary>
	/// If sound is on, plays AboControll's audio after one second, then deactivates that object
	/// after five seconds.
	/// </summary>
	IEnumerator StartAboScream()
	{
		if(GameMem._GM.soundOn)
			AboControll._AC.GetComponent<AudioSource>().PlayDelayed(1f);
		
		yield return new WaitForSeconds(5);
		
		AboControll._AC.gameObject.SetActive(false);
	}
	
	public void SetPreRun()
	{
		if(!startRun)
			StartCoroutine(StartRun());
	}
	
	void Update () {
		headTimer += Time.deltaTime;
		
		if(headTimer >= nextHead)
		{
			headTimer = 0;
			nextHead = Random.Range(1.5f, 5f);
			
			_animator.SetTrigger("Head");
			_animator.SetFloat("HeadPos", Random.Range(0f, 1f));
		}
	}
	
	void LateUpdate () {
		
		noMove += Time.deltaTime;
		// Gaze falls back to batterfly only if it is still on the cursor after three seconds
		// without new cursor input.
		if(noMove > 3)
		{
			noMove = 0;
			
			if(eyeTarget == cursorTarget)
				SetNewTarget(batterfly);
				
		}
		
		// process eyes
		
		eyeR.rotation = Quaternion.Slerp(eyeR.rotation, Quaternion.LookRotation(eyeTarget.position - eyeR.position), Time.deltaTime * speedHead * 3);
		eyeL.rotation = Quaternion.Slerp(eyeL.rotation, Quaternion.LookRotation(eyeTarget.position - eyeL.position), Time.deltaTime * speedHead * 3);
		
		// process
		
		if(Vector3.Angle(head.forward, eyeTarget.position - head.position) > seekAngle)
			process = true;
		
		// Once turning starts, the head keeps rotating until it is within 5°. Then seek narrows
		// the cone so small target moves keep it tracking.
		if(process)
		{
			head.rotation = Quaternion.Slerp(head.rotation, Quaternion.LookRotation(eyeTarget.position - head.position), Time.deltaTime * speedHead);
			
			if(Vector3.Angle(head.forward, eyeTarget.position - head.position) < 5)
			{	
				process = false;
				seek = true;
				seekAngle = 5;
			}
		}
		
		// After three seconds of seeking, the cone widens back to 30°.
		if(seek)
		{
			seekTimer += Time.deltaTime;
			if(seekTimer > 3)
			{
				seekTimer = 0;
				seek = false;
				seekAngle = 30;
				
			}
		}
	}
	
	void SetNewTarget(Transform targ)
	{
		eyeTarget = targ;
		
		// canToChange only decides whether a new cooldown starts; eyeTarget changes either way.
		if(canToChange)
			StartCoroutine(DelayToChangeTarget(3));
	}
	
	void SetCursorTarget()
	{
		noMove = 0;
		
		StartCoroutine(SetCursorTargetDelay());
	}
	
	IEnumerator SetCursorTargetDelay()
	{
		// noMove is reset again after the 0.2 s wait, so the idle fallback counts from the actual
		// switch to the cursor.
		yield return new WaitForSeconds(0.2f);
		
		noMove = 0;
		eyeTarget = cursorTarget;
		
		if(canToChange)
			StartCoroutine(DelayToChangeTarget(5));
	}
	
	IEnumerator DelayToChangeTarget(float t)
	{
		canToChange = false;
		
		yield return new WaitForSeconds(t);
		
		canToChange = true;
	}
	
	IEnumerator StartRun()
	{
		startRun = true;
		
		SetNewTarget(runTarget);
		
		_animator.SetTrigger("PreRun");
		yield return null;
		StartCoroutine(RunTarget(0.3f));
		
		SoundList._SL.PlaySound(19);
		
		yield return new WaitForSeconds(0.3f);
		
		_animator.SetTrigger("Run");
		transform.rotation = Quaternion.Euler(0, -270, 0);
		
		StartCoroutine(Run());
		
		StartCoroutine(StartPS());
		
		SoundList._SL.PlaySound(11);
	}
	
	/// <summary>
	/// Slides runTarget 100 units along +x over time seconds, using the Linear easing result as the
	/// blend factor.
	/// </summary>
	IEnumerator RunTarget(float time)
	{
		Vector3 start = runTarget.position;
		
		float distance = 100;
		
		for(float t = 0; t <= 1; t += Time.deltaTime / time)
		{		
			float s = EasingFunction.Linear(0, 1, t);
			runTarget.position = start + Vector3.right * distance * s;
			yield return null;
		}
	}
	
	IEnumerator Run()
	{
		Transform _transform = GetComponent<Transform>();
		
		Vector3 start = _transform.position;
		
		float distance = 100;
		float time = 0.5f;
		
		// t grows by the frame's share of 0.5 s, so the object covers 100 units in about half a
		// second. The loop stops at the first t above 1 without snapping to the end.
		for(float t = 0; t <= 1; t += Time.deltaTime / time)
		{		
			_transform.position = start + Vector3.right * distance * t;
			yield return null;
		}
	}
	
	IEnumerator StartPS()
	{
		yield return new WaitForSeconds(0.01f);
		
		// Each particle system starts 0.03 s after the previous one.
		foreach(ParticleSystem v in ps)
		{
			v.Play();
			yield return new WaitForSeconds(0.03f);
		}
	}
}
