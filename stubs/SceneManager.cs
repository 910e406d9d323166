// Stand-in for Unity's scene loading: writes the index of the scene that loads.
namespace UnityEngine.SceneManagement;

public static class SceneManager {
	public static void LoadScene(int sceneBuildIndex) => System.Console.WriteLine($"Scene {sceneBuildIndex} loads");
}
