/*
 * Numbers equipment slot kinds from 0 to 7 without gaps for protobuf, and each one is written as a
 * single varint byte holding its value.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace ElroRia.Hellraiser.Net.Generated
{

    [global::ProtoBuf.ProtoContract(Name = @"EquipmentSlotType")]
    public enum EquipmentSlotType
    {
        /// <summary>
        /// The zero member, so default(EquipmentSlotType) is none and matches no slot.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"none", Value = 0)]
        none = 0,

        [global::ProtoBuf.ProtoEnum(Name = @"attack", Value = 1)]
        attack = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"defense", Value = 2)]
        defense = 2,

        [global::ProtoBuf.ProtoEnum(Name = @"health", Value = 3)]
        health = 3,

        [global::ProtoBuf.ProtoEnum(Name = @"advance", Value = 4)]
        advance = 4,

        [global::ProtoBuf.ProtoEnum(Name = @"escalate", Value = 5)]
        escalate = 5,

        [global::ProtoBuf.ProtoEnum(Name = @"maintain", Value = 6)]
        maintain = 6,

        /// <summary>
        /// The enum has no Flags attribute, so alltype is an ordinary value compared by equality,
        /// not a union built from the other members.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"alltype", Value = 7)]
        alltype = 7
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
