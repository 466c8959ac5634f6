// The scenes as the host builds them, in place of Unity's scene files: each object under its name and parent,
// with its scripts' fields wired. Art is a blank placeholder texture and sounds are named placeholder clips.
using UnityEngine;

/// <summary>
/// Engine.Frame calls Build after removing every object that is not kept, so each call makes a
/// fresh scene; the click clip and the blank texture are shared by all builds.
/// </summary>
public static class Scenes {

	static AudioSource snd;
	static AudioClip click = new AudioClip { name = "click" };
	static Texture2D blank = new Texture2D { name = "blank" };

	public static void Build (string scene) {
		// A new "sound" object is made on every build, since the previous one went away with the
		// old scene; every script that is given Audio plays through it.
		snd = Part("sound", null, new AudioSource());
		// An unknown scene name builds nothing but the sound object.
		switch (scene) {
		// The tests expect this blank texture to be drawn at 0,0 480x800.
		case "Logo": Go("Logo", null, new Logo { bg = blank }); break;
		case "Title": Title(); break;
		case "Dally": Dally(); break;
		case "Lobby": Lobby(); break;
		case "Lucky": Lucky(); break;
		case "MoreGame": Go("MoreGame", null, new MoreGameProcessor { top_image = blank }); break;
		}
	}

	static void Title () {
		// loading is made first so that title can hold it; it starts off.
		var loading = Off("loading", null);
		Go("popup", null);
		Go("title", null, new title { loading = loading });
	}

	static void Dally () {
		// The intro and the boxes start shown; the reward and in-app panels start off, and their
		// texts are made inside them.
		var intro = Go("reward_type", null);
		var box = Go("luckybox", null);
		var box1 = Go("luckybox1", box);
		var box2 = Go("luckybox2", box);
		var box3 = Go("luckybox3", box);
		var text1 = Text("reward_text1", box, "");
		var text3 = Text("reward_text3", box, "");
		var reward = Off("reward", null);
		var value = Text("reward_value", reward, "0");
		var inapp = Off("inapp", null);
		var text2 = Text("reward_text2", inapp, "");
		Go("dally", null, new dally { reward_obj = reward, reward_type = intro, luckybox = box, inapp_manager = inapp, reward_value = value, reward_text1 = text1, reward_text2 = text2, reward_text3 = text3, luckybox1 = box1, luckybox2 = box2, luckybox3 = box3, Audio = snd, WINNER = new AudioClip { name = "winner" } });
		// There are three dally_ok buttons: ok holds the reward panel, while inapp_ok and cancel
		// hold the in-app panel; cancel is given no value, clip or source.
		Go("ok", reward, new dally_ok { reward_value = value, reward_obj = reward, Button_click = click, Audio = snd });
		Go("inapp_ok", inapp, new dally_ok { reward_value = value, reward_obj = inapp, Button_click = click, Audio = snd });
		Go("cancel", inapp, new dally_ok { reward_obj = inapp });
	}

