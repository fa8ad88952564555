/*
 * Thrift-serializable message structs for saving player, account, multi-player and relation data
 * and for fetching a personal level rank list, each with a copy constructor, Clone, Read, Write
 * and ToString. Read walks a protocol stream field by field until a Stop marker, dispatches on
 * field ID, and skips any field whose ID is unknown or whose wire type does not match, so extra or
 * mistyped fields do not break parsing. Write emits the fields in ascending ID order, followed by
 * Stop. The Rsp subclasses serialize the whole base struct first and then a second, separate
 * struct holding result_, so their Read and Write must call the base in the same order. Clone
 * fills this instance's own nested objects and new list elements rather than taking the source's
 * references.
 */
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Request carrying one player's stored data and a save flag, sent as field ID 1 (Byte) and field
/// ID 2 (Struct).
/// </summary>
public class DBSavePlayerData : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
{
	/* 需存储标志 */
	public sbyte need_save_to_db_ = 0;

	/* 用户数据 */
	public PlayerStoreInfo info_ = new PlayerStoreInfo();

	public DBSavePlayerData()
	{
	}

	/// <summary>
	/// Copy constructor delegates to Clone, so the new object gets its own info_ filled from src
	/// instead of sharing src's instance.
	/// </summary>
	public DBSavePlayerData(DBSavePlayerData src)
	{
		Clone (src);
	}

	/// <summary>
	/// Copies into the existing info_ object instead of reassigning it, so any reference to
	/// this.info_ held elsewhere sees the new data; src must be non-null.
	/// </summary>
	public void Clone(DBSavePlayerData src)
	{
		need_save_to_db_ = src.need_save_to_db_;
		info_.Clone (src.info_);
	}

	/// <summary>
	/// Loops until the Stop field, so field order on the wire does not matter; a field missing from
	/// the stream leaves its current value untouched, so reading into a reused object keeps older
	/// values for absent fields.
	/// </summary>
	public virtual void Read (Thrift.Protocol.TProtocol iprot)
	{
		iprot.ReadStructBegin ();
		while (true)
		{
			Thrift.Protocol.TField field = iprot.ReadFieldBegin();
			if (field.Type == Thrift.Protocol.TType.Stop) { 
				break;
			}
			switch (field.ID)
			{
			case 1:
				// Each known ID is type-checked: if ID 1 arrives with another type it is skipped
				// rather than misread, and need_save_to_db_ keeps its prior value.
				if (field.Type == Thrift.Protocol.TType.Byte) {
					need_save_to_db_ = iprot.ReadByte();
				} else { 
					Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
				}
				break;
			case 2:
				if (field.Type == Thrift.Protocol.TType.Struct) {
					// Deserializes in place into the existing info_ object rather than allocating
					// a new one.
					info_.Read(iprot);
				} else { 
					Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
				}
				break;
			// Unknown IDs are skipped whole, so a sender with extra fields can still be read.
			default: 
				Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
				break;
			}
			iprot.ReadFieldEnd();
		}
		iprot.ReadStructEnd();
	}

	/// <summary>
	/// One TField object is reused for every field, with Name, Type and ID reassigned before each
	/// WriteFieldBegin.
	/// </summary>
	public virtual void Write(Thrift.Protocol.TProtocol oprot) {
		Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("DBSavePlayerData");
		oprot.WriteStructBegin(struc);
		Thrift.Protocol.TField field = new Thrift.Protocol.TField();
		field.Name = "need_save_to_db_";
		field.Type = Thrift.Protocol.TType.Byte;
		field.ID = 1;
		oprot.WriteFieldBegin(field);
		oprot.WriteByte(need_save_to_db_);
		oprot.WriteFieldEnd();
		// A null info_ omits field 2 entirely; a reader then keeps its own info_ as it was.
		if (info_ != null) {
			field.Name = "info_";
			field.Type = Thrift.Protocol.TType.Struct;
			field.ID = 2;
			oprot.WriteFieldBegin(field);
			info_.Write(oprot);
			oprot.WriteFieldEnd();
		}
		// The Stop field is what ends the reader's loop in Read; without it the reader would carry
		// on into the following bytes.
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}

	/// <summary>
	/// Produces text such as DBSavePlayerData(need_save_to_db_: 1,info_: ...), with info_ rendered
	/// by its own ToString or as &lt;null&gt;.
	/// </summary>
	public override string ToString() {
		StringBuilder __sb = new StringBuilder ("DBSavePlayerData(");
		__sb.Append("need_save_to_db_: ");
		__sb.Append(need_save_to_db_);
		__sb.Append(",info_: ");
		if (info_ == null) {
			__sb.Append ("<null>");
		} else { 
			__sb.Append (info_);
		}
		__sb.Append (")");
		return __sb.ToString ();
	}
}



