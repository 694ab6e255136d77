// The game's start here: Unity, which loads these scripts, is not on this machine, so this plays
// the host's part on the main path, scene by scene. For each scene it lays out the objects the
// scene holds (Scenes.cs), runs frames and clicks what the player would. Every result comes from
// the game's scripts; the scene loads and ads print their own lines as they happen.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

SceneManager.LoadSceneAsync ("MainMenu");
MainMenuScriptNew menu = Scenes.MainMenu ();
Engine.Frame ();
menu.PlayButtonClicked ();

ModeSelectionScript modes = Scenes.ModeSelection ();
Engine.Frame ();
modes.StuntMode ();

Environmentselection types = Scenes.LevelTypeSelection ();
Engine.Frame ();
types.Straightstuntmode ();

LevelSelectionstunts levels = Scenes.LevelSelection<LevelSelectionstunts> (12);
Engine.Frame ();
levels.LevelButtonClicked (0);

BusSelectionScriptNew buses = Scenes.BusSelection ();
Engine.Frame ();
buses.RightButtonClicked ();
Console.WriteLine ("Bus 2: locked " + buses.Locked.activeSelf + ", price " + buses.BusPriceText.text);
buses.LeftButtonClicked ();
buses.SelectButtonClicked ();
Engine.Run (0.5f);

GameplayScript level = Scenes.Level ();
Engine.Frame ();
level.ShowGameButtons ();
Engine.Run (4);
Console.WriteLine ("Timer: " + level.TimeText.text);
GameObject bus = level.Bike.First (b => b.activeSelf);
bus.SendMessage ("OnTriggerEnter", Scenes.Tagged ("stuntfinalposition"));
Engine.Run (3.5f);
Console.WriteLine ("Reward: " + level.RewardText.text + ", UserCash: " + PlayerPrefs.GetInt ("UserCash"));
level.GameCompleteDialog.GetComponent<GameCompleteScript> ().NextButtonClicked ();
Console.WriteLine ("Now in " + SceneManager.GetActiveScene ().name);
