// Stand-in for Unity's scene manager (not Unity's code): the scene asked for is loaded at the end of the frame.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			Engine.RequestScene(sceneName);
		}
	}
}