/// <summary>
/// Response form that inherits the request fields and adds result_. On the wire it is two
/// consecutive structs: the base struct (IDs 1 and 2, then Stop), followed by a second struct whose
/// only field, result_, reuses ID 1 without clashing because it lives in its own struct.
/// </summary>
public class DBSavePlayerDataRsp : DBSavePlayerData, Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
{
	/* 执行结果 */
	public short result_ = 0;

	public DBSavePlayerDataRsp()
	{
	}

	public DBSavePlayerDataRsp(DBSavePlayerDataRsp src)
	{
		Clone (src);
	}

	/// <summary>
	/// Overloads rather than overrides the base Clone because the parameter type differs; a call
	/// through a variable typed as DBSavePlayerData picks the base version and leaves result_
	/// unchanged.
	/// </summary>
	public void Clone(DBSavePlayerDataRsp src)
	{
		base.Clone (src);
		result_ = src.result_;
	}

	public override void Read (Thrift.Protocol.TProtocol iprot)
	{
		// base.Read must come first because Write emits the base struct before the result_ struct;
		// changing the order on only one side would misalign the two structs.
		base.Read(iprot);
		iprot.ReadStructBegin ();
		while (true)
		{
			Thrift.Protocol.TField field = iprot.ReadFieldBegin();
			if (field.Type == Thrift.Protocol.TType.Stop) { 
				break;
			}
			switch (field.ID)
			{
			// ID 1 here means result_, not need_save_to_db_, because this loop reads the second
			// struct.
			case 1:
				if (field.Type == Thrift.Protocol.TType.I16) {
					result_ = iprot.ReadI16();
				} else { 
					Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
				}
				break;
			default: 
				Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
				break;
			}
			iprot.ReadFieldEnd();
		}
		iprot.ReadStructEnd();
	}

	public override void Write(Thrift.Protocol.TProtocol oprot) {
		// Emits the complete base struct, including its own Stop and struct end, before opening
		// the result_ struct.
		base.Write(oprot);
		Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("DBSavePlayerDataRsp");
		oprot.WriteStructBegin(struc);
		Thrift.Protocol.TField field = new Thrift.Protocol.TField();
		field.Name = "result_";
		field.Type = Thrift.Protocol.TType.I16;
		field.ID = 1;
		oprot.WriteFieldBegin(field);
		oprot.WriteI16(result_);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}

	public override string ToString() {
		StringBuilder __sb = new StringBuilder ("DBSavePlayerDataRsp(");
		// No comma is added before result_, so output reads like
		// DBSavePlayerDataRsp(DBSavePlayerData(need_save_to_db_: 0,info_: ...)result_: 3).
		__sb.Append(base.ToString());
		__sb.Append ("result_: ");
		__sb.Append(result_);
		__sb.Append (")");
		return __sb.ToString ();
	}
}


/// <summary>
/// Request pairing one account ID (ID 1, I64) with a list of PlayerStoreInfo entries (ID 2, List of
/// Struct).
/// </summary>
public class DBSaveAccountPlayersData : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
{
	/* 账号id */
	public long account_id_ = 0L;

	/* 账号下角色简略信息列表 */
	public List<PlayerStoreInfo> info_list_ = new List<PlayerStoreInfo>();

	public DBSaveAccountPlayersData()
	{
	}

	public DBSaveAccountPlayersData(DBSaveAccountPlayersData src)
	{
		Clone (src);
	}

	/// <summary>
	/// Deep-copies the list: clears it, presizes it to the source count, then adds a fresh
	/// PlayerStoreInfo cloned from each source element. With a 3-entry source, capacity becomes 3
	/// and exactly 3 new objects are created.
	/// </summary>
	public void Clone(DBSaveAccountPlayersData src)
	{
		account_id_ = src.account_id_;
		info_list_.Clear();
		info_list_.Capacity = src.info_list_.Count;
		for (int __i=0; __i<src.info_list_.Count; ++__i)
		{
			PlayerStoreInfo elem = new PlayerStoreInfo();
			elem.Clone(src.info_list_[__i]);
			info_list_.Add(elem);
		}
	}

