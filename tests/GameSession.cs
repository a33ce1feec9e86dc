// Runs the game as the start does (the same scenes and prefabs), one frame at a time, in a temporary
// working directory of its own and from a fresh set of static settings. A test fails when a frame
// logged a script exception.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

sealed class GameSession : IDisposable
{
	static bool registered;

	// GameSettings as the game first had it, taken before any test changed it.
	static readonly Dictionary<FieldInfo, object> InitialSettings = typeof(GameSettings)
		.GetFields(BindingFlags.Static | BindingFlags.Public)
		.ToDictionary(field => field, field => field.GetValue(null) is Array array ? array.Clone() : field.GetValue(null));
	public readonly string Home;

	public GameSession()
	{
		Home = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Home);
		Directory.SetCurrentDirectory(Home);
		foreach (KeyValuePair<FieldInfo, object> setting in InitialSettings)
		{
			setting.Key.SetValue(null, setting.Value is Array array ? array.Clone() : setting.Value);
		}
		Engine.Exceptions.Clear();
		UnityEngine.Screen.SetResolution(1280, 720, false);
		Application.OpenURL(null);
		if (!registered) Scenes.Register();
		registered = true;
	}

	public MenuManager Menu => GameObject.Find("MenuManager")?.GetComponent<MenuManager>();

	public BattleManager Battle => GameObject.Find("BattleManager")?.GetComponent<BattleManager>();

	public string Screen => string.Join("\n", Program.VisibleTexts());

	public void Start()
	{
		Engine.LoadScene("Menu_0");
	}

	public void Frame(params KeyCode[] keys)
	{
		Engine.Frame(keys);
	}

	public void Until(Func<bool> done, int limit = 20000)
	{
		for (int frame = 0; !done(); frame++)
		{
			if (frame == limit) throw new TimeoutException("Not reached in " + limit + " frames");
			Frame();
		}
	}

	// Waits until the menu shows the page and has settled on it.
	public void Reach(MenuManager.PageEnum page)
	{
		Until(() => Menu != null && Menu.Page == page && Menu.PageChange == 16);
	}

	// Presses each key once the menu page and its character entries have settled.
	public void Press(params KeyCode[] keys)
	{
		foreach (KeyCode key in keys)
		{
			Until(() => Menu.PageChange == 16 && Menu.Entry0pChange == 16 && Menu.Entry1pChange == 16);
			Frame(key);
		}
	}

	// The first boot with 1P's default keys, up to the tutorial offer.
	public void ToTutorialOffer()
	{
		Start();
		Reach(MenuManager.PageEnum.LoadNoFile);
		Press(KeyCode.Space, KeyCode.Z, KeyCode.X, KeyCode.C, KeyCode.V, KeyCode.Q, KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.LeftArrow, KeyCode.RightArrow);
		Reach(MenuManager.PageEnum.KeyConfigFinish1);
		Press(KeyCode.Z);
		Reach(MenuManager.PageEnum.TutorialConfirm);
	}

	// The first boot, declining the tutorial: ends on the title.
	public void ToTitle()
	{
		ToTutorialOffer();
		Press(KeyCode.DownArrow, KeyCode.Z);
		Reach(MenuManager.PageEnum.SaveSucceed);
		Press(KeyCode.Z);
		Reach(MenuManager.PageEnum.Title);
	}

	// From the title to the menu of a full build; the trial check stays in force for the start.
	public void ToFullMenu()
	{
		ToTitle();
		Press(KeyCode.Z);
		Reach(MenuManager.PageEnum.Index);
		GameSettings.BuildType = GameSettings.BuildTypeEnum.None;
	}

	// Plays the bout to its end. Each human side presses move 1 on every note of its own bars that
	// `hits` allows (all by default), on the note's own unit: 0 for a beat's first slot, 8 for its
	// second. Other keys go in through `press`, read from the state the next frame's judging uses.
	public void PlayBout(Func<BattleManager, KeyCode[]> press = null, Func<int, bool> hits = null)
	{
		Until(() => Battle != null && Battle.LogNote != null);
		for (BattleManager battle = Battle; battle != null && battle.AfterEnd < 152; battle = Battle)
		{
			List<KeyCode> keys = new List<KeyCode>(press?.Invoke(battle) ?? new KeyCode[0]);
			int side = battle.Bar % 2;
			int player = (int)GameSettings.Operator[side];
			if (battle.Page == BattleManager.PageEnum.Play && battle.PageChange == 16 && player <= 1 && !GameSettings.IsReplay
				&& battle.Bar >= battle.BarBtl && battle.Bar < battle.BarEnd && battle.Unit % 8 == 0 && (hits == null || hits(battle.Bar))
				&& battle.LogNote[battle.Level[side], battle.Bar * 16 + battle.Beat * 2 + battle.Unit / 8] == 1)
			{
				keys.Add((KeyCode)GameSettings.KeyConfig[player, 0]);
			}
			Frame(keys.ToArray());
		}
	}

	// From the title to a free bout: the operator pair at row `operators` (1P VS 2P, 1P VS AI, AI VS 1P,
	// AI VS AI), 1P's character left of the random slot (3) and 2P's right of it (4), the track at cursor
	// `track`, then the presses given on the rules page before it starts the bout.
	public void StartFreeFight(int operators, int track = 0, params KeyCode[] rules)
	{
		Press(KeyCode.Z);
		Reach(MenuManager.PageEnum.Index);
		Press(KeyCode.DownArrow, KeyCode.Z);
		Reach(MenuManager.PageEnum.FreeOperatorSelect);
		for (int row = 0; row < operators; row++) Press(KeyCode.DownArrow);
		Press(KeyCode.Z);
		Until(() => Menu.PageChange == 16);
		if (operators == 0) Press(KeyCode.LeftArrow, KeyCode.Z, (KeyCode)GameSettings.KeyConfig[1, 8], (KeyCode)GameSettings.KeyConfig[1, 0]);
		else Press(KeyCode.LeftArrow, KeyCode.Z, KeyCode.RightArrow, KeyCode.Z);
		Reach(MenuManager.PageEnum.FreeTrackSelect);
		for (int cursor = 0; cursor < track; cursor++) Press(KeyCode.RightArrow);
		Press(KeyCode.Z);
		Reach(MenuManager.PageEnum.FreeFinal);
		Press(rules);
		while (Menu.Item0p != 0) Press(KeyCode.UpArrow);
		Press(KeyCode.Z);
		Until(() => Battle != null && Battle.LogNote != null);
	}

	// After the bout: a configured key, then the menu saves.
	public void LeaveBout()
	{
		Frame(KeyCode.Z);
		Reach(MenuManager.PageEnum.SaveSucceed);
	}

	// After a free or league bout: leaves it, and past the save to the replay offer.
	public void ToReplayOffer()
	{
		LeaveBout();
		Press(KeyCode.Z);
		Reach(MenuManager.PageEnum.ReplayConfirm);
	}

	public void Dispose()
	{
		Directory.SetCurrentDirectory(AppContext.BaseDirectory);
		Directory.Delete(Home, true);
		Assert.Empty(Engine.Exceptions);
	}
}
