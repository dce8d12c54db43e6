namespace ElroRia.Hellraiser.Balancing.Enums
{
 /// <summary>
 /// Star levels of the fusion constants with a meaning of their own: Base is the lowest level,
 /// whose entry exists for every fusion and so gives a faction's upgrade currency.
 /// </summary>
 public enum EFusionFactors
 {
   Base = 1
 }
}