	static void Lobby () {
		// An object made with Off, and everything under it, stays out of Engine's frames and out
		// of GameObject.Find until it is shown, so scripts on it don't wake before then.
		var lobby = Go("Lobby", null);
		var coin_text = Text("coin_text", lobby, "0");
		var level_text = Text("level_text", lobby, "1");
		var exp_bar = Part("exp_bar", lobby, new SpriteRenderer());
		// The BonusTime1 text sits inside the object that Off returns, so it stays hidden until
		// bonus_time is shown.
		var bonus_time = Text("BonusTime1", Off("bonus_time", lobby), "0");
		var lobby_state = Text("lobby_state", Off("state", lobby), "0");
		var bonus_coin = Go("bonus_coin", null);
		var bonus_text = Text("bonus_text", bonus_coin, "");
		var icons = Go("slot_icon_manager", null);
		var loading = Off("loading", null);
		var fun = Off("fun_manager", null);
		var bigsale = Off("bigsale_manager", null);
		var ad = Off("ad", null);
		var shop = Off("shop", null);
		var vip = Off("vip", null);
		var wheel = Off("wheel_panel", null);
		var gacha_popup = Off("gacha", null);
		var gift = Off("gift", null);
		var gemble = Off("gemblemanager", null);
		var replay = Off("replay", null);
		// "prefabs" is off, so this UserData never wakes and Find can't see it or its Coins and
		// Level texts. Its copy, "UserData(Clone)", is a new active root, so Find("Coins") reaches
		// the copy's text instead.
		var user_data = Go("UserData", Off("prefabs", null), new UserData());
		Text("Coins", user_data, "0");
		Text("Level", user_data, "1");
		Part("Exp Bar", user_data, new SpriteRenderer());

		var bonus_collect = Go("bonus_collect", null, new bonus_collect { reward_manager = wheel, Button_click = click, Audio = snd, Slot_icon = icons });
		// The three slot buttons share one loading panel and the icon panel.
		for (int i = 1; i <= 3; i++) Go("slot_number" + i, icons, new slotmanager { loading = loading, slot_manager = icons });
		Go("notice", null, new notice_popup());
		// Ad makes a new ad_ok on each call: freecoin and ad_ok get the ad panel, and fun_yes and
		// fun_bg get the rate panel; all four share icons and the big-sale panel.
		Go("freecoin", icons, Ad(ad, icons, bigsale));
		Go("ad_ok", ad, Ad(ad, icons, bigsale));
		Go("fun_yes", fun, Ad(fun, icons, bigsale));
		Go("fun_bg", fun, Ad(fun, icons, bigsale));

		// The shop, with the full-sale panel placed in it; the big-sale and VIP panels.
		Go("charge_buy", icons, new charge_buy { buycoin_manager = shop, close_manager = icons });
		// The pack objects are made before any script is added, so that each buycoin_select can
		// hold all six; each pack has a SpriteRenderer, whose enabled flag the Shop test reads.
		var packs = new GameObject[6];
		for (int i = 0; i < 6; i++) packs[i] = Part("buycoin_" + (i + 1), shop, new SpriteRenderer()).gameObject;
		var pack_text = Text("buycoin_text", shop, "0");
		foreach (var pack in packs) pack.AddComponent(new buycoin_select { buycoin1 = packs[0], buycoin2 = packs[1], buycoin3 = packs[2], buycoin4 = packs[3], buycoin5 = packs[4], buycoin6 = packs[5], buy_text = pack_text });
		Go("buycoin_button", shop, new charge_buy());
		Go("buycoin_bg", shop, new charge_buy { buycoin_manager = shop, close_manager = icons });
		Go("sale_button", shop, new charge_buy());
		Go("sale_bg", shop, new charge_buy { buycoin_manager = shop, close_manager = icons });
		// This panel is active but sits inside the shop, which is off, so it shows only with the
		// shop. Its charge_buy refers to the panel itself, which is why the object is made first
		// and the script added after.
		var fullsale = Go("fullsale_manager", shop);
		fullsale.AddComponent(new charge_buy { close_manager = fullsale, buycoin_manager = shop });
		Go("fullsale_button", fullsale, new charge_buy { LobbyState = lobby_state });
		bigsale.AddComponent(new charge_buy { close_manager = bigsale, buycoin_manager = icons });
		Go("bigsale_button", bigsale, new charge_buy());
		Go("vip_icon", icons, new charge_buy { close_manager = icons, buycoin_manager = vip });
		Go("vip_bg", vip, new charge_buy { buycoin_manager = vip, close_manager = icons });
		Go("vip_join", vip, new charge_buy { buycoin_manager = vip, close_manager = icons });

		// The lucky wheel of the hourly bonus.
		var double_manager = Off("double_manager", wheel);
		var wheel_reward = Off("wheel_reward", wheel);
		var special_bonus = Text("special_bonus", wheel_reward, "0");
		Go("wheel", wheel, new rullrec { reward_manager = wheel_reward, double_manager = double_manager, special_bonus = special_bonus });
		Go("ok", wheel_reward, new dally_ok { reward_value = special_bonus, reward_obj = wheel_reward, Button_click = click, Audio = snd });
		Go("double", double_manager, new doublechance { double_manager = double_manager });

		// The coin gacha: the coin animation, then the boxes, then the reward.
		var coin = Go("gacha_coin_manager", gacha_popup);
		var boxes = Off("gacha_boxes", gacha_popup);
		var gacha_reward = Off("gacha_reward", gacha_popup);
		var gacha_text = Text("gacha_reward_text", gacha_reward, "");
		// coin is made before its gacha so that the script can refer to its own object.
		coin.AddComponent(new gacha { gacha_coin_manager = coin, reward_manager = boxes });
		Go("CoinGacha", icons, new gacha { gacha_popup = gacha_popup, active_manager = icons, reward_manager = boxes, gacha_coin_manager = coin });
		// Only gacha_box1 gets the panel, the reward and the text; box2 and box3 get a gacha with
		// no fields set.
		Go("gacha_box1", boxes, new gacha { gacha_popup = boxes, reward_manager = gacha_reward, reward_value = gacha_text });
		Go("gacha_box2", boxes, new gacha());
		Go("gacha_box3", boxes, new gacha());
		Go("gacha_cancel", boxes, new gacha { gacha_popup = gacha_popup, active_manager = icons });
		Go("gacha_reward_ok", gacha_reward, new gacha { gacha_popup = gacha_popup, active_manager = icons });

		// The gift gamble: the stake popup, the gamble, and the replay popup that a loss shows.
		var stake = Text("stake", gift, "0");
		// Here a loss shows the replay popup and a collect shows the icon panel; the returned
		// value text is handed to the stake buttons below.
		var value = Gemble(gemble, replay, icons);
		Go("GiftBonus", icons, new lobby_betting { reward_value = stake, gemble_popup = gift, active_manager = icons });
		Go("left_button", gift, new lobby_betting { reward_value = stake });
		Go("right_button", gift, new lobby_betting { reward_value = stake });
		Go("gemble_ok", gift, new lobby_betting { reward_value = stake, gemble_total_value = value, gemble_popup = gift, active_manager = gemble });
		Go("cancel", gift, new lobby_betting { reward_value = stake, gemble_popup = gift, active_manager = icons });
		Go("replay_ok", replay, new lobby_betting { reward_value = stake, gemble_total_value = value, gemble_popup = replay });
		Go("replay_cancel", replay, new lobby_betting { reward_value = stake, gemble_popup = replay, active_manager = icons });

		// Added last because it refers to objects made above, fullsale_manager and bonus_collect
		// among them.
		lobby.AddComponent(new Lobby { userData = user_data, loading = loading, slotData = new LevelInfo[3], cointext = coin_text, leveltext = level_text, bonustext1 = bonus_text, expbar = exp_bar, BonusTime1 = bonus_time, bonus_collect1 = bonus_collect, bonus_coin = bonus_coin, fun_manager = fun, slot_icon_manager = icons, bigsale_manager = bigsale, fullsale_manager = fullsale, lobby_state = lobby_state });
	}

