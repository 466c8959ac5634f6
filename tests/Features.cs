/*
 * Plays the game through the host with xunit. Each test seeds PlayerPrefs, starts a scene and
 * feeds it host command lines, then checks what was printed, which objects are shown, the texts
 * and the saved values. Store purchases print "unpaid", so a test that wants a payout sets
 * rullrec.inapp_success itself and then runs a frame.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

// One test for each thing the game does, in the order a player meets them.
public class Features : Player {

	[Fact]
	public void Splash () {
		Start("Logo", "wait 1");
		Assert.Contains("blank at 0,0 480x800", Engine.drawn);
		Assert.False(Said("scene Title"));
		// The Logo must hand over to Title after more than 1 second and by 2.2 seconds.
		Do("wait 1.2");
		Assert.True(Said("scene Title"));
	}

	[Fact]
	public void Title () {
		Start("Title", "wait 0.1");
		Assert.Equal(1000, Coins);
		Assert.Equal(new[] { 1, 0, 0 }, new[] { "Level", "DallyTime", "FunCheck" }.Select(PlayerPrefs.GetInt));
		Assert.Equal(new[] { 0f, 0f, 1000f }, new[] { "Experience", "LastLevelExperience", "ExperienceToLevel" }.Select(PlayerPrefs.GetFloat));
		// 50,000,000 ticks is 5 seconds, so the saved bonus time must be at most 5 seconds before
		// an hour from now, and not after it.
		Assert.InRange(long.Parse(PlayerPrefs.GetString("BonusTime1")) - DateTime.Now.AddMinutes(60).Ticks, -50000000, 0);
		Assert.Equal("go", PlayerPrefs.GetString("BigSale"));
		Assert.Equal("0", PlayerPrefs.GetString("GembleChance"));
		Assert.False(Shown("popup"));
		Do("tap title");
		Assert.True(Said("scene Dally"));
	}

	[Fact]
	public void DailyBonus () {
		PlayerPrefs.SetFloat("Coins", 1000);
		Start("Dally", "tap dally", "wait 2.1");
		Assert.False(Said("sound winner"));
		Assert.False(Shown("reward_type"));
		Do("tap dally");
		Assert.Contains(Text("reward_value"), new[] { "100", "200" });
		Assert.Equal(Text("reward_text1"), Text("reward_value"));
		// DallyTime is today's day number, which is the ticks divided by the ticks in a day.
		Assert.Equal((int)(DateTime.Now.Ticks / TimeSpan.TicksPerDay), PlayerPrefs.GetInt("DallyTime"));
		float coins = 1000 + int.Parse(Text("reward_value"));
		Do("tap ok", "tap dally");
		Assert.Equal(coins, Coins);
		Assert.False(Shown("luckybox3"));
		Assert.Equal(Text("reward_text3"), Text("reward_value"));
		coins += int.Parse(Text("reward_value"));
		Do("tap ok", "tap dally", "tap dally", "tap inapp_ok");
		Assert.True(Shown("inapp"));
		Assert.Equal(Text("reward_text2"), Text("reward_value"));
		// Splitting on the text gives one more piece than there are matches, so this means exactly
		// three winner sounds.
		Assert.Equal(3, output.ToString().Split("sound winner").Length - 1);
		Assert.True(Said("buy newyork_daily: unpaid"));
		Assert.Equal(coins, Coins);
		coins += int.Parse(Text("reward_text2"));
		// Sets the flag that the store's success would set; the next frame then pays out the
		// in-app reward.
		rullrec.inapp_success = true;
		Do("wait 0.1");
		Assert.Equal(coins, Coins);
		Assert.True(Said("scene Lobby"));
	}

	[Fact]
	public void Lobby () {
		PlayerPrefs.SetFloat("Coins", 1234);
		PlayerPrefs.SetInt("Level", 3);
		PlayerPrefs.SetFloat("Experience", 500);
		PlayerPrefs.SetFloat("ExperienceToLevel", 1000);
		PlayerPrefs.SetInt("FunCheck", 1);
		InLobby("load Lobby", "wait 0.2");
		Assert.Single(GameObject.all, g => g.name == "UserData(Clone)");
		Assert.Equal(new[] { "1234", "3", "1234", "3" }, new[] { "coin_text", "level_text", "Coins", "Level" }.Select(Text));
		Assert.Equal(0.1f, Host.Any("exp_bar").transform.localScale.x, 3);
		// For example "0 h 59 m 58 s ", with a trailing space.
		Assert.Matches("^0 h 59 m [0-9]+ s $", Text("bonus_text"));
		Assert.False(Shown("bonus_collect"));
		Assert.True(Shown("slot_icon_manager"));
	}

	[Fact]
	public void HourlyBonusAndWheel () {
		PlayerPrefs.SetString("BonusTime1", "0");
		InLobby("tap bonus_collect", "wait 2");
		Assert.False(Shown("bonus_coin"));
		Assert.False(Shown("slot_icon_manager"));
		Assert.False(Shown("wheel_reward"));
		Do("wait 3.2");
		int won = int.Parse(Text("special_bonus"));
		// The first spin never gives the 1,000,000 prize.
		Assert.Contains(won, wheel_rewards.Where(r => r != 1000000));
		Do("tap ok", "tap wheel", "tap double");
		Assert.Equal(won, Coins);
		Assert.False(Shown("double_manager"));
		Assert.True(Said("buy newyork_8: unpaid"));
		rullrec.inapp_success = true;
		Do("wait 7.2");
		Assert.True(Shown("wheel_reward"));
		// After the paid double chance, the prize is one of the wheel's rewards times three.
		Assert.Contains(int.Parse(Text("special_bonus")), wheel_rewards.Select(r => r * 3));
	}

	[Fact]
	public void SlotChoice () {
		InLobby("tap slot_number2", "tap slot_number3", "tap freecoin", "tap slot_number1");
		Assert.True(Said("url https://play.google.com/store/apps/details?id=com.dalvito.usa"));
		Assert.True(Said("url https://play.google.com/store/apps/details?id=com.dalvito.santa"));
		Assert.False(Said("scene Lucky"));
		Do("tap ad_ok", "tap slot_number1");
		Assert.True(Said("scene Lucky"));
	}

	[Fact]
	public void RateAndAdPanels () {
		PlayerPrefs.SetInt("Level", 2);
		InLobby("tap fun_yes");
		Assert.Equal(10000, Coins);
		Assert.Equal(1, PlayerPrefs.GetInt("FunCheck"));
		Assert.True(Said("url https://play.google.com/store/apps/details?id=com.dalvito.paris"));
		Assert.False(Shown("fun_manager"));
		Do("tap freecoin");
		Assert.True(Shown("ad"));
		Assert.False(Shown("slot_icon_manager"));
		Do("tap ad_ok");
		Assert.True(Shown("slot_icon_manager"));
		Start("Lucky", "tap buy_game");
		Assert.True(Shown("game_shop"));
		Do("tap ad_ok_game");
		Assert.False(Shown("game_shop"));
	}

	[Fact]
	public void Shop () {
		InLobby("tap charge_buy", "tap buycoin_3", "tap buycoin_button", "tap sale_button", "tap fullsale_button");
		Assert.Equal("2", Text("buycoin_text"));
		Assert.Equal(new[] { false, false, true, false, false, false }, Enumerable.Range(1, 6).Select(i => Host.Any("buycoin_" + i).renderer.enabled));
		Assert.True(Said("buy newyork_3: unpaid"));
		Assert.True(Said("buy newyork_sale: unpaid"));
		Assert.True(Said("buy newyork_fullsale: unpaid"));
		Do("tap buycoin_bg", "tap vip_icon");
		Assert.False(Shown("shop"));
		Assert.True(Shown("vip"));
		Do("tap vip_join");
		Assert.True(Said("url https://play.google.com/store/apps/details?id=com.dalvito.viphawaii"));
		Assert.True(Shown("slot_icon_manager"));
	}

	[Fact]
	public void CoinGacha () {
		InLobby("tap CoinGacha");
		Assert.False(Shown("gacha_boxes"));
		Do("wait 2.1", "tap gacha_box2");
		Assert.False(Shown("gacha_coin_manager"));
		Assert.True(Said("buy newyork_gacha: unpaid"));
		Assert.Equal(0, Coins);
		rullrec.inapp_success = true;
		Do("wait 0.1");
		Assert.Contains(Coins, new[] { 500000f, 5000000f, 100000f });
		// N0 adds thousands separators, so 500000 coins show as "500,000 $".
		Assert.Equal(Coins.ToString("N0", CultureInfo.InvariantCulture) + " $", Text("gacha_reward_text"));
		Do("tap gacha_reward_ok");
		Assert.False(Shown("gacha"));
		Assert.True(Shown("slot_icon_manager"));
	}

	[Fact]
	public void GiftStake () {
		PlayerPrefs.SetFloat("Coins", 3000);
		InLobby("tap GiftBonus");
		Assert.Equal("1000", Text("stake"));
		Do("tap right_button");
		Assert.Equal("2000", Text("stake"));
		Do("tap right_button");
		Assert.Equal("3000", Text("stake"));
		// Stakes go up and down by 1000: 1000, 2000, 3000 and back to 2000; staking takes it from
		// the coins, so 3000 - 2000 leaves 1000.
		Do("tap left_button", "tap gemble_ok");
		Assert.Equal(2000, Coins);
		Assert.False(Shown("gift"));
		Assert.Equal("1000", Text("gemble_value"));
		PlayerPrefs.SetFloat("Coins", 1e9f);
		Do("load Lobby", "wait 0.2", "tap GiftBonus");
		// With 1e9 coins (a float that holds 1000000000 exactly), 21 raises must end at a stake
		// equal to the whole balance.
		Do(Enumerable.Repeat("tap right_button", 21).ToArray());
		Assert.Equal("1000000000", Text("stake"));
	}

	[Fact]
	public void RedOrBlack () {
		PlayerPrefs.SetFloat("Coins", 1000);
		InLobby("tap GiftBonus", "tap gemble_ok", "tap red", "tap red");
		bool won = Text("gemble_value") == "2000";
		Assert.Equal(won ? "2000" : "0", Text("gemble_value"));
		Assert.Equal(new[] { won, !won }, new[] { Shown("red_card"), Shown("black_card") });
		// A win doubles the stake to 2000, and the two next steps show 4000 and 8000.
		Assert.Equal(won ? "$4000 $8000" : "$0 $0", Text("gemble_win2") + " " + Text("gemble_win4"));
		Do("wait 2.1");
		Assert.False(Shown("red_card") || Shown("black_card"));
		Assert.Equal(!won, Shown("replay"));
	}

	[Fact]
	public void CollectGamble () {
		PlayerPrefs.SetFloat("Coins", 3000);
		InLobby("tap GiftBonus", "tap gemble_ok", "tap result_ok");
		Assert.Equal(3000, Coins);
		Assert.Equal("3000", Text("Coins"));
		Assert.False(Shown("gemblemanager"));
		Assert.True(Shown("slot_icon_manager"));
	}

	[Fact]
	public void GambleAWin () {
		Start("Lucky", "set win 500", "tap gemble_start");
		Assert.True(Shown("gemblemanager"));
		Assert.Equal("500", Text("gemble_value"));
		// Starting a gamble moves the win into it and clears the win text.
		Assert.Equal("", Text("win"));
	}

	[Fact]
	public void BonusWheelInTheSlot () {
		Start("Lucky", "set line_text 2", "set start_text 1");
		// A frame turns start_text 1 into 2 before the wheel has run.
		Assert.Equal("2", Text("start_text"));
		Do("wait 4.2");
		Assert.Equal("0 1", Text("start_text") + " " + Text("temp_state"));
		Assert.Contains(int.Parse(Text("special_bonus")), wheel_rewards.Select(r => r * 2));
		Assert.Equal(int.Parse(Text("special_bonus")), Coins);
		Assert.True(Said("sound effect"));
		// The stop must be printed on the line just before the reward sound.
		Assert.True(Said("sound stopped" + Environment.NewLine + "sound reward"));
	}

	[Fact]
	public void BonusPick () {
		Start("Lucky", "tap bonus1");
		Assert.False(Shown("bonus1"));
		int reward = int.Parse(Text("bonus_reward"));
		// Each pick is a multiple of 100 from 200 to 2900, and the first pick leaves 2 of 3.
		Assert.True(reward % 100 == 0 && reward >= 200 && reward <= 2900);
		Assert.Equal("2 " + reward, Text("bonus_left") + " " + Text("bonus_score"));
		Assert.False(Shown("bonus_result"));
		Do("tap bonus2", "tap bonus3");
		Assert.Equal("TOTAL = $" + Text("bonus_score"), Text("bonus_total"));
		Assert.True(Shown("bonus_total"));
	}

	[Fact]
	public void SmallOnes () {
		Start("Lucky", "tap paytable", "on levelup");
		Assert.False(Shown("paytable"));
		Assert.True(Said("sound stopped" + Environment.NewLine + "sound levelup"));
		InLobby("tap notice");
		Assert.True(Said("url https://play.google.com/store/apps/details?id=com.dalvito.newyork"));
	}

	[Fact]
	public void MoreGames () {
		Start("MoreGame", "wait 0.4");
		// Drawn in order: the 480x60 top bar, then each icon 100 high and 120 below the previous
		// one.
		Assert.Equal(new[] { "blank at 0,0 480x60", "http://moregames.example/icon1.png at 20,70 430x100", "http://moregames.example/icon2.png at 20,190 430x100" }, Engine.drawn);
		Do("click 300 300");
		Assert.True(Said("url http://moregames.example/game2"));
		Do("drag 300 500 300 400");
		// Dragging up by 100 moves the list up by the same amount, from 70 to -30.
		Assert.Contains("http://moregames.example/icon1.png at 20,-30 430x100", Engine.drawn);
		Do("drag 300 300 300 500");
		Assert.Contains("http://moregames.example/icon1.png at 20,70 430x100", Engine.drawn);
		// Each drag returns the list to its starting place, whether it is dragged past the top or
		// the bottom.
		Do("drag 300 700 300 100", "drag 300 100 300 700");
		Assert.Contains("http://moregames.example/icon1.png at 20,70 430x100", Engine.drawn);
	}
}
