/*
 * Each test opens its own GameSession, walks the menus to a free fight, the tutorial or the idle
 * demo, then plays a bout. PlayBout takes a callback that receives the BattleManager and returns
 * the keys for that call, and a predicate over bar numbers named hits. Assertions read the
 * battle's per-bar LogScore, the LogNote grid (one row per operator, 16 slots a bar, each slot 8
 * units wide), the levels, the result and the composed screen text.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static MenuManager.PageEnum;
using static UnityEngine.KeyCode;

public class BattleTests
{
	/// <summary>
	/// Inside this class, None means this empty array, not KeyCode.None from the using static,
	/// because a class member is found first.
	/// </summary>
	static readonly KeyCode[] None = new KeyCode[0];
	static int Max => GameSettings.ScorePerTurnMax;

	/// <summary>
	/// Instantiate copies the prefab's name, and Engine names a prefab after the last path segment,
	/// so track 0's live object is Track0.
	/// </summary>
	static AudioSource Track(int track) => GameObject.Find("Track" + track).GetComponent<AudioSource>();

	// Presses the key once the battle page has settled.
	static void PressInBattle(GameSession game, params KeyCode[] keys)
	{
		foreach (KeyCode key in keys)
		{
			// Each key gets exactly one frame, pressed only after PageChange reaches 16.
			game.Until(() => game.Battle.PageChange == 16);
			game.Frame(key);
		}
	}

	[Fact]
	public void OnePlayerAgainstTheAiScoresItsNotesAndWinsWithTalkAndTotals()
	{
		using GameSession game = new GameSession();
		game.ToTitle();
		game.StartFreeFight(1);
		int betweenScore = -1;
		bool betweenChecked = false;
		game.PlayBout(battle =>
		{
			// This is the first LogNote slot of the current beat, two slots per beat. For example,
			// bar 3, beat 5 gives 48 + 10 = 58.
			int slot = battle.Bar * 16 + battle.Beat * 2;
			if (betweenScore >= 0 && !betweenChecked)
			{
				Assert.Equal(betweenScore, battle.LogScore[battle.BarBtl]);
				Assert.Equal(2, battle.MotionType[0]);
				betweenChecked = true;
			}
			// This fires once, at unit 4 of a beat in bar BarBtl whose two slots in row 0 are both
			// empty. The next call then checks that pressing X there left the bar's score
			// unchanged and set MotionType[0] to 2.
			if (betweenScore < 0 && battle.Bar == battle.BarBtl && battle.Unit == 4 && battle.LogNote[0, slot] == 0 && battle.LogNote[0, slot + 1] == 0)
			{
				betweenScore = battle.LogScore[battle.Bar];
				return new[] { X };
			}
			return None;
		});
		Assert.True(betweenChecked);

		BattleManager bout = game.Battle;
		// Bars are checked in pairs from BarBtl: the first bar of each pair at Max, the second at
		// half of Max.
		for (int bar = bout.BarBtl; bar < bout.BarEnd; bar += 2)
		{
			Assert.Equal(Max, bout.LogScore[bar]);
			Assert.Equal(Max / 2, bout.LogScore[bar + 1]);
			// These are the AI's notes in the second bar of the pair. Every non-empty one must end
			// in the digit 8.
			int[] aiNotes = Enumerable.Range(16 * (bar + 1), 16).Select(i => bout.LogNote[0, i]).Where(note => note != 0).ToArray();
			Assert.NotEmpty(aiNotes);
			Assert.All(aiNotes, note => Assert.Equal(8, note % 10));
		}
		Assert.Equal(new[] { 2, 0 }, bout.Level);
		Assert.Equal(BattleManager.ResultEnum.operator0win, bout.Result);
		Assert.Contains("完璧なコンビネーション！", game.Screen);
		Assert.Contains("次はもっと明るい色で！", game.Screen);
		Assert.Contains("700.0 VS 350.0", game.Screen);

		game.ToReplayOffer();
		Assert.Contains("今の対戦のリプレイを見てみますか？", game.Screen);
		Assert.Contains("リプレイ再生の確認", game.Screen);
	}

	[Fact]
	public void TheAutoLevelStepsOnceABarUpOrDownByTheBarsScore()
	{
		using GameSession game = new GameSession();
		game.ToTitle();
		game.StartFreeFight(1);
		System.Collections.Generic.List<int> levels = new System.Collections.Generic.List<int>();
		game.PlayBout(battle =>
		{
			// This records Level[0] once per pair of bars. The Count test allows only entry (Bar −
			// BarBtl) / 2, so later frames of the same pair add nothing.
			if (battle.Bar >= battle.BarBtl && battle.Bar < battle.BarEnd && battle.Bar % 2 == 0 && levels.Count == (battle.Bar - battle.BarBtl) / 2) levels.Add(battle.Level[0]);
			return None;
		}, bar => bar < 8 || bar >= 12);
		Assert.Equal(new[] { 0, 1, 2, 1, 0, 1, 2 }, levels);
	}

	[Fact]
	public void APressOffItsNoteScoresByHowManyUnitsOffEarlyOrLate()
	{
		using GameSession game = new GameSession();
		game.ToTitle();
		game.StartFreeFight(1, 0, DownArrow, Z);
		game.PlayBout(battle =>
		{
			// This is the absolute unit position: 128 units a bar, 16 a beat, as in Music.
			int now = battle.Bar * 128 + battle.Beat * 16 + battle.Unit;
			foreach (int note in new[] { now - 2, now + 2 })
			{
				int bar = note / 128;
				bool lateBar = bar == battle.BarBtl && note < now, earlyBar = bar == battle.BarBtl + 2 && note > now;
				// This presses Z two units after a slot-aligned note holding 1 in bar BarBtl
				// (late), or two units before one in bar BarBtl + 2 (early). For example, with
				// BarBtl 8 and now 1026, note 1024 is bar 8, slot 8 × 16 + 0 = 128.
				if ((lateBar || earlyBar) && note % 8 == 0 && battle.LogNote[0, bar * 16 + note % 128 / 8] == 1) return new[] { Z };
			}
			return None;
		}, bar => false);

		BattleManager bout = game.Battle;
		int[] late = Enumerable.Range(16 * bout.BarBtl, 16).Select(i => bout.LogNote[0, i]).Where(n => n != 0).ToArray();
		int[] early = Enumerable.Range(16 * (bout.BarBtl + 2), 16).Select(i => bout.LogNote[0, i]).Where(n => n != 0).ToArray();
		Assert.All(late, n => Assert.Equal(13, n));
		Assert.All(early, n => Assert.Equal(12, n));
		// Integer division truncates at each step. For example, with a Max of 100 and 3 notes: 100
		// / 3 = 33, 33 / 20 = 1, then 1 × 18 × 3 = 54.
		Assert.Equal(Max / late.Length / 20 * 18 * late.Length, bout.LogScore[bout.BarBtl]);
		Assert.Equal(Max / early.Length / 20 * 19 * early.Length, bout.LogScore[bout.BarBtl + 2]);
	}

	[Fact]
	public void OnePlayerAgainstTwoPlayerPlaysTheChosenTrackAtTheFixedLevels()
	{
		using GameSession game = new GameSession();
		game.ToTitle();
		// These are letter codes in KeyCode's numbering, put into row 1 of KeyConfig before the
		// fight starts.
		int[] keys = { 97, 115, 100, 102, 103, 105, 107, 106, 108 };
		for (int slot = 0; slot < 9; slot++) GameSettings.KeyConfig[1, slot] = keys[slot];
		game.StartFreeFight(0, 1, DownArrow, Z, Z, Z, DownArrow, Z, Z);
		Assert.Equal("WE ARE GROOVIO / 作曲者A", game.Battle.TrackInfo);
		game.Until(() => game.Battle.Bar == game.Battle.BarSby);
		Assert.Contains("1P VS 2P", game.Screen);

		game.PlayBout();
		BattleManager bout = game.Battle;
		Assert.Equal(18, bout.BarEnd);
		Assert.Equal(new[] { 2, 1 }, bout.Level);
		for (int bar = bout.BarBtl; bar < bout.BarEnd; bar++)
		{
			Assert.Equal(Max, bout.LogScore[bar]);
			// The rows alternate: even bars are checked in row 2 and odd bars in row 1, and every
			// logged note there is 11.
			Assert.All(Enumerable.Range(16 * bar, 16).Select(i => bout.LogNote[bar % 2 == 0 ? 2 : 1, i]).Where(n => n != 0), n => Assert.Equal(11, n));
		}
		Assert.Equal(BattleManager.ResultEnum.draw, bout.Result);
		Assert.Contains("700.0 VS 700.0", game.Screen);
	}

	[Fact]
	public void AiAgainstAiPlaysTheFullTrackWithTheChosenStrengthAndMoves()
	{
		using GameSession game = new GameSession();
		GameSettings.BuildType = GameSettings.BuildTypeEnum.None;
		GameSettings.TitleNewsDenied = true;
		game.ToTitle();
		game.StartFreeFight(3, 9, DownArrow, DownArrow, DownArrow, Z, Z, DownArrow, Z, Z, Z);
		Assert.Equal("WE ARE GROOVIO FULL / 作曲者A", game.Battle.TrackInfo);
		game.PlayBout();
		BattleManager bout = game.Battle;
		Assert.Equal(34, bout.BarEnd);
		for (int bar = bout.BarBtl; bar < bout.BarEnd; bar++)
		{
			Assert.Contains(36, Enumerable.Range(16 * bar, 16).SelectMany(i => new[] { bout.LogNote[0, i], bout.LogNote[1, i], bout.LogNote[2, i] }));
		}
		// This flattens three rows of 16 × BarEnd slots. For example, with BarEnd 34 each row has
		// 544 slots, so i = 600 is row 1, slot 56.
		Assert.All(Enumerable.Range(0, 3 * 16 * bout.BarEnd).Select(i => bout.LogNote[i / (16 * bout.BarEnd), i % (16 * bout.BarEnd)]), n => Assert.Contains(n, new[] { 0, 1, 36 }));

		// At AiSkill 1 a filled note ends in 1 as an unfilled one does; it keeps the move it was filled with.
		using GameSession perfect = new GameSession();
		perfect.ToTitle();
		perfect.StartFreeFight(3);
		// This is set after the fight is chosen and before the bout is played.
		GameSettings.AiSkill = 1;
		int[,] before = null;
		int changed = 0;
		perfect.PlayBout(battle =>
		{
			// Cast<int> flattens both grids row by row, so Zip pairs the same cell from the
			// previous call and the current one.
			if (before != null) changed += before.Cast<int>().Zip(battle.LogNote.Cast<int>(), (was, now) => was >= 10 && was != now ? 1 : 0).Sum();
			// This is a clone because LogNote is the battle's live array. Keeping the reference
			// would compare the grid with itself, and the count would never change.
			before = (int[,])battle.LogNote.Clone();
			return None;
		});
		Assert.Equal(0, changed);
		Assert.Contains(perfect.Battle.LogNote.Cast<int>(), n => n > 10 && n % 10 == 1);
	}

	[Fact]
	public void PauseHoldsTheClockThenResumesRetriesOrLeaves()
	{
		using GameSession game = new GameSession();
		game.ToTitle();
		game.StartFreeFight(1);
		BattleManager battle = game.Battle;
		game.Until(() => battle.Bar == 5 && battle.Beat == 2);
		game.Frame(Q);
		Assert.Equal(BattleManager.PageEnum.Pause, battle.Page);
		game.Until(() => battle.PageChange == 16);
		Assert.Contains("トラックを再開する\nトラックの最初から\nメニュー画面に戻る", game.Screen);
		int held = battle.IntegratedUnit;
		float time = Track(0).time;
		// These are 120 frames, two seconds at Engine's fixed 1/60 s step, during which neither
		// the unit clock nor the track's time may move.
		for (int frame = 0; frame < 120; frame++) game.Frame();
		Assert.Equal((held, time), (battle.IntegratedUnit, Track(0).time));

		PressInBattle(game, Z);
		game.Until(() => battle.PageChange == 16);
		game.Frame();
		Assert.Equal(BattleManager.PageEnum.Play, battle.Page);
		// After resuming, the clock has moved at most two units past where it was held.
		Assert.InRange(battle.IntegratedUnit, held, held + 2);

		game.Frame(Q);
		PressInBattle(game, DownArrow, Z);
		// The second pause item brings in a new BattleManager, whose first frame starts at a
		// negative unit.
		game.Until(() => game.Battle != battle);
		battle = game.Battle;
		game.Frame();
		Assert.True(battle.IntegratedUnit < 0);

		game.Until(() => battle.Bar == 1);
		game.Frame(Q);
		PressInBattle(game, DownArrow, DownArrow, Z);
		// The third pause item ends at the SaveSucceed page.
		game.Reach(SaveSucceed);
	}

	[Fact]
	public void PauseOnTheTutorialSkipsIt()
	{
		using GameSession game = new GameSession();
		game.ToTutorialOffer();
		game.Press(Z);
		game.Until(() => game.Battle != null && game.Battle.Bar == 1);
		game.Frame(Q);
		game.Until(() => game.Battle.PageChange == 16);
		Assert.Contains("トラックを再開する\nトラックの最初から\nトラックをスキップ", game.Screen);
		PressInBattle(game, DownArrow, DownArrow, Z);
		game.Reach(SaveSucceed);
		game.Press(Z);
		game.Reach(Title);
	}

	[Fact]
	public void TheTutorialOfferedAtFirstBootPlaysTrackEightAtEasyThenSaves()
	{
		using GameSession game = new GameSession();
		game.ToTutorialOffer();
		game.Press(Z);
		game.Until(() => game.Battle != null);
		Assert.Equal(8, GameSettings.Track);
		bool explained = false;
		game.PlayBout(battle =>
		{
			explained |= game.Screen.Contains("遊び方の説明\n") && game.Screen.Contains("ようこそ！遊び方を説明します。");
			return None;
		});
		BattleManager bout = game.Battle;
		Assert.True(explained);
		Assert.Equal(0, bout.Level[0]);
		Assert.All(Enumerable.Range(bout.BarBtl, bout.BarEnd - bout.BarBtl).Where(bar => bar % 2 == 0), bar => Assert.Equal(Max, bout.LogScore[bar]));

		// The file is deleted first, so its existence afterwards shows that leaving the bout wrote
		// save.pf in the working directory.
		System.IO.File.Delete("save.pf");
		game.LeaveBout();
		Assert.True(System.IO.File.Exists("save.pf"));
		game.Press(Z);
		game.Reach(Title);
	}

	[Fact]
	public void AReplayRepeatsTheBoutFromItsLogAndIsOfferedAgain()
	{
		using GameSession game = new GameSession();
		game.ToTitle();
		game.StartFreeFight(1);
		game.PlayBout(hits: bar => bar % 4 == 0);
		int[] scores = game.Battle.LogScore;
		BattleManager.ResultEnum result = game.Battle.Result;
		game.ToReplayOffer();

		game.Press(DownArrow, Z);
		game.Until(() => game.Battle != null);
		Assert.True(GameSettings.IsReplay);
		game.PlayBout();
		// The replay must reproduce the same per-bar scores and result from the log.
		Assert.Equal(scores, game.Battle.LogScore);
		Assert.Equal(result, game.Battle.Result);

		game.ToReplayOffer();
		Assert.Contains("今のリプレイをもう一度見てみますか？", game.Screen);
	}

	[Fact]
	public void DecliningTheReplayOffersTheProductPageWhichOpensItsUrl()
	{
		using GameSession game = new GameSession();
		game.ToTitle();
		game.StartFreeFight(3);
		game.PlayBout();
		game.ToReplayOffer();
		game.Press(Z);
		game.Reach(PurchaseConfirm);
		Assert.Contains("製品版のページを見てみますか？", game.Screen);
		Assert.Null(Application.LastOpenedURL);
		game.Press(Z);
		game.Reach(FreeFinal);
		Assert.Matches(@"^http://[^/]+\.example/pf/$", Application.LastOpenedURL);
	}

	[Fact]
	public void IdleOnTheTitleStartsADemoThatReturnsAtItsEndOrOnAKey()
	{
		using GameSession game = new GameSession();
		game.ToTitle();
		int idle = 0;
		// This counts idle frames until the demo battle appears. 1920 to 1960 frames is about 32
		// seconds at 60 frames a second.
		for (; game.Battle == null; idle++) game.Frame();
		Assert.InRange(idle, 1920, 1960);
		Assert.Equal(GameSettings.ApplicationStatusEnum.Demo, GameSettings.ApplicationStatus);
		Assert.Equal(new[] { GameSettings.OperatorEnum.ai, GameSettings.OperatorEnum.ai }, GameSettings.Operator);
		game.Reach(Title);
		Assert.Equal(1, GameSettings.DemoTimes);

		game.Until(() => game.Battle != null);
		BattleManager demo = game.Battle;
		game.Frame();
		Assert.True(demo.IntegratedUnit < 0);
		// Z during the lead-in, while the unit is still negative, leaves the demo on Play.
		game.Frame(Z);
		Assert.Equal(BattleManager.PageEnum.Play, demo.Page);
		game.Until(() => demo.IntegratedUnit >= 0);
		// Once the clock reaches 0, Z sends the demo back to the menu.
		game.Frame(Z);
		Assert.Equal(BattleManager.PageEnum.LoadSceneMenu, demo.Page);
		game.Reach(Title);
	}
}
