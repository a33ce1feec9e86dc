// The game's scenes and prefabs, built in code in place of the Unity scene and prefab files: each
// manager, then one object per role of MenuObject or BattleObject, and the ten track prefabs. The start
// and the tests register them the same way.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds every scene and prefab through Engine's name-keyed registries. Register has to run before
/// Engine.LoadScene, because LoadScene throws ArgumentException for a scene name it has no builder
/// for.
/// </summary>
public static class Scenes
{
	// Each pair is a role's Id and how many objects it has (IdIcon 0, 1, ...).
	static readonly int[,] MenuRoles = {
		{ 10, 1 }, { 11, 1 }, { 20, 1 }, { 30, 1 }, { 40, 1 }, { 50, 1 }, { 60, 1 }, { 61, 1 }, { 70, 1 }, { 80, 1 }, { 81, 1 },
		{ 200, 1 }, { 201, 1 }, { 202, 1 }, { 203, 1 }, { 204, 1 }, { 205, 1 }, { 206, 1 }, { 207, 1 },
		{ 210, 1 }, { 211, 1 }, { 212, 8 }, { 220, 1 }, { 221, 1 }, { 250, 1 }, { 260, 1 },
		{ 301, 1 }, { 302, 1 }, { 303, 1 }, { 304, 1 }, { 310, 7 }, { 311, 7 }, { 312, 7 },
		{ 320, 1 }, { 321, 1 }, { 322, 1 }, { 323, 1 }, { 324, 1 }, { 325, 1 }, { 326, 1 }, { 327, 1 },
		{ 400, 1 }, { 401, 1 }, { 402, 1 }, { 410, 1 }, { 420, 1 }, { 430, 1 }, { 440, 1 }, { 450, 1 },
		{ 1000, 1 }, { 1001, 1 }, { 1002, 1 }, { 1010, 1 }, { 1011, 1 }, { 1020, 1 }, { 1021, 1 }, { 1030, 1 }, { 1031, 1 },
		{ 1040, 1 }, { 1050, 1 }, { 1060, 1 }, { 1070, 1 }, { 1080, 1 }, { 1090, 1 }, { 1100, 1 }, { 1101, 1 }, { 1200, 1 }, { 1201, 1 },
		{ 5000, 1 }, { 5001, 1 }, { 5002, 1 }, { 5010, 1 }, { 5011, 1 }
	};

	/// <summary>
	/// Same pair format as MenuRoles. Role 2000 is the only one with several objects: 32 of them,
	/// with IdIcon 0 to 31. Every Id from 6000 up is made credit-only in BuildBattle.
	/// </summary>
	static readonly int[,] BattleRoles = {
		{ 0, 1 }, { 1, 1 }, { 10, 1 }, { 11, 1 }, { 20, 1 }, { 30, 1 }, { 40, 1 }, { 41, 1 }, { 60, 1 }, { 61, 1 }, { 70, 1 }, { 80, 1 },
		{ 100, 1 }, { 101, 1 }, { 102, 1 }, { 103, 1 }, { 104, 1 }, { 105, 1 }, { 110, 1 }, { 111, 1 }, { 112, 1 }, { 113, 1 }, { 114, 1 }, { 115, 1 },
		{ 210, 1 }, { 211, 1 }, { 1000, 1 }, { 1001, 1 }, { 1010, 1 }, { 1011, 1 }, { 1020, 1 }, { 1030, 1 }, { 1040, 1 }, { 1041, 1 },
		{ 2000, 32 }, { 2010, 1 }, { 2011, 1 }, { 2020, 1 }, { 2040, 1 }, { 2050, 1 }, { 2051, 1 }, { 2060, 1 }, { 2061, 1 }, { 2070, 1 },
		{ 2100, 1 }, { 2101, 1 }, { 2102, 1 }, { 2103, 1 }, { 2104, 1 }, { 2110, 1 }, { 2111, 1 }, { 2112, 1 }, { 2113, 1 }, { 2114, 1 },
		{ 2140, 1 }, { 2141, 1 }, { 3000, 1 }, { 3001, 1 }, { 3010, 1 }, { 3020, 1 }, { 3030, 1 }, { 3031, 1 },
		{ 4000, 1 }, { 4001, 1 }, { 4010, 1 }, { 4011, 1 }, { 4012, 1 }, { 4020, 1 }, { 4021, 1 }, { 4030, 1 }, { 4040, 1 },
		{ 4050, 1 }, { 4051, 1 }, { 4060, 1 }, { 5000, 1 }, { 5001, 1 }, { 5002, 1 }, { 5010, 1 }, { 5011, 1 },
		{ 6000, 1 }, { 6001, 1 }, { 6002, 1 }, { 6003, 1 }, { 6004, 1 }, { 6005, 1 }, { 6006, 1 }, { 6007, 1 }, { 6008, 1 }, { 6009, 1 }, { 6010, 1 }
	};

