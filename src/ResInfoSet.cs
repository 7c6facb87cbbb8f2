/*
 * Serializable set of fonts and control sizes for one screen-size category.
 */
using UnityEngine;

[System.Serializable]
public class ResInfoSet {
	public string type;
	public Font titleFont;
	public Font menuFont;
	public Font captionFont;
	public Font helpFont;
	public float joypadWidth;
	public float joypadHeigth;
	public float iconSize;
	
}