	static void Lucky () {
		var game = Go("game", null);
		var shop = Off("game_shop", null);
		var settings = Off("setting_panel", null);
		var gemble = Off("gemblemanager", null);
		// This button has two scripts, and a tap calls OnMouseUp on each, in this order.
		Go("buy_game", game, new ad_ok { Audio = snd, Button_click = click, manager = shop }, new charge_buy { close_manager = game, buycoin_manager = shop });
		Go("ad_ok_game", shop, new ad_ok { Audio = snd, Button_click = click, manager = shop });
		Go("buycoin_bg", shop, new charge_buy { buycoin_manager = shop, close_manager = game });
		Go("freecoin", game, new charge_buy { close_manager = game, buycoin_manager = shop });
		var setting = Go("setting", game);
		var auto_stop = Off("auto_stop", game);
		// setting and auto_stop refer to each other, so both objects exist before either script is
		// added; each names itself close_manager and the other active_manager.
		setting.AddComponent(new charge_buy { buycoin_manager = settings, close_manager = setting, active_manager = auto_stop });
		auto_stop.AddComponent(new charge_buy { buycoin_manager = settings, close_manager = auto_stop, active_manager = setting });
		Go("paytable", game, new paytable());
		// Made off, so levelup wakes only once it is shown, as "on levelup" does in the tests.
		Off("levelup", null, new levelup { BGM = new AudioClip { name = "levelup" }, Audio = snd });

		// What the reels, which this code does not hold, fill in: the win, the lines, the bonus wheel's start.
		var win = Text("win", game, "0");
		var line = Text("line_text", game, "1");
		var start = Text("start_text", game, "0");
		var temp_state = Text("temp_state", game, "0");
		var special_bonus = Text("special_bonus", game, "0");
		Go("rullrec_game", game, new rullrec_game { special_bonus = special_bonus, start_text = start, line_text = line, temp_state = temp_state, Effect = new AudioClip { name = "effect" }, Reward = new AudioClip { name = "reward" }, Audio = snd });
		// With null icons, this scene's gamble has no loss or collect panel to show.
		Go("gemble_start", game, new gemble_start { gemble = gemble, win_value = win, gemble_value = Gemble(gemble, null, null) });

		var bonus = Go("bonus", game);
		var pick = Text("bonus_reward", bonus, "0");
		var left = Text("bonus_left", bonus, "3");
		var score = Text("bonus_score", bonus, "0");
		var result = Go("bonus_result", bonus);
		var total = Text("bonus_total", result, "");
		// The three picks share one set of texts and one result object.
		for (int i = 1; i <= 3; i++) Go("bonus" + i, bonus, new bonus_select { reward_text = pick, bonus_left = left, bonus_score = score, bonus_result = total, bonus_result_object = result });
	}

