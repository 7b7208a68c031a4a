// The start: plays Unity's part for the main menu. It builds the scene as the editor holds it,
// then runs one command a line from standard input (see README.md).
using System;
using Dorvotra.UI;
using UnityEngine;

// The menu is named UIMainMenu because UIManager finds a state's screen by GameObject name. It and
// its tips start hidden, so the screen's own code decides what shows.
GameObject menuObject = Hidden("UIMainMenu");
UIMainMenuObject menu = menuObject.AddComponent<UIMainMenuObject>();
menu.UIAchievementTipsObject = Hidden("AchievementTips");
menu.UIMoreGameTips = Hidden("MoreGameTips");
menu.UIDailyBounsTipsObject = Hidden("DailyBounsTips");
menu.UILotteryTipsObject = Hidden("LotteryTips");
menu.BottomContainer = Animated("BottomContainer");
menu.CenterContainer = Animated("CenterContainer");
menu.OutLineEffectObject = Hidden("OutLineEffect");
// Button names follow main_menu_<name>_button_bk, which the tests' click shorthand expands to.
// They stay active so GameObject.Find can reach them, and their UIEvent relays OnClick.
foreach (string button in new[] { "play", "daily_bouns", "lottery", "more_game", "achievement", "weapon_sales", "store" })
{
	new GameObject("main_menu_" + button + "_button_bk").AddComponent<UIEvent>();
}
UIManager manager = new GameObject("UIManager").AddComponent<UIManager>();
manager.UIObjects = new UIObject[] { menu };
manager.ToastLabel = Hidden("Toast").AddComponent<UILabel>();
// Setting activeSelf directly, as Hidden also does, prints no hidden line, unlike SetActive.
Animated("UITopMenu").AddComponent<UITopMenuObject>().gameObject.activeSelf = false;
Animated("BlackFade").AddComponent<BlackAnimFadeInOutControl>();
Animated("ShowCamera").AddComponent<ShowCameraControl>();
// Guide objects carry the names of MainGuideManager's step classes, which StartGuide and EndGuide
// match through typeof(T).Name.
new GameObject("MainGuide").AddComponent<MainGuideManager>().Guides = new[] { Hidden("WaitStart"), Hidden("SecondStart") };
new GameObject("GameManger").AddComponent<GameManger>().MoreGameUrl = "http://localhost/moregames";

string line;
while ((line = Console.ReadLine()) != null)
{
	Console.WriteLine("> " + line);
	// A limit of 3 keeps spaces inside a set value; an unknown command falls through the switch
	// and is ignored.
	string[] word = line.Split(' ', 3);
	switch (word[0])
	{
		case "set":
			PlayerPrefs.SetString(word[1], word[2]);
			break;
		case "go":
			manager.GoNextState(word[1]);
			break;
		case "back":
			manager.BackState();
			break;
		case "reset":
			manager.Reset(bool.Parse(word[1]));
			break;
		case "click":
			GameObject.Find(word[1]).SendMessage("OnClick");
			break;
		case "wait":
			// Seconds become frames of 0.1 s: wait 2.5 runs 25 frames and moves Time.time 2.5
			// ahead.
			for (int frame = (int)Math.Round(double.Parse(word[1]) * 10); frame > 0; frame--)
			{
				Frame.Run(0.1f);
			}
			break;
		case "offline":
			GameServer.online = false;
			break;
	}
}

GameObject Hidden(string name)
{
	return new GameObject(name) { activeSelf = false };
}

GameObject Animated(string name)
{
	GameObject animated = new GameObject(name);
	animated.AddComponent<Animation>();
	return animated;
}
