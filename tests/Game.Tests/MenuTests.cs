using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class MenuTests {
	[Fact]
	public void StartWakesTheControllerOnceAndPlaysTheUiTrack() {
		string started = Boot();
		Assert.Single(started.Split('\n'), l => l.Contains("Ads: service started"));
		Assert.Equal("playing UITrack", Shown("GameController"));
		GameController first = Controller;
		Run("tap Start");
		Assert.True(first);
		Application.LoadLevel(0);
		Host.Frame();
		Assert.Same(first, Controller);
		Assert.Single(Object.FindObjectsOfType<GameController>());
	}

	[Fact]
	public void StartReadsTheSavedWalletAndLocksAndMuteAllKeepsThem() {
		Boot();
		Host.Reset();
		PlayerPrefs.SetInt("Coins", 700);
		PlayerPrefs.SetInt("MADMARS_LOCKED", 0);
		PlayerPrefs.SetInt("MEGABOYENGINE", 3);
		Application.LoadLevel(0);
		Assert.Equal(700, Controller.getCoins());
		Assert.False(Controller.isLocked(GameController.Cars.MADMARS));
		Assert.True(Controller.isLocked(GameController.Cars.DOCEMMET));
		Assert.True(Controller.isLocked(GameController.Cars.MEGABOY));
		Assert.Equal(700, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(3, PlayerPrefs.GetInt("MEGABOYENGINE"));
	}

	[Fact]
	public void ScreensFollowTheButtonsAndTheBackKey() {
		Boot("tap Start");
		Assert.Equal("Vehicles", Screen());
		Run("tap MEGABOY", "tap Next");
		Assert.Equal("Upgrades", Screen());
		Run("key escape");
		Assert.Equal("Vehicles", Screen());
		Run("tap Next", "tap Next");
		Assert.Equal("Stages", Screen());
		Assert.Contains("MobileCore ad would show", Run("key escape"));
		Assert.Equal("Upgrades", Screen());
		Run("tap Next", "tap MEGACITY", "tap Play");
		Assert.Equal("Race", Screen());
		Run("key escape");
		Assert.Equal("Stages", Screen());
		Assert.False(Host.quit);
		Boot("key escape");
		Assert.True(Host.quit);
	}

	[Fact]
	public void WalletFollowsAddAndRemove() {
		Boot("tap Start");
		HideAndShow("Coins");
		Run("tap AddCoins");
		Assert.Equal("50000", Shown("Coins"));
		Assert.Equal(50000, PlayerPrefs.GetInt("Coins"));
		Run("tap RemoveCoins");
		Assert.Equal("0", Shown("Coins"));
		Assert.Equal(0, Controller.getCoins());
	}

	[Fact]
	public void OnlyUnlockedCarsAreChosenAndTheChoiceIsKept() {
		Assert.Contains("DOCEMMET is locked", Boot("tap Start", "tap DOCEMMET"));
		Assert.Equal("off, locked", Shown("DOCEMMET"));
		Assert.Equal("enabled", Shown("DOCEMMET_Lock"));
		Assert.Equal("disabled", Shown("Next"));
		Run("tap MEGABOY");
		Assert.Equal(GameController.Cars.MEGABOY, Controller.getCar());
		Assert.Equal("enabled", Shown("Next"));
		Run("tap Next", "key escape");
		Assert.Equal("on", Shown("MEGABOY"));
		Assert.Equal("enabled", Shown("Next"));
	}

	[Fact]
	public void BuyingACarTakesThePriceAndOpensItsToggle() {
		Boot("tap Start");
		HideAndShow("MADMARS");
		Run("tap MADMARS_Lock", "wait 1");
		Assert.Equal("Unlock MAD MARS?", Shown("Title"));
		Assert.Equal("UNLOCK PRICE: 100000 coins | YOU NEED: 100000 coins", Shown("Costs"));
		Assert.Equal("disabled", Shown("Buy"));
		Run("tap Cancel", "wait 1");
		Assert.Null(Shown("Title"));
		Run("tap AddCoins", "tap AddCoins", "tap MADMARS_Lock", "wait 1");
		Assert.Equal("UNLOCK PRICE: 100000 coins | You can buy it!", Shown("Costs"));
		Run("tap Buy", "wait 1");
		Assert.Null(Shown("Title"));
		Assert.Equal("0", Shown("Coins"));
		Assert.Equal("off", Shown("MADMARS"));
		Assert.Null(Shown("MADMARS_Lock"));
		Assert.Equal(0, PlayerPrefs.GetInt("MADMARS_LOCKED", 1));
		Run("tap MADMARS");
		Assert.Equal(GameController.Cars.MADMARS, Controller.getCar());
	}

	[Fact]
	public void OnlyUnlockedStagesAreChosenAndPlayWaitsForOne() {
		Boot("tap Start", "tap MEGABOY", "tap Next", "tap Next");
		Assert.Equal("disabled", Shown("Play"));
		Assert.Contains("HILLVALLEY is locked", Run("tap HILLVALLEY"));
		Run("tap MEGACITY");
		Assert.Equal(GameController.Stages.MEGACITY, Controller.getStage());
		Assert.Equal("enabled", Shown("Play"));
		Run("key escape", "tap Next");
		Assert.Equal("on", Shown("MEGACITY"));
	}

	[Fact]
	public void BuyingAStageTakesThePriceOrTellsTheShortfall() {
		Boot("tap Start", "tap AddCoins", "tap MEGABOY", "tap Next", "tap Next", "tap JURASSICWORLD_Lock", "wait 1");
		Assert.Equal("Unlock JURASSIC WORLD?", Shown("Title"));
		Assert.Equal("UNLOCK PRICE: 150000 coins | YOU NEED: 100000 coins", Shown("Costs"));
		Assert.Equal("disabled", Shown("Buy"));
		HideAndShow("HILLVALLEY");
		Run("tap HILLVALLEY_Lock", "wait 1", "tap Buy", "wait 1");
		Assert.Equal("15000", Shown("Coins"));
		Assert.Null(Shown("HILLVALLEY_Lock"));
		Run("tap HILLVALLEY");
		Assert.Equal(GameController.Stages.HILLVALLEY, Controller.getStage());
		Assert.False(Controller.isLocked(GameController.Stages.HILLVALLEY));
	}

	[Fact]
	public void UpgradeTakesTheCostAndRefreshesButtonAndDialog() {
		Boot("tap Start", "tap AddCoins", "tap MEGABOY", "tap Next");
		Assert.Equal("LEVEL 1/8", Shown("ENGINE_Level"));
		Assert.Equal("COST 8000", Shown("ENGINE_Cost"));
		Run("tap ENGINE", "wait 1");
		Assert.Equal("Upgrade ENGINE?", Shown("Title"));
		Assert.StartsWith("The enhanced parts of the engine", Shown("Desc"));
		Assert.Equal("YOU CAN AFFORD IT!", Shown("Costs"));
		HideAndShow("ENGINE");
		Run("tap Upgrade");
		Assert.Equal("LEVEL 2/8", Shown("ENGINE_Level"));
		Assert.Equal("COST 12000", Shown("ENGINE_Cost"));
		Assert.Equal("42000", Shown("Coins"));
		Assert.Equal("playing UpgradeSound", Shown("UpgradeDialog"));
		Run("tap Cancel", "wait 1");
		Assert.Null(Shown("Title"));
	}

	[Fact]
	public void UpgradeLevelsArePerCarAndStopAtTheMaximum() {
		Boot("tap Start", "tap MEGABOY");
		PlayerPrefs.SetInt("MEGABOYTIRES", 7);
		Run("tap Next", "tap TIRES", "wait 1");
		Assert.Equal("COST 32000", Shown("TIRES_Cost"));
		Assert.Equal("YOU NEED: 32000 coins", Shown("Costs"));
		Assert.Equal("disabled", Shown("Upgrade"));
		Controller.addCoins(32000);
		Run("tap TIRES", "tap Upgrade");
		Assert.Equal("LEVEL 8/8", Shown("TIRES_Level"));
		Assert.Equal("MAX LEVEL", Shown("TIRES_Cost"));
		Assert.Equal("MAX LEVEL", Shown("UpgradeText"));
		Assert.Equal("TIRES is maximized!", Shown("Costs"));
		Assert.Equal("disabled", Shown("Upgrade"));
		Controller.setCar(GameController.Cars.DOCEMMET);
		Assert.Equal(1, Controller.getLevelOf(GameController.Upgrades.TIRES));
	}

	[Fact]
	public void MusicAndSoundTogglesMuteTheirSources() {
		Boot("tap Start", "tap Music");
		Assert.Equal("playing UITrack, muted", Shown("GameController"));
		Run("tap Sound", "tap MEGABOY", "tap Next");
		Assert.True(GameObject.Find("UpgradeDialog").GetComponent<AudioSource>().mute);
		Run("tap Next", "tap MEGACITY", "tap Play");
		Assert.Equal("playing CarStart, muted", Shown("MEGABOY(Clone)"));
		Assert.True(GameObject.Find("FuelCan1").GetComponent<AudioSource>().mute);
		Assert.Equal("playing InGameTrack, muted", Shown("GameController"));
	}

	[Fact]
	public void MuteAllMutesMusicAndSoundTogether() {
		Boot("tap MuteAll");
		Assert.Equal("playing UITrack, muted", Shown("GameController"));
		Assert.True(Controller.isSoundMuted);
		Run("tap MuteAll");
		Assert.Equal("playing UITrack", Shown("GameController"));
		Assert.False(Controller.isSoundMuted);
	}
}
