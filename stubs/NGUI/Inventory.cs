// Stand-in for NGUI's example inventory: items, item database, equipment, storage and item slots.
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield, Body, Head }

	public int id;
	public string name;
	public Slot slot = Slot.None;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
}

public class InvGameItem
{
	public enum Quality { Poor, Common, Fine, Good, Great, Superb, Rare, Heroic, Mythic, Ancient, Epic, Legendary }

	public int id;
	public InvBaseItem baseItem;
	public Quality quality = Quality.Common;
	public int itemLevel = 1;

	public InvGameItem (int id, InvBaseItem bi) { this.id = id; baseItem = bi; }

	public override string ToString () { return quality + " " + baseItem.name + " (level " + itemLevel + ")"; }
}

public class InvDatabase : MonoBehaviour
{
	public List<InvBaseItem> items = new List<InvBaseItem>();

	/// <summary>
	/// The item databases in the scene.
	/// </summary>
	public static InvDatabase[] list { get { return FindObjectsOfType<InvDatabase>(); } }

	public static InvBaseItem FindByID (int id)
	{
		foreach (InvDatabase db in list)
			foreach (InvBaseItem item in db.items)
				if (item.id == id) return item;
		return null;
	}
}

/// <summary>
/// One item per slot.
/// </summary>
public class InvEquipment : MonoBehaviour
{
	InvGameItem[] mItems = new InvGameItem[System.Enum.GetValues(typeof(InvBaseItem.Slot)).Length];

	public InvGameItem[] equippedItems { get { return mItems; } }

	/// <summary>
	/// Puts the item in its base item's slot and returns what was there.
	/// </summary>
	public InvGameItem Equip (InvGameItem item) { return Replace(item.baseItem.slot, item); }

	public InvGameItem GetItem (InvBaseItem.Slot slot) { return mItems[(int)slot]; }

	/// <summary>
	/// Swaps when the item fits the slot or is null; otherwise hands the item back.
	/// </summary>
	public InvGameItem Replace (InvBaseItem.Slot slot, InvGameItem item)
	{
		if (item != null && item.baseItem.slot != slot) return item;
		InvGameItem prev = mItems[(int)slot];
		mItems[(int)slot] = item;
		return prev;
	}
}

public class UIItemStorage : MonoBehaviour
{
	public int maxItemCount = 8;
	public List<InvGameItem> items = new List<InvGameItem>();

	public InvGameItem GetItem (int slot) { return (slot >= 0 && slot < items.Count) ? items[slot] : null; }

	/// <summary>
	/// Swaps the item into the slot and returns what was there; outside the storage the item is handed back.
	/// </summary>
	public InvGameItem Replace (int slot, InvGameItem item)
	{
		if (slot < 0 || slot >= maxItemCount) return item;
		while (items.Count <= slot) items.Add(null);
		InvGameItem prev = items[slot];
		items[slot] = item;
		return prev;
	}
}

public abstract class UIItemSlot : MonoBehaviour
{
	/// <summary>
	/// The one item held by the pointer.
	/// </summary>
	public static InvGameItem draggedItem;

	protected abstract InvGameItem observedItem { get; }
	protected abstract InvGameItem Replace (InvGameItem item);

	/// <summary>
	/// Swaps the held item with the slot's.
	/// </summary>
	void OnClick () { draggedItem = Replace(draggedItem); }
}
