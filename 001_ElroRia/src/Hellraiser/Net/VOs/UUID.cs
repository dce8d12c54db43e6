using System;

using ElroRia.Hellraiser.Net.Generated;

using UnityEngine;

namespace ElroRia.Hellraiser.Net.VOs
{
    /// <summary>
    /// A 128-bit id kept as two signed 64-bit halves, matching the generated server UUID. The
    /// halves are settable, so changing them after the object is used as a hash key breaks lookups.
    /// </summary>
    public sealed class UUID : IEquatable<UUID>
    {
        public UUID()
        {
            MostSignifcantBits = 0;
            LeastSignifcantBits = 0;
        }

        public UUID(long mostSignificantBits, long leastSignificantBits)
        {
            MostSignifcantBits = mostSignificantBits;
            LeastSignifcantBits = leastSignificantBits;
        }
        
        public UUID(ElroRia.Hellraiser.Net.Generated.UUID id)
        {
            MostSignifcantBits = id.mostSigBits;
            LeastSignifcantBits = id.leastSigBits;
        }

        public long MostSignifcantBits { get; set; }
        public long LeastSignifcantBits { get; set; }

        /// <summary>
        /// Determines whether the specified <see cref="UUID"/> is equal to the current <see cref="UUID"/>.
        /// </summary>
        /// <returns>
        /// true if the specified object is equal to the current object; otherwise, false.
        /// </returns>
        /// <param name="other">The object to compare with the current object. </param><filterpriority>2</filterpriority>
        public bool Equals(UUID other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return MostSignifcantBits == other.MostSignifcantBits && LeastSignifcantBits == other.LeastSignifcantBits;
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <returns>
        /// true if the specified object  is equal to the current object; otherwise, false.
        /// </returns>
        /// <param name="obj">The object to compare with the current object. </param>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            return obj is UUID && Equals((UUID)obj);
        }

        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="UUID"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // Multiplying by the odd prime 397 before the XOR keeps swapped halves from hashing
            // alike.
            return (MostSignifcantBits.GetHashCode() * 397) ^ LeastSignifcantBits.GetHashCode();
        }

        //Taken from UUID java class
        public override string ToString()
        {
            // Produces 8-4-4-4-12 hex groups, and each digits call keeps only its own low bits.
            // For example, a most-significant half of 0x0123456789ABCDEF gives
            // "01234567-89ab-cdef".
            return (digits(MostSignifcantBits >> 32, 8) + "-" +
                digits(MostSignifcantBits >> 16, 4) + "-" +
                digits(MostSignifcantBits, 4) + "-" +
                digits(LeastSignifcantBits >> 48, 4) + "-" +
                digits(LeastSignifcantBits, 12));
        }

        /// <summary>
        /// Neither argument may be null.
        /// </summary>
        public static bool AreEqual(UUID voUUID, ElroRia.Hellraiser.Net.Generated.UUID generatedUUID)
        {
            if (voUUID.LeastSignifcantBits == generatedUUID.leastSigBits &&
                voUUID.MostSignifcantBits == generatedUUID.mostSigBits)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        
        //Taken from UUID java class
        static string digits(long val, int digits)
        {
            // Sets a 1 bit just above the wanted width so the hex string has a fixed length, then
            // strips it. For example, digits(0xAB, 4) gives 0x100AB, which is "100ab" and becomes
            // "00ab". C# masks a long shift to 6 bits, so digits must stay at 15 or below.
            long hi = 1L << (digits * 4);
            hi = hi | (val & (hi - 1));

            string ret = ((hi.ToString("x")).Substring(1));
            return ret;
        }

        /// <summary>
        /// Returns a new generated object on every call.
        /// </summary>
        public ElroRia.Hellraiser.Net.Generated.UUID ToServer()
        {
            return new ElroRia.Hellraiser.Net.Generated.UUID()
                {
                    leastSigBits = LeastSignifcantBits,
                    mostSigBits = MostSignifcantBits
                };
        }

        /// <summary>
        /// The static object.Equals gives true for two nulls and false for one null, and only then
        /// calls the overridden Equals, so == never recurses.
        /// </summary>
        public static bool operator ==(UUID left, UUID right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(UUID left, UUID right)
        {
            return !Equals(left, right);
        }
    }
}
