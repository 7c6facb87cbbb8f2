using UnityEngine;

[System.Serializable]
public class Drawer : MonoBehaviour
{
	public bool move;
	public float distance;
	bool isOut;
	float StartTime;
	Vector3 closedPosition;
	
	public Drawer()
	{
		distance = 0.5f;
	}
	
	public virtual void Start()
	{
		move = false;
		isOut = false;
		closedPosition = transform.position;
	}
	
	public virtual void resetTime()
	{
		StartTime = Time.time;
	}
	
	public virtual void Update()
	{
		// Slides out along forward over one second, or back in when it is already out.
		if (move)
		{
			float t = Mathf.Lerp(0, 1, Time.time - StartTime);
			if (isOut)
			{
				t = 1 - t;
			}
			transform.position = closedPosition + transform.forward * (distance * t);
			if (Time.time - StartTime >= 1)
			{
				isOut = !isOut;
				move = false;
			}
		}
	}
	public virtual void Main(){}
}
