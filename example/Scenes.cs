// The engine host's part: the game's scenes and the car prefab, built in code the way the scene files
// would build them. Audio clips are blank placeholders with a name and a length.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// Stands in for the scene's event trigger on a pedal: pointer down and up.
public class Pedal : MonoBehaviour {
	/// <summary>
	/// Scenes.Pedal fills both with reflective calls to the Instantiator; Commands.Press invokes
	/// one of them and then runs a frame, so both must be set before a hold or release.
	/// </summary>
	public Action down, up;
}

public static class Scenes {
	/// <summary>
	/// terrainLayer is both the number registered under the layer name Terrain and the layer given
	/// to each race's ground; coinsPerTap goes to the AddCoins button and coinValue to every race
	/// coin.
	/// </summary>
	public const int terrainLayer = 8, coinsPerTap = 50000, coinValue = 100;
	public const string rateUrl = "market://details?id=com.example.app";

	/// <summary>
	/// Has to run before the first Application.LoadLevel, because Host.Load looks the index up in
	/// SceneManager.builders and an index without a builder throws. Indices 0 to 3 are Title,
	/// Vehicles, Stages and Upgrades.
	/// </summary>
	public static void Register() {
		LayerMask.names["Terrain"] = terrainLayer;
		SceneManager.builders[0] = Title;
		SceneManager.builders[1] = Vehicles;
		SceneManager.builders[2] = Stages;
		SceneManager.builders[3] = Upgrades;
		// Stages 0 to 4 map to indices 4 to 8, all with the same Race builder, so which stage is
		// loaded changes nothing in what is built.
		for (int stage = 0; stage < 5; stage++) SceneManager.builders[stage + 4] = Race;
	}

	static void Title() {
		GameObject controller = Make("GameController", null, "Untagged", typeof(AudioSource));
		AudioSource music = controller.GetComponent<AudioSource>();
		// Looping and playing on awake, so the track starts when the load wakes the controller
		// after the build.
		music.clip = new AudioClip("UITrack", 120f);
		music.loop = music.playOnAwake = true;
		With(controller.AddComponent<GameController>(), "inGameTrack", new AudioClip("InGameTrack", 120f));
		controller.AddComponent<RegisterMusic>();
		Wire<MuteAll>(Tog("MuteAll"), "MuteThemAll");
		Wire<LoadScene>(Btn("Start"), "LoadVehicles");
		Back(-1);
	}

	static void Vehicles() {
		Picker(typeof(GameController.Cars), typeof(SetAsSelected), typeof(CarToggle), "car", typeof(Dialog_BuyCar), "CarDialog");
		Coins();
		Wire<AddCoins>(Btn("AddCoins"), "addCoins", coinsPerTap);
		Wire<AddCoins>(Btn("RemoveCoins"), "removeAll");
		Wire<LoadScene>(Btn("Next"), "LoadUpgrades").gameObject.AddComponent<checkSelection>();
		Wire<SetSoundToggle>(Tog("Sound"), "setToggle");
		Wire<SetMusicToggle>(Tog("Music"), "setToggle");
		Wire<ShareGame>(Btn("Share"), "Share");
		With(Wire<OpenURL>(Btn("Rate"), "Open"), "url", rateUrl);
		Back(-1);
	}

	static void Stages() {
		Picker(typeof(GameController.Stages), typeof(SetStageAsSelected), typeof(StageToggle), "stage", typeof(Dialog_BuyStage), "StageDialog");
		Coins();
		Wire<LoadScene>(Btn("Play"), "LoadGame").gameObject.AddComponent<checkToggleState>();
		Back(3);
	}

