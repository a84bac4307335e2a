using UnityEngine;

/// <summary>
/// Shows how equipment can be built-up programmatically.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	/// <summary>
	/// Equipment target to equip the item to.
	/// </summary>

	public InvEquipment equipment;

	/// <summary>
	/// Listen to the click event and add an item.
	/// </summary>

	void OnClick ()
	{
		// Don't do anything if there is no equipment assigned
		if (equipment == null) return;

		// Get the number of inventory database items
		var baseItems = InvDatabase.list[0].items;
		// Returns early because there is nothing to pick from an empty first database list.
		if (baseItems.Count == 0) return;
		int qualityLevel = 12;

		// Pick a random base item
		int randomIndex = Random.Range(0, baseItems.Count);
		// Only the first database list is used. randomIndex lies in 0..Count-1, and the same int
		// quality range of 0..11 applies below.
		InvBaseItem baseItem = baseItems[randomIndex];
		InvGameItem gameItem = new InvGameItem(randomIndex, baseItem);

		// Give it a random quality
		gameItem.quality = (InvGameItem.Quality)Random.Range(0, qualityLevel);

		// Make it level-dependent
		gameItem.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);

		// Equip the item
		equipment.Equip(gameItem);
	}
}
