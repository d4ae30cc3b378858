/*
 * Pins down single rules that the job tests lean on, each with the narrowest setup that shows it.
 * Several write a static counter or the bike's speed directly to put the game right at a boundary,
 * and some compare two runs, such as a fresh session and one after Reopen, or scale 0 against
 * scale 1.
 */
using UnityEngine;
using Xunit;

// The rules that the jobs rest on.
public class RuleTests : Game
{
	/// <summary>
	/// Levels 1, 13 and 20 stand for sets with totals 3, 6 and 13; with the counter at the total
	/// one more ramp is placed showing total/total, and at total + 1 the click is refused with the
	/// limit message.
	/// </summary>
	[Theory]
	[InlineData (1, 3)]
	[InlineData (13, 6)]
	[InlineData (20, 13)]
	public void RampCapAndTotalPerSet (int level, int total)
	{
		PlayerPrefs.SetString ("demo", "played");
		Level (level);
		DeadTrigger.rampcount = total;
		Do ("enter car GroundTrigger1", "click GameManager OnRampButtonClick");
		Assert.Equal (1, Count ("ramp(Clone)"));
		Assert.Equal (total + "/" + total, Text ("ramptext"));
		DeadTrigger.rampcount = total + 1;
		Do ("wait 2", "click GameManager OnRampButtonClick");
		Assert.Equal (1, Count ("ramp(Clone)"));
		Assert.True (Said ("Ramp Limit Over"));
	}

	[Theory]
	[InlineData (3, 2, "Survival", "levelselectionpanel")]
	[InlineData (13, 12, "Stunt", "stuntlevelselevtion")]
	public void UnlockKeysAndListAfterAFinish (int level, int first, string mode, string list)
	{
		// Finishing level 3 must save UnlockLevel2 to 4 with their own numbers and nothing for 5
		// or for 12, where the other list starts; level 13 covers the stunt list the same way from
		// 12 to 14.
		Level (level);
		Do ("exit car levelcomplete");
		for (int n = first; n <= level + 1; n++)
			Assert.Equal (n, Int ("UnlockLevel" + n));
		Assert.Equal (0, Int ("UnlockLevel" + (level + 2)));
		Assert.Equal (0, Int ("UnlockLevel" + (first == 2 ? 12 : 2)));
		Assert.Equal (1, Int (mode));
		// NextLevelButton opens the mode's list with the next level open and the one after locked,
		// and clears the mode flag.
		Do ("click GameManager NextLevelButton");
		Assert.True (On (list) && !On ("LockLevelBtn" + (level + 1)) && On ("LockLevelBtn" + (level + 2)));
		Assert.Equal (0, Int (mode));
	}

	[Fact]
	public void BuyingWithLessThanThePriceShowsTheTip ()
	{
		// 2499 is one short of the 2500 price of bike 3, reached by stepping left from bike 1;
		// nothing is spent or bought, and the tip hides within a second.
		PlayerPrefs.SetInt ("TOTAL_CASH", 2499);
		Do ("click GameManager Play", "click StoreManager OnLeftButtonClicked", "click StoreManager onNextbutton");
		Assert.True (On ("NoEnoughTip"));
		Assert.Equal (2499, Int ("TOTAL_CASH"));
		Assert.Equal (0, Int ("car3"));
		Assert.Equal (1, Int ("SelectedCar"));
		Assert.True (Said ("ad request 7 2001"));
		Do ("wait 1");
		Assert.False (On ("NoEnoughTip"));
	}

	[Fact]
	public void BikeCycleWrapsBothWays ()
	{
		// Left from 1 wraps to 3, and two rights from 2 pass 3 and wrap to 1.
		Do ("click GameManager Play", "click StoreManager OnLeftButtonClicked");
		StoreManager store = StoreManager.instance;
		Assert.Equal (3, store.CurrentBikeAtDisplay);
		Do ("click StoreManager OnLeftButtonClicked");
		Assert.Equal (2, store.CurrentBikeAtDisplay);
		Do ("click StoreManager OnRightButtonClicked", "click StoreManager OnRightButtonClicked");
		Assert.Equal (1, store.CurrentBikeAtDisplay);
	}

	[Fact]
	public void WatchVideoPromptOpensOnlyAtLowSpeed ()
	{
		Level (1);
		// At 0.6 a crash does not open the prompt or save a failed status; at 0.5 it does.
		RCCCarControllerV2.instance.speed = 0.6f;
		Do ("enter car DeadTrigger");
		Assert.False (On ("watchvideo"));
		Assert.Equal (0, Int ("FailedStatus"));
		RCCCarControllerV2.instance.speed = 0.5f;
		Do ("enter car DeadTrigger");
		Assert.True (On ("watchvideo"));
	}

	[Fact]
	public void FinishAfterTheFailedPanelDoesNotCount ()
	{
		Level (1);
		// Once the failed panel is up, finishing neither shows the complete panel nor pays.
		Do ("hit car gameover", "exit car levelcomplete");
		Assert.False (On ("levelComplete"));
		Assert.Equal (0, Int ("TOTAL_CASH"));
	}

	[Fact]
	public void FirstPlayStepsTheGarageOnceOnly ()
	{
		// A second Play in the same session keeps bike 2 on show and qidong is saved as 1; after
		// Reopen, Play shows bike 1 again.
		Do ("click GameManager Play", "click StoreManager OnRightButtonClicked", "click GameManager Play");
		Assert.Equal (2, StoreManager.instance.CurrentBikeAtDisplay);
		Assert.Equal (1, Int ("qidong"));
		Reopen ();
		Do ("click GameManager Play");
		Assert.Equal (1, StoreManager.instance.CurrentBikeAtDisplay);
	}

	[Fact]
	public void SettingsSurviveASceneLoad ()
	{
		// Both toggles are turned off on the menu; the level and then the menu again must read the
		// saved off state.
		Do ("click GameManager Music", "click GameManager Sound");
		Level (1);
		Assert.Equal (0f, C<AudioSource> ("musicContainer1").volume);
		Assert.False (On ("soundsContainer"));
		Do ("click GameManager Home");
		Assert.True (On ("music0") && !On ("music1") && On ("sound0") && !On ("sound1"));
		Assert.Equal (0f, C<AudioSource> ("trainHornSoundContainer").volume);
	}

	[Fact]
	public void InvokeWaitsWhileTimeIsFrozen ()
	{
		// The near-miss animation's delayed hide must wait while paused: 2 seconds at scale 0
		// leave it showing, and 1 second after resume it is gone.
		Level (1);
		Do ("click GameManager EnableNearMiss", "click GameManager Pause", "wait 2");
		Assert.True (On ("NearMissAnimation"));
		Do ("click GameManager Resume", "wait 1");
		Assert.False (On ("NearMissAnimation"));
	}
}