	/// A toggle per choice named as in the enum; the four that can be bought also get a lock button
	/// and the lock script. Then the buy dialog.
	static void Picker(Type choices, Type select, Type lockable, string field, Type dialogType, string dialogTag) {
		// Builds the selection method's name from the field: car gives setCarAsSelected, stage
		// gives setStageAsSelected.
		string method = "set" + char.ToUpper(field[0]) + field.Substring(1) + "AsSelected";
		// Always five choices: Enum.ToObject also accepts a value the enum lacks, and that
		// choice's name is then the number itself.
		for (int i = 0; i < 5; i++) {
			object choice = Enum.ToObject(choices, i);
			Toggle toggle = Tog(choice.ToString());
			// The select script gets its field set to this choice and hears every value change
			// through CallBool, so its selection method must be public and take one bool.
			toggle.onValueChanged.AddListener(CallBool(With(toggle.gameObject.AddComponent(select), field, choice), method));
			// Choice 0 gets neither a lock button nor the lock script.
			if (i == 0) continue;
			Component locked = toggle.gameObject.AddComponent(lockable);
			// The lock button is a child of the toggle, so scaling the toggle to zero also hides
			// it from Tap and Show.
			Button lockButton = Btn(choice + "_Lock", toggle.gameObject);
			lockButton.onClick.AddListener(Call(locked, "ShowBuyDialog"));
			// The lock script hears the same change after the select script, since listeners are
			// added in this order, and holds its lock button in goLocked.
			toggle.onValueChanged.AddListener(CallBool(With(locked, field, choice, "goLocked", lockButton.gameObject), method));
		}
		Dialog(Make(dialogTag, null, dialogTag, typeof(RectTransform)), dialogType, "Buy");
	}

	/// <summary>
	/// Builds the shape every buy dialog shares: a Buy button with its own label, Title and Costs
	/// labels and a Cancel button, all under the dialog. The script must have txtTitle, txtCosts
	/// and btnBuy fields and public Buy and Cancel methods. It is returned so a caller can set more
	/// fields, as Upgrades does with txtDesc.
	/// </summary>
	static Component Dialog(GameObject dialog, Type type, string buyName) {
		Button buy = Btn(buyName, dialog);
		Label(buyName + "Text", buy.gameObject);
		Component script = With(dialog.AddComponent(type), "txtTitle", Label("Title", dialog), "txtCosts", Label("Costs", dialog), "btnBuy", buy);
		buy.onClick.AddListener(Call(script, "Buy"));
		Btn("Cancel", dialog).onClick.AddListener(Call(script, "Cancel"));
		return script;
	}

	static void Upgrades() {
		// One button for each value the enum defines, unlike Picker's fixed five.
		foreach (GameController.Upgrades upgrade in Enum.GetValues(typeof(GameController.Upgrades))) {
			Button button = Btn(upgrade.ToString());
			GameObject g = button.gameObject;
			// Each button's labels are its children, named after the upgrade with the suffixes
			// _Title, _Level and _Cost.
			With(Wire<UpgradeButton>(button, "ShowUpgradeDialog"), "upgrade", upgrade, "txtTitle", Label(upgrade + "_Title", g), "txtLevel", Label(upgrade + "_Level", g), "txtCost", Label(upgrade + "_Cost", g));
		}
		GameObject dialog = Make("UpgradeDialog", null, "UpgradeDialog", typeof(RectTransform), typeof(AudioSource), typeof(RegisterSound));
		dialog.GetComponent<AudioSource>().clip = new AudioClip("UpgradeSound", 1f);
		With(Dialog(dialog, typeof(Dialog_Upgrade), "Upgrade"), "txtDesc", Label("Desc", dialog));
		Coins();
		Wire<LoadScene>(Btn("Next"), "LoadStages");
		Back(1);
	}

