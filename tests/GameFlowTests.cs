/*
 * Plays the bus game through its own commands. Each test resets the engine and loads a scene with
 * Game.Load. It then drives play with Game.Do clicks, sent messages, moves, field sets and waits.
 * Finally it checks objects, static flags, PlayerPrefs and log lines. Load's setup runs after the
 * static reset and before the scene loads, so a test can plant saved progress there.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The level's course: bus menu, level selection, boarding, drop-off, completion.
public class GameFlowTests
{
	[Fact]
	public void BusMenuWrapsBothWaysAndSelectStartsLevelSelection()
	{
		Game.Load("Mainscene");
		// The counter runs from 1 to 3: two Nexts reach 3, a third wraps to 1, and Previous from 1
		// wraps back to 3.
		Game.Do(Game.Next, Game.Next);
		Assert.Equal(3, SelectionBus.Instance.BusCounter);
		Game.Do(Game.Next);
		Assert.Equal(1, SelectionBus.Instance.BusCounter);
		Game.Do(Game.Previous);
		Assert.Equal(3, SelectionBus.Instance.BusCounter);

		// Bus 3 is BusRed; after 0.5 s the level panel is checked only as fading in, with alpha
		// above 0.
		Game.Do(Game.Select, "wait 0.5");
		Assert.Equal("BusRed", Game.Get<RCCCarCamera>("RCCCamera").playerCar.name);
		Assert.False(Game.Obj("SelectionBus").activeSelf);
		Assert.False(Game.Obj("MainMenuAd").activeSelf);
		Assert.Equal(3, HelperClass.BusCounter);
		Assert.True(Game.Alpha("LevelSelectionPanel") > 0);
		Assert.False(Game.Obj("Gas").activeSelf);
	}

	[Fact]
	public void LevelOneIsAlwaysOpenAndBlinksItsRoute()
	{
		Game.Load("Mainscene");
		// Level 2 is still locked, so lvl2bool stays false.
		Game.Do(Game.Select, "send LevelSelection Mlvl2");
		Assert.False(Levelselection.lvl2bool);
		Assert.True(Game.Obj("busstopcol (1)").activeSelf);

		// Level 1 shows its own stop and the minimap and gives control to the white bus, which is
		// bus 1; its timer starts at 150 s.
		Game.Do("send LevelSelection Mlvl1");
		Assert.True(Game.Obj("busstopcol").activeSelf);
		Assert.False(Game.Obj("busstopcol (1)").activeSelf);
		Assert.True(Game.Obj("MiniMapCamera").activeSelf);
		Assert.Equal(1f, Game.Get<Image>("KMH").color.a);
		Assert.True(Game.Get<RCCCarControllerV2>("BusWhite").canControl);
		Assert.False(Game.Get<RCCCarControllerV2>("Bus").canControl);
		Assert.Equal(150f, textshow.time);
		// levelselection is set by 0.4 s and cleared again by 0.6 s.
		Game.Do("wait 0.4");
		Assert.True(General.levelselection);
		Game.Do("wait 0.2");
		Assert.False(General.levelselection);

		// Sixty 0.04 s steps cover 2.4 s and must catch Marker2 both shown and hidden.
		var shown = Enumerable.Range(0, 60).Select(i => { Game.Do("wait 0.04"); return Game.Obj("Marker2").activeSelf; }).ToList();
		Assert.Contains(true, shown);
		Assert.Contains(false, shown);
		Assert.True(Game.Obj("Turn1R").activeSelf);
	}

	[Fact]
	public void SlowBusBoardsThreePassengersAtThePickupStop()
	{
		Game.Load("Mainscene");
		Game.Choose("Mlvl1");
		var bus = Game.Get<RCCCarControllerV2>("BusWhite");
		var person = Game.Obj("BusStop person0").transform;
		Vector3 start = person.position;
		// While moving at speed 10 over the stop, the bus starts no boarding.
		Game.Do("set BusWhite RCCCarControllerV2 speed 10", "move BusWhite 0 0 0", "wait 1");
		Assert.True(person.position == start);
		Assert.False(Game.Get<Animator>("BusStop person0").GetBool("walk"));

		Game.Do("set BusWhite RCCCarControllerV2 speed 0", "wait 1.5");
		Assert.False(person.gameObject.activeSelf);
		Assert.False(bus.canControl);
		Assert.False(Game.Obj("Gas").activeSelf);

		// 1.5 + 4 s after stopping, three passengers have boarded for 30 fare, 10 each, and
		// control and gas are back.
		Game.Do("wait 4");
		Assert.Equal(3, General.passengers);
		Assert.Equal(30, General.Fair);
		Assert.True(bus.canControl);
		Assert.True(Game.Obj("Gas").activeSelf);
		Assert.True(Game.Get<General>("BusStop").picked);
		Assert.True(Game.Obj("busstopcol").activeSelf);
	}

	[Theory]
	[InlineData("4 0 104")]	// the second leaver is hidden first
	[InlineData("0.5 0 100")]	// the first leaver is hidden first
	public void PassengersLeaveAtTheLevelsStop(string reach)
	{
		Game.Board();
		// With either reach, 0.07 s after arrival Flare1 is a clone of person0 at the leaving
		// point, at unit scale.
		Game.Do("move busstopcol reach " + reach, "move BusWhite 0 0 100", "wait 0.07");
		var stop = Game.Get<General>("busstopcol");
		Transform leaver = stop.Flare1;
		Assert.Equal("busstopcol person0(Clone)", leaver.name);
		Assert.True((leaver.position - Game.Obj("BusWhiteLeavingPoint").transform.position).magnitude() < 0.1f);
		Assert.True(leaver.localScale == new Vector3(1, 1, 1));

		// 3 s later both leavers are hidden and 3 passengers have become 1.
		Game.Do("wait 3");
		Assert.False(leaver.gameObject.activeSelf);
		Assert.False(stop.Flare11.gameObject.activeSelf);
		Assert.Equal(1, General.passengers);
		Assert.False(stop.people.activeSelf);
		Assert.True(stop.picked);
	}

	[Theory]
	[InlineData("Mlvl5", 500, 5, 2)]	// station6 halves
	[InlineData("Mlvl6", 600, 3, 0)]	// station7 clears on leave
	public void DropOffCountFollowsTheStopsRule(string level, int z, int before, int after)
	{
		Game.Load("Mainscene", () => { PlayerPrefs.SetInt("lvl5", 1); PlayerPrefs.SetInt("lvl6", 1); });
		Game.Choose(level);
		// Halving 5 gives 2 because the fraction is dropped; the level 6 stop takes 3 down to 0.
		General.passengers = before;
		Game.Do("move BusWhite 0 0 " + z, "wait 3");
		Assert.Equal(after, General.passengers);
	}

	[Fact]
	public void CompletedLevelUnlocksTheNextAndFreezes()
	{
		Game.Board();
		// Finishing level 1 freezes time at scale 0, saves level 2 as unlocked and logs exactly
		// one ad line.
		Game.Do("move BusWhite 0 0 100", "wait 5");
		Assert.Equal(1f, Game.Alpha("LevelCompletePanel"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(1, PlayerPrefs.GetInt("lvl2"));
		Assert.False(Game.Obj("Lvl2Lock").activeSelf);
		Assert.False(Game.Obj("HUD").activeSelf);
		Assert.Equal(1, Game.Count("ad: StartApp shown"));

		// Next loads level 2's state: its flags and a 170 s timer.
		Game.Do("send LevelComplete Next", "wait 0.04");
		Assert.True(Levelselection.lvl2bool);
		Assert.True(HelperClass.loaded2);
		Assert.Equal(170f, textshow.time);
		Assert.True(Game.Obj("Gas").activeSelf);

		Game.Do("send LevelComplete restart");
		Assert.Equal(0f, Game.Alpha("LevelCompletePanel"));
		Game.Do("send LevelComplete quit");
		Assert.True(Host.quit);
	}

	[Fact]
	public void NextAfterCompletionUnfreezesTheReloadedGame()
	{
		Game.Board();
		Game.Do("move BusWhite 0 0 100", "wait 5", "send LevelComplete Next", "wait 0.04");
		Assert.Equal(1f, Time.timeScale);
		Game.Choose("Mlvl2");
		Assert.False(General.levelselection);
		Assert.True(Game.Obj("busstopcol (1)").activeSelf);
	}

	[Fact]
	public void RestoreOnReloadKeepsTheLastUnlockedLevel()
	{
		// The flags and the lvl2 pref act as saved progress, so the scene restores level 2, not 3.
		Game.Load("Mainscene", () =>
		{
			PlayerPrefs.SetInt("lvl2", 1);
			HelperClass.showGUI = HelperClass.lvl1 = HelperClass.lvl2 = true;
		});
		Assert.True(Levelselection.lvl2bool);
		Assert.False(Levelselection.lvl3bool);
		Assert.True(HelperClass.loaded2);
		Assert.Equal(170f, textshow.time);
		Assert.True(Game.Obj("MiniMapCamera").activeSelf);
	}

	[Fact]
	public void HudGivesControlToTheChosenBusOnlyAndKeepsTimeOff()
	{
		Game.Load("Mainscene");
		// One Next selects bus 2, named Bus; only that bus gets control and its cockpit.
		Game.Do(Game.Next);
		Game.Choose("Mlvl1");
		Assert.True(Game.Get<RCCCarControllerV2>("Bus").canControl);
		Assert.False(Game.Get<RCCCarControllerV2>("BusWhite").canControl);
		Assert.False(Game.Get<RCCCarControllerV2>("BusRed").canControl);
		Assert.False(Game.Obj("BusWhiteCockpit").activeSelf);
		Assert.True(Game.Obj("BusCockpit").activeSelf);
		Assert.True(Game.Obj("FuelText").activeSelf);
		Assert.False(Game.Get<Text>("Time").enabled);

		// Pausing hides the speed gauge and the fuel text and removes control.
		Game.Do("send NguiTween pause");
		Assert.Equal(0f, Game.Get<Image>("KMH").color.a);
		Assert.False(Game.Obj("FuelText").activeSelf);
		Assert.False(Game.Get<RCCCarControllerV2>("Bus").canControl);
	}
}

/// <summary>
/// The stub's Vector3.magnitude is internal, so the tests measure length with this extension method
/// instead.
/// </summary>
static class VectorExtensions
{
	public static float magnitude(this Vector3 v) { return (float)System.Math.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z); }
}
