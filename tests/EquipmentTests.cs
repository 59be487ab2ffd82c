/*
 * Checks the equipment example scene: each test starts it fresh, acts through Game clicks and
 * keys, and reads the hero's InvEquipment, the slot labels and the objects parented under each
 * attachment point. Objects are looked up by name on every call, so each check sees the scene as
 * the last command left it.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class EquipmentTests
{
	static string Label(string slot) { return Game.Find(slot).GetComponent<UILabel>().text; }

	static InvEquipment Equipment() { return Game.Find("Hero").GetComponent<InvEquipment>(); }

	/// <summary>
	/// Copies Host.Objects and keeps those whose parent is the named point's transform; an empty
	/// list means nothing is attached there.
	/// </summary>
	static List<GameObject> Attached(string point)
	{
		return new List<GameObject>(Host.Objects).FindAll(o => o.transform.parent == Game.Find(point).transform);
	}

	[Fact]
	public void EquipItemsEquipsTheKnownIdsWarnsOfTheUnknownAndGoes()
	{
		Game.Start("Equipment");
		InvGameItem weapon = Equipment().GetItem(InvBaseItem.Slot.Weapon), shield = Equipment().GetItem(InvBaseItem.Slot.Shield);
		Assert.Equal("Axe", weapon.baseItem.name);
		Assert.InRange(weapon.itemLevel, 2, 6);
		Assert.Equal(weapon.name, Label("WeaponSlot"));
		Assert.EndsWith(" Shield", Label("ShieldSlot"));
		Assert.Equal("", Label("BodySlot"));
		// An id that cannot be resolved only leaves a logged warning, and EquipItems is gone from
		// the hero once it has equipped the rest.
		Assert.Contains("Warning: Can't resolve the item ID of 9", Game.Log.ToString());
		Assert.Null(Game.Find("Hero").GetComponent<EquipItems>());
	}

	[Fact]
	public void EachRandomItemClickEquipsOneItemInItsSlot()
	{
		Game.Start("Equipment");
		for (int click = 0; click < 10; click++)
		{
			// Index 0 stays unused so that indexes 1 to 4 match the Slot values compared below.
			InvGameItem[] before = new InvGameItem[5];
			for (int slot = 1; slot < 5; slot++) before[slot] = Equipment().GetItem((InvBaseItem.Slot)slot);
			Game.Do("click RandomItem");
			int changed = 0;
			for (int slot = 1; slot < 5; slot++)
			{
				InvGameItem now = Equipment().GetItem((InvBaseItem.Slot)slot);
				// A slot counts as changed only when GetItem returns a different object, so
				// exactly one of the four must differ after each click.
				if (now == before[slot]) continue;
				changed++;
				Assert.Equal((InvBaseItem.Slot)slot, now.baseItem.slot);
				Assert.InRange(now.itemLevel, now.baseItem.minItemLevel, now.baseItem.maxItemLevel);
			}
			Assert.Equal(1, changed);
		}
	}

	[Fact]
	public void SlotsSwapTheCursorsItemAndEquipmentSlotsRefuseOtherSlotsItems()
	{
		Game.Start("Equipment");
		string axe = Label("WeaponSlot"), shield = Label("ShieldSlot");
		Game.Do("click WeaponSlot");
		Assert.Equal("", Label("WeaponSlot"));
		// With the axe on the cursor, the shield and head slots refuse it: the shield stays and
		// the head stays empty.
		Game.Do("click ShieldSlot", "click HeadSlot");
		Assert.Equal(shield, Label("ShieldSlot"));
		Assert.Equal("", Label("HeadSlot"));
		Game.Do("click Storage3");
		Assert.Equal(axe, Label("Storage3"));
		// Picking up the shield and clicking Storage3 swaps them: Storage3 takes the shield, the
		// axe returns to the cursor, and WeaponSlot then takes it back.
		Game.Do("click ShieldSlot", "click Storage3");
		Assert.Equal(shield, Label("Storage3"));
		Assert.Equal("", Label("ShieldSlot"));
		Game.Do("click WeaponSlot");
		Assert.Equal(axe, Label("WeaponSlot"));
	}

	[Fact]
	public void EachAttachmentPointHoldsOneInstanceOfItsSlotsItemOrNone()
	{
		Game.Start("Equipment");
		GameObject axe = Assert.Single(Attached("WeaponPoint"));
		Assert.Equal("AxeModel(Clone)", axe.name);
		Assert.Equal(Game.Find("WeaponPoint").transform.position, axe.transform.position);
		Assert.Single(Attached("ShieldPoint"));
		Assert.Empty(Attached("BodyPoint"));
		// Picking up the shield removes its model, and putting it back attaches a fresh clone.
		Game.Do("click ShieldSlot");
		Assert.Empty(Attached("ShieldPoint"));
		Game.Do("click ShieldSlot");
		Assert.Equal("ShieldModel(Clone)", Assert.Single(Attached("ShieldPoint")).name);
	}

	[Fact]
	public void BackQuits()
	{
		Game.Start("Equipment");
		Game.Do("key Escape");
		Assert.True(Host.Quit);
	}
}
