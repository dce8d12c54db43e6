/*
 * Wraps a skill's string ID with value equality, so IDs compare by content and can key
 * dictionaries. The serializer lets ObjectParser read and write a SkillID as the bare string.
 */
using System;
using QuabeTo.CommandSystem.Serializing;
using UnityEngine;

namespace ElroRia.Hellraiser.SkillSystem
{
    [Serializable]
    public class SkillID : IEquatable<SkillID>
    {
        /// <summary>
        /// Sentinel for no skill. A SkillID made with the parameterless constructor also holds "-1"
        /// and so equals it.
        /// </summary>
        public static readonly SkillID NO_SKILL = new SkillID("-1");

        public string ID;

        public SkillID()
        {
            ID = "-1";
        }

        public SkillID(string id)
        {
            ID = id;
        }

        public bool Equals(SkillID other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return ID == other.ID;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The types must match exactly, so an instance of a derived type never equals a
            // SkillID.
            if (obj.GetType() != GetType()) return false;
            return Equals((SkillID) obj);
        }

        public override int GetHashCode()
        {
            return ID != null ? ID.GetHashCode() : 0;
        }
    }

    public class SkillIDSerializer : BasicCustomObjectSerializer<SkillID>
    {
        protected override SkillID Parse(string serializedData)
        {
            return new SkillID(serializedData);
        }

        protected override string Serialize(SkillID obj)
        {
            return obj.ID.ToString();
        }
    }
}
