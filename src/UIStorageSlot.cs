/*
 * Connects a UIItemSlot to one numbered entry of a UIItemStorage, reading the shown item from that
 * entry and routing swaps through the storage's Replace.
 */
using UnityEngine;

/// <summary>
/// Serves as an example of the item slot intended to be used with the Item Table class.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	public UIItemStorage storage;
	public int slot;

	/// <summary>
	/// Item that should be displayed.
	/// </summary>

	override protected InvGameItem observedItem
	{
		get { return (storage != null) ? storage.GetItem(slot) : null; }
	}

	/// <summary>
	/// Replace the observed item with something else.
	/// </summary>

	override protected InvGameItem Replace (InvGameItem item)
	{
		// Without storage the given item goes back to the caller unchanged, so nothing is lost.
		return (storage != null) ? storage.Replace(slot, item) : item;
	}
}
