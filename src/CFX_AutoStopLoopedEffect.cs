/*
 * Counts down effectDuration seconds after each enable, then stops the particle system with its
 * children and disables any CFX_Demo_Translate on the same object.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoStopLoopedEffect : MonoBehaviour
{
	public float effectDuration = 2.5f;
	
	float startTime;
	
	void OnEnable()
	{
		startTime = effectDuration;
	}

	void Update()
	{
		if(startTime > 0)
		{
			startTime -= Time.deltaTime;
			if(startTime <= 0)
			{
				GetComponent<ParticleSystem>().Stop(true);
				CFX_Demo_Translate trans = gameObject.GetComponent<CFX_Demo_Translate>();
				if(trans != null) trans.enabled = false;
			}
		}
	}
}
