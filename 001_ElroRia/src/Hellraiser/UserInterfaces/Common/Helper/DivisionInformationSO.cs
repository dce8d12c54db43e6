/*
 * Stores PvP division entries, each an icon and an integer ID, and returns a division's icon or
 * localized name by ID. Both lookups return the first entry with a matching ID, or null when none
 * matches.
 */
namespace ElroRia.Hellraiser.UserInterfaces.Common.Helper
{
    using System;
    
    using global::Core.Localization;
    
    using UnityEngine;


    public class DivisionInformationSO : ScriptableObject
    {
        [Serializable]
        public class DivisionInfo
        {
            public string DivisionName
            {
                // The name is localized on each read. For example, ID 3 gives the key
                // "pvpRanking_Division_name_3".
                get { return Localize.Text("pvpRanking_Division_name_" + ID); }
            }

            public Sprite Icon;
            public int ID;
        }

        /// <summary>
        /// Neither lookup treats this value specially, so -1 resolves only if an entry has ID -1.
        /// </summary>
        public const int UnrankedDivisionId = -1;
        
        [SerializeField]
        private DivisionInfo[] _divisionInfos;

        public Sprite GetDivisionIcon(int ID)
        {
            for (var i = 0; i < _divisionInfos.Length; ++i)
            {
                if (_divisionInfos[i].ID == ID)
                {
                    return _divisionInfos[i].Icon;
                }
            }

            return null;
        }
        public string GetDivisionName(int ID)
        {
            for (var i = 0; i < _divisionInfos.Length; ++i)
            {
                if (_divisionInfos[i].ID == ID)
                {
                    return _divisionInfos[i].DivisionName;
                }
            }

            return null;
        }
    }
}
