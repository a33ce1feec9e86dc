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

	// The first boot with 1P's default keys, declining the tutorial: ends on the title.
	public void ToTitle()
	{
		Start();
		Reach(MenuManager.PageEnum.LoadNoFile);
		Press(KeyCode.Space, KeyCode.Z, KeyCode.X, KeyCode.C, KeyCode.V, KeyCode.Q, KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.LeftArrow, KeyCode.RightArrow);
		Reach(MenuManager.PageEnum.KeyConfigFinish1);
		Press(KeyCode.Z);
		Reach(MenuManager.PageEnum.TutorialConfirm);
		Press(KeyCode.DownArrow, KeyCode.Z);
		Reach(MenuManager.PageEnum.SaveSucceed);
		Press(KeyCode.Z);
		Reach(MenuManager.PageEnum.Title);
	}

	public void Dispose()
	{
		Directory.SetCurrentDirectory(AppContext.BaseDirectory);
		Directory.Delete(Home, true);
		Assert.Empty(Engine.Exceptions);
	}
}
