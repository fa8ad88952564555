using CoreSystem.Basis;

namespace GameWorld.NetMsgHandler
{
    /// <summary>
    /// The scene's messages from the server; the operations of other players' creatures reach the
    /// current scene through OperationEvent.
    /// </summary>
    public static class SceneMsgHandler
    {
        public static event Param1Handler<SceneOperation> OperationEvent;
    }
}
