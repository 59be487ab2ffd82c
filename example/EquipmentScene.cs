using UnityEngine;

// Scene 2, the NGUI inventory example: an item database, a hero with equipment and attachment
// points, equipment and storage slots with labels, a random-item button and the exit script.
public static partial class Scenes
{
	static void Equipment()
	{
		InvDatabase database = Make("Database").AddComponent<InvDatabase>();
		string[] items = { "Sword", "Axe", "Shield", "Armor", "Helmet" };
		InvBaseItem.Slot[] slots = { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Shield, InvBaseItem.Slot.Body, InvBaseItem.Slot.Head };
		for (int i = 0; i < items.Length; i++)
			database.items.Add(new InvBaseItem { id = i + 1, name = items[i], slot = slots[i], minItemLevel = 1 + i, maxItemLevel = 5 + i, attachment = Host.Prefab(Make(items[i] + "Model")) });

		GameObject hero = Make("Hero");
		InvEquipment equipment = hero.AddComponent<InvEquipment>();
		hero.AddComponent<EquipItems>().itemIDs = new[] { 1, 3, 2, 9 };
		GameObject ui = Make("UI Root");
		for (int i = 1; i < 5; i++)
		{
			InvAttachmentPoint point = Make(slots[i] + "Point", hero, 0, i * 0.5f, 0.2f).AddComponent<InvAttachmentPoint>();
			point.slot = slots[i];
			UIEquipmentSlot slot = Make(slots[i] + "Slot", ui).AddComponent<UIEquipmentSlot>();
			slot.equipment = equipment;
			slot.slot = slots[i];
			slot.label = slot.gameObject.AddComponent<UILabel>();
		}
		UIItemStorage storage = Make("Storage", ui).AddComponent<UIItemStorage>();
		for (int i = 0; i < 4; i++)
		{
			UIStorageSlot slot = Make("Storage" + (i + 1), storage.gameObject).AddComponent<UIStorageSlot>();
			slot.storage = storage;
			slot.slot = i;
			slot.label = slot.gameObject.AddComponent<UILabel>();
		}
		Make("RandomItem", ui).AddComponent<EquipRandomItem>().equipment = equipment;
		Make("Exit").AddComponent<exit>();
	}
}
