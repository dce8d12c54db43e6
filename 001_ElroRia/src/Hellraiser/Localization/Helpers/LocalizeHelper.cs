/*
 * Builds player-facing strings by choosing a localization key, filling its placeholders through a
 * Hashtable and passing both to Localize.Text; a few helpers format plain values without a lookup.
 * World and stage keys are assembled from ids with string.Format, so each id combination needs its
 * own entry in the text data. Currency amounts fall back to the en-US format when the device's own
 * key has no text.
 */
using System;
using System.Collections;
using Core.Localization;
using ElroRia.Hellraiser.AdventureMode.VOs;
using UnityEngine;

namespace ElroRia.Hellraiser.Localization.Helpers
{
    public static class LocalizeHelper
    {
        /// <summary>
        /// Both values are formatted by Localize.Number with zero decimal places before they are
        /// inserted into the basic_ratio text.
        /// </summary>
        public static string Ratio(float currentValue, float maxValue)
        {
            string key = "basic_ratio";
            Hashtable hash = new Hashtable();
            hash.Add("{CURRENT_VALUE}", Localize.Number(currentValue, 0));
            hash.Add("{MAX_VALUE}", Localize.Number(maxValue, 0));
            return Localize.Text(key, hash);
        }

        public static string FusionPoints(int fusionPoints)
        {
            return fusionPoints.ToString();
        }

        public static string Percentage(this int percent)
        {
            string key = "basic_percentage";
            Hashtable hash = new Hashtable();
            hash.Add("{VALUE}", percent);
            return Localize.Text(key, hash);
        }

        public static string WorldTitle(int worldId)
        {
            return Localize.Text(string.Format("world_{0}_title", worldId));
        }

        /// <summary>
        /// World ids are zero-based but shown one-based: worldId 0 fills {BOOK_ID} with 1.
        /// </summary>
        public static string BookNumber(int worldId)
        {
            string key = "adventureMode_world_title";
            Hashtable hash = new Hashtable();
            hash.Add("{BOOK_ID}", worldId + 1);
            return Localize.Text(key, hash);
        }

        /// <summary>
        /// Uses the same shift as BookNumber: stageId 4 is shown as 5.
        /// </summary>
        public static string ChapterNumber(int stageId)
        {
            string key = "adventureMode_stage_title";
            Hashtable hash = new Hashtable();
            hash.Add("{STAGE_ID}", stageId + 1);
            return Localize.Text(key, hash);
        }

        /// <summary>
        /// The zero-based ids are used unchanged, so world 0, stage 4 reads the key
        /// adventureMode_stage_0_4_title.
        /// </summary>
        public static string StageTitle(int worldId, int stageId)
        {
            return Localize.Text(string.Format("adventureMode_stage_{0}_{1}_title", worldId, stageId));
        }

        public static string StageTitle(StageAddress stageAddress)
        {
            return StageTitle(stageAddress.WorldID, stageAddress.StageID);
        }


        public static string StageDescription(int worldId, int stageId)
        {
            return Localize.Text(string.Format("adventureMode_stage_{0}_{1}_description", worldId, stageId));
        }

        public static string StageDescription(StageAddress stageAddress)
        {
            return StageDescription(stageAddress.WorldID, stageAddress.StageID);
        }

        public static string DifficultyName(int difficulty)
        {
            return Localize.Text("adventureMode_stage_difficulty_" + difficulty);
        }

        /// <summary>
        /// The hours field appears only once the span's Hours component is above zero: 3725 seconds
        /// gives 01:02:05, while 125 seconds gives 02:05.
        /// </summary>
        public static string Duration(float timeInSeconds)
        {
            TimeSpan t = TimeSpan.FromSeconds(timeInSeconds);
            if (t.Hours > 0)
            {
                return string.Format("{0:00}:{1:00}:{2:00}", t.Hours, t.Minutes, t.Seconds);
            }

            // return in format only 00:00
            return string.Format("{0:00}:{1:00}", t.Minutes, t.Seconds);

        }

        public static string Duration(int timeInSeconds)
        {
            return Duration((float)timeInSeconds);
        }

        public static string Amount(long amount)
        {
            string key = "basic_amount";
            Hashtable hash = new Hashtable();
            hash.Add("{AMOUNT}", amount);
            return Localize.Text(key, hash);
        }

        #region Currency

        /// <summary>
        /// The number is formatted with the given precision and replaces {VALUE} in the text stored
        /// under currencySymbol_ plus the device code, for example currencySymbol_de-DE.
        /// </summary>
        public static string GetCurrencyAmount(string deviceCountryCode, float recalculatedMoneyValue, int precision = 0)
        {
            string stringValue = Localize.Number(recalculatedMoneyValue, precision);
            string currencySymbol = "currencySymbol_" + deviceCountryCode;
            Hashtable symbolHashtable = new Hashtable();
            symbolHashtable.Add("{VALUE}", stringValue);
            string result = Localize.Text(currencySymbol, symbolHashtable);

            // A result equal to the key itself, or to the key followed by '|', is treated as a
            // missing entry, and the same value is then formatted with the en-US currency text.
            if (result == currencySymbol || result == currencySymbol + "|") //missing loca!
            {
                return Localize.Text("currencySymbol_en-US", symbolHashtable);
            }

            return result;
        }



        #endregion
    }
}