	public virtual void Read (Thrift.Protocol.TProtocol iprot)
	{
		iprot.ReadStructBegin ();
		while (true)
		{
			Thrift.Protocol.TField field = iprot.ReadFieldBegin();
			if (field.Type == Thrift.Protocol.TType.Stop) { 
				break;
			}
			switch (field.ID)
			{
			case 1:
				if (field.Type == Thrift.Protocol.TType.I64) {
					account_id_ = iprot.ReadI64();
				} else { 
					Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
				}
				break;
			case 2:
				if (field.Type == Thrift.Protocol.TType.List) {
					// Clearing first makes Read replace the list rather than append to it;
					// capacity is taken from the element count in the list header, and each
					// element is read as a nested struct in wire order.
					info_list_.Clear();
					Thrift.Protocol.TList _list1 = iprot.ReadListBegin();
					info_list_.Capacity = _list1.Count;
					for( int _i2=0; _i2<_list1.Count;++_i2)
					{
						PlayerStoreInfo _elem3 = new PlayerStoreInfo();
						_elem3.Read(iprot);
						info_list_.Add(_elem3);
					}
					iprot.ReadListEnd();
				} else { 
					Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
				}
				break;
			default: 
				Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
				break;
			}
			iprot.ReadFieldEnd();
		}
		iprot.ReadStructEnd();
	}

	public virtual void Write(Thrift.Protocol.TProtocol oprot) {
		Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("DBSaveAccountPlayersData");
		oprot.WriteStructBegin(struc);
		Thrift.Protocol.TField field = new Thrift.Protocol.TField();
		field.Name = "account_id_";
		field.Type = Thrift.Protocol.TType.I64;
		field.ID = 1;
		oprot.WriteFieldBegin(field);
		oprot.WriteI64(account_id_);
		oprot.WriteFieldEnd();
		// The list is written with a Struct element type and its count up front, then each
		// element; an empty list still writes field 2 with count 0, whereas a null list omits the
		// field.
		if (info_list_ != null) {
			field.Name = "info_list_";
			field.Type = Thrift.Protocol.TType.List;
			field.ID = 2;
			oprot.WriteFieldBegin(field);
			{
				oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, info_list_.Count));
				foreach (PlayerStoreInfo _iter4 in info_list_)
				{
					_iter4.Write(oprot);
				}
				oprot.WriteListEnd();
			}
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}

	public override string ToString() {
		StringBuilder __sb = new StringBuilder ("DBSaveAccountPlayersData(");
		__sb.Append("account_id_: ");
		__sb.Append(account_id_);
		__sb.Append(",info_list_: ");
		// List<T> does not override ToString, so this appends the list's type name, such as
		// System.Collections.Generic.List`1[PlayerStoreInfo], rather than its elements.
		__sb.Append (info_list_);
		__sb.Append (")");
		return __sb.ToString ();
	}
}



/// <summary>
/// Same two-struct layout as DBSavePlayerDataRsp: the account struct first, then a struct whose
/// only field is result_ at ID 1.
/// </summary>
public class DBSaveAccountPlayersDataRsp : DBSaveAccountPlayersData, Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
{
	/* 执行结果 */
	public short result_ = 0;

	public DBSaveAccountPlayersDataRsp()
	{
	}

	public DBSaveAccountPlayersDataRsp(DBSaveAccountPlayersDataRsp src)
	{
		Clone (src);
	}

	public void Clone(DBSaveAccountPlayersDataRsp src)
	{
		// Copies the account ID and a fresh clone of each list element before result_.
		base.Clone (src);
		result_ = src.result_;
	}

	public override void Read (Thrift.Protocol.TProtocol iprot)
	{
		// The base struct precedes the result_ struct in the stream, mirroring Write.
		base.Read(iprot);
		iprot.ReadStructBegin ();
		while (true)
		{
			Thrift.Protocol.TField field = iprot.ReadFieldBegin();
			if (field.Type == Thrift.Protocol.TType.Stop) { 
				break;
			}
			switch (field.ID)
			{
			case 1:
				if (field.Type == Thrift.Protocol.TType.I16) {
					result_ = iprot.ReadI16();
				} else { 
					Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
				}
				break;
			default: 
				Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
				break;
			}
			iprot.ReadFieldEnd();
		}
		iprot.ReadStructEnd();
	}

	public override void Write(Thrift.Protocol.TProtocol oprot) {
		// Writes the whole account struct, Stop included, before the result_ struct begins.
		base.Write(oprot);
		Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("DBSaveAccountPlayersDataRsp");
		oprot.WriteStructBegin(struc);
		Thrift.Protocol.TField field = new Thrift.Protocol.TField();
		field.Name = "result_";
		field.Type = Thrift.Protocol.TType.I16;
		field.ID = 1;
		oprot.WriteFieldBegin(field);
		oprot.WriteI16(result_);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}

