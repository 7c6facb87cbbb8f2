using UnityEngine;

[System.Serializable]
public class Slot : MonoBehaviour {

	// slot that works with Elevator_Puzzle - if picture is wrong in slot it goes back to available
	// slot is button for puzzle setup and slideshows script controls the contents as set in PuzzleSetup

	public bool available;
	/// <summary>
	/// The string "null" marks an empty slot, not a null reference. Start and Free both restore it.
	/// </summary>
	public string content;

	// Use this for initialization
	public void Start () {
		available = true;
		content = "null";
	}
	
	public void Occupy(string item)
	{
		available = false;
		content = item;
	}
	
	public void Free()
	{
		available = true;
		content = "null";
	}
	
}
