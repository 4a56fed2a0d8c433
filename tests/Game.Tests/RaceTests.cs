using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class RaceTests {
	static float Fill() { return float.Parse(Shown("Fuel").Substring(5), System.Globalization.CultureInfo.InvariantCulture); }

	[Fact]
	public void RaceStartsWithTheChosenCarFollowedAndUpgraded() {
		Boot(ToRace);
		Transform body = Body();
		Assert.Equal("MEGABOY(Clone)", body.parent.name);
		Assert.Equal("playing InGameTrack", Shown("GameController"));
		Assert.All(Joints(), j => Assert.Equal(100f, j.motor.maxMotorTorque));
		Assert.All(Joints(), j => Assert.Equal(12f, j.suspension.frequency));
		Assert.Equal(8f, Field<PhysicsMaterial2D>(GameObject.Find("Instantiator").GetComponent<Upgrader>(), "frictionMaterial").friction);
		Run("move 10 2", "wait 1");
		Assert.Equal(10f, Camera.main.transform.position.x, 0.1f);
		Assert.Equal(2.9f, Camera.main.transform.position.y, 0.1f);
	}

	[Fact]
	public void UpgraderScalesEngineSuspensionAndTyresPerCar() {
		Race(GameController.Cars.MADMARS, "MAD MARSENGINE", 3);
		Run("hold Gas");
		Assert.Equal(-1939f, Joints()[0].motor.motorSpeed);
		Assert.All(Joints(), j => Assert.Equal(170.8f, j.motor.maxMotorTorque, 3));
		Race(GameController.Cars.DINOMAX, "DINO MAXSUSPENSION", 8);
		Assert.All(Joints(), j => Assert.Equal(0.385f, j.suspension.dampingRatio, 4));
		Assert.All(Joints(), j => Assert.Equal(4.18f, j.suspension.frequency, 4));
		Race(GameController.Cars.CHUCKRANGER, "CHUCK RANGERTIRES", 8);
		Assert.Equal(17.4f, Field<PhysicsMaterial2D>(GameObject.Find("Instantiator").GetComponent<Upgrader>(), "frictionMaterial").friction, 4);
		Race(GameController.Cars.DOCEMMET, "DOC EMMETENGINE", 9);
		Run("hold Gas");
		Assert.Equal(-1430f, Joints()[0].motor.motorSpeed);
	}

	[Fact]
	public void PedalsRunTheFrontMotorSwingTheNeedleAndStartTheFuel() {
		Boot(ToRace);
		Assert.Equal("playing CarStart", Shown("MEGABOY(Clone)"));
		Run("wait 1");
		Assert.Equal(1f, Fill());
		Run("hold Gas", "wait 3");
		WheelJoint2D[] joints = Joints();
		Assert.True(joints[0].useMotor);
		Assert.False(joints[1].useMotor);
		Assert.Equal(-1400f, joints[0].motor.motorSpeed);
		Assert.Equal(210f, GameObject.Find("Needle").transform.rotation.eulerAngles.z, 2);
		Assert.Equal(1.2f, Body().parent.GetComponent<AudioSource>().pitch);
		Assert.Equal("playing Engine", Shown("MEGABOY(Clone)"));
		Assert.True(Fill() < 1f);
		Run("release Gas", "wait 3");
		Assert.False(joints[0].useMotor);
		Assert.Equal(0f, joints[0].motor.motorSpeed);
		Assert.Equal(0f, GameObject.Find("Needle").transform.rotation.eulerAngles.z, 2);
		Run("hold Brake");
		Assert.Equal(1400f, joints[0].motor.motorSpeed);
	}

	[Fact]
	public void EmptyTankEndsTheRunOnce() {
		Boot(ToRace);
		Run("hold Gas", "wait 28.4");
		Assert.Null(Shown("Reason"));
		Assert.True(Fill() < 0.02f);
		Run("wait 0.4");
		Assert.Equal("OUT OF FUEL", Shown("Reason"));
		Assert.Single(UnityEngine.Object.FindObjectsOfType<GameOver>());
	}

	[Fact]
	public void AFuelCanRefillsTheTank() {
		Boot(ToRace);
		Run("hold Gas", "wait 10");
		Assert.True(Fill() < 0.7f);
		Run("move 60 0", "wait 0.3");
		Assert.True(Fill() > 0.99f);
		Assert.Equal("playing FuelSound", Shown("FuelCan1"));
		Run("wait 0.5");
		Assert.Null(GameObject.Find("FuelCan1"));
	}

	[Fact]
	public void ACoinPaysPlaysRisesFadesAndGoes() {
		Boot(ToRace);
		Run("move 15 0", "wait 0.1");
		Assert.Equal("100", Shown("Coins"));
		Assert.Equal("playing CoinSound", Shown("Coin1"));
		GameObject coin = GameObject.Find("Coin1");
		Run("wait 0.5");
		Assert.False(coin);
		Assert.Equal(10f, coin.transform.localPosition.y);
		Assert.Equal(0f, coin.GetComponent<SpriteRenderer>().color.a);
		Run("move -15 0", "move 15 0", "wait 0.1");
		Assert.Equal(100, Controller.getCoins());
	}

	[Fact]
	public void UpsideDownIsDriverDownOnceAndPedalsThenStopTheCar() {
		Boot(ToRace);
		Run("hold Gas");
		string crash = Run("turn 180", "wait 0.5");
		Assert.Single(crash.Split('\n'), l => l.Trim() == "DEAD");
		Assert.Equal("DRIVER DOWN", Shown("Reason"));
		Assert.Equal("playing Crash", Shown("MEGABOY(Clone)"));
		Assert.False(Body().GetComponentInChildren<HingeJoint2D>().enabled);
		Body().GetComponent<Rigidbody2D>().angularVelocity = 30f;
		Run("hold Brake");
		Assert.Equal(0f, Joints()[0].motor.motorSpeed);
		Assert.Equal(0f, Body().GetComponent<Rigidbody2D>().angularVelocity);
	}

	[Fact]
	public void AirtimeGrowsAndPaysTheLastFigureOnLandingAndPedalsSpinTheCar() {
		Boot(ToRace);
		Run("move 0 5", "wait 0.9");
		Assert.Null(Shown("Airtime"));
		Run("wait 0.2");
		Assert.Equal("AIRTIME!25", Shown("Airtime"));
		Run("wait 1");
		Assert.Equal("AIRTIME!75", Shown("Airtime"));
		Run("move 0 -5", "wait 1");
		Assert.Null(Shown("Airtime"));
		Text airtime = GameObject.FindGameObjectWithTag("Airtime").GetComponent<Text>();
		Assert.Equal("AIRTIME!" + Controller.getCoins(), airtime.text);
		Assert.Equal(100, Controller.getCoins());
		Run("hold Gas", "wait 0.5");
		Assert.Equal(0f, Body().GetComponent<Rigidbody2D>().angularVelocity);
		Run("move 0 5", "wait 0.1");
		Assert.Equal(50f, Body().GetComponent<Rigidbody2D>().angularVelocity);
		Run("release Gas", "hold Brake", "wait 0.1");
		Assert.Equal(-50f, Body().GetComponent<Rigidbody2D>().angularVelocity);
	}

	[Fact]
	public void DistanceKeepsTheBestAndTheGameOverPanelShowsTheRun() {
		Boot(ToRace);
		Run("move 30 0", "wait 0.1");
		Assert.Equal("30 mts [best: 30]", Shown("Distance"));
		Run("move -50 0", "wait 0.1");
		Assert.Equal("0 mts [best: 30]", Shown("Distance"));
		Assert.Equal(30, PlayerPrefs.GetInt("MEGABOYMEGACITYbestDistance"));
		Run("move 35 0", "turn 180", "wait 0.2");
		Assert.Equal("DISTANCE: 15 mts", Shown("GODistance"));
		Assert.Equal("COINS: 200", Shown("GOCoins"));
		Assert.Equal(0, Controller.getStageCoins());
		Run("tap Continue");
		Assert.Equal("Stages", Screen());
		Assert.Equal("playing UITrack", Shown("GameController"));
		Assert.Equal("200", Shown("Coins"));
	}

	[Fact]
	public void PauseStopsTimeAfterTheFadeAndResumes() {
		Boot(ToRace);
		Run("hold Gas", "tap Pause", "wait 0.6");
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("PAUSED", Shown("Paused"));
		float fill = Fill();
		Run("wait 2");
		Assert.Equal(fill, Fill());
		Run("tap Pause", "wait 0.6");
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(Shown("Paused"));
		Assert.True(Fill() < fill);
	}

	[Fact]
	public void MenuShareSendsTheGameText() {
		Boot("tap Start");
		Assert.Contains("Share sheet: Awesome Hill Climb Game! | I want to recommend this game to you", Run("tap Share"));
	}

	[Fact]
	public void GameOverShareSavesAPngAndSharesTheImage() {
		Boot(ToRace);
		Run("turn 180", "wait 0.2");
		string shared = Run("tap Share");
		Assert.Contains("image 320x180", shared);
		string path = Regex.Match(shared, "Took screenshot to: (.*)").Groups[1].Value.Trim();
		Assert.Equal(Path.Combine(Application.persistentDataPath, "screenshots"), Path.GetDirectoryName(path));
		byte[] png = File.ReadAllBytes(path);
		Assert.Equal(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, png.Take(8));
		Assert.Equal(320, png[18] << 8 | png[19]);
		Assert.Equal(180, png[22] << 8 | png[23]);
		int length = png[33] << 24 | png[34] << 16 | png[35] << 8 | png[36];
		var pixels = new MemoryStream();
		new ZLibStream(new MemoryStream(png, 41, length), CompressionMode.Decompress).CopyTo(pixels);
		Assert.Equal(180 * (1 + 320 * 3), pixels.Length);
	}

	[Fact]
	public void RateOpensTheAddressSetInTheScene() {
		Boot("tap Start");
		Assert.Contains("Open URL: " + Scenes.rateUrl, Run("tap Rate"));
	}

	[Fact]
	public void CarCameraFollowsTheBodyAndStaysUpright() {
		Boot(ToRace);
		Transform camera = Body().parent.GetComponentInChildren<Camera>().transform;
		Run("move 20 3", "wait 1");
		Assert.Equal(20f, camera.position.x, 0.1f);
		Assert.Equal(3.9f, camera.position.y, 0.1f);
		Body().parent.rotation = Quaternion.Euler(0f, 0f, 40f);
		Run("wait 0.1");
		Assert.Equal(0f, camera.rotation.eulerAngles.z);
	}
}
