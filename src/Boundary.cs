using UnityEngine;

[System.Serializable]
public class Boundary {
	
	// make it visible outside of the script  make them public
	public Vector2 min;
	public Vector2 max;
	
	/// <summary>
	/// Both corners start at zero, an empty area until assigned.
	/// </summary>
	public Boundary()
	{
		min=Vector2.zero;
		max=Vector2.zero;
	}
	
}
