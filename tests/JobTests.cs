/*
 * Drives the example player through whole games and checks the scene that the scripts leave
 * behind. Each test starts with Player.Begin, which clears every root and kept object and loads
 * the menu, so no test inherits another's scene. Player.Click fires a click without running a
 * frame, so the scene can be read before Update and any level load. Player.Frame clicks, runs
 * Update, then loads the level asked for. Output catches what Click and Application.OpenURL print.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so the tests never share the scene at the same time.
public class JobTests
{
	/// <summary>
	/// Vector3 defines no equality, so Assert.Equal compares these with the struct's default
	/// field-by-field Equals.
	/// </summary>
	static readonly Vector3 zero = new Vector3(0, 0, 0), one = new Vector3(1, 1, 1);

	/// <summary>The object at a path from a root, active or not.</summary>
	static Transform At(string path)
	{
		string[] names = path.Split('/');
		// Each step searches only direct children, inactive ones included, and takes the first
		// match; an unknown root makes First throw, and an unknown child leaves found null, so any
		// further step throws.
		Transform found = GameObject.roots.First(root => root.name == names[0]).transform;
		foreach (string name in names.Skip(1)) found = found.FindChild(name);
		return found;
	}

	/// <summary>
	/// Reads activeSelf rather than activeInHierarchy, so an object under an inactive parent still
	/// reads as on.
	/// </summary>
	static bool Active(string path) => At(path).gameObject.activeSelf;

	static string Output(Action action)
	{
		StringWriter output = new StringWriter();
		// Only what action writes lands in this fresh buffer, so earlier output can't leak into
		// the result.
		Console.SetOut(output);
		action();
		return output.ToString();
	}

	static void Play(RuntimePlatform platform = RuntimePlatform.WindowsPlayer)
	{
		Player.Begin(platform);
		// The click asks for level 1 and the same frame loads it, so Play ends in the game.
		Player.Frame("btnPlay");
	}

	static void FinishBadRoom(RuntimePlatform platform = RuntimePlatform.WindowsPlayer)
	{
		Play(platform);
		Player.Frame("btn_BadRoom");
		Player.Frame("btnNext_bad");
	}

	[Fact]
	public void PlayLoadsTheGameAndKeepsOneMainTheme()
	{
		Player.Begin(RuntimePlatform.WindowsPlayer);
		Assert.Single(GameObject.FindGameObjectsWithTag("Main_Music"));
		Player.Click("btnPlay");
		Assert.Equal(0, Player.level);
		// Click alone only asks for the level; the load happens at the end of this frame.
		Player.Frame();
		Assert.Equal(1, Player.level);
		// The menu's own Main_Music sits under the inactive Prefabs, and FindGameObjectsWithTag
		// sees only active objects, so Single counts the live themes.
		Assert.Single(GameObject.FindGameObjectsWithTag("Main_Music"));
		Player.Frame("btn_back");
		Player.Frame("btnPlay");
		Assert.Equal(1, Player.level);
		Assert.Single(GameObject.FindGameObjectsWithTag("Main_Music"));
	}

	[Fact]
	public void RoomButtonBringsItsRoomAndOnlyItsNextButton()
	{
		string[] rooms = { "BadRoom/btnNext_bad", "BathRoom/btnNext_bath", "Kitchen/btnNext_kit", "LivingRoom/btnNext_living" };
		foreach (string chosen in rooms)
		{
			Play();
			string room = chosen.Split('/')[0];
			Player.Frame("btn_" + room);
			// The chosen room comes to the origin; the rooms table places each room 20 units off
			// it.
			Assert.Equal(zero, At("Game/" + room).position);
			Assert.All(At("btn").Cast<Transform>(), button => Assert.False(button.gameObject.activeSelf));
			Assert.Equal(zero, At("btn_back").localScale);
			Player.Frame();
			foreach (string next in rooms)
				Assert.Equal(next == chosen ? one : zero, At("Game/" + next).localScale);
			Assert.Equal(-1, At("Game/" + chosen).localPosition.z);
		}
	}

	[Fact]
	public void FinishedRoomLocksTheFurnitureAndShowsNextRateAndLike()
	{
		FinishBadRoom();
		Assert.False(At("Game/Kitchen/Table/Table1").GetComponent<Collider2D>().enabled);
		Assert.False(Active("Game/BadRoom/icon"));
		Assert.Equal(one, At("btnNext").localScale);
		Assert.False(Active("Game/BadRoom/btnNext_bad"));
		Assert.True(Active("RL/btn_rate") && Active("RL/btn_like"));
		// Click finds no active Lamp with an enabled, non-zero collider, so it prints this instead
		// and the look stays on Lamp1.
		Assert.Contains("nothing to click: Lamp", Output(() => Player.Frame("Lamp")));
		Assert.True(Active("Game/BadRoom/Objects/Lamp/Lamp1"));
	}

	[Fact]
	public void NextReloadsTheGameAndBackLoadsTheMenu()
	{
		FinishBadRoom();
		Player.Click("btnNext");
		Assert.False(Active("RL/btn_rate") || Active("RL/btn_like"));
		Player.Frame();
		Assert.Equal(new Vector3(20, 0, 0), At("Game/BadRoom").position);
		Player.Frame("btn_back");
		Assert.Equal(0, Player.level);
	}

	[Fact]
	public void ReplayLoadsTheMenu()
	{
		Play();
		Player.Frame("btn_replay");
		Assert.Equal(0, Player.level);
	}

	[Fact]
	public void ItemButtonSwitchesItsItemAndItsSiblingsOff()
	{
		Play();
		Player.Frame("Bed2");
		Assert.True(Active("Game/BadRoom/_items/Bed/Bed2"));
		Assert.True(At("button_Audio").GetComponent<AudioSource>().isPlaying);
		Player.Frame("Bed1");
		Assert.True(Active("Game/BadRoom/_items/Bed/Bed1"));
		Assert.False(Active("Game/BadRoom/_items/Bed/Bed2"));
		Player.Frame("Bed1");
		Assert.False(Active("Game/BadRoom/_items/Bed/Bed1"));
	}

	[Fact]
	public void ObjectCyclesThroughItsLooksAndWraps()
	{
		Play();
		Transform lamp = At("Game/BadRoom/Objects/Lamp");
		foreach (int look in new[] { 1, 2, 0 })
		{
			Player.Frame("Lamp");
			// Lamp has three looks, and exactly one is on after each click: index 1, then 2, then
			// back to 0.
			Assert.Equal(new[] { look }, Enumerable.Range(0, lamp.childCount).Where(i => lamp.GetChild(i).gameObject.activeSelf));
		}
		Assert.True(At("button_Audio").GetComponent<AudioSource>().isPlaying);
	}

	[Theory]
	[InlineData(RuntimePlatform.WindowsPlayer, "")]
	[InlineData(RuntimePlatform.Android, "OpenURL https://play.google.com/store/apps/")]
	[InlineData(RuntimePlatform.IPhonePlayer, "OpenURL https://itunes.apple.com/")]
	public void LikeOpensItsPageAndRateOnlyTheDevicesStore(RuntimePlatform platform, string store)
	{
		FinishBadRoom(platform);
		Assert.StartsWith("OpenURL https://www.facebook.com/", Output(() => Player.Frame("btn_like")));
		string opened = Output(() => Player.Frame("btn_rate"));
		Assert.StartsWith(store, opened);
		// On Windows rate prints nothing; on a device it prints exactly one line, so only one
		// store is opened.
		Assert.Equal(store == "" ? 0 : 1, opened.Split('\n', StringSplitOptions.RemoveEmptyEntries).Length);
	}

	[Fact]
	public void RoomButtonPlaysOnlyItsMusicAndBackOnlyTheMainTheme()
	{
		Play();
		string[] tags = { "BadRoom_Music", "BathRoom_Music", "Kitchen_Music", "LivingRoom_Music", "Main_Music" };
		AudioSource[] music = null;
		Action playAll = () =>
		{
			music = tags.Select(tag => GameObject.FindWithTag(tag).GetComponent<AudioSource>()).ToArray();
			foreach (AudioSource source in music) source.Play();
		};
		playAll();
		// Click without a frame reads the music before the menu level replaces the game.
		Player.Click("btn_back");
		Assert.Equal(new[] { false, false, false, false, true }, music.Select(source => source.isPlaying));
		Player.Frame();
		Player.Frame("btnPlay");
		// The reload builds new game objects, so the sources are looked up again.
		playAll();
		Player.Frame("btn_LivingRoom");
		Assert.Equal(new[] { false, false, false, true, false }, music.Select(source => source.isPlaying));
	}

	[Fact]
	public void ParticlesTakeTheScriptsSortingLayerAndOrder()
	{
		Play();
		Renderer renderer = At("Particles").GetComponent<Renderer>();
		Assert.Equal("Front", renderer.sortingLayerName);
		Assert.Equal(5, renderer.sortingOrder);
	}

	[Fact]
	public void PressedButtonShrinksAndGrowsBackOverAFifthOfASecond()
	{
		Play();
		Player.Click("Bed1");
		Transform button = At("Game/BadRoom/Bed/Bed1");
		// Click runs no Update, so the scale is still the one ScaleFrom set.
		Assert.Equal(new Vector3(0.5f, 0.5f, 0), button.localScale);
		Player.Frame();
		Player.Frame();
		// Time.deltaTime is 0.05, so two frames are 0.1 of a 0.2 second tween: Lerp from (0.5,
		// 0.5, 0) to (1, 1, 1) at t = 0.5 gives (0.75, 0.75, 0.5).
		Assert.Equal(new Vector3(0.75f, 0.75f, 0.5f), button.localScale);
		Player.Frame();
		Player.Frame();
		// After four frames elapsed reaches 0.2, so t = 1.
		Assert.Equal(one, button.localScale);
		// Two presses in a row must still settle at full size rather than at a scale caught
		// mid-tween.
		Player.Frame("Bed1");
		Player.Frame("Bed1");
		for (int i = 0; i < 4; i++) Player.Frame();
		Assert.Equal(one, button.localScale);
	}
}
