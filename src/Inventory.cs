using UnityEngine;

[System.Serializable]
public class Inventory : MonoBehaviour
{
	/// <summary>
	/// Gives the number of the first free slot among Slot1, Slot2 ..., or 0 when every slot is
	/// taken.
	/// </summary>
	public virtual int getSlot()
	{
		int i = 1;
		while (GameObject.Find("Slot" + i) != null)
		{
			if (((Slot) GameObject.Find("Slot" + i).GetComponent(typeof(Slot))).available)
			{
				return i;
			}
			i++;
		}
		return 0;
	}
	
	public virtual void removeItem(string item)
	{
		int i = 1;
		while (GameObject.Find("Slot" + i) != null)
		{
			if (((Slot) GameObject.Find("Slot" + i).GetComponent(typeof(Slot))).content == item)
			{
				((Slot) GameObject.Find("Slot" + i).GetComponent(typeof(Slot))).Free();
				return;
			}
			i++;
		}
	}
	public virtual void Main(){}
}
