// Stand-in for Unity's Camera, AudioListener and Renderer, written for this project's host; not
// Unity's code. Nothing is rendered or heard: they keep the values set on them.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>The first enabled camera tagged MainCamera on an active object.</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera camera in Object.FindObjectsOfType<Camera>())
                {
                    if (camera.enabled && camera.tag == "MainCamera")
                        return camera;
                }
                return null;
            }
        }

        /// <summary>Screen pixels to 0..1 of the screen; the camera covers the whole screen.</summary>
        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
        }
    }

    public class AudioListener : Behaviour
    {
    }

    public class Renderer : Component
    {
        public int lightmapIndex = -1;
        public Vector4 lightmapTilingOffset = new Vector4(1.0f, 1.0f, 0.0f, 0.0f);
    }
}
