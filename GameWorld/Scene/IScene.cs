/*
 * Defines the members a scene must provide: setup, per-frame update, teardown toward a new scene
 * ID, a waiting panel, and reconnect or login requests.
 */
using System.Collections.Generic;
using GameObj;
using UnityEngine;
using GameCommon;
using GameData;

namespace GameWorld.Scene
{
    public interface IScene
    {
        bool Initialize();

        void Update();

        bool Uninitialize(PrevScenePrepareingObjsHandler handler, int newSceneID);

        bool ShowWaitRspPanel(bool flag);

        bool ShowWaitRspPanel(bool flag, float delaytime);

        bool ShowWaitRspPanel(bool flag, float delaytime, string message);

        void RequestReconnect(string message);

        void ReturnLogin();

        /// <summary>
        /// Its signature matches PrevScenePrepareingObjsHandler, so it can serve as the handler
        /// passed to another scene's Uninitialize.
        /// </summary>
        void OnPrevSceneHasPrepareingObjs(List<BaseObject> objs);

        void OnReuseSessionFailed();
    }
}
