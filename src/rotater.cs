/*
 * Spins the object about its own position around world axes, in degrees per second. It turns on
 * all three axes automatically, or, when manual is set, only from the Horizontal and Vertical
 * input axes.
 */
using UnityEngine;

[System.Serializable]
public class rotater : MonoBehaviour
{
	public float xSpeed;
	public float ySpeed;
	public float zSpeed;
	public bool manual;

	public rotater()
	{
		xSpeed = 1;
		ySpeed = 1;
		zSpeed = 1;
	}

	public virtual void  Update()
	{
		if (!manual)
		{
			// ySpeed drives the right (X) axis and xSpeed the up axis. Manual mode keeps the same
			// pairing and never uses zSpeed.
			transform.RotateAround(transform.position, Vector3.right, ySpeed * Time.deltaTime);
			transform.RotateAround(transform.position, Vector3.up, xSpeed * Time.deltaTime);
			transform.RotateAround(transform.position, Vector3.forward, zSpeed * Time.deltaTime);
		}
		else
		{
			if (Input.GetAxis("Horizontal") != 0)
			{
				transform.RotateAround(transform.position, Vector3.up, Input.GetAxis("Horizontal") * xSpeed * Time.deltaTime);
			}
			if (Input.GetAxis("Vertical") != 0)
			{
				transform.RotateAround(transform.position, Vector3.right, Input.GetAxis("Vertical") * ySpeed * Time.deltaTime);
			}
		}
	}
	public virtual void  Main(){}
}
