/*
 * Builds each scene as plain objects and fills the scripts' public fields, registering the
 * builders with Engine.Boot in build order. Engine runs a builder when its scene loads, after
 * dropping the previous scene's objects, so each call creates everything afresh. Each helper at
 * the end creates one kind of object, and Hide deactivates one and returns it so setup stays one
 * expression. Only truckPaint outlives a scene change, so the garage and game builders hand the
 * same Material to their scripts.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: the four scenes in build order, built in code with every field the scripts read.
/// Nothing is drawn; the art is left out.
/// </summary>
public static class Scenes {
	/// <summary>
	/// The truck's material, an asset that the garage and the game share.
	/// </summary>
	public static readonly Material truckPaint = new Material { name = "truck" };

	/// <summary>
	/// The order fixes the indexes that LoadScene(int) and Application.LoadLevel take: menu 0,
	/// garage 1, levels 2, game 3.
	/// </summary>
	public static void Boot() => Engine.Boot(("menu", Menu), ("garage", Garage), ("levels", Levels), ("game", Game));

	static void Menu() {
		var menu = Obj("Menu").AddComponent<MainMenuScript>();
		menu.aud = menu.gameObject.AddComponent<AudioSource>();
		menu.clp = Clip("click");
		menu.menuText = Ui("Title", "Water Truck", 0, 400);
		menu.playbtn = Ui("Play", "Play", 600, 0);
		menu.settingbtn = Ui("Settings", "Settings", 600, -80);
		menu.rateusbtn = Ui("RateUs", "Rate us", 600, -160);
		// Dialog fills exitbtns through out with one child per name, four here, each with a Text
		// showing its name.
		menu.exitDia = Dialog("ExitDialog", out menu.exitbtns, "Yes", "No", "ExitTitle", "ExitText");
		menu.settingDia = Dialog("SettingsDialog", out menu.settingbtns, "Steering", "Buttons", "SettingsTitle", "SettingsText");
	}

	static void Garage() {
		var garage = Obj("Garage").AddComponent<ColourChange>();
		garage.aud = garage.gameObject.AddComponent<AudioSource>();
		garage.clp = Clip("click");
		garage.mat1 = truckPaint;
		garage.redsli = Bar("Red", 1);
		garage.greensli = Bar("Green", 1);
		garage.bluesli = Bar("Blue", 1);
	}

	static void Levels() {
		var select = Obj("LevelSelection").AddComponent<LevelSelection>();
		select.aud = select.gameObject.AddComponent<AudioSource>();
		select.clp = Clip("click");
		select.totalLevels = 8;
		select.levels = Enumerable.Range(1, 8).Select(n => {
			// All eight buttons start not interactable, each with a Lock image as its child.
			var button = Ui("Level" + n, "Level " + n, 0, -600).gameObject.AddComponent<Button>();
			button.interactable = false;
			Ui("Lock" + n, parent: button.transform).gameObject.AddComponent<Image>();
			return button;
		}).ToArray();
		select.frames = new[] { Obj("Frame1"), Obj("Frame2"), Obj("Frame3") };
		select.loading = Dialog("Loading", out _);
	}

	static void Game() {
		// A box 4000 wide and deep, 1 high, centred at y -0.5, so its top is at y 0.
		Obj("Ground", 0, -0.5f, 0, "safe").AddComponent<BoxCollider>().size = new Vector3(4000, 1, 4000);
		var ui = Obj("GameUI", tag: "GameUI").AddComponent<InGameUI>();
		ui.aud = ui.gameObject.AddComponent<AudioSource>();
		ui.clp = Clip("click");
		ui.failure = Clip("failure");
		ui.success = Clip("success");
		ui.mat1 = truckPaint;
		// The same canvas object is handed to ParkingScript as carcanvas below.
		ui.rcccan = Obj("RCCCanvas");
		ui.rcccan.AddComponent<Canvas>();
		// An empty string, unlike null, still gives the object a Text for the script to fill.
		ui.TimeRemaining = Ui("TimeText", "").GetComponent<Text>();
		ui.loading = Hide(Obj("Loading"));
		ui.startDiaanim = Anim("StartDialog");
		ui.Pauseanim = Anim("PauseDialog");
		ui.timeupAnim = Anim("TimeUpDialog");
		ui.damegedanim = Anim("DamagedDialog");
		ui.sucessDiaAnim = Anim("SuccessDialog");
		ui.UIExtras = new[] { Obj("PauseButton"), Obj("Joystick") };
		// Nine of each, indexes 0 to 8 for levels 1 to 9, all hidden.
		ui.Leveltexts = EachLevel(n => Hide(Ui("LevelText" + n, "Level " + n).gameObject));
		ui.Levelsdata = EachLevel(n => Hide(Ui("LevelData" + n, "Deliver water to 3 shops").gameObject));
		// Spawn n is at x = n * 100, the same x as level n's stops: Spawn2 at (200, 1, 0).
		ui.spawns = EachLevel(n => Obj("Spawn" + n, n * 100, 1, 0).transform);
		ui.level1Parkings = Stops(1);
		ui.level2Parkings = Stops(2);
		ui.level3Parkings = Stops(3);
		ui.level4Parkings = Stops(4);
		ui.level5Parkings = Stops(5);
		ui.level6Parkings = Stops(6);
		ui.level7Parkings = Stops(7);
		ui.level8Parkings = Stops(8);
		ui.level9Parkings = Stops(9);

		GameObject player = Obj("Player", 0, 1, 0, "Player");
		player.AddComponent<RCC_CarControllerV3>().engineSoundOn = Sound(Obj("EngineSound", parent: player), "engine");
		player.AddComponent<Rigidbody>();
		player.AddComponent<Damage>().sli = Bar("Health", 100);
		var park = player.AddComponent<ParkingScript>();
		park.parkslider = Hide(Bar("ParkSlider", 100).gameObject);
		park.carcanvas = ui.rcccan;
		park.anim = Anim("ObjectivePanel");
		park.anim2 = player.AddComponent<Animator>();
		park.aud = player.AddComponent<AudioSource>();
		park.clp = ui.clp;
		park.diamond = Clip("diamond");
		park.objectivetext = Ui("ObjectiveText", "").GetComponent<Text>();
		park.truckdata1 = Cargo("TruckData1");
		park.truckdata2 = Cargo("TruckData2");
		park.factorydata = Cargo("FactoryData");
		// Hidden, so its CamAnim gets no Awake or Start until the object is activated.
		park.camar = Hide(Obj("CargoCamera"));
		park.camar.AddComponent<Animator>();
		park.camar.AddComponent<CamAnim>();

		Obj("Diamond", 100, 1, 25, "Bonus").AddComponent<BoxCollider>();
		// The Wall below has no collider, so Physics.Raycast never hits it, while the Fence's box
		// can be hit.
		Obj("Fence", 90, 1, 0, "Damaged").AddComponent<BoxCollider>();
		Obj("Wall", 110, 1, 0);
		Obj("Shopkeeper", 100, 1, 60, "character park");
		Obj("ShopCamera", 100, 5, 0).AddComponent<LookAtTarget>();
		var joystick = Obj("JoystickCamera").AddComponent<Swiper>();
		joystick.cam = joystick.gameObject;
		var drag = Obj("TouchCamera").AddComponent<Swiper1>();
		drag.cam = drag.gameObject;
		Sound(Obj("ClickSound"), "click").gameObject.AddComponent<ClickSound>();
		Obj("Screenshot").AddComponent<TakeScreenshot>();
	}

	/// <summary>
	/// A level's three stops, indexes 1 to 3; only the first is active.
	/// </summary>
	static GameObject[] Stops(int level) => Enumerable.Range(1, 3).Select(k => {
		// Stop k of level L sits at (L * 100, 0, k * 50): level 1's at z 50, 100 and 150.
		GameObject stop = Obj("Stop" + level + "-" + k, level * 100, 0, k * 50, "Parking");
		stop.AddComponent<BoxCollider>().size = new Vector3(6, 0.2f, 6);
		stop.AddComponent<ParkingIndex>().indexofparking = k;
		return k == 1 ? stop : Hide(stop);
	}).ToArray();

	/// <summary>
	/// A cargo panel with a bottle that the player drags from its shelf to its drop point.
	/// </summary>
	static GameObject Cargo(string name) {
		GameObject panel = Ui(name).gameObject;
		var bottle = Ui(name + "Bottle", parent: panel.transform).gameObject.AddComponent<ItemPosition>();
		bottle.target = Ui(name + "Shelf", null, -300, 0, panel.transform).gameObject;
		bottle.Despos = Ui(name + "Drop", null, 300, 0, panel.transform).gameObject;
		bottle.parentobj = panel;
		// Hiding the panel makes every child inactive in the hierarchy too, though each stays
		// active itself.
		return Hide(panel);
	}

	/// <summary>
	/// A closed dialog: half size and transparent, as the menu's tweens expect.
	/// </summary>
	static RectTransform Dialog(string name, out RectTransform[] buttons, params string[] names) {
		RectTransform dialog = Ui(name, scale: 0.5f);
		dialog.gameObject.AddComponent<Image>().color = new Color(1, 1, 1, 0);
		buttons = names.Select(n => Ui(n, n, parent: dialog, scale: 0.5f)).ToArray();
		Hide(dialog.gameObject);
		return dialog;
	}

	static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged", GameObject parent = null) {
		var go = new GameObject(name) { tag = tag };
		go.transform.position = new Vector3(x, y, z);
		// Position is set in world space and never adjusted for the parent, so the coordinates
		// given are where the object stays.
		go.transform.parent = parent?.transform;
		return go;
	}

	static RectTransform Ui(string name, string text = null, float x = 0, float y = 0, Transform parent = null, float scale = 1) {
		// Listing RectTransform makes the new object's transform a RectTransform, which the cast
		// on return needs.
		var go = new GameObject(name, typeof(RectTransform));
		go.transform.position = new Vector3(x, y, 0);
		go.transform.localScale = Vector3.one * scale;
		go.transform.parent = parent;
		if (text != null) go.AddComponent<Text>().text = text;
		return (RectTransform)go.transform;
	}

	static Slider Bar(string name, float max) {
		var slider = Ui(name).gameObject.AddComponent<Slider>();
		// maxValue is set first because value is clamped to the range: the other way round, 100
		// would be cut to the default maximum of 1.
		slider.maxValue = max;
		slider.value = max;
		return slider;
	}

	static Animator Anim(string name) => Ui(name).gameObject.AddComponent<Animator>();

	static AudioClip Clip(string name) => new AudioClip { name = name };

	static AudioSource Sound(GameObject go, string clip) {
		var source = go.AddComponent<AudioSource>();
		source.clip = Clip(clip);
		return source;
	}

	static GameObject Hide(GameObject go) {
		go.SetActive(false);
		return go;
	}

	static T[] EachLevel<T>(Func<int, T> make) => Enumerable.Range(1, 9).Select(make).ToArray();
}
