/*
 * Packs a 4-bit flag, a 4-bit base type and an 8-bit sub type into one short, and reads each field
 * back out of such a short.
 */
namespace GameObj
{
    public class BaseTypePolicy
    {
        public BaseTypePolicy()
        {
        }

        /// <summary>
        /// Example: flag 1, baseType 2, subType 3 gives 0x1203; bits above the low four of flag and
        /// baseType are masked off.
        /// </summary>
        public static short GenType(byte flag, byte baseType, byte subType)
        {
            var type = flag & 0x0f;
            type = (type << 4) | (baseType & 0x0f);
            type = (type << 8) | (subType);

            return (short)type;
        }

        public static byte Flag(short typeFlag)
        {
            return (byte)((typeFlag >> 4 * 3) & 0x0f);
        }

        public static byte BaseType(short typeFlag)
        {
            return (byte)((typeFlag >> 8 * 1) & 0x0f);
        }

        public static byte SubType(short type)
        {
            return (byte)(type & 0xff);
        }
    }
}
