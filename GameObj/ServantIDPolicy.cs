/*
 * Builds servant IDs with the top 32 bits set, the class ID in bits 16–31, and a static counter in
 * bits 0–15 that starts at 0 and drops by one per call.
 */
namespace GameObj
{
    public class ServantIDPolicy
    {
      public ServantIDPolicy()
      {
      }

      private static short count = 0;

      public static long GenID(short classid)
      {
          //服务器不要和客户端有冲突
          long id = -1;
          id = (id << 16) | (ushort)classid;
          id = (id << 16) | (ushort)count;

          --count;

          return id;
      }
    }
}
