/*
 * Checks the news feature against a NewsServer on a loopback port. The cases are a fetch from the
 * title offer, a fetch from the menu item with browsing of the items, and a fetch that fails while
 * nothing listens and succeeds once the server starts.
 */
using System.Threading;
using Xunit;
using static MenuManager.PageEnum;
using static UnityEngine.KeyCode;

public class NewsTests
{
	const string First = "このニュースは、ニュースサーバーの代わりに、この手元のサーバーから配信しています。";
	const string Newest = "リーグファイトを勝ち抜くと、\nキャラギャラリーに新しい絵が加わります。";

	// The fetch runs in the background: frames go on at a pace that lets it answer.
	static void AwaitFetch(GameSession game, MenuManager.PageEnum page)
	{
		// Sleeping 1 ms each frame gives the background fetch real time, so the 20000-frame limit
		// of Until allows at least 20 seconds.
		game.Until(() =>
		{
			Thread.Sleep(1);
			return game.Menu.Page == page && game.Menu.PageChange == 16;
		});
	}

	// The title of a full build; the start itself stays a trial build.
	static void ToFullTitle(GameSession game)
	{
		game.ToTitle();
		GameSettings.BuildType = GameSettings.BuildTypeEnum.None;
	}

	[Fact]
	public void TheTitleFetchesTheNewsOnceAndShowsTheNewestItem()
	{
		using NewsServer server = new NewsServer();
		server.Start();
		using GameSession game = new GameSession();
		ToFullTitle(game);
		game.Press(Z);
		game.Reach(NewsReceiveConfirm);
		Assert.Contains("インターネットに接続して、PFニュースを受信しますか？", game.Screen);
		game.Press(Z);
		AwaitFetch(game, NewsSucceed);
		Assert.Contains(Newest, game.Screen);
		game.Press(Z);
		game.Reach(Index);
		Assert.Contains("1.0.0  Network OK", game.Screen);

		// Back at the title, Z goes straight to the menu, so the offer is not made a second time.
		game.Press(X);
		game.Reach(Title);
		game.Press(Z);
		game.Reach(Index);
	}

	[Fact]
	public void DeclinedAtTheTitleTheMenuItemFetchesAndBrowsesEveryItem()
	{
		using NewsServer server = new NewsServer();
		server.Start();
		using GameSession game = new GameSession();
		ToFullTitle(game);
		game.Press(Z);
		game.Reach(NewsReceiveConfirm);
		game.Press(DownArrow, Z);
		game.Reach(Index);
		game.Press(X);
		game.Reach(Title);
		game.Press(Z);
		game.Reach(Index);

		// Up twice from item 0 wraps to item 4, the news item, which the failure test also
		// confirms.
		game.Press(UpArrow, UpArrow, Z);
		game.Reach(NewsReceiveConfirm);
		game.Press(Z);
		AwaitFetch(game, NewsLog);
		Assert.Contains("PFニュースのバックナンバー", game.Screen);
		Assert.Contains(First, game.Screen);
		Assert.Contains("1 / 4", game.Screen);
		// The log opens on item 1 of 4. Left wraps to item 4, the newest, and right twice goes
		// from 4 to 1 to 2.
		game.Press(LeftArrow);
		Assert.Contains(Newest, game.Screen);
		Assert.Contains("4 / 4", game.Screen);
		game.Press(RightArrow, RightArrow);
		Assert.Contains("体験版を遊んでくれてありがとう！\nフリーファイトでは、トラック2曲を選べます。", game.Screen);
		Assert.Contains("2 / 4", game.Screen);
		game.Press(X);
		game.Reach(Index);
	}

	[Fact]
	public void AFailedFetchCanBeDeclinedOrRetriedOnceTheServerIsBack()
	{
		using NewsServer server = new NewsServer();
		using GameSession game = new GameSession();
		// The server is created but not started, so WWW_HOST points at a port where nothing
		// listens.
		ToFullTitle(game);
		// TitleNewsDenied skips the offer at the title, so Z reaches the menu directly.
		GameSettings.TitleNewsDenied = true;
		game.Press(Z, UpArrow, UpArrow, Z);
		game.Reach(NewsReceiveConfirm);
		game.Press(Z);
		AwaitFetch(game, NewsFailed);
		Assert.Contains("PFニュースを受信できませんでした。\nもう一度試してみますか？", game.Screen);
		game.Press(DownArrow, Z);
		game.Reach(Index);
		Assert.Equal(4, game.Menu.Item0p);

		game.Press(Z);
		game.Reach(NewsReceiveConfirm);
		game.Press(Z);
		AwaitFetch(game, NewsFailed);
		// With the server up, Z on the failure page retries the fetch, which now reaches the log.
		server.Start();
		game.Press(Z);
		AwaitFetch(game, NewsLog);
		Assert.True(GameSettings.NewsReceived);
	}
}
