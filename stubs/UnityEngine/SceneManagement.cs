// Stand-in for the Unity engine's scene manager: a load switches scenes at once. Not Unity's code;
// only what the scripts call.
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		public static AsyncOperation LoadSceneAsync (string sceneName)
		{
			Engine.Load (sceneName);
			return new AsyncOperation ();
		}

		public static Scene GetActiveScene ()
		{
			return new Scene { name = Engine.scene };
		}
	}
}