	// The red-or-black gamble; a loss shows loss_icon, a collect shows collect_icon, or with none the gamble closes.
	static TextMesh Gemble (GameObject gemble, GameObject loss_icon, GameObject collect_icon) {
		// Every gamble part is a child of the given panel; the two card faces start off.
		var value = Text("gemble_value", gemble, "0");
		var win2 = Text("gemble_win2", gemble, "");
		var win4 = Text("gemble_win4", gemble, "");
		var red = Off("red_card", gemble);
		var black = Off("black_card", gemble);
		Go("red", gemble, new gemble_red { Red = red, Black = black, SlotIcon = loss_icon, Value = value, Audio = snd, Button_click = click });
		Go("black", gemble, new gemble_black { Red = red, Black = black, SlotIcon = loss_icon, Value = value, Audio = snd, Button_click = click });
		Go("result_ok", gemble, new Gemble { Gemble_win2 = win2, Gemble_win4 = win4, Gemble_value = value, SlotIcon = collect_icon, Button_click = click, Audio = snd });
		return value;
	}

	static ad_ok Ad (GameObject manager, GameObject icons, GameObject bigsale) {
		return new ad_ok { Audio = snd, Button_click = click, manager = manager, slot_manager = icons, bigsale_manager = bigsale };
	}

	/// <summary>
	/// Parts are attached in the order given, which is also the order in which Engine calls their
	/// scripts.
	/// </summary>
	static GameObject Go (string name, GameObject parent, params Component[] parts) {
		var g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		foreach (var part in parts) g.AddComponent(part);
		return g;
	}

	/// <summary>
	/// The object is turned off after its parts are added; AddComponent doesn't wake a script, so
	/// nothing on it runs until it is shown.
	/// </summary>
	static GameObject Off (string name, GameObject parent, params Component[] parts) {
		var g = Go(name, parent, parts);
		g.SetActive(false);
		return g;
	}

	/// <summary>
	/// Like Go, but returns the part itself, for fields that need a TextMesh or SpriteRenderer
	/// rather than the object.
	/// </summary>
	static T Part<T> (string name, GameObject parent, T part) where T : Component {
		Go(name, parent, part);
		return part;
	}

	static TextMesh Text (string name, GameObject parent, string text) {
		return Part(name, parent, new TextMesh { text = text });
	}
}
