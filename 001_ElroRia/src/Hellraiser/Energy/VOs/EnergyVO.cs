/*
 * Holds one energy type's mutable state. The remaining refill time is derived from TimeToRefill
 * and TimePassed, and equality is by value.
 */
using System;
using UnityEngine;


using ElroRia.Hellraiser.Account.VOs;

using ElroRia.Hellraiser.UserInterfaces.Common.Enums;

namespace ElroRia.Hellraiser.Energy.VOs
{
  public class EnergyVO : IEquatable<EnergyVO>
  {
    public EEnergyType Type { get; private set; }
    public Int32 Amount { get; set; }
    public Int32 RefillCap { get; set; }
    public Single TimePassed { get; set; }
    public Single TimeToRefill { get; set; }
    /// <summary>
    /// Rounds up the difference, for example 600 − 590.4 = 9.6 gives 10. It goes negative once
    /// TimePassed exceeds TimeToRefill, for example 600 − 603 gives −3.
    /// </summary>
    public Int32 TimeRemaining { get { return Mathf.CeilToInt(TimeToRefill - TimePassed); } }
    public DateTime TimeReceived { get; set; }
    public Boolean CanRefill { get; set; }

    public EnergyVO(EEnergyType type, Int32 amount, Int32 refillCap, Int32 timePassed, Int32 timeToRefill)
    {
      Type = type;
      Amount = amount;
      RefillCap = refillCap;
      TimePassed = timePassed;
      TimeToRefill = timeToRefill;

      // Local time, taken at construction, so two separately built VOs usually differ here unless
      // it is set explicitly.
      TimeReceived = DateTime.Now;
    }

    public void AddTimePassed(Single seconds)
    {
      TimePassed += seconds;
    }

    public bool Equals(EnergyVO other)
    {
      if (ReferenceEquals(null, other)) return false;
      if (ReferenceEquals(this, other)) return true;
      // RefillCap and CanRefill take no part, so VOs that differ only in those compare equal.
      return Type == other.Type && Amount == other.Amount && TimePassed.Equals(other.TimePassed) && TimeToRefill.Equals(other.TimeToRefill) && TimeReceived.Equals(other.TimeReceived);
    }

    public override bool Equals(object obj)
    {
      if (ReferenceEquals(null, obj)) return false;
      if (ReferenceEquals(this, obj)) return true;
      if (obj.GetType() != this.GetType()) return false;
      return Equals((EnergyVO) obj);
    }

    /// <summary>
    /// Hashes the same fields Equals compares, so equal VOs hash equal. Because these properties
    /// are settable, the hash changes when they change.
    /// </summary>
    public override int GetHashCode()
    {
      unchecked
      {
        int hashCode = (int) Type;
        hashCode = (hashCode * 397) ^ Amount;
        hashCode = (hashCode * 397) ^ TimePassed.GetHashCode();
        hashCode = (hashCode * 397) ^ TimeToRefill.GetHashCode();
        hashCode = (hashCode * 397) ^ TimeReceived.GetHashCode();
        return hashCode;
      }
    }

    /// <summary>
    /// Goes through object.Equals(left, right), which handles nulls and same references before
    /// calling the override.
    /// </summary>
    public static bool operator ==(EnergyVO left, EnergyVO right)
    {
      return Equals(left, right);
    }

    public static bool operator !=(EnergyVO left, EnergyVO right)
    {
      return !Equals(left, right);
    }
  }
}