	public override string ToString() {
		StringBuilder __sb = new StringBuilder ("DBSaveAccountPlayersDataRsp(");
		// Output looks like DBSaveAccountPlayersDataRsp(DBSaveAccountPlayersData(account_id_:
		// 7,info_list_: System.Collections.Generic.List`1[PlayerStoreInfo])result_: 0).
		__sb.Append(base.ToString());
		__sb.Append ("result_: ");
		__sb.Append(result_);
		__sb.Append (")");
		return __sb.ToString ();
	}
}


/// <summary>
/// Request holding only a list of PlayerStoreInfo entries at field ID 1; unlike
/// DBSaveAccountPlayersData it carries no account ID.
/// </summary>
public class DBSaveMultiPlayersData : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
{
	/* 账号下角色简略信息列表 */
	public List<PlayerStoreInfo> info_list_ = new List<PlayerStoreInfo>();

	public DBSaveMultiPlayersData()
	{
	}

	public DBSaveMultiPlayersData(DBSaveMultiPlayersData src)
	{
		Clone (src);
	}

	/// <summary>
	/// Same deep list copy as the account variant: clear, presize, then clone each element into a
	/// new object.
	/// </summary>
	public void Clone(DBSaveMultiPlayersData src)
	{
		info_list_.Clear();
		info_list_.Capacity = src.info_list_.Count;
		for (int __i=0; __i<src.info_list_.Count; ++__i)
		{
			PlayerStoreInfo elem = new PlayerStoreInfo();
			elem.Clone(src.info_list_[__i]);
			info_list_.Add(elem);
		}
	}

	public virtual void Read (Thrift.Protocol.TProtocol iprot)
	{
		iprot.ReadStructBegin ();
		while (true)
		{
			Thrift.Protocol.TField field = iprot.ReadFieldBegin();
			if (field.Type == Thrift.Protocol.TType.Stop) { 
				break;
			}
			switch (field.ID)
			{
			case 1:
				if (field.Type == Thrift.Protocol.TType.List) {
					// Replaces the list contents, so if ID 1 appeared twice in one struct, the
					// second occurrence's elements would replace the first's.
					info_list_.Clear();
					Thrift.Protocol.TList _list5 = iprot.ReadListBegin();
					info_list_.Capacity = _list5.Count;
					for( int _i6=0; _i6<_list5.Count;++_i6)
					{
						PlayerStoreInfo _elem7 = new PlayerStoreInfo();
						_elem7.Read(iprot);
						info_list_.Add(_elem7);
					}
					iprot.ReadListEnd();
				} else { 
					Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
				}
				break;
			default: 
				Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
				break;
			}
			iprot.ReadFieldEnd();
		}
		iprot.ReadStructEnd();
	}

	public virtual void Write(Thrift.Protocol.TProtocol oprot) {
		Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("DBSaveMultiPlayersData");
		oprot.WriteStructBegin(struc);
		Thrift.Protocol.TField field = new Thrift.Protocol.TField();
		// A null list omits field 1, while an empty one writes a zero-count list.
		if (info_list_ != null) {
			field.Name = "info_list_";
			field.Type = Thrift.Protocol.TType.List;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			{
				oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, info_list_.Count));
				foreach (PlayerStoreInfo _iter8 in info_list_)
				{
					_iter8.Write(oprot);
				}
				oprot.WriteListEnd();
			}
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}

	public override string ToString() {
		StringBuilder __sb = new StringBuilder ("DBSaveMultiPlayersData(");
		__sb.Append("info_list_: ");
		// Appends the list's type name, not its entries, because List<T> keeps the default
		// ToString.
		__sb.Append (info_list_);
		__sb.Append (")");
		return __sb.ToString ();
	}
}



/// <summary>
/// Response wrapping the multi-player list: the base struct first, then a struct with result_ at ID
/// 1.
/// </summary>
public class DBSaveMultiPlayersDataRsp : DBSaveMultiPlayersData, Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
{
	/* 执行结果 */
	public short result_ = 0;

	public DBSaveMultiPlayersDataRsp()
	{
	}

	public DBSaveMultiPlayersDataRsp(DBSaveMultiPlayersDataRsp src)
	{
		Clone (src);
	}

	public void Clone(DBSaveMultiPlayersDataRsp src)
	{
		base.Clone (src);
		result_ = src.result_;
	}

