/*
 * Serializes one obtained task as a Thrift struct of two fields, id 1 the i16 task_id_ and id 2
 * the byte state_. Read and Write are a matching pair, and Clone copies both values.
 */
using System.Collections.Generic;
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// One obtained task: its id and its state (0 going, 1 finished and not yet delivered).
/// </summary>
public class TaskStateInfo : TBase
{
    public short task_id_ = 0;
    public sbyte state_ = 0;

    public TaskStateInfo()
    {
    }

    /// <summary>
    /// Both members are value types, so Clone's two assignments make a full copy.
    /// </summary>
    public TaskStateInfo(TaskStateInfo src)
    {
        Clone(src);
    }

    public void Clone(TaskStateInfo src)
    {
        task_id_ = src.task_id_;
        state_ = src.state_;
    }

    public virtual void Read(TProtocol iprot)
    {
        TField field;
        iprot.ReadStructBegin();
        while (true)
        {
            field = iprot.ReadFieldBegin();
            if (field.Type == TType.Stop)
            {
                break;
            }
            switch (field.ID)
            {
                case 1:
                    // A field with the wrong wire type is skipped and leaves task_id_ as it was,
                    // as a missing field does.
                    if (field.Type == TType.I16) {
                        task_id_ = iprot.ReadI16();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.Byte) {
                        state_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                default:
                    // Ids other than 1 and 2 are skipped, so data carrying extra fields still
                    // reads.
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("TaskStateInfo");
        oprot.WriteStructBegin(struc);
        // Both fields are always written through one reused TField, followed by the stop field
        // that ends Read's loop.
        TField field = new TField();
        field.Name = "task_id_";
        field.Type = TType.I16;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(task_id_);
        oprot.WriteFieldEnd();
        field.Name = "state_";
        field.Type = TType.Byte;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(state_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}
