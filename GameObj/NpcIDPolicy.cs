/*
 * Packs class, org and dynamic IDs, 16 bits each, into bits 32–47, 16–31 and 0–15 of a long and
 * reads them back; e.g. class 5, org 2, dynamic 7 gives 0x000500020007.
 */
namespace GameObj
{
    public class NpcIDPolicy
    {
        public NpcIDPolicy()
        {
        }

        public static long GenID(short classID, short orgID, short dynamicID)
        {
          ulong id = (ushort)classID;
          id = (id << 16) | (ushort)orgID;
          id = (id << 16) | (ushort)dynamicID;

           return (long)id;
        }

        public static short GetClassID(long id)
        {
            return (short)((id >> 32) & 0xffff);
        }

        public static short GetOrgID(long id)
        {
            return (short)((id >> 16) & 0xffff);
        }

        public static short GetDynamicID(long id)
        {
          return (short)(id & 0xffff);
        }
    }
}
