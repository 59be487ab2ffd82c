using UnityEngine;

/// <summary>
/// Slot that handles equipping items intended for the hero.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	public InvEquipment equipment;
	public InvBaseItem.Slot slot;

	/// <summary>
	/// Returns the item this UI slot is supposed to observe.
	/// </summary>

	protected override InvGameItem observedItem
	{
		// With no equipment assigned, the slot always shows as empty.
		get { return (equipment != null) ? equipment.GetItem(slot) : null; }
	}

	/// <summary>
	/// Convenience function -- tell the equipment class to equip the specified item.
	/// </summary>

	protected override InvGameItem Replace(InvGameItem item)
	{
		// With no equipment, the item is handed back unchanged, so nothing leaves the cursor.
		return (equipment != null) ? equipment.Replace(slot, item) : item;
	}
}
