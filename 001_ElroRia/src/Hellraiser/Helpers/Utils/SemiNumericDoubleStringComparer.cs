/*
 * Orders payment packages by hard currency, and strings in general. Numeric strings come first,
 * ordered by value, and other strings follow in case-insensitive current-culture order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Core.Payment;

namespace ElroRia.Hellraiser.Helpers.Utils
{
  public class SemiNumericDoubleStringComparer : IComparer, IComparer<IGamePaymentPackage>, IComparer<string>
  {
    public int Compare(IGamePaymentPackage p1, IGamePaymentPackage p2)
    {
      var pcP1 = (GamePaymentPackage)p1;
      var pcP2 = (GamePaymentPackage)p2;

      return Compare((object)pcP1.HardCurrency, (object)pcP2.HardCurrency);
    }

    public int Compare(object o1, object o2)
    {
      return Compare(o1.ToString(), o2.ToString());
    }

    public int Compare(string s1, string s2)
    {
      double d1, d2;
      // double.TryParse uses the current culture. "9" sorts before "10" by value, "5" sorts before
      // "abc", and two non-numbers fall back to text order.
      var d1IsNum = double.TryParse(s1, out d1);
      if (d1IsNum)
      {
        var d2IsNum = double.TryParse(s2, out d2);
        return d2IsNum ? d1.CompareTo(d2) : -1; // some 'null' sorting order, so numbers are sorted over strings
      }

      double d3;
      var d2IsNum2 = double.TryParse(s2, out d3);
      if (d2IsNum2)
      {
        return 1;
      }

      return String.Compare(s1, s2, true, System.Globalization.CultureInfo.CurrentCulture);
    }
  }
}
