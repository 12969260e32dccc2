// Stand-in for UnityEngine.SceneManagement (engine): the game has one scene, made by the start.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name
        {
            get { return "Main"; }
        }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return new Scene();
        }
    }
}
