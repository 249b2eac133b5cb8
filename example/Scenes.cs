/*
 * Builds each scene's objects in code whenever the engine loads that scene. Start registers the
 * two scene names and a build callback, loads scene 0 and runs its first frame. MainMenu and
 * Gameplay create objects through Obj, Add and Many and fill in the scripts' fields before any
 * script runs. The engine then calls the scripts' Awake and Start on the next frame, so those
 * methods see a wired scene. Find resolves the names that commands use, either plain or as
 * parent/child, and these are the names given here.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's two scenes in code and wires each script's fields as the editor would:
/// 0 is the main menu with the level selection, 1 the gameplay. Art is left blank.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Registers the scenes and opens the main menu with its first frame.
	/// </summary>
	public static void Start()
	{
		Engine.scenes = new[] { "MainMenu", "Gameplay" };
		// Engine.Load clears the old objects and then calls this with the index. Any index other
		// than 0 builds gameplay, but Load has already rejected indexes outside scenes.
		Engine.build = index =>
		{
			if (index == 0)
				MainMenu();
			else
				Gameplay();
		};
		// Loading only creates objects. The frame is what runs their Awake, Start and first
		// Update.
		Application.LoadLevel(0);
		Engine.Frame();
	}

	/// <summary>
	/// An object by name, or a direct child as "parent/child".
	/// </summary>
	public static GameObject Find(string name)
	{
		string[] path = name.Split('/');
		// When several objects share a name, the first live one wins. Only the loaded scene's
		// objects exist, since Load clears the list.
		GameObject obj = Engine.objects.Find(o => o.name == path[0]);
		// A child is looked for one level below its parent, and only when the parent is found.
		// "LevelPanel/Level3" works; in "a/b/c" the c is ignored.
		return path.Length == 1 ? obj : obj?.transform.Find(path[1])?.gameObject;
	}

	static GameObject Obj(string name, bool active = true, GameObject parent = null, string tag = "Untagged")
	{
		GameObject obj = new GameObject(name);
		// An inactive object gets no Awake, Start or Update until something makes it active in the
		// hierarchy.
		obj.SetActive(active);
		obj.tag = tag;
		if (parent != null)
			obj.transform.parent = parent.transform;
		return obj;
	}

	static T Add<T>(string name, bool active = true, GameObject parent = null) where T : Component, new()
	{
		return Obj(name, active, parent).AddComponent<T>();
	}

	static GameObject[] Many(string name, int count, GameObject parent = null)
	{
		// Objects are numbered from 1 and all inactive: Many("Level", 3) makes Level1, Level2 and
		// Level3.
		return Enumerable.Range(1, count).Select(i => Obj(name + i, false, parent)).ToArray();
	}

	static void MainMenu()
	{
		MainMenuUI ui = Add<MainMenuUI>("MainMenu");
		ui.menu = Obj("Menu");
		ui.level = Obj("LevelPanel", false);
		ui.exit = Obj("ExitDialog", false);
		ui.rateus = Obj("RateUsPanel");
		ui.help = Obj("HelpPanel", false);

		// The selection sits on the hidden LevelPanel, so its Awake and Start wait until the panel
		// is shown.
		LevelSelection selection = ui.level.AddComponent<LevelSelection>();
		selection.lockSprite = new Sprite { name = "lock" };
		selection.loading = Obj("Loading", false);
		for (int i = 1; i <= 9; i++)
		{
			GameObject level = Obj("Level" + i, true, ui.level);
			Add<Image>("Image", true, level);
			level.AddComponent<Collider>();
			level.AddComponent<Animator>();
			level.AddComponent<ButtonsScale>();
			// Each button sends level<i>a to the selection, e.g. level3a for the third. The name
			// is a new local on each pass, so every lambda keeps its own name and not the final
			// value of i.
			string handler = "level" + i + "a";
			level.AddComponent<Button>().onClick = () => selection.gameObject.SendMessage(handler);
			selection.selectionButtons.Add(level.GetComponent<Button>());
		}
		Obj("center").AddComponent<Collider>();
	}

	static GameObject Machine(string name, float x)
	{
		// A machine is tagged Player and stands at (x, 0, 10) with its controller and camera
		// config switched off. Its child point sits 3 units toward -x.
		GameObject machine = Obj(name, true, null, "Player");
		machine.transform.position = new Vector3(x, 0, 10);
		machine.AddComponent<Collider>();
		machine.AddComponent<Rigidbody>();
		machine.AddComponent<RCCCarControllerV2>().enabled = false;
		machine.AddComponent<RCCCarCameraConfig>().enabled = false;
		Obj("point", true, machine).transform.localPosition = new Vector3(-3, 0, 0);
		return machine;
	}

	/// <summary>
	/// A marker is a trigger collider at (x, 0, z) with no rigidbody.
	/// </summary>
	static GameObject Marker(string name, float x, float z)
	{
		GameObject marker = Obj(name);
		marker.transform.position = new Vector3(x, 0, z);
		marker.AddComponent<Collider>().isTrigger = true;
		return marker;
	}

	static void Gameplay()
	{
		parking pk = Add<parking>("Result");
		pk.levelComplete = Obj("LevelComplete", false);
		pk.levelFailed = Obj("LevelFailed", false);

		// The three machines stand 20 apart along x: plow at 0, exc at 20, truck at 40.
		GameObject plow = Machine("plow", 0), exc = Machine("exc", 20), truck = Machine("truck", 40);
		exc.GetComponent<Rigidbody>().isKinematic = true;

		LevelManager manager = Add<LevelManager>("LevelManager");
		// Nine hidden objects each for levels, story boards and level cameras, one of each per
		// level.
		manager.Levels.AddRange(Many("Level", 9));
		manager.storyBoard = Many("Story", 9);
		manager.Camera = Many("LevelCamera", 9);
		manager.truck = truck;
		manager.snow = Obj("SnowPile", false);

		Add<GameStart>("GameStart").screen = Obj("StartScreen", false);

		GameTutorial tutorial = Add<GameTutorial>("Tutorial");
		tutorial.Inst = Many("Inst", 8);
		tutorial.p2 = Obj("p2");

		// The camera object starts hidden, so VehicleCamera does not start until it is shown.
		GameObject mainCamera = Obj("MainCamera", false, null, "MainCamera");
		mainCamera.AddComponent<Camera>();
		VehicleCamera vehicleCamera = mainCamera.AddComponent<VehicleCamera>();
		vehicleCamera.cameraSwitchView = Many("View", 3).Select(v => v.transform).ToArray();
		// View i sits at (10i, 5, -10) and is turned 90i degrees about y. For example, View3 (i =
		// 2) is at (20, 5, -10) and faces 180.
		for (int i = 0; i < 3; i++)
		{
			vehicleCamera.cameraSwitchView[i].position = new Vector3(10 * i, 5, -10);
			vehicleCamera.cameraSwitchView[i].eulerAngles = new Vector3(10, 90 * i, 0);
		}

		GameObject character = Obj("Character");
		character.AddComponent<Collider>();
		MachineSelect select = character.AddComponent<MachineSelect>();
		select.charter = character;
		select.plow = plow;
		select.exc = exc;
		select.truck = truck;
		select.maincamrea = mainCamera;
		select.camrea2 = Obj("WalkCamera");
		select.controls = Obj("Controls", false);
		select.joystick = Obj("Joystick");
		select.button = Obj("DriveButton", false);
		// WalkButton is a child of the hidden Controls, so it is inactive in the hierarchy until
		// Controls is shown, even though it is set active.
		select.button2 = Obj("WalkButton", true, select.controls);
		select.map = Add<bl_MiniMap>("MiniMap");
		select.targets = Many("Target", 9);
		foreach (GameObject target in select.targets)
			target.AddComponent<bl_MiniMapItem>().enabled = false;
		select.Arrow = new[] { Obj("PlowArrow", false), Obj("ExcArrow", false), Obj("TruckArrow", false) };

		// The snow pile is tagged Snow and stands at (60, 0, 30), 10 units past the WorkArea
		// trigger at (60, 0, 20).
		GameObject snow = Obj("Snow", true, null, "Snow");
		snow.transform.position = new Vector3(60, 0, 30);
		snow.AddComponent<Collider>();
		snow.AddComponent<Rigidbody>().isKinematic = true;
		snow.AddComponent<bl_MiniMapItem>();

		CheckMachine check = Marker("WorkArea", 60, 20).AddComponent<CheckMachine>();
		check.warning = Obj("Warning", false);
		check.snow = snow;
		check.parking = Obj("ParkingMarker", false);

		Excavaterparking excParking = exc.AddComponent<Excavaterparking>();
		excParking.exc = exc;
		excParking.exccontrol = Obj("ExcControl", false);
		// MachineSelect, the excavator and the truck share the same Controls object, and the
		// excavator's Button is the same WalkButton.
		excParking.carcontrol = select.controls;
		excParking.pk = pk;
		excParking.Button = select.button2;
		excParking.excavatorHand = Obj("Arm", true, exc);
		excParking.excavatorHand.AddComponent<MeshCollider>().isTrigger = true;

		GameObject truckControl = Obj("TruckControl", false);
		Truckparking truckParking = truck.AddComponent<Truckparking>();
		truckParking.truck = truck;
		truckParking.truckcontrol = truckControl;
		truckParking.carcontrol = select.controls;
		truckParking.pk = pk;
		truckParking.audio = truck.AddComponent<AudioSource>();

		TruckControls controls = truckControl.AddComponent<TruckControls>();
		controls.Trailer = Add<Slider>("TrailerSlider", true, truckControl);
		controls.Door = Add<Slider>("DoorSlider", true, truckControl);
		// The chained assignment starts both sliders at 0.5.
		controls.Trailer.value = controls.Door.value = 0.5f;
		controls.Trailer_T = Obj("Trailer", true, truck).transform;
		controls.Door_T = Obj("Door", true, truck).transform;
		controls.minTrailer = -40;
		controls.minDoor = -90;
		controls.Sound = Obj("TruckSound", false);
		controls.TruckSnow1 = Obj("TruckSnow1", true, truck);
		controls.TruckSnow2 = Obj("TruckSnow2", false, truck);

		// truck2 is a second Player-tagged vehicle. It is hidden, and unlike the machines its
		// controller is left enabled.
		GameObject truck2 = Obj("truck2", false, null, "Player");
		truck2.AddComponent<RCCCarControllerV2>();
		GameObject snowInRoad = Obj("SnowInRoad", false);
		GameObject doorButton = Obj("DoorButton", true, truckControl), nextStop = Obj("NextStop", false);
		GameObject truckBox = Obj("TruckBox", true, truck);
		truckBox.AddComponent<Collider>();
		// The snow pile and the truck's box get identical SnowCheck wiring, so a contact on either
		// reaches a script with the same references.
		foreach (GameObject part in new[] { snow, truckBox })
		{
			SnowCheck snowCheck = part.AddComponent<SnowCheck>();
			snowCheck.pk = pk;
			snowCheck.truck = truck;
			snowCheck.truck2 = truck2;
			snowCheck.snowinroad = snowInRoad;
			snowCheck.doorbutton = doorButton;
			snowCheck.carcontrol = select.controls;
			snowCheck.truckcontrol = truckControl;
			snowCheck.nextstop = nextStop;
			snowCheck.map = select.map;
		}

		// Trigger markers at y 0, each at its own x and z. Of these, only P3 carries a minimap
		// item.
		Marker("P2", 100, 0);
		Marker("P3", 100, 50).AddComponent<bl_MiniMapItem>();
		Marker("P6", 120, 50);
		Marker("P7", 140, 50);
		Marker("P21", 160, 0);
		Marker("P45", 180, 0);
		Marker("Parking", 200, 0);
		Obj("Road", true, null, "Road").AddComponent<Collider>();

		Add<MoveTextureUV>("Tracks").gameObject.AddComponent<Renderer>();
		Add<FPSDisplay>("FPS");
	}
}
