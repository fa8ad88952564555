/*
 * Round-trips the id packing helpers, including negative parts and parts that only fit as signed
 * 16-bit values. Client servant ids must differ from call to call, be negative, and keep their
 * class id above the low 16 bits.
 */
using GameObj;
using Xunit;

namespace Game.Tests
{
    public class GameObjTests
    {
        [Fact]
        public void IdPoliciesPackAndUnpackTheirParts()
        {
            short type = BaseTypePolicy.GenType(9, 3, 200);
            Assert.Equal(9, BaseTypePolicy.Flag(type));
            Assert.Equal(3, BaseTypePolicy.BaseType(type));
            Assert.Equal(200, BaseTypePolicy.SubType(type));

            // 40000 - 65536 = -25536, which has the same 16 bits as 40000, so the dynamic id reads
            // back as that short.
            long npc = NpcIDPolicy.GenID(-2, 7, 40000 - 65536);
            Assert.Equal(-2, NpcIDPolicy.GetClassID(npc));
            Assert.Equal(7, NpcIDPolicy.GetOrgID(npc));
            Assert.Equal((short)(40000 - 65536), NpcIDPolicy.GetDynamicID(npc));

            int scene = SceneIDPolicy.GenID(2, -5);
            Assert.Equal(2, SceneIDPolicy.GetLineNo(scene));
            Assert.Equal(-5, SceneIDPolicy.GetSceneNo(scene));
        }

        [Fact]
        public void ClientServantIdsKeepTheirClassAndNeverMeetTheServers()
        {
            long first = ServantIDPolicy.GenID(1001);
            long second = ServantIDPolicy.GenID(1001);
            Assert.NotEqual(first, second);
            Assert.True(first < 0 && second < 0);
            // Shifting right by 16 and truncating to short recovers the class id from each
            // generated id.
            Assert.Equal(1001, (short)(first >> 16));
            Assert.Equal(1001, (short)(second >> 16));
        }
    }
}
