/*
 * Marks a place in a scene where a prefab is loaded by asset path. In Awake the object registers
 * with ScenePrefabManager, or destroys its game object when the path is empty. When the load
 * callback arrives, the loaded GameObject takes this object's local position, rotation and scale,
 * parent and, where they differ, layer. It then gets a lightmap index and tiling offset from each
 * lightInfoList entry. AssetLoadedEvent fires and this marker object is destroyed whether or not a
 * result arrived.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CoreSystem.Basis;
using CoreSystem.Assistant;
using CoreSystem.Asset;

//=================================================
//Component that initialize prefab from asset when scene launched.
namespace CoreSystem.Components
{
    [AddComponentMenu("SylaNo/Basis/ScenePrefabObject")]
    public sealed class ScenePrefabObject : MonoBehaviour
    {
        /// <summary>
        /// One lightmap assignment: path is a Transform.Find path under the loaded root, where
        /// empty means the root itself, and index -1 skips the entry.
        /// </summary>
        [Serializable]
        public class LightInfo
        {
            public string path;
            public int index;
            public Vector4 offset;

            public LightInfo(string path, int index, Vector4 offset)
            {
                this.path = path;
                this.index = index;
                this.offset = offset;
            }
        }

        ///<summary>The export asset path.</summary>
        public string assetPath = string.Empty;

        ///<summary>The export light informations.</summary>
        public List<LightInfo> lightInfoList = new List<LightInfo>();

        ///<summary>Event when scene is loaded.</summary>
        public event Param1Handler<ScenePrefabObject> AssetLoadedEvent;

        private void Awake()
        {
            // An empty path means nothing to load, so the object removes itself without
            // registering.
            if (assetPath == string.Empty)
            {
                CoreUtility.Destroy(this.gameObject);
                return;
            }
            ScenePrefabManager.Add(assetPath, this.OnAssetLoaded);
        }

        private void OnAssetLoaded(AssetEventArgs args)
        {
            if (args.result != null)
            {
                ProcessAssetObject(args.result as GameObject);
            }
            if (AssetLoadedEvent != null)
                AssetLoadedEvent(this);
            // The marker is destroyed only after the event, so handlers can still read its fields.
            CoreUtility.Destroy(this.gameObject);
        }

        private void ProcessAssetObject(GameObject assetGo)
        {
            // The local values are copied before the asset is reparented under this object's
            // parent, so they are read relative to that parent.
            assetGo.transform.localPosition = this.transform.localPosition;
            assetGo.transform.localRotation = this.transform.localRotation;
            assetGo.transform.localScale = this.transform.localScale;

            if (this.transform.parent != null)
            {
                // Attach instantiated game object to the root of scene.
                CoreUtility.SaveLocalTransform(assetGo.transform);
                CoreUtility.AttachChild(this.transform.parent, assetGo.transform);
                CoreUtility.RevertLocalTransform(assetGo.transform);

                // Only nodes still on the asset root's original layer are moved; children already
                // set to another layer keep it.
                if (this.gameObject.layer != assetGo.layer)
                {
                    //Change asset object layer to source defined.
                    int oldRootLayer = assetGo.layer;
                    CoreUtility.ForEach(assetGo.transform, delegate(Transform curChild)
                    {
                        if (curChild.gameObject.layer == oldRootLayer)
                            curChild.gameObject.layer = this.gameObject.layer;
                        return false;
                    });
                }
            }
            else
            {
                CoreUtility.SaveLocalTransform(assetGo.transform);
                CoreUtility.AttachChild(null, assetGo.transform);
                CoreUtility.RevertLocalTransform(assetGo.transform);
            }

            // Setup lightmap information.
            Transform curChildTrans;
            foreach (var li in this.lightInfoList)
            {
                // Index -1 marks an entry with no lightmap, so its renderer is left unchanged.
                if (li.index == -1)
                    continue;
                curChildTrans = assetGo.transform;
                // An empty path targets the asset root; otherwise Find searches by relative path,
                // for example "Body/Mesh", and returns null when nothing matches.
                if (li.path != string.Empty)
                    curChildTrans = assetGo.transform.Find(li.path);

                // A missing object or renderer only logs a warning, and the loop goes on with the
                // remaining entries.
                if (curChildTrans == null)
                {
                    DebugHelper.LogWarning("Can not found light info object: " + li.path);
                    continue;
                }
                if (curChildTrans.renderer == null)
                {
                    DebugHelper.LogWarning("Light info object no renderer component: " + li.path);
                    continue;
                }
                curChildTrans.gameObject.isStatic = true;
                curChildTrans.renderer.lightmapIndex = li.index;
                curChildTrans.renderer.lightmapTilingOffset = li.offset;
            }
        }
    }
}
