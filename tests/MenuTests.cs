/*
 * Checks the main menu, settings, quit dialog, garage store and mode and level choice by clicking
 * handlers on GameManager and StoreManager, then reading panels, saved preferences and component
 * state. Job01 saves preferences and then calls Reopen, so the menu is built from them as a
 * returning player's would be; the others start from the empty install that Game sets up.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs 1-15: the main menu and the garage.
public class MenuTests : Game
{
	[Fact]
	public void Job01_StartUp ()
	{
		// Saved before Reopen: bike 2, 700 cash, unlock values for levels 3 and 12, and music off,
		// each checked against what the menu shows.
		PlayerPrefs.SetInt ("SelectedCar", 2);
		PlayerPrefs.SetInt ("TOTAL_CASH", 700);
		PlayerPrefs.SetInt ("UnlockLevel3", 3);
		PlayerPrefs.SetInt ("UnlockLevel12", 12);
		PlayerPrefs.SetString ("music", "off");
		Reopen ();
		Assert.True (On ("PlayerCar2") && On ("s2"));
		Assert.False (On ("PlayerCar1") || On ("s1"));
		Assert.Equal ("700", Text ("TotalCashText"));
		Assert.True (On ("music0") && !On ("music1"));
		Assert.Equal (0f, C<AudioSource> ("musicContainer").volume);
		Assert.True (On ("soundsContainer") && On ("sound1"));
		// Each level's lock follows only its own key: 3 and 12 open while 2 and 13, with no keys,
		// stay locked.
		Assert.False (On ("LockLevelBtn3") || On ("LockLevelBtn12"));
		Assert.True (C<Button> ("Interect3").interactable && C<Button> ("Interect12").interactable);
		Assert.True (On ("LockLevelBtn2") && On ("LockLevelBtn13"));
	}

	[Fact]
	public void Job02_MusicToggle ()
	{
		// A fresh install has music on, so the first click turns it off and saves off; the second
		// restores volume 1 and saves on.
		Do ("click GameManager Music");
		Assert.True (On ("music0") && !On ("music1"));
		Assert.Equal ("off", PlayerPrefs.GetString ("music"));
		Assert.Equal (0f, C<AudioSource> ("musicContainer").volume);
		Assert.Equal (0f, C<AudioSource> ("musicContainer1").volume);
		Do ("click GameManager Music");
		Assert.True (On ("music1") && !On ("music0"));
		Assert.Equal ("on", PlayerPrefs.GetString ("music"));
		Assert.Equal (1f, C<AudioSource> ("musicContainer1").volume);
	}

	[Fact]
	public void Job03_SoundToggle ()
	{
		// Sound off hides the sounds container and silences the train horn; sound on restores
		// both.
		Do ("click GameManager Sound");
		Assert.True (On ("sound0") && !On ("sound1"));
		Assert.Equal ("off", PlayerPrefs.GetString ("sound"));
		Assert.False (On ("soundsContainer"));
		Assert.Equal (0f, C<AudioSource> ("trainHornSoundContainer").volume);
		Do ("click GameManager Sound");
		Assert.True (On ("sound1") && On ("soundsContainer"));
		Assert.Equal (1f, C<AudioSource> ("trainHornSoundContainer").volume);
	}

	[Fact]
	public void Job04_Settings ()
	{
		// Each of the three ways to close settings is tried, opening the panel again first every
		// time.
		foreach (string close in new[] { "click GameManager SettingCross", "click GameManager backtomain", "key escape" }) {
			Do ("click GameManager Setting");
			Assert.True (On ("soundSetting") && !On ("mainmenu"));
			Do (close);
			Assert.True (!On ("soundSetting") && On ("mainmenu"));
		}
	}

	[Fact]
	public void Job05_QuitDialog ()
	{
		// Escape opens and closes the quit dialog from the main menu.
		Do ("key escape");
		Assert.True (On ("QuitDialog") && !On ("mainmenu"));
		Do ("key escape");
		Assert.True (!On ("QuitDialog") && On ("mainmenu"));
		Do ("click GameManager Quit", "click GameManager QuitCross");
		Assert.False (On ("QuitDialog"));
		// Once Play has left the main menu, escape no longer opens the quit dialog; Exit then sets
		// the engine's quit flag.
		Do ("click GameManager Play", "key escape");
		Assert.False (On ("QuitDialog"));
		Do ("click GameManager Exit");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void Job06_Play ()
	{
		// With nothing saved, Play selects bike 1 and shows the store with the bike selection.
		Do ("click GameManager Play");
		Assert.Equal (1, Int ("SelectedCar"));
		Assert.True (On ("store") && On ("carSeletion"));
		Assert.False (On ("main") || On ("menupanel"));
	}

	[Fact]
	public void Job07_BrowseBikes ()
	{
		// Bike 2 is marked owned, so stepping right selects it and shows the next sprite; bike 3
		// is not owned, so the selection stays 2 and the lock, price 2500 and buy sprite show.
		PlayerPrefs.SetInt ("car2", 1);
		Do ("click GameManager Play", "click StoreManager OnRightButtonClicked");
		Assert.Equal (2, Int ("SelectedCar"));
		Assert.False (C<Image> ("BikeLock").enabled);
		Assert.Equal ("spriteNext", C<Button> ("buttonNext").image.sprite.name);
		Do ("click StoreManager OnRightButtonClicked");
		Assert.Equal (2, Int ("SelectedCar"));
		Assert.True (C<Image> ("BikeLock").enabled);
		Assert.Equal ("2500", Text ("CarPriceText"));
		Assert.Equal ("spriteBuy", C<Button> ("buttonNext").image.sprite.name);
		// After 3 seconds the display cube must sit between x 18 and 20.
		Do ("wait 3");
		Assert.InRange (O ("PositionCube").transform.position.x, 18f, 20f);
	}

	[Fact]
	public void Job08_BuyBike ()
	{
		// Buying bike 2 with exactly its 2000 price spends everything, records ownership and
		// selects it.
		PlayerPrefs.SetInt ("TOTAL_CASH", 2000);
		Do ("click GameManager Play", "click StoreManager OnRightButtonClicked", "click StoreManager onNextbutton");
		Assert.Equal (0, Int ("TOTAL_CASH"));
		Assert.Equal (1, Int ("car2"));
		Assert.Equal (2, Int ("SelectedCar"));
		Assert.False (C<Image> ("BikeLock").enabled);
		Assert.True (Said ("ad request 7 2001"));
	}

	[Fact]
	public void Job09_FreeCoins ()
	{
		// The free coin handler works straight from the menu, adding 2000 to an empty balance,
		// setting freecoin and updating the shown total.
		Do ("click StoreManager AddCoinAD");
		Assert.Equal (2000, Int ("TOTAL_CASH"));
		Assert.Equal (1, Int ("freecoin"));
		Assert.Equal ("2000", Text ("TotalCashText"));
		Assert.True (Said ("ad request 5 3001"));
	}

	[Fact]
	public void Job10_NextAndBack ()
	{
		// With owned bike 1 shown, onNextbutton goes on to mode selection; back returns to the
		// store, not the main menu.
		Do ("click GameManager Play", "click StoreManager onNextbutton");
		Assert.True (!On ("carSeletion") && On ("modeselectionpanel"));
		Do ("click StoreManager back");
		Assert.True (On ("carSeletion") && On ("store") && !On ("modeselectionpanel") && !On ("mainmenu"));
	}

	[Fact]
	public void Job11_ModeSelection ()
	{
		// Each mode button opens its own level list and each back button returns to mode
		// selection.
		Do ("click GameManager Play", "click StoreManager Next", "click StoreManager selectinsurvivalmode");
		Assert.True (On ("levelselectionpanel") && !On ("modeselectionpanel"));
		Do ("click StoreManager backselectinsurvivalmode");
		Assert.True (!On ("levelselectionpanel") && On ("modeselectionpanel"));
		Do ("click StoreManager stuntmode");
		Assert.True (On ("stuntlevelselevtion") && !On ("modeselectionpanel"));
		Do ("click StoreManager backselectionstuntmode");
		Assert.True (!On ("stuntlevelselevtion") && On ("modeselectionpanel"));
	}

	[Fact]
	public void Job12_ChooseLevel ()
	{
		// Choosing a level saves its number and passes through Splash, which loads the level by
		// 0.1 seconds later.
		Do ("click GameManager LevelSlection 3");
		Assert.Equal (3, Int ("Level"));
		Assert.Equal ("Splash", Application.loadedLevelName);
		Do ("wait 0.1");
		Assert.Equal ("Level 3", Application.loadedLevelName);
	}

	[Fact]
	public void Job13_MenuCamera ()
	{
		// The menu camera drifts by itself, near x 283 at 5.5 seconds and between 285 and 295 at
		// 8; a touch dragged right then moves it more than 1 unit toward smaller x.
		Transform look = O ("SmoothMouseLook").transform;
		Do ("wait 5.5");
		Assert.InRange (look.position.x, 282f, 284f);
		Do ("wait 2.5");
		Assert.InRange (look.position.x, 285f, 295f);
		float before = look.position.x;
		Do ("touch began 640 400", "touch moved 700 400");
		Assert.True (look.position.x < before - 1);
		Assert.InRange (O ("HurdleMove").transform.eulerAngles.y, 188f, 191f);
	}

	[Fact]
	public void Job14_MadeBy ()
	{
		// madeby shows only after Left then Right; Right alone leaves it hidden, and LeftFalse or
		// RightFalse turn it off.
		Do ("click GameManager Right");
		Assert.False (On ("madeby"));
		Do ("click GameManager Left", "click GameManager Right");
		Assert.True (On ("madeby"));
		Do ("click GameManager LeftFalse");
		Assert.False (On ("madeby"));
		Do ("click GameManager Right", "click GameManager RightFalse");
		Assert.False (On ("madeby"));
	}

	[Fact]
	public void Job15_CameraCycling ()
	{
		// For each of the three camera sets, successive presses enable cameras 1, 2, 0 and 1 in
		// turn.
		foreach (string n in new[] { "", "2", "3" })
			foreach (int expected in new[] { 1, 2, 0, 1 }) {
				Do ("click GameManager SwitchCamera" + n);
				// Each enabled flag must equal whether its index is the expected one, so exactly
				// one camera in the set is on.
				for (int i = 0; i < 3; i++)
					Assert.Equal (i == expected, C<Camera> ("CrowsCameras" + n + i).enabled);
			}
	}
}
