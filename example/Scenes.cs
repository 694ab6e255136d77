// The objects that the game's scenes hold, laid out in code as each scene would hold them, named
// as the scripts look them up (Unity's scene files are not here). The example and the tests share
// it.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static GameObject Make (string name, bool active = true, Transform parent = null)
	{
		var obj = new GameObject (name);
		obj.transform.parent = parent;
		obj.SetActive (active);
		return obj;
	}

	public static T Add<T> (string name, bool active = true) where T : Component, new()
	{
		return Make (name, active).AddComponent<T> ();
	}

	/// <summary>
	/// Fills the named public fields as a scene's inspector would: each with a new object of that
	/// name, or with the component of the field's type on it.
	/// </summary>
	public static void Wire (Component script, bool active, string names)
	{
		foreach (string name in names.Split (' ')) {
			FieldInfo field = script.GetType ().GetField (name);
			GameObject obj = Make (name, active);
			field.SetValue (script, field.FieldType == typeof (GameObject) ? obj
				: field.FieldType == typeof (Transform) ? obj.transform
				: typeof (GameObject).GetMethod ("AddComponent").MakeGenericMethod (field.FieldType).Invoke (obj, null));
		}
	}

	public static MainMenuScriptNew MainMenu ()
	{
		Add<AudioSource> ("buttonclick");
		var menu = Add<MainMenuScriptNew> ("MainMenu");
		Wire (menu, false, "loading RateUsDialog ExitDialog");
		return menu;
	}

	public static ModeSelectionScript ModeSelection ()
	{
		Add<AudioSource> ("buttonclick");
		var modes = Add<ModeSelectionScript> ("ModeSelection");
		Wire (modes, false, "loading");
		return modes;
	}

	public static Environmentselection LevelTypeSelection ()
	{
		var types = Add<Environmentselection> ("levelstypeselection");
		Wire (types, false, "Loading");
		return types;
	}

	/// <summary>LevelSelectionScript, LevelSelectionstunts or LevelSelectionPipe, with its locks.</summary>
	public static T LevelSelection<T> (int lockCount) where T : MonoBehaviour, new()
	{
		Add<AudioSource> ("buttonclick");
		GameObject locks = Make ("Locks");
		for (int i = 0; i < lockCount; i++) {
			Make ("Lock" + (i + 1), true, locks.transform);
		}
		var levels = Add<T> ("LevelSelection");
		Wire (levels, false, "loading");
		return levels;
	}

	public static BusSelectionScriptNew BusSelection ()
	{
		Add<AudioSource> ("buttonclick");
		var buses = Add<BusSelectionScriptNew> ("BusSelection");
		Wire (buses, true, "cashText BusPriceText leftButton rightButton VideoButton unlockAll Bus1 Bus2 Bus3 Bus4 Bus5 Bus6 busInfo1 busInfo2 busInfo3 busInfo4 busInfo5 busInfo6");
		Wire (buses, false, "BuyButton Locked BuyDialog NotEnoughCashDialog loading purchaseFailed purchaseSuccessful rewardsuccess rewardfail");
		buses.busPrices = new[] { 500, 1000, 1500, 2000, 2500 };
		buses.Specifications = new GameObject[6];
		for (int i = 0; i < 6; i++) {
			buses.Specifications [i] = Make ("Specification" + (i + 1), i == 0);
		}
		return buses;
	}

	/// <summary>
	/// A level: the camera, the sounds, the dialogs and buttons, and Bike [n - 1] for bus n,
	/// each with its camera target, inside camera target and fixed camera point.
	/// </summary>
	public static GameplayScript Level (float levelTime = 60)
	{
		foreach (string sound in new[] { "buttonclick", "GPSound", "LevelCompleteSound", "LevelFailsound" }) {
			Add<AudioSource> (sound);
		}
		Make ("nitrobar");
		Add<BoxCollider> ("stuntfailshow");
		GameObject camera = Make ("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
		camera.AddComponent<EVP.VehicleCameraController> ();
		var level = Add<GameplayScript> ("Gameplay");
		Wire (level, true, "Controls nitrobutton resetbutton TimeText RewardText nitrobuttonsound");
		Wire (level, false, "GameCompleteDialog GameFailDialog completeText pausedialouge");
		level.LevelTime = levelTime;
		level.GameButtons = new[] { Make ("LeftButton"), Make ("RightButton"), Make ("SteeringWheel") };
		Wire (level.GameCompleteDialog.AddComponent<GameCompleteScript> (), false, "loading");
		level.GameFailDialog.AddComponent<GameFailScript> ();
		level.Bike = new GameObject[6];
		for (int n = 1; n <= 6; n++) {
			GameObject bus = level.Bike [n - 1] = Make ("Bus" + n, false);
			foreach (string child in new[] { "CameraTarget", "InsideCameraTarget", "FixedCameraPoint" }) {
				Make (child, true, bus.transform);
			}
			bus.AddComponent<Rigidbody> ();
			bus.AddComponent<VehicleNitro> ().nitroForce = 20;
			bus.AddComponent<StuntFailScript> ();
			bus.AddComponent<StuntFinalPosition> ();
		}
		return level;
	}

	/// <summary>A collider with a tag, such as the ones the bus's triggers look for.</summary>
	public static BoxCollider Tagged (string tag)
	{
		var collider = Add<BoxCollider> (tag);
		collider.tag = tag;
		return collider;
	}
}
