/// <summary>
/// Serializes login-related messages with Thrift, built as inheritance chains in which each
/// subclass adds one or more fields on top of its parent. A subclass's Write first calls the
/// parent's Write, then emits its own fields as a separate struct ending in its own stop marker. A
/// message on the wire is therefore a run of back-to-back structs, outermost ancestor first, and
/// Read consumes them in the same order. Clone and the copy constructors copy down the same chain,
/// and ToString nests the parent's text inside the child's. Request and response chains for player
/// deletion collect link ids layer by layer, and standalone queue-position, activation and log
/// messages sit alongside them.
/// </summary>
public class LoginDeletePlayerRequestGW : LoginDeletePlayerRequestCG, Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
{
    /// <summary>
    /// Defaults to 0. After Read it keeps its current value if the GW struct on the wire has no
    /// field 1 of type I64.
    /// </summary>
    public long client_link_id_ = 0L;

    public LoginDeletePlayerRequestGW()
    {
    }

    /// <summary>
    /// The base's parameterless constructor runs before Clone. Clone then overwrites every field
    /// down the chain, so the new object matches src field by field.
    /// </summary>
    public LoginDeletePlayerRequestGW(LoginDeletePlayerRequestGW src)
    {
      Clone(src);
    }

    /// <summary>
    /// Not an override, so the overload is picked by the static type of the reference. Through a
    /// base-typed reference only the base's fields are copied. Here base.Clone(src) copies the
    /// inherited fields before this layer's one field.
    /// </summary>
    public void Clone(LoginDeletePlayerRequestGW src)
    {
        base.Clone(src);
        client_link_id_ = src.client_link_id_;
    }

