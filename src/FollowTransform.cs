/*
 * Copies the target's world position onto this object every frame and, when faceForward is set,
 * its forward direction too.
 */
using UnityEngine;

[System.Serializable]
public class FollowTransform : MonoBehaviour {

	// apply to first person magnet
	public Transform targetTransform;
	public bool faceForward;

	private Transform thisTransform;
	
	public void Start () 
	{
		thisTransform = transform;
	}
	
	public void Update () 
	{
		thisTransform.position = targetTransform.position;
		
		if (faceForward)
			thisTransform.forward = targetTransform.forward;

	}
	
}
