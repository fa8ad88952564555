// Stand-in for Unity's Camera, AudioListener and Renderer, written for this project's host; not
// Unity's code. Nothing is rendered or heard: they keep the values set on them; the camera's
// projection between screen and world is real math, perspective or orthographic, on the whole
// screen.
using System;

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

        public float fieldOfView = 60.0f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000.0f;
        public int cullingMask = -1;
        public bool orthographic = false;
        public float orthographicSize = 5.0f;

        /// <summary>
        /// The half sizes of the view at depth z: z times tan of half the vertical field, or the
        /// orthographic size at any depth; times the aspect across.
        /// </summary>
        private Vector2 HalfView(float z)
        {
            float h = orthographic ? orthographicSize : z * (float)Math.Tan(fieldOfView * 0.5f * Math.PI / 180.0);
            return new Vector2(h * Screen.width / Screen.height, h);
        }

        /// <summary>The point in the camera's frame (z forward) under the screen position at depth z.</summary>
        private Vector3 ScreenToCamera(Vector3 position, float z)
        {
            Vector2 half = HalfView(z);
            float nx = position.x / Screen.width * 2.0f - 1.0f;
            float ny = position.y / Screen.height * 2.0f - 1.0f;
            return new Vector3(nx * half.x, ny * half.y, z);
        }

        /// <summary>The world point at the screen position, position.z in front of the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return transform.position + transform.rotation * ScreenToCamera(position, position.z);
        }

        /// <summary>Screen pixels of the world point, with its depth in front of the camera as z.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            Vector2 half = HalfView(local.z);
            float nx = local.x / half.x;
            float ny = local.y / half.y;
            return new Vector3((nx + 1.0f) * 0.5f * Screen.width, (ny + 1.0f) * 0.5f * Screen.height, local.z);
        }

        /// <summary>The ray from the near plane through the screen position, straight ahead when orthographic.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 near = transform.rotation * ScreenToCamera(position, nearClipPlane);
            return new Ray(transform.position + near, orthographic ? transform.forward : near);
        }

        /// <summary>Screen pixels to 0..1 of the screen; the camera covers the whole screen.</summary>
        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
        }
    }

    public class AudioListener : Behaviour
    {
        /// <summary>The master volume; nothing is heard, it is kept.</summary>
        public static float volume = 1.0f;
    }

    public class Renderer : Component
    {
        public int lightmapIndex = -1;
        public Vector4 lightmapTilingOffset = new Vector4(1.0f, 1.0f, 0.0f, 0.0f);
        public bool enabled = true;
        public Material sharedMaterial = null;

        /// <summary>Nothing is drawn, so nothing is seen.</summary>
        public bool isVisible { get { return false; } }

        public Material material
        {
            get { return sharedMaterial; }
            set { sharedMaterial = value; }
        }
    }
}
