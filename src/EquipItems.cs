using UnityEngine;

/// <summary>
/// This is just an example of how you can set up a character.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	/// <summary>
	/// List of items to assign, referenced by their ID.
	/// </summary>

	public int[] itemIDs;

	/// <summary>
	/// One-shot setup: it equips the listed items and then removes itself, even when the list is
	/// null or empty.
	/// </summary>
	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			// Try to get the equipment component
			InvEquipment myEquip = GetComponent<InvEquipment>();

			// If there was no equipment component present, create one
			if (myEquip == null) myEquip = gameObject.AddComponent<InvEquipment>();
			// Random.Range with ints excludes the upper bound, so quality falls in 0..11.
			int qualityLevel = 12;
			// Go through the list and find all items matching the IDs in it
			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];
				InvBaseItem baseItem = InvDatabase.FindByID(id);

				// Unknown IDs are logged and skipped, and the remaining items are still equipped.
				if (baseItem == null)
				{
					Debug.LogWarning("Can't resolve the item ID of " + id);
					continue;
				}

				// Create a new inventory item
				InvGameItem item = new InvGameItem(id, baseItem);

				// Give it a random quality
				item.quality = (InvGameItem.Quality)Random.Range(0, qualityLevel);

				// Make it level-dependent (just like Diablo)
				item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);

				// Equip this item
				myEquip.Equip(item);
			}
		}

		// Destroy this component as it's no longer needed
		Destroy(this);
	}
}
