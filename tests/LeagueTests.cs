/*
 * Drives league fights through the menus with GameSession, one frame at a time, and checks the
 * league state in GameSettings against what the screen shows. One test plays a whole basic league
 * with character 3 and follows it into the closing bout, the achievements and the share link. The
 * other puts a held league straight into the settings and deletes it.
 */
using System.Net;
using UnityEngine;
using Xunit;
using static MenuManager.PageEnum;
using static UnityEngine.KeyCode;

public class LeagueTests
{
	/// <summary>
	/// Leaves a finished bout and turns down the replay. After the seventh win, the next battle
	/// starts from here instead of the league page.
	/// </summary>
	static void DeclineReplay(GameSession game)
	{
		game.ToReplayOffer();
		game.Press(Z);
	}

	[Fact]
	public void ALeagueRunsSevenBoutsInOrderThenTheCreditsAchievementsAndShare()
	{
		using GameSession game = new GameSession();
		game.ToFullMenu();
		game.Press(Z);
		game.Reach(LeagueCharacterSelect);
		game.Press(LeftArrow, Z);
		game.Reach(SaveSucceed);
		game.Press(Z);
		game.Reach(LeagueMain);
		Assert.Contains("初戦に進む\n中断する", game.Screen);

		// Character 3 is 1P's own pick, so the seven opponents skip it. Each bout's track matches
		// its opponent, and the AI's skill falls from 8 to 5 over the league.
		int[] opponents = { 0, 1, 2, 4, 5, 6, 7 };
		int[] strengths = { 8, 8, 7, 7, 6, 6, 5 };
		for (int stage = 0; stage < 7; stage++)
		{
			// Before the second bout, one bout with no hits is lost first. The stage stays at 1,
			// and the page shows a score of 700.0 with a high score of 0.0.
			if (stage == 1)
			{
				game.Press(Z);
				game.PlayBout(hits: bar => false);
				Assert.Equal(BattleManager.ResultEnum.operator1win, game.Battle.Result);
				DeclineReplay(game);
				game.Reach(LeagueMain);
				Assert.Equal(1, GameSettings.LeagueStage);
				Assert.Contains("スコア 700.0 (ランク S) ハイスコア 0.0", game.Screen);
			}
			// Before the fourth bout, the league is suspended to the main menu and then resumed
			// from the league file page.
			if (stage == 3)
			{
				game.Press(DownArrow, Z);
				game.Reach(Index);
				game.Press(Z);
				game.Reach(LeagueFileSelect);
				game.Press(Z);
				game.Reach(LeagueMain);
				Assert.Contains("次の対戦に進む\n中断する", game.Screen);
			}
			game.Press(Z);
			game.Until(() => game.Battle != null && game.Battle.LogNote != null);
			Assert.Equal((opponents[stage], opponents[stage], strengths[stage]), (GameSettings.Character[1], GameSettings.Track, GameSettings.AiSkill));
			if (stage == 6) Assert.Equal("鋼の体にも、波動は届くか！", game.Battle.Talk[0, 0]);
			game.PlayBout();
			Assert.Equal(BattleManager.ResultEnum.operator0win, game.Battle.Result);
			DeclineReplay(game);
			if (stage == 6) break;
			game.Reach(PfKnowledge);
			if (stage == 0) Assert.Contains("対戦中にEASY、NORMAL、HARD……って出てきますけど、\nあれなんなんですか？", game.Screen);
			Assert.Equal(stage + 1, GameSettings.LeagueStage);
			// Each win adds 7000 to the running score. For example, stage 2 is the third win, so
			// the score is 21000.
			Assert.Equal(7000 * (stage + 1), GameSettings.LeagueCurrentScore);
			game.Press(Z);
			game.Reach(LeagueMain);
		}

		// After the seventh win, a further bout on track 9 starts. The press callback returns no
		// keys and only watches each frame's screen for the staff credits.
		game.Until(() => game.Battle != null && game.Battle.LogNote != null);
		Assert.Equal(9, GameSettings.Track);
		bool credited = false;
		game.PlayBout(battle =>
		{
			credited |= game.Screen.Contains("スタッフクレジット");
			return new KeyCode[0];
		});
		Assert.True(credited);
		game.LeaveBout();
		Assert.True(GameSettings.LeagueCleared[0, 3]);
		// Seven wins of 7000 make 49000, which the share text shows as 4900.0. Clearing with
		// character 3 marks LeagueCleared[0, 3].
		Assert.Equal(49000, GameSettings.StoicScore[3]);
		game.Press(Z);
		game.Reach(Achievement);
		Assert.Contains("スペシャルリーグに挑戦できるようになりました！\nキャラギャラリーでAkira&Manuが見られるようになりました！\nハイスコアを更新しました！", game.Screen);
		game.Press(Z);
		game.Reach(TweetConfirm);
		game.Press(Z);
		game.Reach(Index);
		Assert.StartsWith("https://twitter.com/intent/tweet?text=", Application.LastOpenedURL);
		Assert.Contains("リーグファイトをAkira&Manuでクリアしました！\nスコア 4900.0 (PERFECT!!)！", WebUtility.UrlDecode(Application.LastOpenedURL));

		game.Press(Z);
		game.Reach(LeagueDifficultySelect);
		game.Press(Z);
		game.Reach(LeagueCharacterSelect);
		game.Press(LeftArrow);
		Assert.Contains("ベーシックリーグ キャラクター選択", game.Screen);
		Assert.Contains("ハイスコア 4900.0 (PERFECT!!)", game.Screen);
	}

	[Fact]
	public void AHeldLeagueCanBeDeletedToStartAnew()
	{
		using GameSession game = new GameSession();
		game.ToFullMenu();
		// Setting the hold and the stage directly puts a suspended league on file, so entering the
		// league asks whether to continue it.
		GameSettings.LeagueHold = true;
		GameSettings.LeagueStage = 3;
		game.Press(Z);
		game.Reach(LeagueFileSelect);
		Assert.Contains("中断されているリーグを続きから遊びますか？", game.Screen);
		game.Press(DownArrow, Z);
		game.Reach(LeagueDeleteConfirm);
		game.Press(DownArrow, Z);
		game.Reach(SaveSucceed);
		Assert.False(GameSettings.LeagueHold);
		game.Press(Z);
		game.Reach(LeagueCharacterSelect);
	}
}
