using UnityEngine;

/// <summary>
/// Slot that handles equipping items intended to be put into an InvItemStorage class.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	public UIItemStorage storage;
	public int slot = 0;

	/// <summary>
	/// Returns the item this UI slot is supposed to observe.
	/// </summary>

	protected override InvGameItem observedItem
	{
		// With no storage assigned, the slot always shows as empty.
		get { return (storage != null) ? storage.GetItem(slot) : null; }
	}

	/// <summary>
	/// Convenience function -- tell the storage class to store the specified item.
	/// </summary>

	protected override InvGameItem Replace(InvGameItem item)
	{
		// With no storage, the item is handed back unchanged, so nothing leaves the cursor.
		return (storage != null) ? storage.Replace(slot, item) : item;
	}
}