	public override void Read (Thrift.Protocol.TProtocol iprot)
	{
		// The base struct is read first, matching the order Write uses.
		base.Read(iprot);
		iprot.ReadStructBegin ();
		while (true)
		{
			Thrift.Protocol.TField field = iprot.ReadFieldBegin();
			if (field.Type == Thrift.Protocol.TType.Stop) { 
				break;
			}
			switch (field.ID)
			{
			case 1:
				if (field.Type == Thrift.Protocol.TType.I16) {
					result_ = iprot.ReadI16();
				} else { 
					Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
				}
				break;
			default: 
				Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
				break;
			}
			iprot.ReadFieldEnd();
		}
		iprot.ReadStructEnd();
	}

	public override void Write(Thrift.Protocol.TProtocol oprot) {
		// The base list struct is fully written and closed before the result_ struct is opened.
		base.Write(oprot);
		Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("DBSaveMultiPlayersDataRsp");
		oprot.WriteStructBegin(struc);
		Thrift.Protocol.TField field = new Thrift.Protocol.TField();
		field.Name = "result_";
		field.Type = Thrift.Protocol.TType.I16;
		field.ID = 1;
		oprot.WriteFieldBegin(field);
		oprot.WriteI16(result_);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}

	public override string ToString() {
		StringBuilder __sb = new StringBuilder ("DBSaveMultiPlayersDataRsp(");
		// Output looks like DBSaveMultiPlayersDataRsp(DBSaveMultiPlayersData(info_list_:
		// ...)result_: 0), with no separator before result_.
		__sb.Append(base.ToString());
		__sb.Append ("result_: ");
		__sb.Append(result_);
		__sb.Append (")");
		return __sb.ToString ();
	}
}


/// <summary>
/// Relation request: save flag (ID 1, Byte), account ID (ID 2, I64) and a nested RelationListInfo
/// (ID 3, Struct).
/// </summary>
public class DBAddRelationData : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
{
	/* 需存储标志 */
	public sbyte need_save_to_db_ = 0;

	/* 用户账号 */
	public long account_id_ = 0L;

	/* 关系数据 */
	public RelationListInfo info_ = new RelationListInfo();

	public DBAddRelationData()
	{
	}

	public DBAddRelationData(DBAddRelationData src)
	{
		Clone (src);
	}

	public void Clone(DBAddRelationData src)
	{
		// Scalars are copied by value; info_ is filled through RelationListInfo.Clone rather than
		// reassigned.
		need_save_to_db_ = src.need_save_to_db_;
		account_id_ = src.account_id_;
		info_.Clone (src.info_);
	}

	public virtual void Read (Thrift.Protocol.TProtocol iprot)
	{
		iprot.ReadStructBegin ();
		while (true)
		{
			Thrift.Protocol.TField field = iprot.ReadFieldBegin();
			if (field.Type == Thrift.Protocol.TType.Stop) { 
				break;
			}
			switch (field.ID)
			{
			case 1:
				if (field.Type == Thrift.Protocol.TType.Byte) {
					need_save_to_db_ = iprot.ReadByte();
				} else { 
					Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
				}
				break;
			case 2:
				if (field.Type == Thrift.Protocol.TType.I64) {
					account_id_ = iprot.ReadI64();
				} else { 
					Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
				}
				break;
			case 3:
				if (field.Type == Thrift.Protocol.TType.Struct) {
					// The nested relation struct is deserialized into the existing info_ object.
					info_.Read(iprot);
				} else { 
					Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
				}
				break;
			default: 
				Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
				break;
			}
			iprot.ReadFieldEnd();
		}
		iprot.ReadStructEnd();
	}

	/// <summary>
	/// Fields are written in ID order 1, 2, 3; the two scalars are always present, and field 3 only
	/// when info_ is non-null.
	/// </summary>
	public virtual void Write(Thrift.Protocol.TProtocol oprot) {
		Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("DBAddRelationData");
		oprot.WriteStructBegin(struc);
		Thrift.Protocol.TField field = new Thrift.Protocol.TField();
		field.Name = "need_save_to_db_";
		field.Type = Thrift.Protocol.TType.Byte;
		field.ID = 1;
		oprot.WriteFieldBegin(field);
		oprot.WriteByte(need_save_to_db_);
		oprot.WriteFieldEnd();
		field.Name = "account_id_";
		field.Type = Thrift.Protocol.TType.I64;
		field.ID = 2;
		oprot.WriteFieldBegin(field);
		oprot.WriteI64(account_id_);
		oprot.WriteFieldEnd();
		if (info_ != null) {
			field.Name = "info_";
			field.Type = Thrift.Protocol.TType.Struct;
			field.ID = 3;
			oprot.WriteFieldBegin(field);
			info_.Write(oprot);
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}

	public override string ToString() {
		StringBuilder __sb = new StringBuilder ("DBAddRelationData(");
		__sb.Append("need_save_to_db_: ");
		__sb.Append(need_save_to_db_);
		__sb.Append(",account_id_: ");
		__sb.Append(account_id_);
		__sb.Append(",info_: ");
		// A null info_ prints as <null> instead of throwing.
		if (info_ == null) {
			__sb.Append ("<null>");
		} else { 
			__sb.Append (info_);
		}
		__sb.Append (")");
		return __sb.ToString ();
	}
}


/// <summary>
/// Removal request made only of scalars: save flag (ID 1), id_ (ID 2) and relation_id_ (ID 3), so
/// Clone is a plain field copy.
/// </summary>
public class DBRemoveRelationData : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
{
	/* 需存储标志 */
	public sbyte need_save_to_db_ = 0;

