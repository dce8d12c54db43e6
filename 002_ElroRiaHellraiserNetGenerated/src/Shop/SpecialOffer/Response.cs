/*
 * Carries the result of a special-offer request as a protobuf message: a required error code in
 * field 1, then optional int and bool fields numbered 2 to 7. Each property only reads and writes
 * its backing field, so protobuf-net fills and reads the object through them with no checks on
 * values. Field numbers the class does not map are kept in the extension object.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace ElroRia.Hellraiser.Net.Generated.Shop.SpecialOffer
{

    [global::ProtoBuf.ProtoContract(Name = @"Response")]
    [global::System.Serializable]
    public class Response : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Has no initializer, so a new Response starts at default(ErrorCodes). Because IsRequired
        /// is true, protobuf-net writes field 1 even when it holds that default.
        /// </summary>
        private global::ElroRia.Hellraiser.Net.Generated.ErrorCodes _error;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::ElroRia.Hellraiser.Net.Generated.ErrorCodes error
        {
            get { return _error; }
            set { _error = value; }
        }

        /// <summary>
        /// Optional fields whose DefaultValue is 0 are left off the wire when they hold 0, so a
        /// reader cannot tell a sent 0 from an absent field; both read back as 0.
        /// </summary>
        private int _bonusPremium = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"bonusPremium", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int bonusPremium
        {
            get { return _bonusPremium; }
            set { _bonusPremium = value; }
        }

        private int _bonusStandard = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"bonusStandard", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int bonusStandard
        {
            get { return _bonusStandard; }
            set { _bonusStandard = value; }
        }

        private int _remainingTime = default(int);
        /// <summary>
        /// TwosComplement is a plain varint. remainingTime 300 is written as tag 0x20 followed by
        /// 0xAC 0x02, three bytes, while any negative value is sign-extended to ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"remainingTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int remainingTime
        {
            get { return _remainingTime; }
            set { _remainingTime = value; }
        }

        private int _duration = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"duration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int duration
        {
            get { return _duration; }
            set { _duration = value; }
        }

        private bool _isTimeless = default(bool);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"isTimeless", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool isTimeless
        {
            get { return _isTimeless; }
            set { _isTimeless = value; }
        }

        private int _eventId = default(int);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"eventId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int eventId
        {
            get { return _eventId; }
            set { _eventId = value; }
        }
        /// <summary>
        /// GetExtensionObject passes this field by ref, so the library helper can create and store
        /// it on first use when createIfMissing is true. The explicit interface form keeps the
        /// method off Response's public members.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
