/*
 * Equips a fixed list of database items once at startup. Each ID is looked up in the item database
 * and turned into a game item with a random quality and a random level within the base item's
 * range. The items go onto an InvEquipment on the same object, which is added if it is missing.
 * The component then removes itself.
 */
using UnityEngine;

/// <summary>
/// This class is kept simple for the sake of more efficient initial loading. Items for the
/// player to choose from is set at start, rather than dynamically calculated.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;
	
	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment eq = GetComponent<InvEquipment>();
			if (eq == null) eq = gameObject.AddComponent<InvEquipment>();

			// The integer Random.Range excludes its upper bound, so quality is drawn from 0 to 11.
			int highest = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int itemID = itemIDs[i];
				InvBaseItem baseItem = InvDatabase.FindByID(itemID);

				if (baseItem != null)
				{
					InvGameItem item = new InvGameItem(itemID, baseItem);
					item.quality = (InvGameItem.Quality)Random.Range(0, highest);
					item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
					eq.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + itemID);
			}
		}
		// Removes only this component, not the GameObject, so the equipping happens once even if
		// the object stays alive.
		Destroy(this);
	}
}