	/* 用户账号 */
	public long id_ = 0L;

	/* 关系数据 */
	public long relation_id_ = 0L;

	public DBRemoveRelationData()
	{
	}

	public DBRemoveRelationData(DBRemoveRelationData src)
	{
		Clone (src);
	}

	public void Clone(DBRemoveRelationData src)
	{
		need_save_to_db_ = src.need_save_to_db_;
		id_ = src.id_;
		relation_id_ = src.relation_id_;
	}

	/// <summary>
	/// Any of the three IDs missing from the stream leaves that field at its prior value, which is
	/// 0 on a freshly constructed object.
	/// </summary>
	public virtual void Read (Thrift.Protocol.TProtocol iprot)
	{
		iprot.ReadStructBegin ();
		while (true)
		{
			Thrift.Protocol.TField field = iprot.ReadFieldBegin();
			if (field.Type == Thrift.Protocol.TType.Stop) { 
				break;
			}
			switch (field.ID)
			{
			case 1:
				if (field.Type == Thrift.Protocol.TType.Byte) {
					need_save_to_db_ = iprot.ReadByte();
				} else { 
					Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
				}
				break;
			case 2:
				if (field.Type == Thrift.Protocol.TType.I64) {
					id_ = iprot.ReadI64();
				} else { 
					Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
				}
				break;
			case 3:
				if (field.Type == Thrift.Protocol.TType.I64) {
					relation_id_ = iprot.ReadI64();
				} else { 
					Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
				}
				break;
			default: 
				Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
				break;
			}
			iprot.ReadFieldEnd();
		}
		iprot.ReadStructEnd();
	}

	/// <summary>
	/// All three fields are written unconditionally, since none of them can be null.
	/// </summary>
	public virtual void Write(Thrift.Protocol.TProtocol oprot) {
		Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("DBRemoveRelationData");
		oprot.WriteStructBegin(struc);
		Thrift.Protocol.TField field = new Thrift.Protocol.TField();
		field.Name = "need_save_to_db_";
		field.Type = Thrift.Protocol.TType.Byte;
		field.ID = 1;
		oprot.WriteFieldBegin(field);
		oprot.WriteByte(need_save_to_db_);
		oprot.WriteFieldEnd();
		field.Name = "id_";
		field.Type = Thrift.Protocol.TType.I64;
		field.ID = 2;
		oprot.WriteFieldBegin(field);
		oprot.WriteI64(id_);
		oprot.WriteFieldEnd();
		field.Name = "relation_id_";
		field.Type = Thrift.Protocol.TType.I64;
		field.ID = 3;
		oprot.WriteFieldBegin(field);
		oprot.WriteI64(relation_id_);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}

	public override string ToString() {
		StringBuilder __sb = new StringBuilder ("DBRemoveRelationData(");
		__sb.Append("need_save_to_db_: ");
		__sb.Append(need_save_to_db_);
		__sb.Append(",id_: ");
		__sb.Append(id_);
		__sb.Append(",relation_id_: ");
		__sb.Append(relation_id_);
		__sb.Append (")");
		return __sb.ToString ();
	}
}


/// <summary>
/// Request holding a single I64 ws_link_id_ at field ID 1.
/// </summary>
public class DBGetPersLevelRankInfoList : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
{
	/* 链接Id */
	public long ws_link_id_ = 0L;

	public DBGetPersLevelRankInfoList()
	{
	}

	public DBGetPersLevelRankInfoList(DBGetPersLevelRankInfoList src)
	{
		Clone (src);
	}

	public void Clone(DBGetPersLevelRankInfoList src)
	{
		ws_link_id_ = src.ws_link_id_;
	}

