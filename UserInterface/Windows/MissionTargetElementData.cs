using System.Collections.Generic;

namespace UserInterface.Windows
{
    /// <summary>
    /// 副本目标: the target of a mission stage as the mission HUD shows it (RegionTargerInfo). The
    /// HUD passes it the class id of each creature that dies; Text is its progress as the HUD
    /// shows it after the target's title (counts as "done/all"; the protected class, marked " x"
    /// once it died).
    /// </summary>
    public abstract class MissionTargetElementData
    {
        public readonly MissionTargetTypeEnum targetType;

        protected MissionTargetElementData(MissionTargetTypeEnum targetType)
        {
            this.targetType = targetType;
        }

        /// <summary>
        /// A creature of the class died; true when it counts toward the target.
        /// </summary>
        public virtual bool OnDie(short classID)
        {
            return false;
        }

        public abstract string Text { get; }
    }

    /// <summary>
    /// Kill a number of enemies, of any kind.
    /// </summary>
    public sealed class MissionTargetElementKillNumData : MissionTargetElementData
    {
        public readonly int count;
        public int killed = 0;

        public MissionTargetElementKillNumData(int count) : base(MissionTargetTypeEnum.KILL_ALL)
        {
            this.count = count;
        }

        public override bool OnDie(short classID)
        {
            ++killed;
            return true;
        }

        public override string Text
        {
            get { return killed + "/" + count; }
        }
    }

    /// <summary>
    /// Kill a number of monsters of one class.
    /// </summary>
    public sealed class MissionTargetElementKillMonsterData : MissionTargetElementData
    {
        public readonly short classID;
        public readonly int count;
        public int killed = 0;

        public MissionTargetElementKillMonsterData(short classID, int count) : base(MissionTargetTypeEnum.KILL_MONSTER)
        {
            this.classID = classID;
            this.count = count;
        }

        public override bool OnDie(short classID)
        {
            if (classID != this.classID)
            {
                return false;
            }
            ++killed;
            return true;
        }

        public override string Text
        {
            get { return killed + "/" + count; }
        }
    }

    /// <summary>
    /// Kill the bosses of these classes.
    /// </summary>
    public sealed class MissionTargetElementKillBossData : MissionTargetElementData
    {
        public readonly List<short> bossIDs;
        public List<short> killedIDs = new List<short>();

        public MissionTargetElementKillBossData(List<short> bossIDs) : base(MissionTargetTypeEnum.KILL_BOSS)
        {
            this.bossIDs = bossIDs;
        }

        public override bool OnDie(short classID)
        {
            if (!bossIDs.Contains(classID) || killedIDs.Contains(classID))
            {
                return false;
            }
            killedIDs.Add(classID);
            return true;
        }

        public override string Text
        {
            get { return killedIDs.Count + "/" + bossIDs.Count; }
        }
    }

    /// <summary>
    /// Protect the creature of this class.
    /// </summary>
    public sealed class MissionTargetElementProtectData : MissionTargetElementData
    {
        public readonly short classID;
        public bool dead = false;

        public MissionTargetElementProtectData(short classID) : base(MissionTargetTypeEnum.PROTECT_MONSTER)
        {
            this.classID = classID;
        }

        public override bool OnDie(short classID)
        {
            if (classID != this.classID)
            {
                return false;
            }
            dead = true;
            return true;
        }

        public override string Text
        {
            get { return classID + (dead ? " x" : string.Empty); }
        }
    }

    /// <summary>
    /// Destroy the buildings of these classes.
    /// </summary>
    public sealed class MissionTargetElementDestroyBuildingData : MissionTargetElementData
    {
        public readonly List<short> buildingIDs;
        public List<short> destroyedIDs = new List<short>();

        public MissionTargetElementDestroyBuildingData(List<short> buildingIDs) : base(MissionTargetTypeEnum.DESTROY_BUILDING)
        {
            this.buildingIDs = buildingIDs;
        }

        public override bool OnDie(short classID)
        {
            if (!buildingIDs.Contains(classID) || destroyedIDs.Contains(classID))
            {
                return false;
            }
            destroyedIDs.Add(classID);
            return true;
        }

        public override string Text
        {
            get { return destroyedIDs.Count + "/" + buildingIDs.Count; }
        }
    }
}
