/*
 * Moves a light's intensity in a random walk. From 0.15 it climbs by a random step each frame
 * until it reaches 0.5; a pause coroutine then turns it downward, and at 0.1 or below it climbs
 * again.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Flickering : MonoBehaviour
{
	public float intensityValue;
	public bool increase;
	public Light lightOne;
	public float intensityIncrease;

	public virtual void Start()
	{
		
		intensityValue = 0.15f;
		increase = true;
		
	}
	
	public virtual void Update()
	{
		lightOne.intensity = intensityValue;
		
		if (intensityValue >= 0.5f)
		{
			StartCoroutine_Auto(lightPause());
		}
		else if (intensityValue <= 0.1f)
		{
			increase = true;
		}
		
		setIntensity();
	}
	
	public virtual IEnumerator lightPause()
	{
		// The int overload of Range is used here, so the wait is a whole 0 to 4 seconds.
		yield return new WaitForSeconds(Random.Range(0, 5));
		increase = false;
	}
	
	public virtual void setIntensity()
	{
		if (increase)
		{
			intensityValue += Random.Range(0, intensityIncrease);
		}
		else if (!increase)
		{
			intensityValue -= Random.Range(0, intensityIncrease);
		}
	}
	public virtual void Main(){}
}
