/*
 * Picks a direction once at start, then moves the object along it in its own space each frame,
 * optionally adding gravity.
 */
using UnityEngine;

public class CFX_Demo_RandomDirectionTranslate : MonoBehaviour
{
	public float speed = 30f;
	public Vector3 baseDir = Vector3.zero;
	public Vector3 axis = Vector3.forward;
	public bool gravity = false;
	
	private Vector3 dir;
	
	void Start ()
	{
		dir = new Vector3(Random.Range(0f, 360f), Random.Range(0f, 360f), Random.Range(0f, 360f)).normalized;
		// Scale zeroes any component where axis is zero; the sum with baseDir is not renormalized.
		dir.Scale(axis);
		dir += baseDir;
	}
	
	void Update ()
	{
		transform.Translate(dir * speed * Time.deltaTime);
		if(gravity) transform.Translate(Physics.gravity * Time.deltaTime);
	}
}
