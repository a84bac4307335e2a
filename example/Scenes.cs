// The game's scenes, built in code as Unity would load them: objects, components and inspector values.
using System.Collections.Generic;
using EnergyBarToolkit;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register()
	{
		Host.AddScene("AdHandler", AdHandler);
		Host.AddScene("Loading", Loading);
		Host.AddScene("Mainscene", Mainscene);
		Host.AddScene("Examples", Examples);
	}

	static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
	{
		var go = new GameObject(name) { tag = tag };
		go.transform.position = new Vector3(x, y, z);
		go.transform.parent = parent;
		return go;
	}

	static GameObject Inactive(GameObject go) { go.SetActive(false); return go; }

	static Collider Box(GameObject go, bool isTrigger, float sx, float sy, float sz)
	{
		var col = go.AddComponent<Collider>();
		col.isTrigger = isTrigger;
		col.size = new Vector3(sx, sy, sz);
		return col;
	}

	static UIPanel Panel(string name)
	{
		var go = Obj(name);
		var panel = go.AddComponent<UIPanel>();
		panel.alpha = 0;
		go.AddComponent<TweenAlpha>();
		return panel;
	}

	static GUITexture Button(string name, Transform parent, float x, float y)
	{
		var tex = Obj(name, parent).AddComponent<GUITexture>();
		tex.pixelInset = new Rect(x, y, 200, 100);
		return tex;
	}

	public static void AdHandler()
	{
		Obj("GoToMenu").AddComponent<GoToMenu>();
		Obj("AdButtons").AddComponent<ButtonControllerForAds>();
	}

	public static void Loading()
	{
		var bar = Obj("LoadingBar");
		bar.AddComponent<Image>().fillAmount = 0;
		bar.AddComponent<LoadingScript>();
	}

	public static void Mainscene()
	{
		var camera = Obj("RCCCamera", tag: "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<RCCCarCamera>();
		camera.AddComponent<AudioListener>();
		var topCams = new GameObject[3];
		for (int i = 0; i < 3; i++)
			Inactive(topCams[i] = Obj("TopCam" + (i + 1), y: 30)).AddComponent<Camera>();

		// Buses: BusWhite, Bus, BusRed, found by tag in this order.
		var buses = new GameObject[3];
		string[] busNames = { "BusWhite", "Bus", "BusRed" };
		for (int i = 0; i < 3; i++)
		{
			buses[i] = Obj(busNames[i], x: 10 * i, z: -50, tag: "Player");
			buses[i].AddComponent<RCCCarControllerV2>();
			Box(buses[i], false, 2, 2, 4);
			Obj(busNames[i] + "Cockpit", buses[i].transform, 10 * i, 1, -50);
		}
		Obj("BusWhiteLeavingPoint", buses[0].transform, 1.5f, 0, -50, "buswhite leaving point");
		Obj("BusLeavingPoint", buses[1].transform, 11.5f, 0, -50, "bus leaving point");
		var redLeavingPoint = Obj("BusRedLeavingPoint", buses[2].transform, 21.5f, 0, -50);
		var tyre = Obj("BusWhiteTyre", buses[0].transform, 1, 0, -48);
		Obj("BusWhiteTyreCap", tyre.transform, 1.2f, 0, -48).AddComponent<TyreRotation>().Tyre = tyre;

		// Driving HUD.
		var hud = Obj("HUD").transform;
		var h = new Dictionary<string, GameObject>();
		foreach (string name in new[] { "Gas", "Brake", "HandBrake", "Right", "Left", "GasLeft", "Passengers", "Cash", "Rpm", "Meter", "Meter1", "TimeText", "Image", "Image1", "Image2", "EnergyBar" })
			h[name] = Obj(name, hud);
		var pause = Obj("PauseButton");
		pause.AddComponent<UITexture>();
		var map = Obj("MiniMap");
		var canvas = Obj("RCCCanvas").transform;
		var gauges = new Dictionary<string, GameObject>();
		foreach (string name in new[] { "KMH", "RPM", "Fuel" })
			(gauges[name] = Obj(name, canvas)).AddComponent<Image>();
		Obj("FuelText", gauges["Fuel"].transform).AddComponent<Text>();
		Obj("Time", canvas).AddComponent<Text>();

		var selectionPanel = Panel("LevelSelectionPanel");
		var completePanel = Panel("LevelCompletePanel");
		var locks = new GameObject[6];
		for (int i = 0; i < 6; i++) locks[i] = Obj("Lvl" + (i + 1) + "Lock", completePanel.transform);

		// Stops: the pickup stop, then drop-off stop k for level k.
		var stops = new General[7];
		for (int k = 0; k < 7; k++)
		{
			float sz = 100 * k;
			var stop = Obj(k == 0 ? "BusStop" : k == 1 ? "busstopcol" : "busstopcol (" + (k - 1) + ")", z: sz);
			Box(stop, true, 6, 2, 6);
			stop.AddComponent<MeshRenderer>();
			var g = stops[k] = stop.AddComponent<General>();
			typeof(General).GetField("station" + (k + 1)).SetValue(g, true);
			g.persons = new Transform[3];
			for (int i = 0; i < 3; i++)
			{
				var person = Obj(stop.name + " person" + i, stop.transform, -2, 0, sz + 2 + i);
				person.AddComponent<Animator>();
				person.transform.localScale = new Vector3(2, 2, 2);
				g.persons[i] = person.transform;
			}
			g.obj = new Transform[3];
			g.people = Obj(stop.name + " people", stop.transform, -3, 0, sz);
			g.objreaching = Obj(stop.name + " reach", stop.transform, 4, 0, sz + 4);
			g.leavingpeople = redLeavingPoint;
			g.gas = h["Gas"];
			g.brake = h["Brake"];
		}
		stops[0].people.SetActive(false);
		stops[0].gameObject.AddComponent<stationchk>();

		// Level completion, with the level selection under it.
		var complete = Obj("LevelComplete").AddComponent<levelcomplete>();
		complete.station1 = stops[0].gameObject; complete.station2 = stops[1].gameObject; complete.station3 = stops[2].gameObject;
		complete.station4 = stops[3].gameObject; complete.station5 = stops[4].gameObject; complete.station6 = stops[5].gameObject;
		complete.station7 = stops[6].gameObject;
		complete.levelcompleted = completePanel;
		complete.Lvl1 = locks[0]; complete.Lvl2 = locks[1]; complete.Lvl3 = locks[2];
		complete.Lvl4 = locks[3]; complete.Lvl5 = locks[4]; complete.Lvl6 = locks[5];
		complete.all = hud.gameObject;

		var minimap = Inactive(Obj("MiniMapCamera", y: 50)).AddComponent<UIViewport>();
		minimap.topLeft = Obj("MapTopLeft", x: -2, y: 1).transform;
		minimap.bottomRight = Obj("MapBottomRight", x: 2, y: -1).transform;

		var select = Obj("LevelSelection", complete.transform).AddComponent<Levelselection>();
		select.levelselectionpanel = selectionPanel;
		select.minicam = minimap.GetComponent<Camera>();
		select.Station1 = stops[1].gameObject; select.Station2 = stops[2].gameObject; select.Station3 = stops[3].gameObject;
		select.Station4 = stops[4].gameObject; select.Station5 = stops[5].gameObject; select.Station6 = stops[6].gameObject;
		select.gas = h["Gas"]; select.brake = h["Brake"]; select.gasleft = h["GasLeft"]; select.passengercount = h["Passengers"];
		select.cashcount = h["Cash"]; select.rpm = h["Rpm"]; select.meter = h["Meter"]; select.time = h["TimeText"];
		var markers = new GameObject[7];
		for (int i = 0; i < 7; i++) (markers[i] = Obj("Marker" + (i + 1), z: 100 * i + 5)).AddComponent<MeshRenderer>();
		select.stion1 = markers[0]; select.stion2 = markers[1]; select.stion3 = markers[2]; select.stion4 = markers[3];
		select.stion5 = markers[4]; select.stion6 = markers[5]; select.stion7 = markers[6];
		select.turn1R = Obj("Turn1R"); select.turn1RL = Obj("Turn1RL"); select.turn2L = Obj("Turn2L"); select.turn2LL = Obj("Turn2LL");
		select.turn3R = Obj("Turn3R"); select.turn3RL = Obj("Turn3RL"); select.turn4L = Obj("Turn4L"); select.turn5L = Obj("Turn5L");
		select.levelcomplete = complete.gameObject;

		// The bus choice menu and its ad buttons; screen rects are in GUI space (from the top-left).
		var mainMenuAd = Obj("MainMenuAd").transform;
		Button("ArmyTruckAd", mainMenuAd, 200, 650).gameObject.AddComponent<AdButton>().ArmyTruckAd = true;
		Button("SuzukiAd", mainMenuAd, 450, 650).gameObject.AddComponent<AdButton>().SuzukiAd = true;
		Button("CargoHillAd", mainMenuAd, 700, 650).gameObject.AddComponent<AdButton>().CargoHillAd = true;
		Button("RollerCoasterAd", mainMenuAd, 950, 650).gameObject.AddComponent<AdButton>().RollerCoasterAd = true;
		var music = Obj("GameMusic");
		var menu = Obj("SelectionBus", y: 5, z: -60).AddComponent<SelectionBus>();
		menu.MapObj = map; menu.KMH = gauges["KMH"]; menu.RPM = gauges["RPM"]; menu.Fuel = gauges["Fuel"];
		menu.next = new GUIStyle(); menu.previous = new GUIStyle(); menu.select = new GUIStyle();
		menu.nextR = new Rect(1100, 350, 150, 100);
		menu.previousR = new Rect(30, 350, 150, 100);
		menu.selectR = new Rect(540, 650, 200, 100);
		menu.bus01Point = Obj("Bus1Point", x: 0, y: 5, z: -60).transform;
		menu.bus02Point = Obj("Bus2Point", x: 10, y: 5, z: -60).transform;
		menu.bus03Point = Obj("Bus3Point", x: 20, y: 5, z: -60).transform;
		menu.busCam = camera;
		menu.minimap = map;
		menu.MainMenuAd = mainMenuAd.gameObject;
		menu.Bus1 = buses[0]; menu.Bus2 = buses[1]; menu.Bus3 = buses[2];
		menu.GameMusic = music;
		menu.RCCCanvasObj = canvas.gameObject;
		menu.pause = pause;

		var fading = Panel("Fading");
		var tween = Obj("NguiTween").AddComponent<Nguitween>();
		tween.gameoverpanel = Panel("GameOverPanel");
		tween.pausePanel = Panel("PausePanel");
		tween.fading = fading;
		tween.pauseimage = Panel("PauseImage");
		tween.buswhite = buses[0]; tween.bus = buses[1]; tween.redbus = buses[2];
		tween.image = h["Image"]; tween.image1 = h["Image1"]; tween.image2 = h["Image2"];
		tween.meter = h["Meter"]; tween.meter1 = h["Meter1"]; tween.gas = h["Gas"]; tween.brake = h["Brake"];
		tween.main = camera;
		tween.levelselection = select.gameObject;

		var text = Obj("TextShow").AddComponent<textshow>();
		text.textgas = h["GasLeft"]; text.timetext = h["TimeText"]; text.passengertext = h["Passengers"]; text.fairtext = h["Cash"];
		text.bus = buses[0]; text.energybar = h["EnergyBar"]; text.gas = h["Gas"]; text.brake = h["Brake"];
		text.hbrake = h["HandBrake"]; text.right = h["Right"]; text.left = h["Left"]; text.pause = pause;
		text.image = h["Image"]; text.image1 = h["Image1"]; text.image2 = h["Image2"]; text.meter = h["Meter"]; text.meter1 = h["Meter1"];

		// The quit panel, opened with Escape.
		var quitPanel = Obj("QuitPanel");
		Button("Yes", quitPanel.transform, 440, 300).gameObject.AddComponent<YesOrNoButton>().YesButton = true;
		Button("No", quitPanel.transform, 690, 300).gameObject.AddComponent<YesOrNoButton>().NoButton = true;
		Obj("QuitEnable").AddComponent<QuitEnable>().QuitPanel = quitPanel;

		// Triggers away from the stops and buses.
		var end = Obj("GameEnd", x: 100).AddComponent<gameend>();
		Box(end.gameObject, true, 10, 2, 10);
		end.bus = buses[1]; end.buswhite = buses[0]; end.fading = fading.gameObject;
		Box(Obj("Ending", x: 200).AddComponent<ending>().gameObject, true, 10, 2, 10);

		var lights = Obj("TurnLights").AddComponent<turnlights>();
		var light = new GameObject[8];
		for (int i = 0; i < 8; i++) (light[i] = Obj("TurnLight" + (i + 1), lights.transform)).AddComponent<Light>();
		lights.t1 = light[0]; lights.t2 = light[1]; lights.t3 = light[2]; lights.t4 = light[3];
		lights.t5 = light[4]; lights.t6 = light[5]; lights.t7 = light[6]; lights.t8 = light[7];

		var road = Obj("RoadMarker", x: -100);
		road.AddComponent<MarkerScript>().objectScript.surfaceOpacity = 0.8f;
		var surface = Obj("RoadSurface", road.transform, -100);
		surface.AddComponent<MeshRenderer>();
		surface.AddComponent<SurfaceScript>();
		Obj("Terrain", y: -1).AddComponent<EasyRoads3DTerrainID>().terrainid = "terrain1";

		Obj("SoundEffects").AddComponent<SoundEffectsHelper>().HornSound = (AudioClip)Resources.Load("horn", typeof(AudioClip));
		var buttons = Obj("ButtonController").AddComponent<ButtonController>();
		buttons.RCCCameraObj = camera;
		buttons.TopCam1 = topCams[0]; buttons.TopCam2 = topCams[1]; buttons.TopCam3 = topCams[2];
		buttons.Bus1 = buses[0]; buttons.Bus2 = buses[1]; buttons.Bus3 = buses[2];
		Obj("Helper").AddComponent<HelperClass>();
	}

	public static void Examples()
	{
		Obj("Circler").AddComponent<GoCircles>();

		var bars = new MultiBarSliders.Bar[3];
		for (int i = 0; i < 3; i++)
			bars[i] = new MultiBarSliders.Bar { bar = Obj("EnergyBar" + (i + 1)).AddComponent<EnergyBar>(), label = "Bar " + (i + 1) };
		var slider = Obj("Slider");
		slider.AddComponent<Slider>();
		slider.AddComponent<EnergyBarUGUISlider>();
		Obj("BarSliders").AddComponent<MultiBarSliders>().bars = bars;

		var db = Obj("ItemDatabase").AddComponent<InvDatabase>();
		db.items.Add(new InvBaseItem { id = 1, name = "Sword", slot = InvBaseItem.Slot.Weapon, minItemLevel = 1, maxItemLevel = 10 });
		db.items.Add(new InvBaseItem { id = 2, name = "Shield", slot = InvBaseItem.Slot.Shield, minItemLevel = 1, maxItemLevel = 10 });
		db.items.Add(new InvBaseItem { id = 3, name = "Armor", slot = InvBaseItem.Slot.Body, minItemLevel = 5, maxItemLevel = 20 });
		db.items.Add(new InvBaseItem { id = 4, name = "Helmet", slot = InvBaseItem.Slot.Head, minItemLevel = 5, maxItemLevel = 20 });

		var character = Obj("Character");
		var equipment = character.AddComponent<InvEquipment>();
		character.AddComponent<EquipItems>().itemIDs = new[] { 1, 3, 99 };
		Obj("RandomItemButton").AddComponent<EquipRandomItem>().equipment = equipment;

		foreach (InvBaseItem.Slot slot in new[] { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Shield, InvBaseItem.Slot.Body, InvBaseItem.Slot.Head })
		{
			var equipmentSlot = Obj(slot + "Slot").AddComponent<UIEquipmentSlot>();
			equipmentSlot.equipment = equipment;
			equipmentSlot.slot = slot;
		}
		var storage = Obj("Storage").AddComponent<UIItemStorage>();
		for (int i = 0; i < 4; i++)
		{
			var slot = Obj("StorageSlot" + i).AddComponent<UIStorageSlot>();
			slot.storage = storage;
			slot.slot = i;
		}
	}
}
