// Stand-in for NGUI (not the plug-in): the touch listener, slider and label, and the inventory
// example's items, databases, equipment, storage and slots, with only the members the game calls.
using System.Collections.Generic;
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);

	public VoidDelegate onClick;
	public BoolDelegate onPress;

	// NGUI's input sends these to the touched object.
	void OnClick() { if (onClick != null) onClick(gameObject); }
	void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		return listener != null ? listener : go.AddComponent<UIEventListener>();
	}
}

public class UISlider : MonoBehaviour
{
	public float sliderValue = 1;
}

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public static class NGUITools
{
	public static int RandomRange(int min, int max) { return Random.Range(min, max + 1); }
}

public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield, Body, Head }

	public int id;
	public string name;
	public Slot slot;
	public int minItemLevel = 1;
	public int maxItemLevel = 10;
	public GameObject attachment;
}

public class InvGameItem
{
	public enum Quality { Broken, Worn, Plain, Sound, Fine, Good, Keen, Rare, Noble, Grand, Mythic, Peerless }

	public int id;
	public InvBaseItem baseItem;
	public Quality quality = Quality.Plain;
	public int itemLevel = 1;

	public InvGameItem(int id, InvBaseItem bi)
	{
		this.id = id;
		baseItem = bi;
	}

	public string name { get { return quality + " " + baseItem.name; } }
}

public class InvDatabase : MonoBehaviour
{
	public List<InvBaseItem> items = new List<InvBaseItem>();

	// The databases in the scene.
	public static InvDatabase[] list
	{
		get
		{
			List<InvDatabase> found = new List<InvDatabase>();
			foreach (GameObject o in Host.Objects)
				if (o.activeInHierarchy && o.GetComponent<InvDatabase>() != null) found.Add(o.GetComponent<InvDatabase>());
			return found.ToArray();
		}
	}

	public static InvBaseItem FindByID(int id)
	{
		foreach (InvDatabase db in list) foreach (InvBaseItem item in db.items) if (item.id == id) return item;
		return null;
	}
}

public class InvEquipment : MonoBehaviour
{
	InvGameItem[] equipped = new InvGameItem[5];

	public InvGameItem Equip(InvGameItem item) { return Replace(item.baseItem.slot, item); }

	// Hands back the item this slot held, or the given item if it belongs to another slot.
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		if (item != null && item.baseItem.slot != slot) return item;
		InvGameItem previous = equipped[(int)slot];
		equipped[(int)slot] = item;
		// InvAttachmentPoint is one of the game's scripts, which this assembly cannot name.
		foreach (MonoBehaviour point in GetComponentsInChildren<MonoBehaviour>())
			if (point.GetType().Name == "InvAttachmentPoint" && ((dynamic)point).slot == slot)
				((dynamic)point).Attach(item == null ? null : item.baseItem.attachment);
		return previous;
	}

	public InvGameItem GetItem(InvBaseItem.Slot slot) { return equipped[(int)slot]; }
}

public class UIItemStorage : MonoBehaviour
{
	public int maxItemCount = 8;
	List<InvGameItem> items = new List<InvGameItem>();

	public InvGameItem GetItem(int slot) { return slot < items.Count ? items[slot] : null; }

	public InvGameItem Replace(int slot, InvGameItem item)
	{
		if (slot >= maxItemCount) return item;
		while (items.Count <= slot) items.Add(null);
		InvGameItem previous = items[slot];
		items[slot] = item;
		return previous;
	}
}

public abstract class UIItemSlot : MonoBehaviour
{
	public UILabel label;
	static InvGameItem cursorItem;

	protected abstract InvGameItem observedItem { get; }
	protected abstract InvGameItem Replace(InvGameItem item);

	// A click swaps the item on the cursor with this slot's.
	void OnClick() { cursorItem = Replace(cursorItem); }

	void Update()
	{
		InvGameItem item = observedItem;
		if (label != null) label.text = item == null ? "" : item.name;
	}
}
