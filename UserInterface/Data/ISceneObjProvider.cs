using GameObj;
using GameObj.Interfaces;

namespace UserInterface.Data
{
    /// <summary>
    /// 场景对象接口: what the UI reads of the scene's objects. The game implements it and sets
    /// DataProvider.SceneObjProvider.
    /// </summary>
    public interface ISceneObjProvider
    {
        /// <summary>
        /// The player of this client, or null before login.
        /// </summary>
        LocalPlayer GetRealLocalPlayer();

        /// <summary>
        /// The player's servant now fighting.
        /// </summary>
        LocalServant GetActivedServant();

        /// <summary>
        /// Calls the handler on each NPC of the scene.
        /// </summary>
        void ForEachNpc(ForEachCreatureHandler handler);
    }
}
