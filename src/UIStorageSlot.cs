/*
 * Binds an item slot widget to one index of a UIItemStorage; without storage it observes null and
 * Replace returns the given item unchanged.
 */
using UnityEngine;

/// <summary>
/// Slot used for displaying inventory items.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	public UIItemStorage storage;
	public int slot = 0;

	protected override InvGameItem observedItem { get { return (storage != null) ? storage.GetItem(slot) : null; } }

	protected override InvGameItem Replace (InvGameItem item) { return (storage != null) ? storage.Replace(slot, item) : item; }
}
