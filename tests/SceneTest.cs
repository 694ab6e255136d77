using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts in a fresh scene with PlayerPrefs cleared and time scale 1, and reads what the
/// game writes (scene loads, ads, opened pages) from standard output.
/// </summary>
public abstract class SceneTest
{
	readonly StringWriter output = new StringWriter ();

	protected SceneTest ()
	{
		SceneManager.LoadSceneAsync ("Test");
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		System.Console.SetOut (output);
	}

	protected string Output { get { return output.ToString (); } }

	protected static string Scene { get { return SceneManager.GetActiveScene ().name; } }

	protected static bool Playing (string sound)
	{
		return GameObject.Find (sound).GetComponent<AudioSource> ().isPlaying;
	}
}