	/// One builder for every stage: a flat ground, coins and fuel cans along the road, the HUD.
	static void Race() {
		// A ground 20000 wide and 10 high, centred at y -5, has its top at -5 + 10/2 = 0 and spans
		// x -10000 to 10000.
		GameObject ground = Make("Ground", null, "Terrain", typeof(BoxCollider2D));
		ground.layer = terrainLayer;
		ground.GetComponent<BoxCollider2D>().size = new Vector2(20000f, 10f);
		ground.transform.position = new Vector3(0f, -5f);
		GameObject end = Make("TerrainEnd");
		end.transform.position = new Vector3(1000f, 0.9f);
		Make("Main Camera", null, "MainCamera", typeof(Camera), typeof(FollowCamera)).transform.position = new Vector3(0f, 0.9f, -10f);
		// Tagged Instantiator so that Commands.Drive can find it; its Upgrader is fetched again
		// when the Instantiator is wired below.
		GameObject spawn = Make("Instantiator", null, "Instantiator", typeof(Upgrader));
		spawn.transform.position = new Vector3(0f, 0.9f);

		Fuel fuel = Make("Fuel", null, "Fuel", typeof(RectTransform), typeof(Image), typeof(Fuel)).GetComponent<Fuel>();
		GameObject needle = Make("Needle", null, "Untagged", typeof(RectTransform));
		// A zero scale counts as hidden in Commands.Visible, so Airtime and Paused stay out of
		// Show and Tap until something scales them up.
		Label("Airtime", null, "Airtime").transform.localScale = Vector3.zero;
		With(Label("Distance", null, "Distance").gameObject.AddComponent<GetDistance>(), "terrainEnd", end.transform);
		Coins();

		GameObject pane = Make("PanePause", null, "Untagged", typeof(RectTransform), typeof(Image));
		Image shade = pane.GetComponent<Image>();
		// The shade starts disabled and fully transparent, and Show lists an Image only while it
		// is enabled.
		shade.enabled = false;
		shade.color = new Color(0f, 0f, 0f, 0f);
		Text paused = Label("Paused", pane);
		paused.text = "PAUSED";
		paused.transform.localScale = Vector3.zero;
		With(Wire<Pause>(Tog("Pause"), "OnValueChange"), "panePause", With(pane.AddComponent<PanePause>(), "text", paused));

		// Ten coins at x 15, 30 and so on up to 150.
		for (int i = 1; i <= 10; i++) With(Pickup("Coin" + i, 15f * i, "CoinSound").AddComponent<Coin>(), "coinsToAdd", coinValue);
		// Fuel cans at x 100·i − 40, which gives 60, 160 and 260.
		for (int i = 1; i <= 3; i++) Pickup("FuelCan" + i, 100f * i - 40f, "FuelSound").AddComponent<FillFuel>();

		GameObject panel = Make("GameOver", null, "Untagged", typeof(RectTransform));
		With(panel.AddComponent<GameOver>(), "reason", Label("Reason", panel));
		Label("GOCoins", panel).gameObject.AddComponent<SetCoinsToGO>();
		Label("GODistance", panel).gameObject.AddComponent<SetDistanceToGO>();
		Wire<TouchToContinue>(Btn("Continue", panel), "TouchToCont");
		With(Wire<ShareImg>(Btn("Share", panel), "TakeHiResShot"), "rt", new RenderTexture(320, 180, 24));
		// Deactivated before the build ends, so the Host's wake after loading skips the panel and
		// all its children.
		panel.SetActive(false);

		var cars = new GameObject[5];
		for (int i = 0; i < cars.Length; i++) cars[i] = CarPrefab(((GameController.Cars)i).ToString());
		// Fills the Instantiator's fields by name: the five prefabs, this scene's Upgrader with a
		// new friction material, the game-over panel, the fuel gauge, and the needle's
		// RectTransform as aguja.
		Instantiator instantiator = With(spawn.AddComponent<Instantiator>(), "cars", cars, "upgrader", With(spawn.GetComponent<Upgrader>(), "frictionMaterial", new PhysicsMaterial2D()), "gameover", panel, "fuel", fuel, "aguja", needle.GetComponent<RectTransform>());
		// The pedals call Instantiator methods by these exact names, BreakCarDown and BreakCarUp
		// included.
		Pedal("Gas", instantiator, "AccelerateCarDown", "AccelerateCarUp");
		Pedal("Brake", instantiator, "BreakCarDown", "BreakCarUp");
		Back(2);
	}

	static GameObject Pickup(string name, float x, string clip) {
		GameObject g = Make(name, null, "Untagged", typeof(CircleCollider2D), typeof(SpriteRenderer), typeof(AudioSource), typeof(RegisterSound));
		// y 1 puts every pickup just above the ground's top at 0.
		g.transform.position = new Vector3(x, 1f);
		g.GetComponent<CircleCollider2D>().isTrigger = true;
		g.GetComponent<AudioSource>().clip = new AudioClip(clip, 0.5f);
		return g;
	}

	static void Pedal(string name, Component target, string down, string up) {
		Pedal pedal = Make(name, null, "Untagged", typeof(RectTransform)).AddComponent<Pedal>();
		pedal.down = Call(target, down);
		pedal.up = Call(target, up);
	}

