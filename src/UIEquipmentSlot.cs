/*
 * Binds an item slot widget to one slot of an InvEquipment; with no equipment assigned it shows
 * nothing and Replace hands the offered item back unchanged.
 */
using UnityEngine;

/// <summary>
/// Slot used for displaying inventory items.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	public InvEquipment equipment;
	public InvBaseItem.Slot slot;

	protected override InvGameItem observedItem { get { return (equipment != null) ? equipment.GetItem(slot) : null; } }

	protected override InvGameItem Replace (InvGameItem item) { return (equipment != null) ? equipment.Replace(slot, item) : item; }
}