	// Beats a minute of tracks 0-9: the speeds the track select shows, then the tutorial and the credits.
	static readonly float[] Tempos = { 170f, 160f, 120f, 134f, 156f, 159f, 120f, 115f, 120f, 120f };

	/// <summary>
	/// Engine keeps builders in dictionaries keyed by name, so calling Register again replaces each
	/// builder rather than adding a second one. The prefab paths run from Prefab/Track0 to
	/// Prefab/Track9, one per Tempos entry, so adding a tempo adds a track.
	/// </summary>
	public static void Register()
	{
		Engine.RegisterScene("Menu_0", BuildMenu);
		Engine.RegisterScene("Battle_0", BuildBattle);
		for (int n = 0; n < Tempos.Length; n++)
		{
			// A for loop shares one variable across its iterations. Without this copy, every
			// lambda would see n after the loop ends (10) and index past the end of Tempos.
			int track = n;
			// The builder runs on the first Resources.Load<GameObject> of this path, and Engine
			// caches the result. The prefab is built outside the scene and never woken; only
			// copies made by Instantiate come alive.
			Engine.RegisterPrefab("Prefab/Track" + track, prefab =>
			{
				// The placeholder clip is not null, so each woken copy's AudioSource starts
				// playing (playOnAwake). Its advancing time is what Music.Just reads.
				prefab.AddComponent<AudioSource>().clip = Resources.Load<AudioClip>("AudioClip/Track" + track);
				// MemberwiseClone carries Tempo into each copy. For example, track 0 at 170 after
				// one second gives floor(1 × 170 / 60 × 16) = 45 units, which is bar 0, beat 2,
				// unit 13.
				prefab.AddComponent<Music>().Tempo = Tempos[track];
			});
		}
	}

	static void BuildMenu()
	{
		// Created first, so it comes first in Engine.Objects. LoadScene wakes objects in list
		// order, so the manager's Awake runs before any MenuObject's Awake.
		new GameObject("MenuManager").AddComponent<MenuManager>();
		for (int role = 0; role < MenuRoles.GetLength(0); role++)
		{
			for (int icon = 0; icon < MenuRoles[role, 1]; icon++)
			{
				// For example, role 212 yields eight objects, all named MenuObject212, with IdIcon
				// 0 through 7. Because they share a name, GameObject.Find returns only the first
				// active one.
				GameObject gameObject = UiObject("MenuObject" + MenuRoles[role, 0]);
				MenuObject menuObject = gameObject.AddComponent<MenuObject>();
				menuObject.Id = MenuRoles[role, 0];
				menuObject.IdIcon = icon;
			}
		}
	}

	static void BuildBattle()
	{
		new GameObject("BattleManager").AddComponent<BattleManager>();
		for (int role = 0; role < BattleRoles.GetLength(0); role++)
		{
			for (int icon = 0; icon < BattleRoles[role, 1]; icon++)
			{
				GameObject gameObject = UiObject("BattleObject" + BattleRoles[role, 0]);
				gameObject.AddComponent<SpriteRenderer>();
				gameObject.AddComponent<Camera>();
				BattleObject battleObject = gameObject.AddComponent<BattleObject>();
				battleObject.Id = BattleRoles[role, 0];
				battleObject.IdIcon = icon;
				// Ids 6000 to 6010 get IsCreditOnly; 5011 and every lower Id get Each.
				battleObject.CreditFlag = battleObject.Id >= 6000 ? BattleObject.CreditFlagEnum.IsCreditOnly : BattleObject.CreditFlagEnum.Each;
			}
		}
	}

	/// <summary>
	/// The RectTransform replaces the plain Transform the constructor attached. The Text starts
	/// empty, so Program.VisibleTexts skips the object until a script sets its text.
	/// </summary>
	static GameObject UiObject(string name)
	{
		GameObject gameObject = new GameObject(name);
		gameObject.AddComponent<RectTransform>();
		gameObject.AddComponent<Text>();
		gameObject.AddComponent<Image>();
		gameObject.AddComponent<AudioSource>();
		return gameObject;
	}
}
