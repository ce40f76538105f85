// Stand-in for the NGUI example inventory: base items, game items, the item database, equipment,
// item storage and the item slot that the example components build on.
using System.Collections.Generic;
using UnityEngine;

public class InvBaseItem
{
	public enum Slot
	{
		Weapon,
		Shield,
	}

	public int id;
	public string name;
	public Slot slot;
	public int minItemLevel = 1;
	public int maxItemLevel = 1;
	/// <summary>
	/// The prefab shown at an attachment point of this item's slot.
	/// </summary>
	public GameObject attachment;
}

public class InvGameItem
{
	/// <summary>
	/// Twelve grades, worst first.
	/// </summary>
	public enum Quality
	{
		Broken,
		Poor,
		Plain,
		Sound,
		Fine,
		Keen,
		Choice,
		Rare,
		Noble,
		Heroic,
		Mythic,
		Peerless,
	}

	public readonly int id;
	public readonly InvBaseItem baseItem;
	public Quality quality = Quality.Plain;
	public int itemLevel = 1;

	public InvGameItem(int id, InvBaseItem baseItem)
	{
		this.id = id;
		this.baseItem = baseItem;
	}

	public string name { get { return quality + " " + baseItem.name + " (level " + itemLevel + ")"; } }
}

/// <summary>
/// Holds base items; every enabled database is in the static list.
/// </summary>
public class InvDatabase : MonoBehaviour
{
	public static List<InvDatabase> list = new List<InvDatabase>();
	public List<InvBaseItem> items = new List<InvBaseItem>();

	void OnEnable()
	{
		list.Add(this);
	}

	void OnDisable()
	{
		list.Remove(this);
	}

	public static InvBaseItem FindByID(int id)
	{
		foreach (InvDatabase db in list)
		{
			InvBaseItem item = db.items.Find(i => i.id == id);
			if (item != null) return item;
		}
		return null;
	}
}

/// <summary>
/// One item per slot; a change shows the new item's attachment at the points of that slot.
/// </summary>
public class InvEquipment : MonoBehaviour
{
	Dictionary<InvBaseItem.Slot, InvGameItem> items = new Dictionary<InvBaseItem.Slot, InvGameItem>();

	public InvGameItem Equip(InvGameItem item)
	{
		return Replace(item.baseItem.slot, item);
	}

	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		InvGameItem previous = GetItem(slot);
		items[slot] = item;
		foreach (InvAttachmentPoint point in GetComponentsInChildren<InvAttachmentPoint>())
		{
			if (point.slot == slot) point.Attach(item != null ? item.baseItem.attachment : null);
		}
		return previous;
	}

	public InvGameItem GetItem(InvBaseItem.Slot slot)
	{
		InvGameItem item;
		return items.TryGetValue(slot, out item) ? item : null;
	}
}

/// <summary>
/// A numbered list of items.
/// </summary>
public class UIItemStorage : MonoBehaviour
{
	List<InvGameItem> items = new List<InvGameItem>();

	public InvGameItem GetItem(int slot)
	{
		return slot < items.Count ? items[slot] : null;
	}

	public InvGameItem Replace(int slot, InvGameItem item)
	{
		while (items.Count <= slot) items.Add(null);
		InvGameItem previous = items[slot];
		items[slot] = item;
		return previous;
	}
}

/// <summary>
/// A click swaps the item the pointer carries with the slot's item; the label shows the slot's
/// item.
/// </summary>
public abstract class UIItemSlot : MonoBehaviour
{
	public UILabel label;
	static InvGameItem carried;

	abstract protected InvGameItem observedItem { get; }
	abstract protected InvGameItem Replace(InvGameItem item);

	void OnClick()
	{
		carried = Replace(carried);
	}

	void Update()
	{
		InvGameItem item = observedItem;
		if (label != null) label.text = item != null ? item.name : "";
	}
}