    public override void Read(Thrift.Protocol.TProtocol iprot)
    {
      // The base fields are read first as their own complete struct, and this class's struct
      // follows it. Read must keep this order because Write emits the base struct first.
      base.Read(iprot);
      // This layer's fields live in their own struct, so its field ID 1 never clashes with an ID 1
      // in the base struct.
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        // The stop marker ends this struct only. Any struct after it belongs to a subclass's Read,
        // which continues once this method returns.
        if (field.Type == Thrift.Protocol.TType.Stop)
        { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // A field 1 with an unexpected type is skipped rather than read. This leaves
            // client_link_id_ unchanged and keeps the stream aligned on the next field header.
            if (field.Type == Thrift.Protocol.TType.I64) {
              client_link_id_ = iprot.ReadI64();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Any other field ID is consumed and discarded, so reading can carry on with the next
          // field.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Each field must be closed before the next ReadFieldBegin, including skipped ones.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits the base's structs first, then this layer's one-field struct with its own stop. A
    /// reader using a shallower class in the chain stops after its own structs and leaves the
    /// remaining ones unread in the stream.
    /// </summary>
    public override void Write(Thrift.Protocol.TProtocol oprot) {
      base.Write(oprot);
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("LoginDeletePlayerRequestGW");
      oprot.WriteStructBegin(struc);
      // One TField instance is filled in for the field. Read matches only on ID and type, not on
      // the name.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "client_link_id_";
      field.Type = Thrift.Protocol.TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(client_link_id_);
      oprot.WriteFieldEnd();
      // Without this stop, the receiving Read loop would run on into the bytes of the next struct.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("LoginDeletePlayerRequestGW(");
      // The base's text is followed directly by "client_link_id_: " with no comma between them.
      __sb.Append(base.ToString());
      __sb.Append("client_link_id_: ");
      __sb.Append(client_link_id_);
      __sb.Append(")");
      return __sb.ToString();
    }
  }

  /// <summary>
  /// Extends the GW request by one more link id. A serialized WD is the CG, GW and WD structs in
  /// that order, each with its own stop.
  /// </summary>
  public class LoginDeletePlayerRequestWD : LoginDeletePlayerRequestGW, Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
  {
    /// <summary>
    /// Defaults to 0 and keeps its current value if field 1 is missing from the WD struct or has
    /// the wrong type.
    /// </summary>
    public long gs_link_id_ = 0L;

    public LoginDeletePlayerRequestWD()
    {
    }

    public LoginDeletePlayerRequestWD(LoginDeletePlayerRequestWD src)
    {
      Clone(src);
    }

    /// <summary>
    /// base.Clone resolves to the GW overload, which copies client_link_id_ and the CG fields
    /// before gs_link_id_ is copied.
    /// </summary>
    public void Clone(LoginDeletePlayerRequestWD src)
    {
        base.Clone(src);
        gs_link_id_ = src.gs_link_id_;
    }

    /// <summary>
    /// base.Read consumes the CG and GW structs before this loop starts on the WD struct. Because
    /// IDs are scoped to each struct, field ID 1 here means gs_link_id_ and not client_link_id_.
    /// </summary>
    public override void Read(Thrift.Protocol.TProtocol iprot)
    {
      base.Read(iprot);
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop)
        { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.I64) {
              gs_link_id_ = iprot.ReadI64();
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
    /// Order matters: the GW chain is written first, so a WD reader sees the same struct sequence
    /// it expects.
    /// </summary>
    public override void Write(Thrift.Protocol.TProtocol oprot) {
      base.Write(oprot);
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("LoginDeletePlayerRequestWD");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "gs_link_id_";
      field.Type = Thrift.Protocol.TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(gs_link_id_);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      // Produces three levels of nesting: this name, then the GW text, which itself contains the
      // CG text.
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("LoginDeletePlayerRequestWD(");
      __sb.Append(base.ToString());
      __sb.Append("gs_link_id_: ");
      __sb.Append(gs_link_id_);
      __sb.Append(")");
      return __sb.ToString();
    }
  }

  /// <summary>
  /// Deepest request layer. Write produces four structs (CG, GW, WD, DD) and Read consumes them in
  /// that order, so a DD written and read back as DD restores all three link ids plus the CG
  /// fields.
  /// </summary>
  public class LoginDeletePlayerRequestDD : LoginDeletePlayerRequestWD, Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
  {
    /// <summary>
    /// Defaults to 0, and Read leaves it unchanged if field 1 of the DD struct is absent.
    /// </summary>
    public long ws_link_id_ = 0L;

    public LoginDeletePlayerRequestDD()
    {
    }

    public LoginDeletePlayerRequestDD(LoginDeletePlayerRequestDD src)
    {
      Clone(src);
    }

    public void Clone(LoginDeletePlayerRequestDD src)
    {
        // Copies the whole chain above first, then ws_link_id_, so every layer's fields match src.
        base.Clone(src);
        ws_link_id_ = src.ws_link_id_;
    }

    public override void Read(Thrift.Protocol.TProtocol iprot)
    {
      // Three ancestor structs are consumed here before the DD struct's own fields are read.
      base.Read(iprot);
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop)
        { 
          break;
        }
        switch (field.ID)
        {
          case 1:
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

    public override void Write(Thrift.Protocol.TProtocol oprot) {
      // The three ancestor structs are written before this one. Dropping this call would leave a
      // DD reader reading ws_link_id_'s struct as the CG struct.
      base.Write(oprot);
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("LoginDeletePlayerRequestDD");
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
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("LoginDeletePlayerRequestDD(");
      __sb.Append(base.ToString());
      __sb.Append("ws_link_id_: ");
      __sb.Append(ws_link_id_);
      __sb.Append(")");
      return __sb.ToString();
    }
  }

  /// <summary>
  /// Root of the response chain. Its Read and Write are virtual and handle a single struct with
  /// three fields, which the subclasses below extend with structs of their own.
  /// </summary>
  public class LoginDeletePlayerResponeGC : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
  {
    /// <summary>
    /// Carried as a Thrift I16 in field 1. A field of another type in that slot is skipped and
    /// leaves the value unchanged.
    /// </summary>
    public short result_ = 0;
    public long account_id_ = 0L;
    public long player_id_ = 0L;

    public LoginDeletePlayerResponeGC()
    {
    }

    public LoginDeletePlayerResponeGC(LoginDeletePlayerResponeGC src)
    {
      Clone(src);
    }

    /// <summary>
    /// All three fields are value types, so the copy shares nothing with src.
    /// </summary>
    public void Clone(LoginDeletePlayerResponeGC src)
    {
        result_ = src.result_;
        account_id_ = src.account_id_;
        player_id_ = src.player_id_;
    }

    /// <summary>
    /// Fields may arrive in any order because each case is keyed on ID. If an ID appears twice, the
    /// last value read wins.
    /// </summary>
    public virtual void Read(Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop)
        { 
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
          case 2:
            if (field.Type == Thrift.Protocol.TType.I64) {
              account_id_ = iprot.ReadI64();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I64) {
              player_id_ = iprot.ReadI64();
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
    /// All three fields are always written, including zeros, so a reader cannot tell a default from
    /// a value that was never set.
    /// </summary>
    public virtual void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("LoginDeletePlayerResponeGC");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "result_";
      field.Type = Thrift.Protocol.TType.I16;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI16(result_);
      oprot.WriteFieldEnd();
      // The same TField object is reused, with its name, type and ID replaced before each field
      // header is written.
      field.Name = "account_id_";
      field.Type = Thrift.Protocol.TType.I64;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(account_id_);
      oprot.WriteFieldEnd();
      field.Name = "player_id_";
      field.Type = Thrift.Protocol.TType.I64;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(player_id_);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// With result_ 0, account_id_ 7 and player_id_ 9 the text is
    /// "LoginDeletePlayerResponeGC(result_: 0,account_id_: 7,player_id_: 9)".
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("LoginDeletePlayerResponeGC(");
      __sb.Append("result_: ");
      __sb.Append(result_);
      __sb.Append(",account_id_: ");
      __sb.Append(account_id_);
      __sb.Append(",player_id_: ");
      __sb.Append(player_id_);
      __sb.Append(")");
      return __sb.ToString();
    }
  }

  /// <summary>
  /// Adds client_link_id_ to the GC response, giving two structs on the wire: the three-field GC
  /// struct followed by this one-field struct.
  /// </summary>
  public class LoginDeletePlayerResponeWG : LoginDeletePlayerResponeGC, Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
  {
    public long client_link_id_ = 0L;

    public LoginDeletePlayerResponeWG()
    {
    }

    public LoginDeletePlayerResponeWG(LoginDeletePlayerResponeWG src)
    {
      Clone(src);
    }

    /// <summary>
    /// Copies result_, account_id_ and player_id_ through the GC Clone, then client_link_id_.
    /// </summary>
    public void Clone(LoginDeletePlayerResponeWG src)
    {
        base.Clone(src);
        client_link_id_ = src.client_link_id_;
    }

    /// <summary>
    /// The GC fields are read first, so by the time this loop runs the stream is positioned at the
    /// WG struct.
    /// </summary>
    public override void Read(Thrift.Protocol.TProtocol iprot)
    {
      base.Read(iprot);
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop)
        { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.I64) {
              client_link_id_ = iprot.ReadI64();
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
      // Written before this layer's struct to match the order Read expects.
      base.Write(oprot);
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("LoginDeletePlayerResponeWG");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "client_link_id_";
      field.Type = Thrift.Protocol.TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(client_link_id_);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Extending the GC example with client_link_id_ 3 gives
    /// "LoginDeletePlayerResponeWG(LoginDeletePlayerResponeGC(result_: 0,account_id_: 7,player_id_:
    /// 9)client_link_id_: 3)".
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("LoginDeletePlayerResponeWG(");
      __sb.Append(base.ToString());
      __sb.Append("client_link_id_: ");
      __sb.Append(client_link_id_);
      __sb.Append(")");
      return __sb.ToString();
    }
  }

  /// <summary>
  /// Adds gs_link_id_ as a third struct after the GC and WG structs.
  /// </summary>
  public class LoginDeletePlayerResponeDW : LoginDeletePlayerResponeWG, Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
  {
    public long gs_link_id_ = 0L;

    public LoginDeletePlayerResponeDW()
    {
    }

    public LoginDeletePlayerResponeDW(LoginDeletePlayerResponeDW src)
    {
      Clone(src);
    }

    /// <summary>
    /// Copies through the WG and GC overloads before gs_link_id_.
    /// </summary>
    public void Clone(LoginDeletePlayerResponeDW src)
    {
        base.Clone(src);
        gs_link_id_ = src.gs_link_id_;
    }

    /// <summary>
    /// Two ancestor structs are consumed first. Field ID 1 in this struct is gs_link_id_ even
    /// though the WG struct also used ID 1.
    /// </summary>
    public override void Read(Thrift.Protocol.TProtocol iprot)
    {
      base.Read(iprot);
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop)
        { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.I64) {
              gs_link_id_ = iprot.ReadI64();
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
      // Writes the GC and WG structs first; a DW reader depends on that order.
      base.Write(oprot);
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("LoginDeletePlayerResponeDW");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "gs_link_id_";
      field.Type = Thrift.Protocol.TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(gs_link_id_);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("LoginDeletePlayerResponeDW(");
      __sb.Append(base.ToString());
      __sb.Append("gs_link_id_: ");
      __sb.Append(gs_link_id_);
      __sb.Append(")");
      return __sb.ToString();
    }
  }

  /// <summary>
  /// Deepest response layer, with four structs on the wire: GC, WG, DW and DD.
  /// </summary>
  public class LoginDeletePlayerResponeDD : LoginDeletePlayerResponeDW, Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
  {
    public long ws_link_id_ = 0L;

    public LoginDeletePlayerResponeDD()
    {
    }

    public LoginDeletePlayerResponeDD(LoginDeletePlayerResponeDD src)
    {
      Clone(src);
    }

    /// <summary>
    /// After this call all six fields across the four layers equal those of src.
    /// </summary>
    public void Clone(LoginDeletePlayerResponeDD src)
    {
        base.Clone(src);
        ws_link_id_ = src.ws_link_id_;
    }

    public override void Read(Thrift.Protocol.TProtocol iprot)
    {
      // Consumes the GC, WG and DW structs before the DD struct's own field.
      base.Read(iprot);
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop)
        { 
          break;
        }
        switch (field.ID)
        {
          case 1:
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

    public override void Write(Thrift.Protocol.TProtocol oprot) {
      // Emits the three ancestor structs first, in the same order the DD Read consumes them.
      base.Write(oprot);
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("LoginDeletePlayerResponeDD");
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
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("LoginDeletePlayerResponeDD(");
      __sb.Append(base.ToString());
      __sb.Append("ws_link_id_: ");
      __sb.Append(ws_link_id_);
      __sb.Append(")");
      return __sb.ToString();
    }
  }

  /// <summary>
  /// Standalone one-field message. queue_pos_ is a signed 16-bit value, so only positions from
  /// -32768 to 32767 can be carried.
  /// </summary>
  public class LoginUpdateQueueInfo : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
  {
    public short queue_pos_ = 0;

    public LoginUpdateQueueInfo()
    {
    }

    public LoginUpdateQueueInfo(LoginUpdateQueueInfo src)
    {
      Clone(src);
    }

    public void Clone(LoginUpdateQueueInfo src)
    {
        queue_pos_ = src.queue_pos_;
    }

    /// <summary>
    /// Virtual so a subclass could append its own struct after this one, following the pattern of
    /// the chains above.
    /// </summary>
    public virtual void Read(Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop)
        { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.I16) {
              // The value is read only when the wire type is I16. Any other type is skipped and
              // queue_pos_ stays as it was.
              queue_pos_ = iprot.ReadI16();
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
    /// Always writes field 1, so a reader always receives a position, even a zero.
    /// </summary>
    public virtual void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("LoginUpdateQueueInfo");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "queue_pos_";
      field.Type = Thrift.Protocol.TType.I16;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI16(queue_pos_);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("LoginUpdateQueueInfo(");
      __sb.Append("queue_pos_: ");
      __sb.Append(queue_pos_);
      __sb.Append(")");
      return __sb.ToString();
    }
  }

  /// <summary>
  /// Standalone three-id message, all I64, in fields 1 to 3. LoginActiveSuccessRsp extends it.
  /// </summary>
  public class LoginActiveSuccess : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
  {
    public long account_id_ = 0L;
    public long player_id_ = 0L;
    public long ws_link_id_ = 0L;

    public LoginActiveSuccess()
    {
    }

    public LoginActiveSuccess(LoginActiveSuccess src)
    {
      Clone(src);
    }

    public void Clone(LoginActiveSuccess src)
    {
        account_id_ = src.account_id_;
        player_id_ = src.player_id_;
        ws_link_id_ = src.ws_link_id_;
    }

    /// <summary>
    /// Each id is read only when its field carries type I64. Missing or mistyped fields keep their
    /// current values, which are 0 on a fresh instance.
    /// </summary>
    public virtual void Read(Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop)
        { 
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
            if (field.Type == Thrift.Protocol.TType.I64) {
              player_id_ = iprot.ReadI64();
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
    /// Writes all three ids in ID order and ends with a single stop, since this type has no base
    /// struct.
    /// </summary>
    public virtual void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("LoginActiveSuccess");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "account_id_";
      field.Type = Thrift.Protocol.TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(account_id_);
      oprot.WriteFieldEnd();
      field.Name = "player_id_";
      field.Type = Thrift.Protocol.TType.I64;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(player_id_);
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
    /// For account_id_ 1, player_id_ 2 and ws_link_id_ 3 the text is
    /// "LoginActiveSuccess(account_id_: 1,player_id_: 2,ws_link_id_: 3)".
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("LoginActiveSuccess(");
      __sb.Append("account_id_: ");
      __sb.Append(account_id_);
      __sb.Append(",player_id_: ");
      __sb.Append(player_id_);
      __sb.Append(",ws_link_id_: ");
      __sb.Append(ws_link_id_);
      __sb.Append(")");
      return __sb.ToString();
    }
  }

  /// <summary>
  /// Adds result_ and db_active_success_time_ in a second struct. Its field IDs 1 and 2 are
  /// separate from the base struct's IDs 1 to 3 even though the numbers overlap.
  /// </summary>
  public class LoginActiveSuccessRsp : LoginActiveSuccess, Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
  {
    public short result_ = 0;
    /// <summary>
    /// Stored as an I64. This code attaches no unit to the value and only copies, reads and writes
    /// it.
    /// </summary>
    public long db_active_success_time_ = 0L;

    public LoginActiveSuccessRsp()
    {
    }

    public LoginActiveSuccessRsp(LoginActiveSuccessRsp src)
    {
      Clone(src);
    }

    /// <summary>
    /// Copies the three base ids first, then result_ and db_active_success_time_.
    /// </summary>
    public void Clone(LoginActiveSuccessRsp src)
    {
        base.Clone(src);
        result_ = src.result_;
        db_active_success_time_ = src.db_active_success_time_;
    }

    public override void Read(Thrift.Protocol.TProtocol iprot)
    {
      // The LoginActiveSuccess struct is consumed here, so the loop below sees only result_ and
      // db_active_success_time_.
      base.Read(iprot);
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop)
        { 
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
          case 2:
            if (field.Type == Thrift.Protocol.TType.I64) {
              db_active_success_time_ = iprot.ReadI64();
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
      // Writes the three-id struct first, then this struct with IDs 1 and 2.
      base.Write(oprot);
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("LoginActiveSuccessRsp");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "result_";
      field.Type = Thrift.Protocol.TType.I16;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI16(result_);
      oprot.WriteFieldEnd();
      field.Name = "db_active_success_time_";
      field.Type = Thrift.Protocol.TType.I64;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(db_active_success_time_);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// With the base example above, result_ 0 and db_active_success_time_ 0, the text is
    /// "LoginActiveSuccessRsp(LoginActiveSuccess(account_id_: 1,player_id_: 2,ws_link_id_:
    /// 3)result_: 0,db_active_success_time_: 0)".
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("LoginActiveSuccessRsp(");
      __sb.Append(base.ToString());
      __sb.Append("result_: ");
      __sb.Append(result_);
      __sb.Append(",db_active_success_time_: ");
      __sb.Append(db_active_success_time_);
      __sb.Append(")");
      return __sb.ToString();
    }
  }

  /// <summary>
  /// Standalone message carrying one string in field 1. Unlike the other types, its only field can
  /// be left out of the output.
  /// </summary>
  public class LogSDKRequestInfo : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
  {
    /// <summary>
    /// Initialized to a non-null value, so a fresh instance can be cloned and always writes field
    /// 1.
    /// </summary>
    public string message_ = "";

    public LogSDKRequestInfo()
    {
    }

    public LogSDKRequestInfo(LogSDKRequestInfo src)
    {
      Clone(src);
    }

    /// <summary>
    /// string.Copy throws ArgumentNullException when src.message_ is null, so src must hold a
    /// non-null message. The result is a distinct string instance with the same characters.
    /// </summary>
    public void Clone(LogSDKRequestInfo src)
    {
        message_ = string.Copy(src.message_);
    }

    public virtual void Read(Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop)
        { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // Only a String-typed field 1 replaces message_. Any other type is skipped and the
            // current message stays.
            if (field.Type == Thrift.Protocol.TType.String) {
              message_ = iprot.ReadString();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("LogSDKRequestInfo");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // A null message_ leaves field 1 out entirely. A reader then keeps its own current message_,
      // which on a fresh instance is the initial value.
      if (message_ != null) {
        field.Name = "message_";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(message_);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// A null message_ appends nothing, giving "LogSDKRequestInfo(message_: )".
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("LogSDKRequestInfo(");
      __sb.Append("message_: ");
      __sb.Append(message_);
      __sb.Append(")");
      return __sb.ToString();
    }
  }
