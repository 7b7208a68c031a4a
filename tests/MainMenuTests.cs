/*
 * xUnit tests that start the built example as a child process, feed it a command script and match
 * its printed lines, so they rely on the exact text the stubs and screens log. GuidesDone marks
 * both guides finished so guide steps stay out of the output.
 */
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;
using Xunit;

// Each test runs the example on a script; "click play" clicks main_menu_play_button_bk.
public class MainMenuTests
{
	const string GuidesDone = "set BaseGuide 1\nset SecondGuide 1\n";

	static string Run(string script)
	{
		Process example = Process.Start(new ProcessStartInfo("dotnet", "Example.dll") { RedirectStandardInput = true, RedirectStandardOutput = true });
		// \w+ matches underscores, so click daily_bouns becomes click
		// main_menu_daily_bouns_button_bk.
		example.StandardInput.Write(Regex.Replace(script, @"click (\w+)", "click main_menu_$1_button_bk"));
		// Closing input makes ReadLine return null, which ends the loop; ReadToEnd then reads
		// until the process exits.
		example.StandardInput.Close();
		return example.StandardOutput.ReadToEnd();
	}

	[Fact]
	public void EnterAfterLoadingChecksTheWeaponAssets()
	{
		Assert.Contains("LotteryTips shown\nWaitStart shown\nad feature view hidden\nM4A1 hidden\nad full screen", Run("go UIMainMenu\n"));
		// With weapon_awp chosen, the menu is expected to open a download dialog.
		Assert.EndsWith("dialog UINecessaryDataDownload\nad full screen\n> wait 2.5\n", Run(GuidesDone + "set CurrentUseWeapon weapon_awp\ngo UIMainMenu\nwait 2.5\n"));
	}

	[Fact]
	public void EnterAndResumeSlideIn()
	{
		string output = Run("go UIStore\ngo UIMainMenu\nwait 0.4\ngo UILottery\nback\nwait 0.6\n");
		Assert.Contains("plays UICenterIn2", output);
		Assert.Contains("plays UICenterIn\n", output);
		Assert.Contains("> wait 0.4\n> go", output);
		Assert.EndsWith("> wait 0.6\nOutLineEffect shown\n", output);
	}

	[Fact]
	public void LeavingSlidesOutAndStopsClicks()
	{
		string output = Run(GuidesDone + "go UIMainMenu\ngo UIStore\nclick store\nback\nreset true\nreset false\nback\nclick store\n");
		Assert.Contains("UICenterOut2\nUITopMenu plays UITopOut\nBlackFade plays BlackFadeOut\nUIMainMenu hidden\n> click", output);
		Assert.Contains("> reset true\nUIMainMenu hidden\n> reset false\nUIMainMenu shown\n", output);
		Assert.Contains("plays UICenterOut\n", output);
		Assert.DoesNotContain("UIStoreIndexMenu", output);
	}

	[Fact]
	public void ButtonsOpenTheirScreens()
	{
		string output = Run(GuidesDone + "set GameTimes 2\ngo UIMainMenu\nclick more_game\nclick play\nback\nclick lottery\nback\nclick achievement\nback\nclick store\nback\nclick weapon_sales\nback\n");
		Assert.All(new[] { "hidden\nopen http://localhost/moregames\nflurry MoreGameClick", "go UIMainMission", "Lottery ClickEnter=Click", "Achievement Enter=Enter", "go UIStoreIndexMenu", "go UISpecialStore 10", "WeaponStore Enter=special_button" }, expected => Assert.Contains(expected, output));
		// Exactly one MoreGameTips shown line is expected across the run's several returns to the
		// menu.
		Assert.Single(Regex.Matches(output, "MoreGameTips shown"));
	}

	[Fact]
	public void PlayEndsTheUnfinishedGuide()
	{
		Assert.EndsWith("_bk\nWaitStart hidden\n", Run("go UIMainMenu\nclick play\n"));
		Assert.Contains("SecondStart hidden\ngo UIMainMission", Run("set BaseGuide 1\ngo UIMainMenu\nclick play\n"));
	}

	[Fact]
	public void DailyBonusButtonOpensTakenDayButToastsOffline()
	{
		// Computed the same way as GetServerDay, so the stored day matches today and the reward
		// check returns -1.
		long today = DateTimeOffset.UtcNow.ToUnixTimeSeconds() / 86400;
		Assert.Contains("go UIDailyBouns -1", Run("set SevenDayLastDay " + today + "\ngo UIMainMenu\nclick daily_bouns\n"));
		// Offline, the reward check sees day 0 and a toast is expected; wait 2.1 runs 21 frames,
		// long enough for the hide timer.
		Assert.EndsWith("Toast shown\nflurry DailyBouns ClickEnter=FALSE\n> wait 2.1\nToast hidden\n", Run("go UIMainMenu\noffline\nclick daily_bouns\nwait 2.1\n"));
	}

	[Fact]
	public void BonusThenLotteryAutoOpenOnceARun()
	{
		string output = Run(GuidesDone + "go UIMainMenu\nwait 1.9\nwait 0.2\nback\nwait 2.1\nback\nwait 2.1\n");
		// The split waits place the bonus opening between 1.9 and 2.1 s after entering.
		Assert.Contains("> wait 1.9\n> wait 0.2\ngo UIDailyBouns 0", output);
		Assert.Contains("DailyBouns Show=0", output);
		Assert.Single(Regex.Matches(output, "go UILottery"));
		Assert.Contains("Lottery Show=Show", output);
		// Without the guides done, nothing follows the wait, so nothing opens on its own.
		Assert.EndsWith("> wait 2.5\n", Run("go UIMainMenu\nwait 2.5\n"));
	}
}
