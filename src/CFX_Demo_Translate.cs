/*
 * Gives the object a random local rotation at start, then moves it along axis in its own space
 * each frame.
 */
using UnityEngine;

public class CFX_Demo_Translate : MonoBehaviour
{
	public float speed = 30f;
	public Vector3 rotation = Vector3.forward;
	public Vector3 axis = Vector3.forward;
	public bool gravity = false;
	
	private Vector3 dir;
	
	void Start ()
	{
		dir = new Vector3(Random.Range(0f, 360f), Random.Range(0f, 360f), Random.Range(0f, 360f));
		// A zero component of rotation keeps that angle at zero.
		dir.Scale(rotation);
		transform.localEulerAngles = dir;
	}
	
	void Update ()
	{
		transform.Translate(axis * speed * Time.deltaTime, Space.Self);
	}
}
