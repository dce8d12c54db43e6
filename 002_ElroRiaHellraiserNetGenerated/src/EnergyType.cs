/*
 * Tags energy kinds for protobuf with two values: NO_ENERGYTYPE is 0 and so equals
 * default(EnergyType), and ADVENTURE_MODE is 1.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace ElroRia.Hellraiser.Net.Generated
{

    [global::ProtoBuf.ProtoContract(Name = @"EnergyType")]
    public enum EnergyType
    {
        [global::ProtoBuf.ProtoEnum(Name = @"NO_ENERGYTYPE", Value = 0)]
        NO_ENERGYTYPE = 0,
        [global::ProtoBuf.ProtoEnum(Name = @"ADVENTURE_MODE", Value = 1)]
        ADVENTURE_MODE = 1
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
