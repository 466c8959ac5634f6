/*
 * Tests of the game's branches and failure paths, each driving scenes through the host with
 * Player's string commands, then checking which objects are shown, the saved PlayerPrefs and the
 * console output. Some tests change shared stub files under www or the global web proxy, and
 * restore them in finally blocks so later tests see the usual server.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

// The rules, branches and error paths that the features rest on.
public class Rules : Player {

	[Fact]
	public void TitleUpdatePopupBlocksAndFailedBigSaleGivesZero () {
		// Writing "101" to the update file makes the title show the popup instead of moving on,
		// and "100" restores the normal path.
		var update = Path.Combine(www, "paris_update.txt");
		var bigsale = Path.Combine(www, "paris_bigsale.txt");
		// Port 0 lets the system pick a free port; the listener accepts connections but never
		// reads or answers.
		var silent = new TcpListener(IPAddress.Loopback, 0);
		var proxy = WebRequest.DefaultWebProxy;
		try {
			File.WriteAllText(update, "101");
			Start("Title", "wait 0.1", "tap title");
			Assert.True(Shown("popup"));
			Assert.False(Said("scene Dally"));
			Assert.Equal("0", PlayerPrefs.GetString("BigSale"));
			File.WriteAllText(update, "100");
			// With the big sale file moved away its request fails, and BigSale must still end as
			// "0" even though it was set to "go" just before.
			File.Move(bigsale, bigsale + ".away");
			PlayerPrefs.SetString("BigSale", "go");
			Start("Title", "wait 0.1", "tap title");
			Assert.Equal("0", PlayerPrefs.GetString("BigSale"));
			Assert.True(Said("scene Dally"));
			// A server that takes the request and never answers.
			silent.Start();
			// Routing every WebRequest through the silent listener leaves the title's requests
			// hanging, and the range check requires the title to return within 20 seconds anyway.
			WebRequest.DefaultWebProxy = new WebProxy("http://" + silent.LocalEndpoint);
			var watch = Stopwatch.StartNew();
			Start("Title", "wait 0.1");
			Assert.InRange(watch.Elapsed.TotalSeconds, 0, 20);
		} finally {
			// The proxy is put back first so later tests reach the stub server again.
			WebRequest.DefaultWebProxy = proxy;
			silent.Stop();
			File.WriteAllText(update, "100");
			if (File.Exists(bigsale + ".away")) File.Move(bigsale + ".away", bigsale);
		}
	}

	[Fact]
	public void TitleKeepsSavedValuesAndLoadsLobbyWhenTheBonusIsTaken () {
		PlayerPrefs.SetFloat("Coins", 5);
		// Today's day number marks the daily bonus as taken, so the title heads for the Lobby; the
		// loading object shows first and the scene only changes after the wait.
		PlayerPrefs.SetInt("DallyTime", (int)(DateTime.Now.Ticks / TimeSpan.TicksPerDay));
		Start("Title", "wait 0.1", "tap title");
		Assert.Equal(5, Coins);
		Assert.True(Shown("loading"));
		Assert.False(Said("scene Lobby"));
		Do("wait 0.6");
		Assert.True(Said("scene Lobby"));
	}

	[Fact]
	public void DallyCancelGoesToLobby () {
		Start("Dally", "wait 2.1", "tap dally", "tap dally", "tap dally", "tap cancel");
		Assert.True(Said("scene Lobby"));
	}

	[Fact]
	public void LobbyRedirectsToDallyElseRateElseBigSale () {
		// Level 2 with FunCheck unset shows the rate panel; FunCheck 1 lets the big sale show
		// instead; DallyTime 0 sends the lobby to Dally before either.
		PlayerPrefs.SetInt("Level", 2);
		PlayerPrefs.SetString("BigSale", "go");
		InLobby();
		Assert.True(Shown("fun_manager"));
		Assert.False(Shown("bigsale_manager") || Shown("slot_icon_manager"));
		PlayerPrefs.SetInt("FunCheck", 1);
		Do("load Lobby", "wait 0.2");
		Assert.True(Shown("bigsale_manager"));
		Assert.False(Shown("fun_manager") || Shown("slot_icon_manager"));
		PlayerPrefs.SetInt("DallyTime", 0);
		Do("load Lobby", "wait 0.2");
		Assert.True(Said("scene Dally"));
	}

	[Fact]
	public void RatePanelIgnoresTapsWhileTheBigSaleShows () {
		PlayerPrefs.SetInt("Level", 2);
		// With the big sale switched on over the rate panel, taps on the rate buttons do nothing
		// and no coins are given.
		InLobby("on bigsale_manager", "tap fun_yes", "tap fun_bg");
		Assert.True(Shown("fun_manager"));
		Assert.Equal(0, Coins);
		Do("tap bigsale_manager", "tap fun_bg");
		Assert.False(Shown("fun_manager"));
	}

	[Fact]
	public void BigSalePanelBuysAndCloses () {
		PlayerPrefs.SetInt("FunCheck", 1);
		PlayerPrefs.SetString("BigSale", "go");
		InLobby("tap bigsale_button", "tap bigsale_manager");
		// The purchase reports unpaid because the constructor left rullrec.inapp_success false.
		Assert.True(Said("buy newyork_bigsale: unpaid"));
		Assert.False(Shown("bigsale_manager"));
		Assert.True(Shown("slot_icon_manager"));
	}

	[Fact]
	public void PaidFullSaleGrantsLevel20 () {
		PlayerPrefs.SetFloat("Coins", 1000);
		InLobby("tap charge_buy");
		// Setting success after the tap lets the pending purchase finish on the next frame: 1000 +
		// 10,000,000 gives 10,001,000.
		rullrec.inapp_success = true;
		Do("wait 0.1");
		Assert.Equal(10001000, Coins);
		Assert.Equal(20, PlayerPrefs.GetInt("Level"));
		Assert.Equal(new[] { 1600000f, 1600000f, 6400000f }, new[] { PlayerPrefs.GetFloat("Experience"), PlayerPrefs.GetFloat("LastLevelExperience"), PlayerPrefs.GetFloat("ExperienceToLevel") });
		Assert.Equal("20", Text("Level"));
		Assert.Equal("0", Text("lobby_state"));
	}

	[Fact]
	public void LuckyPanels () {
		Start("Lucky", "tap setting");
		Assert.True(Shown("setting_panel") && Shown("auto_stop"));
		Assert.False(Shown("setting"));
		Do("tap auto_stop");
		Assert.False(Shown("setting_panel") || Shown("auto_stop"));
		Do("tap freecoin");
		Assert.True(Shown("game_shop"));
		Assert.False(Shown("game"));
		Do("tap buycoin_bg");
		Assert.True(Shown("game"));
	}

	[Fact]
	public void ZeroStakeIsRefusedAndCancelCloses () {
		// No coins were set, so the stake stays 0 and the gamble is refused.
		InLobby("tap GiftBonus", "tap right_button", "tap gemble_ok");
		Assert.Equal("0", Text("stake"));
		Assert.True(Shown("gift"));
		Assert.False(Shown("gemblemanager"));
		Do("tap cancel");
		Assert.False(Shown("gift"));
		Assert.True(Shown("slot_icon_manager"));
	}

	[Fact]
	public void ReplayIsFreeOnceThenBought () {
		PlayerPrefs.SetFloat("Coins", 1000);
		// "0" means the free replay is still unused; taking it sets "1", so the second replay goes
		// to a purchase.
		PlayerPrefs.SetString("GembleChance", "0");
		InLobby("tap GiftBonus", "tap gemble_ok");
		var last = Lose();
		Assert.True(Shown("replay"));
		Do("tap replay_ok");
		Assert.Equal("1", PlayerPrefs.GetString("GembleChance"));
		Assert.False(Shown("replay"));
		Assert.Equal(last, Text("gemble_value"));
		Lose();
		Do("tap replay_ok");
		Assert.True(Said("buy newyork_replay: unpaid"));
		Assert.Equal("0", Text("gemble_value"));
		Do("tap replay_cancel");
		Assert.False(Shown("replay") || Shown("gemblemanager"));
		Assert.True(Shown("slot_icon_manager"));
	}

	[Fact]
	public void LostGambleInTheSlotCloses () {
		// The slot needs a win of 500 before the gamble can start.
		Start("Lucky", "set win 500", "tap gemble_start");
		Lose();
		Assert.False(Shown("gemblemanager"));
	}

	[Fact]
	public void GameListThatFailsToParseStaysEmptyAndIsTriedAgain () {
		var file = Path.Combine(www, "game_list.txt");
		var list = File.ReadAllText(file);
		try {
			// This text makes parsing throw IndexOutOfRangeException, which is logged; after the
			// file is restored, the next attempt loads the two entries.
			File.WriteAllText(file, "broken$");
			Start("MoreGame", "wait 0.4");
			Assert.Empty(MoreGameProcessor.game_list);
			Assert.True(Said("IndexOutOfRangeException"));
			File.WriteAllText(file, list);
			Do("wait 0.2");
			Assert.Equal(2, MoreGameProcessor.game_list.Length);
		} finally {
			File.WriteAllText(file, list);
		}
	}
}
