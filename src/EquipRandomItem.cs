/*
 * On click, builds a random item from the first database's item list and equips it on the assigned
 * equipment, with random quality and a level within the base item's range. The item's list
 * position is passed as its ID.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Example script showing how the random item can be generated in-place without the local list.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;
	
	void OnClick ()
	{
		if (equipment == null) return;
		
		List<InvBaseItem> items = InvDatabase.list[0].items;
		// Needed because Random.Range(0, 0) returns 0, which would be out of range for an empty
		// list.
		if (items.Count == 0) return;
		
		int highest = 12;
		
		// The integer upper bound is exclusive, so the index always falls within the list.
		int index = Random.Range(0, items.Count);
		InvBaseItem baseItem = items[index];
		InvGameItem item = new InvGameItem(index, baseItem);
		item.quality = (InvGameItem.Quality)Random.Range(0, highest);
		item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
		equipment.Equip(item);
	}
}