	public virtual void Read (Thrift.Protocol.TProtocol iprot)
	{
		iprot.ReadStructBegin ();
		while (true)
		{
			Thrift.Protocol.TField field = iprot.ReadFieldBegin();
			if (field.Type == Thrift.Protocol.TType.Stop) { 
				break;
			}
			switch (field.ID)
			{
			case 1:
				// A mistyped ID 1 is skipped, leaving ws_link_id_ at 0 on a new object.
				if (field.Type == Thrift.Protocol.TType.I64) {
					ws_link_id_ = iprot.ReadI64();
				} else { 
					Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
				}
				break;
			default: 
				Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
				break;
			}
			iprot.ReadFieldEnd();
		}
		iprot.ReadStructEnd();
	}

	public virtual void Write(Thrift.Protocol.TProtocol oprot) {
		Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("DBGetPersLevelRankInfoList");
		oprot.WriteStructBegin(struc);
		Thrift.Protocol.TField field = new Thrift.Protocol.TField();
		field.Name = "ws_link_id_";
		field.Type = Thrift.Protocol.TType.I64;
		field.ID = 1;
		oprot.WriteFieldBegin(field);
		oprot.WriteI64(ws_link_id_);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}

	public override string ToString() {
		StringBuilder __sb = new StringBuilder ("DBGetPersLevelRankInfoList(");
		__sb.Append("ws_link_id_: ");
		__sb.Append(ws_link_id_);
		__sb.Append (")");
		return __sb.ToString ();
	}
}


/// <summary>
/// Carries a list of PersonalLevelRankData at ID 1 and nothing else.
/// </summary>
public class DBGetPersLevelRankInfoListDW : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
{
	/* 排名个人数据列表 */
	public List<PersonalLevelRankData> rank_list_ = new List<PersonalLevelRankData>();

	public DBGetPersLevelRankInfoListDW()
	{
	}

	public DBGetPersLevelRankInfoListDW(DBGetPersLevelRankInfoListDW src)
	{
		Clone (src);
	}

	/// <summary>
	/// Deep copy: each rank entry is cloned into a new PersonalLevelRankData, so source and copy
	/// share no elements.
	/// </summary>
	public void Clone(DBGetPersLevelRankInfoListDW src)
	{
		rank_list_.Clear();
		rank_list_.Capacity = src.rank_list_.Count;
		for (int __i=0; __i<src.rank_list_.Count; ++__i)
		{
			PersonalLevelRankData elem = new PersonalLevelRankData();
			elem.Clone(src.rank_list_[__i]);
			rank_list_.Add(elem);
		}
	}

	public virtual void Read (Thrift.Protocol.TProtocol iprot)
	{
		iprot.ReadStructBegin ();
		while (true)
		{
			Thrift.Protocol.TField field = iprot.ReadFieldBegin();
			if (field.Type == Thrift.Protocol.TType.Stop) { 
				break;
			}
			switch (field.ID)
			{
			case 1:
				if (field.Type == Thrift.Protocol.TType.List) {
					// Clears, then fills from the wire count, one nested struct per element,
					// keeping the sent order.
					rank_list_.Clear();
					Thrift.Protocol.TList _list9 = iprot.ReadListBegin();
					rank_list_.Capacity = _list9.Count;
					for( int _i10=0; _i10<_list9.Count;++_i10)
					{
						PersonalLevelRankData _elem11 = new PersonalLevelRankData();
						_elem11.Read(iprot);
						rank_list_.Add(_elem11);
					}
					iprot.ReadListEnd();
				} else { 
					Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
				}
				break;
			default: 
				Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
				break;
			}
			iprot.ReadFieldEnd();
		}
		iprot.ReadStructEnd();
	}

	public virtual void Write(Thrift.Protocol.TProtocol oprot) {
		Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("DBGetPersLevelRankInfoListDW");
		oprot.WriteStructBegin(struc);
		Thrift.Protocol.TField field = new Thrift.Protocol.TField();
		// A null rank list omits field 1; an empty list writes a zero-count list.
		if (rank_list_ != null) {
			field.Name = "rank_list_";
			field.Type = Thrift.Protocol.TType.List;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			{
				oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, rank_list_.Count));
				foreach (PersonalLevelRankData _iter12 in rank_list_)
				{
					_iter12.Write(oprot);
				}
				oprot.WriteListEnd();
			}
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}

	public override string ToString() {
		StringBuilder __sb = new StringBuilder ("DBGetPersLevelRankInfoListDW(");
		__sb.Append("rank_list_: ");
		// Appends the list's type name, not its entries.
		__sb.Append (rank_list_);
		__sb.Append (")");
		return __sb.ToString ();
	}
}


/// <summary>
/// Flat response that does not derive from a request class: rank list at ID 1, result_ at ID 2 and
/// ws_link_id_ at ID 3, all in one struct.
/// </summary>
public class DBGetPersLevelRankInfoListRsp : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
{
	/* 个人等级数据列表 */
	public List<PersonalLevelRankData> rank_list_ = new List<PersonalLevelRankData>();

