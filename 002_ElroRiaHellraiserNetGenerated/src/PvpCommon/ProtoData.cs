/*
 * Declares protobuf-net message contracts for PvP opponents, rank-list rows and subdivision
 * thresholds, for PvP season and reward exchanges, for quest exchanges and for shop exchanges.
 * Each class only holds data: every property wraps a private field, and its ProtoMember attribute
 * gives the field number, name and wire format that protobuf-net uses to write and read it.
 * Request and Response classes reuse the same class names and are told apart only by namespace.
 * Every Response shown carries an ErrorCodes value as its required field 1. Each class keeps a
 * lazily created extension object, so fields it does not declare survive a read followed by a
 * write.
 */
using System;

namespace ElroRia.Hellraiser.Net.Generated.PvpCommon {
    /// <summary>
    /// One opponent entry with fields 1 to 12: six required scalars, five optional CombatEnemy
    /// slots and a required ranking. Values are matched on the wire by field number, not by
    /// property order or name. Renumbering any field breaks reading of data that was encoded under
    /// the old numbers.
    /// </summary>
    [SerializableAttribute]
    [global::ProtoBuf.ProtoContractAttribute(Name=@"PvpOpponent")]
    public class PvpOpponent : global::ProtoBuf.IExtensible {
        private UUID _accountId;
        /// <summary>
        /// IsRequired = true makes protobuf-net write this field on every serialization, even when
        /// it holds its type's default. DataFormat.Default leaves the encoding of UUID to however
        /// protobuf-net handles that type.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"accountId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public UUID accountId {
            get { return _accountId; }
            set { _accountId = value; }
        }
        /// <summary>
        /// The name string is written as UTF-8 bytes with a length prefix, so its wire size grows
        /// with its encoded byte count rather than its character count.
        /// </summary>
        private string _name;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name {
            get { return _name; }
            set { _name = value; }
        }
        private int _level;
        /// <summary>
        /// TwosComplement writes the int as a plain varint. For example, 0 takes one byte and 300
        /// takes two. Any negative value is sign-extended to 64 bits and takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level {
            get { return _level; }
            set { _level = value; }
        }
        private int _pvpStrength;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name=@"pvpStrength", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pvpStrength {
            get { return _pvpStrength; }
            set { _pvpStrength = value; }
        }
        private bool _defeated;
        /// <summary>
        /// A bool is written as a varint of 0 or 1. Because the field is required, false still
        /// appears on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true, Name=@"defeated", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool defeated {
            get { return _defeated; }
            set { _defeated = value; }
        }
        private global::ElroRia.Hellraiser.Net.Generated.CombatCommon.FormationType _formationType;
        /// <summary>
        /// The FormationType enum goes out as the varint of its numeric value, not its member name.
        /// Renumbering enum members therefore changes what the other side reads.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = true, Name=@"formationType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::ElroRia.Hellraiser.Net.Generated.CombatCommon.FormationType formationType {
            get { return _formationType; }
            set { _formationType = value; }
        }
        /// <summary>
        /// The five hero slots, fields 7 to 11, are optional with a default of null. A null slot is
        /// skipped when writing, and a slot absent from the input stays null after reading. Readers
        /// must therefore handle any of the five being null.
        /// </summary>
        private ElroRia.Hellraiser.Net.Generated.CombatCommon.CombatEnemy _hero1 = null;
        [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"hero1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public ElroRia.Hellraiser.Net.Generated.CombatCommon.CombatEnemy hero1 {
            get { return _hero1; }
            set { _hero1 = value; }
        }
        private ElroRia.Hellraiser.Net.Generated.CombatCommon.CombatEnemy _hero2 = null;
        /// <summary>
        /// The two attributes here appear in a different order than on the other slots. This has no
        /// effect, because attribute order carries no meaning.
        /// </summary>
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"hero2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ElroRia.Hellraiser.Net.Generated.CombatCommon.CombatEnemy hero2 {
            get { return _hero2; }
            set { _hero2 = value; }
        }
        private ElroRia.Hellraiser.Net.Generated.CombatCommon.CombatEnemy _hero3 = null;
        [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name=@"hero3", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public ElroRia.Hellraiser.Net.Generated.CombatCommon.CombatEnemy hero3 {
            get { return _hero3; }
            set { _hero3 = value; }
        }
        private ElroRia.Hellraiser.Net.Generated.CombatCommon.CombatEnemy _hero4 = null;
        [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name=@"hero4", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public ElroRia.Hellraiser.Net.Generated.CombatCommon.CombatEnemy hero4 {
            get { return _hero4; }
            set { _hero4 = value; }
        }
        private ElroRia.Hellraiser.Net.Generated.CombatCommon.CombatEnemy _hero5 = null;
        [global::ProtoBuf.ProtoMemberAttribute(11, IsRequired = false, Name=@"hero5", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public ElroRia.Hellraiser.Net.Generated.CombatCommon.CombatEnemy hero5 {
            get { return _hero5; }
            set { _hero5 = value; }
        }
        private int _pvpRanking;
        /// <summary>
        /// pvpRanking is field 12 even though it follows the optional slots in the class. Since it
        /// is required, a ranking of 0 is still written.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(12, IsRequired = true, Name=@"pvpRanking", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pvpRanking {
            get { return _pvpRanking; }
            set { _pvpRanking = value; }
        }
        /// <summary>
        /// Holds wire fields that this contract does not declare. It stays null until protobuf-net
        /// requests it with createIfMissing set to true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// This is an explicit IExtensible implementation. Extensible.GetExtensionObject assigns a
        /// new extension through the ref only when the field is null and createIfMissing is true.
        /// Otherwise it returns the current value, which may be null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// One row of a ranking list, with eight fields that are all required. Each field is written
    /// even when it equals its type's default.
    /// </summary>
    [SerializableAttribute]
    [global::ProtoBuf.ProtoContractAttribute(Name=@"PvPRankListRow")]
    public class PvPRankListRow : global::ProtoBuf.IExtensible {
        private UUID _uuid;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"uuid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public UUID uuid {
            get { return _uuid; }
            set { _uuid = value; }
        }
        private string _name;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name {
            get { return _name; }
            set { _name = value; }
        }
        private int _rank;
        /// <summary>
        /// rank and rankChange are independent ints. This class does not derive either one from the
        /// other.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rank {
            get { return _rank; }
            set { _rank = value; }
        }
        /// <summary>
        /// If rankChange is negative, TwosComplement costs ten bytes for it. For example, -1 takes
        /// ten bytes where +1 takes one.
        /// </summary>
        private int _rankChange;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name=@"rankChange", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rankChange {
            get { return _rankChange; }
            set { _rankChange = value; }
        }
        /// <summary>
        /// subDivisionID also appears in SubDivisionDefinition and in the season reward Response,
        /// always as a plain int. Nothing in these classes links those fields to each other.
        /// </summary>
        private int _subDivisionID;
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true, Name=@"subDivisionID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int subDivisionID {
            get { return _subDivisionID; }
            set { _subDivisionID = value; }
        }
        /// <summary>
        /// rankingELO has no range check here. Any int value, including a negative one, is written
        /// and read back unchanged.
        /// </summary>
        private int _rankingELO;
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = true, Name=@"rankingELO", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rankingELO {
            get { return _rankingELO; }
            set { _rankingELO = value; }
        }
        private string _allianceName;
        [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = true, Name=@"allianceName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string allianceName {
            get { return _allianceName; }
            set { _allianceName = value; }
        }
        private int _playerLevel;
        [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = true, Name=@"playerLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int playerLevel {
            get { return _playerLevel; }
            set { _playerLevel = value; }
        }
        /// <summary>
        /// Same lazily created store for unknown fields as in PvpOpponent. Each message instance
        /// has its own separate store.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Pairs a subdivision id with an ELO threshold, both as required ints. The class itself does
    /// not compare ELO values against the threshold.
    /// </summary>
    [SerializableAttribute]
    [global::ProtoBuf.ProtoContractAttribute(Name=@"SubDivisionDefinition")]
    public class SubDivisionDefinition : global::ProtoBuf.IExtensible {
        private int _subDivisionID;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"subDivisionID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int subDivisionID {
            get { return _subDivisionID; }
            set { _subDivisionID = value; }
        }
        /// <summary>
        /// requiredELO is carried unchanged. Any ordering or lookup of definitions by threshold
        /// happens outside this class.
        /// </summary>
        private int _requiredELO;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"requiredELO", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int requiredELO {
            get { return _requiredELO; }
            set { _requiredELO = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
}

namespace ElroRia.Hellraiser.Net.Generated.Pvp.PvpSeasonEvent {
    /// <summary>
    /// A request with no declared fields. An instance serializes to zero bytes unless its extension
    /// object holds fields kept from an earlier read.
    /// </summary>
    [SerializableAttribute]
    [global::ProtoBuf.ProtoContractAttribute(Name=@"Request")]
    public class Request : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Only error is required. Fields 2 to 5 are optional, and their defaults match their
    /// initializers. A Response left at those defaults therefore writes just the error field.
    /// </summary>
    [SerializableAttribute]
    [global::ProtoBuf.ProtoContractAttribute(Name=@"Response")]
    public class Response : global::ProtoBuf.IExtensible {
        private ErrorCodes _error;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ErrorCodes error {
            get { return _error; }
            set { _error = value; }
        }
        /// <summary>
        /// The (int)0 initializer and DefaultValue(0) must agree. protobuf-net skips writing a
        /// value equal to DefaultValue, and an absent field keeps its initializer on read. For
        /// example, with an initializer of 5, a sent 0 would be omitted and read back as 5.
        /// </summary>
        private int _eventId = (int)0;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"eventId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0)]
        public int eventId
        {
            get { return _eventId; }
            set { _eventId = value; }
        }
        /// <summary>
        /// remainingTime and duration are bare ints with no unit stated in this contract. A 0 is
        /// never put on the wire, so "sent as 0" and "not sent" read back the same.
        /// </summary>
        private int _remainingTime = (int)0;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"remainingTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0)]
        public int remainingTime
        {
            get { return _remainingTime; }
            set { _remainingTime = value; }
        }
        private int _duration = (int)0;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"duration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0)]
        public int duration
        {
            get { return _duration; }
            set { _duration = value; }
        }
        /// <summary>
        /// eventParams is an opaque string to this class. The same rule about the initializer
        /// matching DefaultValue applies: a value equal to the default is omitted and comes back as
        /// the initializer.
        /// </summary>
        private string _eventParams = "";
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"eventParams", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string eventParams
        {
            get { return _eventParams; }
            set { _eventParams = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

namespace ElroRia.Hellraiser.Net.Generated.Pvp.PvpSeasonRewardAvaliableNotification {
    /// <summary>
    /// Another field-free request. Only its enclosing namespace tells it apart from the other
    /// Request classes.
    /// </summary>
    [SerializableAttribute]
    [global::ProtoBuf.ProtoContractAttribute(Name=@"Request")]
    public class Request : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Carries nothing but the error field. A reader learns only the ErrorCodes value plus any
    /// extension data.
    /// </summary>
    [SerializableAttribute]
    [global::ProtoBuf.ProtoContractAttribute(Name=@"Response")]
    public class Response : global::ProtoBuf.IExtensible {
        private ErrorCodes _error;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ErrorCodes error {
            get { return _error; }
            set { _error = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

namespace ElroRia.Hellraiser.Net.Generated.Pvp.RefreshPvpOpponents {
    /// <summary>
    /// Neither this Request nor the Response below declares any PvpOpponent field.
    /// </summary>
    [SerializableAttribute]
    [global::ProtoBuf.ProtoContractAttribute(Name=@"Request")]
    public class Request : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A successful reply carries nothing beyond its error code.
    /// </summary>
    [SerializableAttribute]
    [global::ProtoBuf.ProtoContractAttribute(Name=@"Response")]
    public class Response : global::ProtoBuf.IExtensible {
        private ErrorCodes _error;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ErrorCodes error {
            get { return _error; }
            set { _error = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

namespace ElroRia.Hellraiser.Net.Generated.Pvp.SeasonRewardNotification {
    /// <summary>
    /// A field-free request whose Response below carries the season result.
    /// </summary>
    [SerializableAttribute]
    [global::ProtoBuf.ProtoContractAttribute(Name=@"Request")]
    public class Request : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Fields 1 to 4 and 6 are required and always written. Field 5 is repeated, and carryOverELO
    /// follows it as field 6 even though it is declared after the list.
    /// </summary>
    [SerializableAttribute]
    [global::ProtoBuf.ProtoContractAttribute(Name=@"Response")]
    public class Response : global::ProtoBuf.IExtensible {
        private ErrorCodes _error;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ErrorCodes error {
            get { return _error; }
            set { _error = value; }
        }
        private int _rank;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rank {
            get { return _rank; }
            set { _rank = value; }
        }
        private int _subDivisionID;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"subDivisionID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int subDivisionID {
            get { return _subDivisionID; }
            set { _subDivisionID = value; }
        }
        private int _rankingELO;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name=@"rankingELO", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rankingELO {
            get { return _rankingELO; }
            set { _rankingELO = value; }
        }
        /// <summary>
        /// A repeated field backed by a readonly list with no setter. protobuf-net adds each item
        /// it reads into this existing list. Reading into a reused instance therefore appends to
        /// earlier items rather than replacing them. An empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ObtainedProducts> _obtainedProducts = new global::System.Collections.Generic.List<ObtainedProducts>();
        [global::ProtoBuf.ProtoMemberAttribute(5, Name=@"obtainedProducts", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ObtainedProducts> obtainedProducts {
            get { return _obtainedProducts; }
        }
  
        /// <summary>
        /// carryOverELO is required, so a carry-over of 0 is still written.
        /// </summary>
        private int _carryOverELO;
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = true, Name=@"carryOverELO", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int carryOverELO {
            get { return _carryOverELO; }
            set { _carryOverELO = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

namespace ElroRia.Hellraiser.Net.Generated.Quests.FinishQuest {
    /// <summary>
    /// The request holds only a list of quest ids.
    /// </summary>
    [SerializableAttribute]
    [global::ProtoBuf.ProtoContractAttribute(Name=@"Request")]
    public class Request : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Each string in the list is written as its own field-1 entry, in list order. For example,
        /// two ids produce two entries. An empty list with no extension data gives a zero-byte
        /// Request. Reading into an existing instance appends to the list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<string> _id = new global::System.Collections.Generic.List<string>();
        [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> id {
            get { return _id; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// The reply pairs an error code with at most one products message.
    /// </summary>
    [SerializableAttribute]
    [global::ProtoBuf.ProtoContractAttribute(Name=@"Response")]
    public class Response : global::ProtoBuf.IExtensible {
        private ErrorCodes _error;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ErrorCodes error {
            get { return _error; }
            set { _error = value; }
        }
        /// <summary>
        /// Here obtainedProducts is a single optional message, unlike the list in the season reward
        /// Response. A null value is not written, and an absent field reads back as null.
        /// </summary>
        private ObtainedProducts _obtainedProducts = null;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"obtainedProducts", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public ObtainedProducts obtainedProducts {
            get { return _obtainedProducts; }
            set { _obtainedProducts = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

namespace ElroRia.Hellraiser.Net.Generated.Quests.GetActiveQuests {
    /// <summary>
    /// A field-free request. The reply below returns every quest in one list.
    /// </summary>
    [SerializableAttribute]
    [global::ProtoBuf.ProtoContractAttribute(Name=@"Request")]
    public class Request : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Pairs an error code with a list of ActiveQuest messages.
    /// </summary>
    [SerializableAttribute]
    [global::ProtoBuf.ProtoContractAttribute(Name=@"Response")]
    public class Response : global::ProtoBuf.IExtensible {
        private ErrorCodes _error;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ErrorCodes error {
            get { return _error; }
            set { _error = value; }
        }
        /// <summary>
        /// Each ActiveQuest is written as a length-prefixed nested message under field 2. The list
        /// is filled in place when reading, as with the other getter-only lists.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ElroRia.Hellraiser.Net.Generated.QuestCommon.ActiveQuest> _activeQuests = new global::System.Collections.Generic.List<ElroRia.Hellraiser.Net.Generated.QuestCommon.ActiveQuest>();
        [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"activeQuests", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ElroRia.Hellraiser.Net.Generated.QuestCommon.ActiveQuest> activeQuests {
            get { return _activeQuests; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

namespace ElroRia.Hellraiser.Net.Generated.QuestCommon {
    /// <summary>
    /// A quest condition made of an expression string and a count, both required. This class
    /// neither parses nor evaluates expression.
    /// </summary>
    [SerializableAttribute]
    [global::ProtoBuf.ProtoContractAttribute(Name=@"ActiveQuestCondition")]
    public class ActiveQuestCondition : global::ProtoBuf.IExtensible {
        private string _expression;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"expression", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string expression {
            get { return _expression; }
            set { _expression = value; }
        }
        /// <summary>
        /// count is an ordinary int with no range check, so a negative count passes through
        /// unchanged.
        /// </summary>
        private int _count;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int count {
            get { return _count; }
            set { _count = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Nests a list of conditions under a required id. For example, a quest with two conditions
    /// writes one field-1 string and two field-2 sub-messages.
    /// </summary>
    [SerializableAttribute]
    [global::ProtoBuf.ProtoContractAttribute(Name=@"ActiveQuest")]
    public class ActiveQuest : global::ProtoBuf.IExtensible {
        private string _id;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string id {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Condition order is kept as written, because repeated entries are read back in the order
        /// they appear on the wire.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ActiveQuestCondition> _conditions = new global::System.Collections.Generic.List<ActiveQuestCondition>();
        [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"conditions", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ActiveQuestCondition> conditions {
            get { return _conditions; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

namespace ElroRia.Hellraiser.Net.Generated.Quests.QuestStateChanged {
    /// <summary>
    /// A field-free request. Its Response below has the same shape as the GetActiveQuests Response.
    /// </summary>
    [SerializableAttribute]
    [global::ProtoBuf.ProtoContractAttribute(Name=@"Request")]
    public class Request : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Pairs the error code with a fresh ActiveQuest list. This list is separate from the one in
    /// GetActiveQuests.Response.
    /// </summary>
    [SerializableAttribute]
    [global::ProtoBuf.ProtoContractAttribute(Name=@"Response")]
    public class Response : global::ProtoBuf.IExtensible {
        private ErrorCodes _error;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ErrorCodes error {
            get { return _error; }
            set { _error = value; }
        }
        /// <summary>
        /// Repeated field filled in place on read. An empty list writes no field-2 entries.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ElroRia.Hellraiser.Net.Generated.QuestCommon.ActiveQuest> _activeQuests = new global::System.Collections.Generic.List<ElroRia.Hellraiser.Net.Generated.QuestCommon.ActiveQuest>();
        [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"activeQuests", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ElroRia.Hellraiser.Net.Generated.QuestCommon.ActiveQuest> activeQuests {
            get { return _activeQuests; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

namespace ElroRia.Hellraiser.Net.Generated.Shop.GetFacebookRequestId {
    /// <summary>
    /// Three required strings, each written as length-prefixed UTF-8. Their content is not checked
    /// in this class.
    /// </summary>
    [SerializableAttribute]
    [global::ProtoBuf.ProtoContractAttribute(Name=@"Request")]
    public class Request : global::ProtoBuf.IExtensible {
        /// <summary>
        /// productURL, currencyCode and locale are fields 1 to 3. Reordering the properties changes
        /// nothing on the wire, but changing the numbers does.
        /// </summary>
        private string _productURL;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"productURL", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string productURL {
            get { return _productURL; }
            set { _productURL = value; }
        }
        private string _currencyCode;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"currencyCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string currencyCode {
            get { return _currencyCode; }
            set { _currencyCode = value; }
        }
        private string _locale;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"locale", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string locale {
            get { return _locale; }
            set { _locale = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [SerializableAttribute]
    [global::ProtoBuf.ProtoContractAttribute(Name=@"Response")]
    public class Response : global::ProtoBuf.IExtensible {
        /// <summary>
        /// The reply holds an error code and a single required string.
        /// </summary>
        private ErrorCodes _error;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ErrorCodes error {
            get { return _error; }
            set { _error = value; }
        }
        /// <summary>
        /// reciptID is used as spelled. The Name string does not appear in the binary encoding,
        /// where only field number 2 identifies the value.
        /// </summary>
        private string _reciptID;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"reciptID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string reciptID {
            get { return _reciptID; }
            set { _reciptID = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

namespace ElroRia.Hellraiser.Net.Generated.Shop.Payment {
    /// <summary>
    /// A field-free request, so everything the reply needs must come from state outside this
    /// message.
    /// </summary>
    [SerializableAttribute]
    [global::ProtoBuf.ProtoContractAttribute(Name=@"Request")]
    public class Request : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Has the same optional ObtainedProducts shape as the FinishQuest Response.
    /// </summary>
    [SerializableAttribute]
    [global::ProtoBuf.ProtoContractAttribute(Name=@"Response")]
    public class Response : global::ProtoBuf.IExtensible {
        private ErrorCodes _error;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ErrorCodes error {
            get { return _error; }
            set { _error = value; }
        }
        /// <summary>
        /// A null value means nothing is written for field 2. A reader that gets no field 2 sees
        /// null, not an empty object.
        /// </summary>
        private ObtainedProducts _obtainedProducts = null;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"obtainedProducts", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public ObtainedProducts obtainedProducts {
            get { return _obtainedProducts; }
            set { _obtainedProducts = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

namespace ElroRia.Hellraiser.Net.Generated.Shop.PrimeDay {
    /// <summary>
    /// Request without fields. It serializes to zero bytes. Its Response is in
    /// Shop/PrimeDay/Response.cs.
    /// </summary>
    [SerializableAttribute]
    [global::ProtoBuf.ProtoContractAttribute(Name=@"Request")]
    public class Request : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Like every class here, this request keeps unknown fields read from the wire in its
        /// extension object. The zero-byte output holds only while no such fields have been read
        /// into the instance.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
