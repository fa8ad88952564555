using CoreSystem.Basis;

namespace GameObj
{
    public class SceneIDPolicy
    {
      public SceneIDPolicy()
      {
      }

      /// <summary>
      /// Line number in the high 16 bits, scene number in the low 16. For example, line 2 and scene
      /// 5 give 0x00020005.
      /// </summary>
      public static int GenID(short lineNo, short sceneNo)
      {
          var id = (int)lineNo;
          id = (id << 16) | (ushort)sceneNo;

          return id;
      }

      public static short GetLineNo(int id)
      {
          return (short)((id >> 16) & 0xffff);
      }

      public static short GetSceneNo(int id)
      {
          return (short)(id & 0xffff);
      }
    }
}
