/*
 * Declares the protobuf-net messages for a version handshake. The Request sends a client version
 * string and a platform id. The Response returns a required error code with version and balancing
 * strings, asset and approval endpoints, a maintenance flag, three integer ids and a tracking
 * environment. Every optional field has an initializer matching its DefaultValue attribute, which
 * is how protobuf-net decides to omit a field and what a reader gets when the field is missing.
 * Keeping those two in step, and the tag numbers stable, keeps old and new peers compatible.
 */
namespace ElroRia.Hellraiser.Net.Generated.Handshake.VersionCheck
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  public class Request : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The empty string is the default, so an empty clientVersion is not sent, and a missing tag 1
    /// decodes as an empty string rather than null.
    /// </summary>
    private string _clientVersion = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"clientVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string clientVersion
    {
      get { return _clientVersion; }
      set { _clientVersion = value; }
    }
    /// <summary>
    /// Defaults to PlatformId.WEB. A request for WEB carries no tag 2, and the reader falls back to
    /// this initializer, so the initializer and DefaultValue must name the same member.
    /// </summary>
    private global::ElroRia.Hellraiser.Net.Generated.PlatformId _platformId = global::ElroRia.Hellraiser.Net.Generated.PlatformId.WEB;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"platformId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(global::ElroRia.Hellraiser.Net.Generated.PlatformId.WEB)]
    public global::ElroRia.Hellraiser.Net.Generated.PlatformId platformId
    {
      get { return _platformId; }
      set { _platformId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Response")]
  public class Response : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required, so it is written on every serialization, including when it holds the enum's zero
    /// member.
    /// </summary>
    private global::ElroRia.Hellraiser.Net.Generated.ErrorCodes _error;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::ElroRia.Hellraiser.Net.Generated.ErrorCodes error
    {
      get { return _error; }
      set { _error = value; }
    }
    /// <summary>
    /// The strings at tags 2 through 9 default to the empty string and are omitted when empty, so a
    /// reader sees an empty string for any version or date that was not sent.
    /// </summary>
    private string _serverVersion = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"serverVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string serverVersion
    {
      get { return _serverVersion; }
      set { _serverVersion = value; }
    }
    private string _serverCoreVersion = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"serverCoreVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string serverCoreVersion
    {
      get { return _serverCoreVersion; }
      set { _serverCoreVersion = value; }
    }
    private string _serverBalancingVersion = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"serverBalancingVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string serverBalancingVersion
    {
      get { return _serverBalancingVersion; }
      set { _serverBalancingVersion = value; }
    }
    private string _serverBalancingDate = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"serverBalancingDate", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string serverBalancingDate
    {
      get { return _serverBalancingDate; }
      set { _serverBalancingDate = value; }
    }
    private string _sharedBalancingVersion = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"sharedBalancingVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string sharedBalancingVersion
    {
      get { return _sharedBalancingVersion; }
      set { _sharedBalancingVersion = value; }
    }
    private string _sharedBalancingDate = "";
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"sharedBalancingDate", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string sharedBalancingDate
    {
      get { return _sharedBalancingDate; }
      set { _sharedBalancingDate = value; }
    }
    private string _assetVersion = "";
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"assetVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string assetVersion
    {
      get { return _assetVersion; }
      set { _assetVersion = value; }
    }
    /// <summary>
    /// Carried as an opaque string. This class does no parsing or validation, so any format checks
    /// belong to the caller.
    /// </summary>
    private string _assetFileServerUrl = "";
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"assetFileServerUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string assetFileServerUrl
    {
      get { return _assetFileServerUrl; }
      set { _assetFileServerUrl = value; }
    }
    /// <summary>
    /// Encoded at tag 10 as a varint of 0 or 1. False is not written, so a missing tag reads as
    /// false.
    /// </summary>
    private bool _maintenenceMode = default(bool);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"maintenenceMode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool maintenenceMode
    {
      get { return _maintenenceMode; }
      set { _maintenenceMode = value; }
    }
    /// <summary>
    /// approvalServer and approvalZoneName are plain strings like the version fields, and they are
    /// empty when not sent.
    /// </summary>
    private string _approvalServer = "";
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"approvalServer", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string approvalServer
    {
      get { return _approvalServer; }
      set { _approvalServer = value; }
    }
    private string _approvalZoneName = "";
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"approvalZoneName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string approvalZoneName
    {
      get { return _approvalZoneName; }
      set { _approvalZoneName = value; }
    }
    /// <summary>
    /// instanceId, networkId and zoneId are signed ints under TwosComplement. Values 1 to 127 take
    /// one varint byte, 0 itself is omitted, and negatives take ten bytes.
    /// </summary>
    private int _instanceId = default(int);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"instanceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int instanceId
    {
      get { return _instanceId; }
      set { _instanceId = value; }
    }
    private int _networkId = default(int);
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"networkId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int networkId
    {
      get { return _networkId; }
      set { _networkId = value; }
    }
    private int _zoneId = default(int);
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"zoneId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int zoneId
    {
      get { return _zoneId; }
      set { _zoneId = value; }
    }
    /// <summary>
    /// Defaults to TrackingEnvironment.QA rather than the enum's zero member. QA is not written, so
    /// a Response that omits tag 16 decodes as QA.
    /// </summary>
    private global::ElroRia.Hellraiser.Net.Generated.TrackingEnvironment _trackingEnvironment = global::ElroRia.Hellraiser.Net.Generated.TrackingEnvironment.QA;
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"trackingEnvironment", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(global::ElroRia.Hellraiser.Net.Generated.TrackingEnvironment.QA)]
    public global::ElroRia.Hellraiser.Net.Generated.TrackingEnvironment trackingEnvironment
    {
      get { return _trackingEnvironment; }
      set { _trackingEnvironment = value; }
    }
    /// <summary>
    /// Unknown tags received here are kept, so they reappear when this Response is serialized
    /// again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
