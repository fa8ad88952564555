// Stand-in for Unity's UnityEngine.SceneManagement namespace, written for this project's host; not
// Unity's code. The game imports the namespace and calls none of its members.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
    }
}
