/*
 * Connects a UIItemSlot to one equipment slot. The displayed item is read from that slot, and a
 * swap goes through the equipment's Replace. With no equipment assigned, nothing is shown.
 */
using UnityEngine;

/// <summary>
/// Serves as an example of the item slot intended for the equipment.
/// Usable for things such as ammunition, quivers, visible equipment, etc.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	public InvEquipment equipment;
	public InvBaseItem.Slot slot;

	/// <summary>
	/// Item that should be displayed.
	/// </summary>

	override protected InvGameItem observedItem
	{
		get { return (equipment != null) ? equipment.GetItem(slot) : null; }
	}

	/// <summary>
	/// Replace the observed item with something else.
	/// </summary>

	override protected InvGameItem Replace (InvGameItem item)
	{
		// Without equipment the given item is returned unchanged, so the caller keeps holding what
		// it tried to place.
		return (equipment != null) ? equipment.Replace(slot, item) : item;
	}
}
