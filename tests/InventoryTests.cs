/*
 * Checks the inventory scene: the starting equipment set by EquipItems, the random-item button,
 * the model shown at the hand attachment point, moving items between slots by clicks, and a
 * viewport camera fitted to its anchors. Equipment and Hand are looked up again on every access,
 * from the Character and Hand objects.
 */
using UnityEngine;

public class InventoryTests
{
	static InvEquipment Equipment { get { return Play.Get<InvEquipment>("Character"); } }
	static Transform Hand { get { return Play.Find("Hand").transform; } }

	static string Label(string slot)
	{
		return Play.Get<UILabel>(slot + "/Label").text;
	}

	[Fact]
	public void EquipItemsEquipsKnownIdsAndRemovesItself()
	{
		Play play = new Play("inventory");
		// The starting list holds ID 99, which resolves to no item and logs a warning; the known
		// IDs are still equipped.
		Assert.Contains("warning: Can't resolve the item ID of 99", play.Do("run 0.1"));
		InvGameItem sword = Equipment.GetItem(InvBaseItem.Slot.Weapon);
		InvGameItem buckler = Equipment.GetItem(InvBaseItem.Slot.Shield);
		Assert.Equal("Sword", sword.baseItem.name);
		Assert.InRange(sword.itemLevel, 1, 5);
		Assert.InRange((int)sword.quality, 0, 11);
		Assert.Equal("Buckler", buckler.baseItem.name);
		Assert.InRange(buckler.itemLevel, 1, 3);
		// EquipItems removes itself from Character once its work is done.
		Assert.Null(Play.Get<EquipItems>("Character"));
	}

	[Fact]
	public void RandomItemButtonEquipsADatabaseItem()
	{
		Play play = new Play("inventory");
		play.Do("run 0.1");
		InvGameItem weapon = Equipment.GetItem(InvBaseItem.Slot.Weapon);
		InvGameItem shield = Equipment.GetItem(InvBaseItem.Slot.Shield);
		play.Do("click RandomItemButton");
		// One click replaces either the weapon or the shield, so the test picks whichever slot
		// changed.
		InvGameItem changed = Equipment.GetItem(InvBaseItem.Slot.Weapon) != weapon ? Equipment.GetItem(InvBaseItem.Slot.Weapon) : Equipment.GetItem(InvBaseItem.Slot.Shield);
		Assert.NotSame(changed == Equipment.GetItem(InvBaseItem.Slot.Weapon) ? weapon : shield, changed);
		Assert.Equal(changed.id + 1, changed.baseItem.id);
		Assert.InRange(changed.itemLevel, changed.baseItem.minItemLevel, changed.baseItem.maxItemLevel);
		// With its equipment cleared, the button changes nothing.
		Play.Get<EquipRandomItem>("RandomItemButton").equipment = null;
		weapon = Equipment.GetItem(InvBaseItem.Slot.Weapon);
		shield = Equipment.GetItem(InvBaseItem.Slot.Shield);
		play.Do("click RandomItemButton");
		Assert.Same(weapon, Equipment.GetItem(InvBaseItem.Slot.Weapon));
		Assert.Same(shield, Equipment.GetItem(InvBaseItem.Slot.Shield));
	}

	[Fact]
	public void AttachmentPointShowsTheEquippedItem()
	{
		Play play = new Play("inventory");
		play.Do("run 0.1");
		Assert.Equal(1, Hand.childCount);
		Transform model = Hand.GetChild(0);
		Assert.Equal("Sword model", model.name);
		Assert.Equal(Hand.position, model.position);
		Equipment.Equip(new InvGameItem(0, Equipment.GetItem(InvBaseItem.Slot.Weapon).baseItem));
		play.Do("run 0.1");
		// Equipping another item of the same base keeps the existing model instead of creating a
		// new one.
		Assert.Same(model, Hand.GetChild(0));
		play.Do("click StorageSlot0", "click WeaponSlot", "run 0.1");
		Assert.Equal(1, Hand.childCount);
		Assert.Equal("Axe model", Hand.GetChild(0).name);
		play.Do("click StorageSlot1", "click WeaponSlot", "run 0.1");
		// Equipping from the second storage slot leaves no model at the hand.
		Assert.Equal(0, Hand.childCount);
	}

	[Fact]
	public void SlotsSwapTheCarriedItem()
	{
		Play play = new Play("inventory");
		play.Do("run 0.1", "click StorageSlot1");
		string sword = Label("WeaponSlot");
		Assert.Equal("Plain Axe (level 4)", Label("Storage/StorageSlot0"));
		// The axe is picked up from storage and stays carried through the empty loose slot until
		// the weapon slot takes it. The sword it displaces then goes into StorageSlot1.
		play.Do("click StorageSlot0", "click LooseSlot", "run 0.1");
		Assert.Equal("", Label("Storage/StorageSlot0"));
		Assert.Equal("", Label("LooseSlot"));
		play.Do("click WeaponSlot", "run 0.1");
		Assert.Equal("Plain Axe (level 4)", Label("WeaponSlot"));
		play.Do("click StorageSlot1", "run 0.1");
		Assert.Equal(sword, Label("Storage/StorageSlot1"));
	}

	[Fact]
	public void ViewportFitsTheAnchors()
	{
		Play play = new Play("inventory");
		play.Do("run 0.1");
		Camera camera = Play.Get<Camera>("ViewportCamera");
		// The rect is given as fractions of the 800 by 480 screen: a 192 by 144 area at (304,
		// 168). The orthographic size equals the height fraction.
		Assert.Equal(new Rect(304 / 800f, 168 / 480f, 192 / 800f, 144 / 480f), camera.rect);
		Assert.Equal(144 / 480f, camera.orthographicSize, 5);
	}
}
