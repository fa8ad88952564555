// Stand-in for Unity's GL, written for this project's host; not Unity's code. Nothing is drawn:
// the wireframe switch only keeps its value.
namespace UnityEngine
{
    public static class GL
    {
        public static bool wireframe = false;
    }
}
