/*
 * Walks the menu pages of a fresh session with key presses. Each page is checked by its visible
 * text, by the menu's cursor and by the GameSettings values the choices leave behind. The tests
 * cover the first boot, the trial build's locked items, the options, the key config, the free
 * fight setup, the gallery and the jukebox. The gallery and jukebox tests first lift the trial
 * check with ToFullMenu.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static MenuManager.PageEnum;
using static UnityEngine.KeyCode;

public class MenuTests
{
	/// <summary>
	/// Reads one player's nine key slots from KeyConfig as Unity KeyCode numbers, in the order the
	/// key config asks for them.
	/// </summary>
	static int[] Keys(int player) => Enumerable.Range(0, 9).Select(slot => GameSettings.KeyConfig[player, slot]).ToArray();

	[Fact]
	public void FirstBootSetsOnePlayersKeysThenSavesAndShowsTheTitle()
	{
		using GameSession game = new GameSession();
		game.Start();
		game.Frame();
		Assert.Equal(LoadTry, game.Menu.Page);
		game.Reach(LoadNoFile);
		Assert.Contains("セーブデータがないので、最初から始めます。", game.Screen);

		game.Press(Space);
		game.Reach(KeyConfig1);
		Assert.Contains("「1Pの技1と決定」として使いたいキーを押してください。", game.Screen);
		// The second Z is already taken by the first slot, so it is refused and C fills the third
		// slot. The stored codes are Z 122, X 120, C 99, V 118, Q 113, then the arrows 273, 274,
		// 276 and 275.
		game.Press(Z, X, Z, C, V, Q, UpArrow, DownArrow, LeftArrow, RightArrow);
		game.Reach(KeyConfigFinish1);
		Assert.Equal(new[] { 122, 120, 99, 118, 113, 273, 274, 276, 275 }, Keys(0));
		Assert.Contains("技1と決定 キーボードのZ\n技2と取消 キーボードのX\n技3 キーボードのC", game.Screen);
		Assert.Contains("キーコンフィグ 1P 完了", game.Screen);

		game.Press(Z);
		game.Reach(TutorialConfirm);
		Assert.Contains("遊び方の説明を見ますか？", game.Screen);
		game.Press(DownArrow, Z);
		game.Reach(SaveSucceed);
		Assert.True(File.Exists("save.pf"));
		game.Press(Z);
		game.Reach(Title);
		Assert.Contains("(C) valneVia", game.Screen);
	}

	[Fact]
	public void TitleOpensTheMenuWhoseTrialItemsDoNothing()
	{
		using GameSession game = new GameSession();
		game.ToTitle();
		// A is not one of 1P's keys, so the title ignores it.
		game.Press(A);
		game.Frame();
		Assert.Equal(Title, game.Menu.Page);

		game.Press(Z);
		game.Reach(Index);
		Assert.Contains("メインメニュー", game.Screen);
		// The cursor wraps: up from item 0 lands on item 5 and down from 5 returns to 0, so the
		// index has six items.
		game.Press(UpArrow);
		Assert.Equal(5, game.Menu.Item0p);
		game.Press(DownArrow);
		Assert.Equal(0, game.Menu.Item0p);
		// Items 0, 2, 3 and 4 are locked in the trial build. Choosing one leaves the index in
		// place and shows the trial notice.
		foreach (int item in new[] { 0, 2, 3, 4 })
		{
			while (game.Menu.Item0p != item) game.Press(DownArrow);
			game.Press(Z);
			game.Frame();
			Assert.Equal(Index, game.Menu.Page);
			Assert.Contains("(体験版では選択できません)", game.Screen);
		}

		game.Press(X);
		game.Reach(Title);
	}

	[Fact]
	public void OptionsCycleAndAreSavedAndAppliedOnLeaving()
	{
		using GameSession game = new GameSession();
		game.ToTitle();
		game.Press(Z, UpArrow, Z);
		game.Reach(PreferenceIndex);
		Assert.Contains("ウインドウサイズ : 1280x720\nウインドウタイプ : ウインドウ", game.Screen);
		// Three presses on the size entry take 1280x720 to 640x360. Down then Z toggles the window
		// type to full screen.
		game.Press(Z, Z, Z, DownArrow, Z);
		Assert.Contains("ウインドウサイズ : 640x360\nウインドウタイプ : フルスクリーン", game.Screen);

		// The save is deleted so that its reappearance shows that leaving the options wrote it.
		// The new size is applied only once the save page is left, so the width is still 1280
		// there.
		File.Delete("save.pf");
		game.Press(X);
		game.Reach(SaveSucceed);
		Assert.True(File.Exists("save.pf"));
		Assert.Equal(1280, UnityEngine.Screen.width);
		game.Press(Z);
		game.Reach(Index);
		Assert.Equal(5, game.Menu.Item0p);
		Assert.Equal((640, 360, true), (UnityEngine.Screen.width, UnityEngine.Screen.height, UnityEngine.Screen.fullScreen));
	}

	[Fact]
	public void KeyConfigRefusesKeysInUseAndListsBothPlayers()
	{
		using GameSession game = new GameSession();
		game.ToTitle();
		game.Press(Z, UpArrow, Z);
		game.Reach(PreferenceIndex);
		game.Press(DownArrow, DownArrow, Z);
		game.Reach(KeyConfigIndex);

		game.Press(DownArrow, Z);
		game.Reach(KeyConfig2);
		// Z is 1P's key and the second A is a duplicate, so both are refused. A, S, D, F, G, I, K,
		// J and L fill the nine slots as 97, 115, 100, 102, 103, 105, 107, 106 and 108.
		game.Press(Z, A, A, S, D, F, G, I, K, J, L);
		game.Reach(KeyConfigFinish2);
		Assert.Equal(new[] { 97, 115, 100, 102, 103, 105, 107, 106, 108 }, Keys(1));
		// 1P's Z no longer moves 2P's finish page, but 2P's new first key A does.
		game.Press(Z);
		game.Frame();
		Assert.Equal(KeyConfigFinish2, game.Menu.Page);
		game.Press(A);
		game.Reach(KeyConfigIndex);

		game.Press(UpArrow, Z);
		game.Reach(KeyConfig1);
		// A now belongs to 2P, so 1P's first slot refuses it and takes Z instead.
		game.Press(A, Z, X, C, V, Q, UpArrow, DownArrow, LeftArrow, RightArrow);
		game.Reach(KeyConfigFinish1);
		Assert.Equal(new[] { 122, 120, 99, 118, 113, 273, 274, 276, 275 }, Keys(0));
		game.Press(Z);
		game.Reach(KeyConfigIndex);

		game.Press(DownArrow, DownArrow, Z);
		game.Reach(KeyConfigView);
		Assert.Contains("1P\n技1と決定 キーボードのZ", game.Screen);
		Assert.Contains("2P\n技1と決定 キーボードのA\n技2と取消 キーボードのS", game.Screen);
		Assert.Contains("右 キーボードのL", game.Screen);
		game.Press(Z);
		game.Reach(KeyConfigIndex);
	}

	[Fact]
	public void FreeFightSetupEndsOnTheBattleLoadWithTheChoices()
	{
		using GameSession game = new GameSession();
		game.ToTitle();
		game.Press(Z, DownArrow, Z);
		game.Reach(FreeOperatorSelect);
		game.Press(DownArrow, Z);
		game.Reach(FreeCharacterSelect);

		// Q moves 1P's cursor off the random slot 4, and the test reads back where it landed
		// rather than assuming a place.
		game.Press(Q, Z);
		int slot = game.Menu.Item0p;
		Assert.NotEqual(4, slot);
		game.Press(Z, LeftArrow, Z);
		game.Reach(FreeTrackSelect);
		// Slot 4 holds no character, so slots past it map one lower; for example, slot 6 is
		// character 5.
		Assert.Equal(slot < 4 ? slot : slot - 1, GameSettings.Character[0]);
		Assert.Equal(3, GameSettings.Character[1]);
		Assert.Equal(GameSettings.DifferentColorEnum.Desired, GameSettings.DifferentColor[0]);
		Assert.Equal((GameSettings.OperatorEnum.player0, GameSettings.OperatorEnum.ai), (GameSettings.Operator[0], GameSettings.Operator[1]));

		// Track 2 is locked in the trial build, so Z leaves the page where it is. One step back,
		// track 1 is chosen with the half length.
		game.Press(RightArrow, RightArrow, Z);
		game.Frame();
		Assert.Equal(FreeTrackSelect, game.Menu.Page);
		Assert.Contains("仄日 / シロツバメ\n14フレーズ / 120スピード\n(体験版では選択できません)", game.Screen);
		game.Press(LeftArrow, Z);
		game.Reach(FreeFinal);
		Assert.Equal((1, GameSettings.LengthEnum.half), (GameSettings.Track, GameSettings.Length));

		game.Press(DownArrow, Z, DownArrow, Z, Z, DownArrow, Z, DownArrow, Z);
		Assert.Contains("レベルの変化(先攻) : ずっとEASY\nレベルの変化(後攻) : ずっとNORMAL\nAIの強さ : 2\nAIの行動 : ずっと技1", game.Screen);
		game.Press(DownArrow, Z);
		Assert.Equal(LoadSceneBattle, game.Menu.Page);
		Assert.Equal(GameSettings.ApplicationStatusEnum.Free, GameSettings.ApplicationStatus);
		// The rules page shows AI strength 2, while AiSkill holds 7.
		Assert.Equal(7, GameSettings.AiSkill);
		Assert.Equal(GameSettings.AiBehaviourEnum.Only1, GameSettings.AiBehaviour);
		Assert.Equal(new[] { GameSettings.LevelChangeEnum.static0, GameSettings.LevelChangeEnum.static1 }, GameSettings.LevelChange);
	}

	[Fact]
	public void GalleryShowsTheHintUntilTheCharactersLeagueIsCleared()
	{
		using GameSession game = new GameSession();
		game.ToFullMenu();
		game.Press(DownArrow, DownArrow, Z);
		game.Reach(CharaGallery);
		Assert.Contains("キャラギャラリー", game.Screen);
		Assert.Contains("Rabisでリーグファイトをクリアで解禁！", game.Screen);
		Assert.Contains("1 / 48", game.Screen);
		game.Press(LeftArrow);
		Assert.Contains("65535でリーグファイトをクリアで解禁！", game.Screen);
		Assert.Contains("48 / 48", game.Screen);

		// Marking LeagueCleared[1, 7] replaces character 7's unlock hint with its picture text on
		// the next frame.
		GameSettings.LeagueCleared[1, 7] = true;
		game.Frame();
		Assert.Contains("65535の技4を繰り出す姿。", game.Screen);
		// Q switches the picture to the sprite named for character 7's fourth motion.
		game.Press(Q);
		game.Frame();
		Assert.Equal("Sprite/Character7_Motion4", GameObject.Find("MenuObject205").GetComponent<UnityEngine.UI.Image>().sprite.name);
		// Moving right past the last page wraps back to a locked character's hint.
		game.Press(RightArrow, RightArrow);
		Assert.Contains("Rabisでリーグファイトをクリアで解禁！", game.Screen);
	}

	[Fact]
	public void JukeboxPlaysTheTrackUnderTheCursor()
	{
		using GameSession game = new GameSession();
		game.ToFullMenu();
		game.Press(DownArrow, DownArrow, DownArrow, Z);
		game.Reach(JukeBox);
		AudioSource music = GameObject.Find("MenuObject303").GetComponent<AudioSource>();
		Assert.Contains("ジュークボックス", game.Screen);
		Assert.Contains("ぴょんぴょんドツキタイム / Mapleleaf a.k.a. 楓", game.Screen);
		Assert.Equal(("AudioClip/Track0", true), (music.clip.name, music.isPlaying));

		// Left from the first track wraps to Track7, the eighth of eight; right wraps back to
		// Track0.
		game.Press(LeftArrow);
		game.Frame();
		Assert.Contains("アサガオ咲いた。 / 山猫", game.Screen);
		Assert.Equal("AudioClip/Track7", music.clip.name);
		game.Press(RightArrow);
		game.Frame();
		Assert.Equal("AudioClip/Track0", music.clip.name);
		Assert.Contains("1 / 8", game.Screen);
	}
}
