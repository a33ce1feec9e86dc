/*
 * Checks save.pf in each session's own directory. The tests cover a round trip of the saved
 * settings into a new session, loads that fail on damaged data, the layout of the encrypted
 * fields, and the failure page when the write cannot happen. Saving goes through leaving the
 * options page, and loading happens when the game starts.
 */
using System.IO;
using System.Linq;
using Xunit;
using static MenuManager.PageEnum;
using static UnityEngine.KeyCode;

public class SaveTests
{
	// Leaves the options page, which saves.
	static void SaveThroughOptions(GameSession game)
	{
		game.Press(Z);
		game.Reach(Index);
		game.Press(UpArrow, Z);
		game.Reach(PreferenceIndex);
		game.Press(X);
	}

	[Fact]
	public void EverySavedFieldComesBackWhenTheGameStartsAgain()
	{
		// The first session's directory is deleted on dispose. The save's bytes are kept in memory
		// and written into the second session's directory before its start loads them.
		byte[] save;
		using (GameSession first = new GameSession())
		{
			first.ToTitle();
			GameSettings.LeagueStage = 5;
			GameSettings.LeagueCharacter = 6;
			GameSettings.LeagueHold = true;
			GameSettings.LeagueDifferentColor = true;
			GameSettings.LeagueCleared[0, 2] = true;
			GameSettings.LeagueCleared[1, 7] = true;
			GameSettings.LeagueDifficulty = GameSettings.LeagueDifficultyEnum.Hard;
			for (int k = 0; k < 16; k++) GameSettings.StoicScore[k] = k * 1000 + 7;
			GameSettings.Playtime = 3725.5f;
			for (int slot = 0; slot < 9; slot++) GameSettings.KeyConfig[1, slot] = 97 + slot;
			GameSettings.WindowSize = GameSettings.WindowSizeEnum.x540;
			GameSettings.WindowType = GameSettings.WindowTypeEnum.FullScreen;
			GameSettings.LeagueCurrentScore = 4321;
			SaveThroughOptions(first);
			first.Reach(SaveSucceed);
			save = File.ReadAllBytes("save.pf");
		}

		using GameSession game = new GameSession();
		File.WriteAllBytes("save.pf", save);
		game.Start();
		game.Reach(LoadSucceed);
		Assert.Contains("セーブデータを読み込みました。", game.Screen);
		game.Press(Z);
		game.Reach(Title);
		Assert.Equal((5, 6, true, true), (GameSettings.LeagueStage, GameSettings.LeagueCharacter, GameSettings.LeagueHold, GameSettings.LeagueDifferentColor));
		// LeagueCleared flattens row by row into 16 entries, so [0, 2] is entry 2 and [1, 7] is
		// entry 15.
		Assert.Equal(new[] { false, false, true, false, false, false, false, false, false, false, false, false, false, false, false, true }, GameSettings.LeagueCleared.Cast<bool>());
		Assert.Equal(GameSettings.LeagueDifficultyEnum.Hard, GameSettings.LeagueDifficulty);
		Assert.Equal(Enumerable.Range(0, 16).Select(k => k * 1000 + 7), GameSettings.StoicScore);
		// Play time keeps counting while the second session runs frames, so only a range is
		// checked.
		Assert.InRange(GameSettings.Playtime, 3725.5f, 3740f);
		// KeyConfig flattens 1P's nine first-boot keys first, then 2P's codes 97 to 105.
		Assert.Equal(new[] { 122, 120, 99, 118, 113, 273, 274, 276, 275, 97, 98, 99, 100, 101, 102, 103, 104, 105 }, GameSettings.KeyConfig.Cast<int>());
		Assert.Equal((GameSettings.WindowSizeEnum.x540, GameSettings.WindowTypeEnum.FullScreen), (GameSettings.WindowSize, GameSettings.WindowType));
		Assert.Equal(4321, GameSettings.LeagueCurrentScore);
		// Loading also applies the window settings: x540 in full screen gives 960x540.
		Assert.Equal((960, 540, true), (UnityEngine.Screen.width, UnityEngine.Screen.height, UnityEngine.Screen.fullScreen));
	}

	[Fact]
	public void ASaveCutShortOrNotWrittenByTheGameFailsToLoad()
	{
		string written;
		using (GameSession first = new GameSession())
		{
			first.ToTitle();
			written = File.ReadAllText("save.pf");
		}
		// The first half of a real save and a string the game did not write must both fail to
		// load.
		foreach (string damaged in new[] { written.Substring(0, written.Length / 2), "c2F2ZQ==c2F2ZQ==" })
		{
			using GameSession game = new GameSession();
			File.WriteAllText("save.pf", damaged);
			game.Start();
			game.Reach(LoadFailed);
			Assert.Contains("セーブデータを読み込めませんでした。", game.Screen);
		}
	}

	[Fact]
	public void TheSaveHoldsSixtyEncryptedFieldsAndAFailedWriteCanBeRetriedOrSkipped()
	{
		using GameSession game = new GameSession();
		game.ToTitle();
		// Every field ends with '=', so splitting 60 fields gives 61 pieces with an empty last
		// one. Each piece gets its '=' back before it is decrypted.
		string[] fields = File.ReadAllText("save.pf").Split('=');
		Assert.Equal(61, fields.Length);
		string[] values = fields.Take(60).Select(field => game.Menu.Decrypt(field + "=")).ToArray();
		Assert.Equal(new[] { "1.0.0", "0", "0", "False", "False" }, values.Take(5));
		Assert.Equal(new[] { "Normal", "0" }, values.Skip(21).Take(2));
		Assert.Equal(new[] { "122", "120", "99", "118", "113", "273", "274", "276", "275", "0" }, values.Skip(39).Take(10));
		Assert.Equal(new[] { "x720", "Window", "0" }, values.Skip(57));

		// A directory in place of save.pf makes the write fail. Z retries and fails again while
		// the directory stands, then succeeds once it is gone.
		File.Delete("save.pf");
		Directory.CreateDirectory("save.pf");
		SaveThroughOptions(game);
		game.Reach(SaveFailed);
		Assert.Contains("セーブデータを書き込めませんでした。\nもう一度試してみますか？", game.Screen);
		game.Press(Z);
		game.Reach(SaveFailed);
		Directory.Delete("save.pf");
		game.Press(Z);
		game.Reach(SaveSucceed);
		Assert.True(File.Exists("save.pf"));
		game.Press(Z);
		game.Reach(Index);

		File.Delete("save.pf");
		Directory.CreateDirectory("save.pf");
		game.Press(Z);
		game.Reach(PreferenceIndex);
		game.Press(X);
		game.Reach(SaveFailed);
		// Down then Z skips the save: the menu goes on and the directory stays.
		game.Press(DownArrow, Z);
		game.Reach(Index);
		Assert.True(Directory.Exists("save.pf"));
	}
}
