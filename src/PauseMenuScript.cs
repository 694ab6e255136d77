using UnityEngine;

/// <summary>
/// The pause menu. GameplayScript stops the level timer while the game is paused.
/// </summary>
public class PauseMenuScript : MonoBehaviour {

	public static bool isGamePaused;
}
