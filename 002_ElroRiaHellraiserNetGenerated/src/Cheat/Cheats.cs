/*
 * Defines the cheat commands that protobuf messages can name, each tied to a fixed wire number
 * from 1 to 5. No member is 0, so an unset Cheats value matches none of them.
 */
namespace ElroRia.Hellraiser.Net.Generated.Cheat
{
  [global::ProtoBuf.ProtoContract(Name = @"Cheats")]
  public enum Cheats
  {
    [global::ProtoBuf.ProtoEnum(Name = @"EnergyCheat", Value = 1)]
    EnergyCheat = 1,
    [global::ProtoBuf.ProtoEnum(Name = @"GiveAllHeroes", Value = 2)]
    GiveAllHeroes = 2,
    [global::ProtoBuf.ProtoEnum(Name = @"ResetPayUserCheat", Value = 3)]
    ResetPayUserCheat = 3,
    [global::ProtoBuf.ProtoEnum(Name = @"UnlockStagesCheat", Value = 4)]
    UnlockStagesCheat = 4,
    [global::ProtoBuf.ProtoEnum(Name = @"CheatStartStage", Value = 5)]
    CheatStartStage = 5
  }
  
}
