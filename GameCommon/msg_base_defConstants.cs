/// <summary>
/// Constants shared with the server for the message layer.
/// </summary>
public class msg_base_defConstants
{
    /// <summary>
    /// Message protocol version the client sends in its version check.
    /// </summary>
    public const int MESSAGE_VERSION_CG = 1;
}
