/*
 * Holds static flags that keep their values across scene loads for as long as the process runs.
 */
using UnityEngine;

public class GameConstant : MonoBehaviour {
    public static bool soomlaInit = false;
}

public static class GameConstants
{
    public static int enviormentNo = 1;
    public static bool soomlaInit;
    public static bool animalPicked;

}