	/// Body (child 0) carries the wheels and the head; the car's own camera follows the body.
	static GameObject CarPrefab(string name) {
		// Host.MakePrefab at the end takes the prefab out of the scene before the load's wake, so
		// CarStart does not play while the race is built.
		GameObject root = Make(name, null, "Untagged", typeof(AudioSource));
		AudioSource source = root.GetComponent<AudioSource>();
		source.clip = new AudioClip("CarStart", 1.5f);
		source.playOnAwake = true;
		// The body is made first under the root, which is why it is child 0; it is tagged Player
		// and carries two wheel joints.
		GameObject body = Make("Body", root, "Player", typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(WheelJoint2D), typeof(WheelJoint2D));
		body.GetComponent<BoxCollider2D>().size = new Vector2(3f, 1f);
		// Each wheel sits 1 to the side of the body's centre and 0.6 below it with radius 0.4; the
		// head sits at (-0.3, 0.8) with radius 0.3.
		Part("LeftWheel", body, "LeftWheel", -1f, -0.6f, 0.4f);
		Part("RightWheel", body, "RightWheel", 1f, -0.6f, 0.4f);
		Part("Head", body, "Untagged", -0.3f, 0.8f, 0.3f, typeof(HingeJoint2D), typeof(Head));
		// The camera hangs from the root, not from the body, and reaches the body only through
		// SmoothCamera2D's target.
		GameObject camera = Make("CarCamera", root, "Untagged", typeof(Camera), typeof(SmoothCamera2D), typeof(LockRotation));
		camera.transform.localPosition = new Vector3(0f, 0f, -10f);
		camera.GetComponent<SmoothCamera2D>().target = body.transform;
		With(root.AddComponent<Car>(), "body", body.GetComponent<Rigidbody2D>(), "headOffAudio", new AudioClip("Crash", 1f), "carAcc", new AudioClip("Engine", 2f));
		// Runs last because MakePrefab walks only the children that exist when it is called.
		Host.MakePrefab(root);
		return root;
	}

	static void Part(string name, GameObject body, string tag, float x, float y, float radius, params Type[] types) {
		GameObject g = Make(name, body, tag, types);
		g.transform.localPosition = new Vector3(x, y);
		g.AddComponent<CircleCollider2D>().radius = radius;
	}

	static void Coins() { Label("Coins").gameObject.AddComponent<GetCoins>(); }

	/// <summary>
	/// Each scene's back level is the scene before it in the flow Vehicles (1), Upgrades (3),
	/// Stages (2), Race: Upgrades goes back to 1, Stages to 3 and Race to 2, while Title and
	/// Vehicles pass -1.
	/// </summary>
	static void Back(int level) { With(Make("Retroceso").AddComponent<Retroceso>(), "levelToLoad", level); }

	static GameObject Make(string name, GameObject parent = null, string tag = "Untagged", params Type[] types) {
		var g = new GameObject(name, types);
		g.tag = tag;
		if (parent != null) g.transform.parent = parent.transform;
		return g;
	}

	static Text Label(string name, GameObject parent = null, string tag = "Untagged") {
		return Make(name, parent, tag, typeof(RectTransform), typeof(Text)).GetComponent<Text>();
	}

	static Button Btn(string name, GameObject parent = null) {
		return Make(name, parent, "Untagged", typeof(RectTransform), typeof(Button)).GetComponent<Button>();
	}

	static Toggle Tog(string name) {
		return Make(name, null, "Untagged", typeof(RectTransform), typeof(Toggle)).GetComponent<Toggle>();
	}

	/// Sets serialized fields by name, as the scene file would.
	static T With<T>(T component, params object[] fields) where T : Component {
		// Reads the fields as name and value pairs. An unknown name makes GetField return null, so
		// SetValue then throws, and an odd count reads past the array's end.
		for (int i = 0; i < fields.Length; i += 2) {
			component.GetType().GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, fields[i + 1]);
		}
		return component;
	}

	/// A persistent listener: the method of the target called by name with the arguments set in the scene.
	static Action Call(Component target, string method, params object[] args) {
		// The method is looked up by name on each call, among public methods only, so a wrong name
		// fails at the tap rather than while building. DoNotWrapExceptions lets a script's
		// exception arrive as itself.
		return () => target.GetType().GetMethod(method).Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
	}

	static Action<bool> CallBool(Component target, string method) {
		// Passes the toggle's new value as the only argument.
		return value => Call(target, method, value)();
	}

	static T Wire<T>(Button button, string method, params object[] args) where T : Component {
		T script = button.gameObject.AddComponent<T>();
		// The script sits on the button's own object; with no args the method gets no arguments,
		// so it must take no parameters.
		button.onClick.AddListener(Call(script, method, args));
		return script;
	}

	static T Wire<T>(Toggle toggle, string method) where T : Component {
		T script = toggle.gameObject.AddComponent<T>();
		toggle.onValueChanged.AddListener(CallBool(script, method));
		return script;
	}
}