	/* 执行结果 */
	public short result_ = 0;

	/* 链接Id */
	public long ws_link_id_ = 0L;

	public DBGetPersLevelRankInfoListRsp()
	{
	}

	public DBGetPersLevelRankInfoListRsp(DBGetPersLevelRankInfoListRsp src)
	{
		Clone (src);
	}

	public void Clone(DBGetPersLevelRankInfoListRsp src)
	{
		// Rebuilds the rank list from fresh clones, then copies the two scalars.
		rank_list_.Clear();
		rank_list_.Capacity = src.rank_list_.Count;
		for (int __i=0; __i<src.rank_list_.Count; ++__i)
		{
			PersonalLevelRankData elem = new PersonalLevelRankData();
			elem.Clone(src.rank_list_[__i]);
			rank_list_.Add(elem);
		}
		result_ = src.result_;
		ws_link_id_ = src.ws_link_id_;
	}

	/// <summary>
	/// All three fields share one struct, so unlike the Rsp subclasses there is a single
	/// ReadStructBegin/ReadStructEnd pair and IDs 1 to 3 are distinct.
	/// </summary>
	public virtual void Read (Thrift.Protocol.TProtocol iprot)
	{
		iprot.ReadStructBegin ();
		while (true)
		{
			Thrift.Protocol.TField field = iprot.ReadFieldBegin();
			if (field.Type == Thrift.Protocol.TType.Stop) { 
				break;
			}
			switch (field.ID)
			{
			case 1:
				if (field.Type == Thrift.Protocol.TType.List) {
					rank_list_.Clear();
					Thrift.Protocol.TList _list13 = iprot.ReadListBegin();
					rank_list_.Capacity = _list13.Count;
					for( int _i14=0; _i14<_list13.Count;++_i14)
					{
						PersonalLevelRankData _elem15 = new PersonalLevelRankData();
						_elem15.Read(iprot);
						rank_list_.Add(_elem15);
					}
					iprot.ReadListEnd();
				} else { 
					Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
				}
				break;
			case 2:
				if (field.Type == Thrift.Protocol.TType.I16) {
					result_ = iprot.ReadI16();
				} else { 
					Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
				}
				break;
			case 3:
				if (field.Type == Thrift.Protocol.TType.I64) {
					ws_link_id_ = iprot.ReadI64();
				} else { 
					Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
				}
				break;
			default: 
				Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
				break;
			}
			iprot.ReadFieldEnd();
		}
		iprot.ReadStructEnd();
	}

	/// <summary>
	/// Writes the list when non-null, then result_ and ws_link_id_ always, so a null list yields a
	/// struct containing only IDs 2 and 3.
	/// </summary>
	public virtual void Write(Thrift.Protocol.TProtocol oprot) {
		Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("DBGetPersLevelRankInfoListRsp");
		oprot.WriteStructBegin(struc);
		Thrift.Protocol.TField field = new Thrift.Protocol.TField();
		if (rank_list_ != null) {
			field.Name = "rank_list_";
			field.Type = Thrift.Protocol.TType.List;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			{
				oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, rank_list_.Count));
				foreach (PersonalLevelRankData _iter16 in rank_list_)
				{
					_iter16.Write(oprot);
				}
				oprot.WriteListEnd();
			}
			oprot.WriteFieldEnd();
		}
		field.Name = "result_";
		field.Type = Thrift.Protocol.TType.I16;
		field.ID = 2;
		oprot.WriteFieldBegin(field);
		oprot.WriteI16(result_);
		oprot.WriteFieldEnd();
		field.Name = "ws_link_id_";
		field.Type = Thrift.Protocol.TType.I64;
		field.ID = 3;
		oprot.WriteFieldBegin(field);
		oprot.WriteI64(ws_link_id_);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}

	/// <summary>
	/// Produces text such as DBGetPersLevelRankInfoListRsp(rank_list_:
	/// System.Collections.Generic.List`1[PersonalLevelRankData],result_: 0,ws_link_id_: 42).
	/// </summary>
	public override string ToString() {
		StringBuilder __sb = new StringBuilder ("DBGetPersLevelRankInfoListRsp(");
		__sb.Append("rank_list_: ");
		__sb.Append (rank_list_);
		__sb.Append(",result_: ");
		__sb.Append(result_);
		__sb.Append(",ws_link_id_: ");
		__sb.Append(ws_link_id_);
		__sb.Append (")");
		return __sb.ToString ();
	}
}
