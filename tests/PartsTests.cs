/*
 * Checks the game's smaller parts in Mainscene or the Examples scene. Each test loads a fresh
 * scene, changes a setting or sends a command, then reads components, object state or counted log
 * lines.
 */
using EnergyBarToolkit;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The smaller parts: horn and cameras, lights, road surface, minimap viewport, energy bars, inventory.
public class PartsTests
{
	[Fact]
	public void HornSoundsAndCameraButtonTogglesTheDrivenBusTopCamera()
	{
		Game.Load("Mainscene");
		Game.Do("send ButtonController HornSound");
		// The horn logs its place and volume; the (0, 0, 0) text relies on the stub's Vector3
		// format.
		Assert.Equal(1, Game.Count("sound horn at (0, 0, 0) volume 1"));

		// The camera button acts on the bus that has control, set by hand here, and swaps the
		// cameras on each press.
		Game.Do("set BusWhite RCCCarControllerV2 canControl true", "send ButtonController CameraButton");
		Assert.False(Game.Obj("RCCCamera").activeSelf);
		Assert.True(Game.Obj("TopCam1").activeSelf);
		Game.Do("send ButtonController CameraButton");
		Assert.True(Game.Obj("RCCCamera").activeSelf);
		Assert.False(Game.Obj("TopCam1").activeSelf);
	}

	[Fact]
	public void TurnLightsBlinkAndTyreCapFollowsItsTyre()
	{
		Game.Load("Mainscene");
		var light = Game.Get<Light>("TurnLight8");
		Assert.True(light.enabled);
		Game.Do("wait 1");
		Assert.False(light.enabled);
		Game.Do("wait 0.6");
		Assert.True(light.enabled);

		// The stub's Quaternion has no equality of its own, so Assert.Equal compares its fields
		// exactly; the cap must copy the tyre's rotation, not recompute it.
		var turned = new Quaternion(0, 0.7071f, 0, 0.7071f);
		Game.Obj("BusWhiteTyre").transform.rotation = turned;
		Game.Do("wait 0.04");
		Assert.Equal(turned, Game.Obj("BusWhiteTyreCap").transform.rotation);
	}

	[Theory]
	[InlineData(ERSurfaceMaterialType.Solid, 0.8f, "surfaceMaterial")]
	[InlineData(ERSurfaceMaterialType.Transparent, 0.3f, "surfaceAlphaMaterial")]
	public void RoadSurfaceTakesTheMarkersMaterialAndOpacity(ERSurfaceMaterialType type, float opacity, string material)
	{
		Game.Load("Mainscene");
		var marker = Game.Get<MarkerScript>("RoadMarker").objectScript;
		marker.materialType = type;
		marker.surfaceOpacity = opacity;
		// Start is sent again so the surface rereads the marker's changed type and opacity.
		Game.Do("send RoadSurface Start");
		Material m = Game.Get<MeshRenderer>("RoadSurface").sharedMaterial;
		Assert.Equal(material, m.name);
		Assert.Equal(opacity, m.color.a);
	}

	[Fact]
	public void MinimapViewportFollowsItsMarkers()
	{
		Game.Load("Mainscene");
		Game.Obj("MiniMapCamera").SetActive(true);
		Game.Do("wait 0.04");
		var cam = Game.Get<Camera>("MiniMapCamera");
		// After one frame the orthographic size equals the rect height, 0.2.
		Assert.Equal("(x:0.375, y:0.4, width:0.25, height:0.2)", cam.rect.ToString());
		Assert.Equal(0.2f, cam.orthographicSize, 4);
		// Moving MapTopLeft to (-2, 3, 0) doubles both the height and the size to 0.4.
		Game.Do("move MapTopLeft -2 3 0", "wait 0.04");
		Assert.Equal(0.4f, cam.rect.height, 4);
		Assert.Equal(0.4f, cam.orthographicSize, 4);
	}

	[Fact]
	public void EnergyBarSlidersSetTheBarsAndCircleOrbits()
	{
		Game.Load("Examples");
		Game.Do("set Slider Slider value 0.25", "send Slider OnValueChanged");
		Assert.Equal(0.25f, Game.Get<EnergyBar>("EnergyBar1").ValueF);
		Assert.Equal(0.25f, Game.Get<EnergyBar>("EnergyBar3").ValueF);

		// The click at (115, 720) sets only bar 2, to 0.75, and leaves bar 1 at 0.25.
		Game.Do("click 115 720");
		Assert.Equal(0.75f, Game.Get<EnergyBar>("EnergyBar2").ValueF, 4);
		Assert.Equal(0.25f, Game.Get<EnergyBar>("EnergyBar1").ValueF);

		Transform circler = Game.Obj("Circler").transform;
		Vector3 before = circler.position;
		Game.Do("wait 0.5");
		Assert.True(circler.position != before);
		Assert.Equal(3f, circler.position.magnitude(), 3);
	}

	[Fact]
	public void InventoryEquipsKnownIdsAndSlotsSwapItems()
	{
		Game.Load("Examples");
		var equipment = Game.Get<InvEquipment>("Character");
		Assert.Equal("Sword", equipment.GetItem(InvBaseItem.Slot.Weapon).baseItem.name);
		Assert.Equal("Armor", equipment.GetItem(InvBaseItem.Slot.Body).baseItem.name);
		// The unknown ID 99 warns once, and no EquipItems component is left on Character.
		Assert.Equal(1, Game.Count("warning: Can't resolve the item ID of 99"));
		Assert.Null(Game.Get<EquipItems>("Character"));

		InvGameItem sword = equipment.GetItem(InvBaseItem.Slot.Weapon);
		// Clicking a slot picks up its item, and clicking an empty slot drops the item there.
		Game.Do("send WeaponSlot OnClick", "send StorageSlot0 OnClick");
		Assert.Null(equipment.GetItem(InvBaseItem.Slot.Weapon));
		Assert.Same(sword, Game.Get<UIItemStorage>("Storage").GetItem(0));
		// The body slot refuses the sword: it stays dragged and Armor stays equipped until the
		// weapon slot takes the sword back.
		Game.Do("send StorageSlot0 OnClick", "send BodySlot OnClick");
		Assert.Same(sword, UIItemSlot.draggedItem);
		Assert.Equal("Armor", equipment.GetItem(InvBaseItem.Slot.Body).baseItem.name);
		Game.Do("send WeaponSlot OnClick");
		Assert.Same(sword, equipment.GetItem(InvBaseItem.Slot.Weapon));

		equipment.Replace(InvBaseItem.Slot.Weapon, null);
		equipment.Replace(InvBaseItem.Slot.Body, null);
		// With both slots cleared, the random button equips an item whose level lies within its
		// base item's range.
		Game.Do("send RandomItemButton OnClick");
		InvGameItem item = System.Array.Find(equipment.equippedItems, i => i != null);
		Assert.InRange(item.itemLevel, item.baseItem.minItemLevel, item.baseItem.maxItemLevel);
	}
}
