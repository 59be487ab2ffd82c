using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick()
	{
		if (equipment == null)
			return;

		// We should only be using the first database. Other ones should
		// be purely for the purpose of referencing items in them.
		List<InvBaseItem> items = InvDatabase.list[0].items;

		// An empty first database makes the click do nothing, and the index range below is never
		// empty.
		if (items.Count == 0)
		{
			return;
		}

		// As an example, we will pick a random quality level for this item
		int maxQuality = 12;

		// Get a random item
		// Generate a random item based on the database item
		int index = UnityEngine.Random.Range(0, items.Count);
		InvBaseItem bi = items[index];
		InvGameItem item = new InvGameItem(index, bi);

		// Quality is 0 to 11, since the upper bound is exclusive.
		item.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
		item.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
		equipment.Equip(item);
	}
}
