/*
 * Decides when to show the in-game rating dialog and records which gameplay moments have already
 * triggered it. Trigger definitions come from a RatingSettings asset at construction. The
 * IsTrigger* methods pick the first matching trigger, remember it in currentTrigger for Tracking,
 * and report whether that moment's counter key is still zero. The Save*Trigger methods increment
 * that counter locally and send it to the server. Separately, Tick reduces a countdown of seconds,
 * and CanPromptRating allows a prompt only when the countdown has reached zero and the stored
 * prompt state is PROMPT_AGAIN.
 */
namespace ElroRia.Hellraiser.Rating
{
    using System.Collections.Generic;
    using AdventureMode.Controllers;
    using Combat.Enums;
    using Helpers.Factories;
    using SourcesCore.Preferences.Source.Commands;
    using UnityEngine;
    using Common.DataProviders;
    using Versions.Models;
    using FileLoading.Models.AssetBundles;
    using RockyCore.Preferences.Model;
    using RockyCore.ProtobufNet.Commands;
    using RockyCore.Preferences.Enums;
    using SimpleLogger;
    using Tracking;

    public class RatingManager
    {
        /// <summary>
        /// Preference key holding the client version seen at the previous start; it is written with
        /// SetString, unlike the synced writes elsewhere.
        /// </summary>
        private const string LastVersion_NotSync = "LastVersion_NotSync";

        private readonly IAccountPreferenceModel preferenceModel;
        private readonly VersionsModel versionsModel;

        public SendProtoNetMessageSignal SendProtoNetMessageSignal;

        /// <summary>
        /// Filled from RatingSettings in LoadSettings and left null when the asset is not found;
        /// the trigger lookup methods read triggers.Count directly, so they require a loaded asset.
        /// </summary>
        public List<RatingTrigger> triggers;
        private string preferenceKey;

        /// <summary>
        /// Represent the remaining time the player has since the last time he has been prompted the rating dialog.
        /// </summary>
        private float remainingTimeSinceLastPrompt;
        /// <summary>
        /// Tick persists the countdown whenever its rounded absolute value is a multiple of this
        /// many seconds.
        /// </summary>
        private int intervalToSaveInSec = 30;

        /// <summary>
        /// The duration between two prompt of the rating.
        /// </summary>
        private readonly int PROMPT_RATING_DURATION_SEC = 36000;
        /// <summary>
        /// Values of the RatingPrompt preference: 0 allows prompting once the countdown expires, 1
        /// blocks it until the client version changes (see EnablePromptAfterUpdate), and 2 blocks
        /// it for good, as set by OpenStore.
        /// </summary>
        public static readonly int PROMPT_AGAIN = 0;
        public static readonly int NOT_PROMPT_UNTIL_UPDATE = 1;
        public static readonly int NOT_PROMPT_ANYMORE = 2;
        
        /// <summary>
        /// Set by the IsTrigger* methods whenever they find a matching trigger, even one already
        /// triggered, and read by Tracking to name the place the dialog was shown.
        /// </summary>
        private RatingTrigger currentTrigger;

        public RatingManager(VersionsModel pVersionsModel, SendProtoNetMessageSignal pSendProtoNetMessageSignal)
        {
            preferenceModel = Things.Get<IAccountPreferenceModel>();
            versionsModel = pVersionsModel;
            SendProtoNetMessageSignal = pSendProtoNetMessageSignal;

            LoadSettings();
            Initialize();
        }

        private void Initialize()
        {
            // The stored countdown is reduced by the Root clock's unscaled time at this moment;
            // for example, a stored 100 with the clock at 40 leaves 60 seconds.
            this.remainingTimeSinceLastPrompt = this.preferenceModel.GetFloat(EPreferenceKey.RatingPlayTimeCount, 0);
            this.remainingTimeSinceLastPrompt -= Chronos.Timekeeper.instance.Clock("Root").unscaledTime;

            string lastVersion = this.preferenceModel.GetString(LastVersion_NotSync, string.Empty);
            
            // When the stored version differs from the current one, a "not until update" state is
            // reset to PROMPT_AGAIN. The current version is then stored, so the reset happens once
            // per version change.
            if (!this.versionsModel.CurrentClientVersion.Equals(lastVersion))
            {
                EnablePromptAfterUpdate();
            }
            preferenceModel.SetString(LastVersion_NotSync, versionsModel.CurrentClientVersion);   
            currentTrigger = null;
        }

        /// <summary>
        /// Returns true only when the first PVP trigger with this tier has a zero count under its
        /// key, which is "Rating_PVP_3" for tier 3; when no trigger matches, it returns false and
        /// leaves currentTrigger unchanged.
        /// </summary>
        public bool IsTriggerPvPRating(int pTier)
        {
            for(int i = 0; i < triggers.Count; i++)
            {
                if (triggers[i].GameMode != ECombatMode.PVP)
                    continue;

                if (triggers[i].Tier != pTier)
                    continue;

                var key = GetKey(ECombatMode.PVP, -1, -1, pTier);
                currentTrigger = triggers[i];
                return !CheckAlreadyTriggered(key);
            }
            return false;

        }
        public bool IsTriggerPvERating(EAdventureMapDifficulty pDifficulty, int pWorldID, int pStageID)
        {
            for(int i = 0; i <triggers.Count; i++)
            {
                if (triggers[i].GameMode != ECombatMode.PVE)
                    continue;

                if (triggers[i].WorldID != pWorldID || triggers[i].StageID != pStageID)
                    continue;

                // For world 2, stage 5 the key is "Rating_PVE_2_5", the same key that
                // SavePvETrigger increments.
                var key = GetKey(ECombatMode.PVE, pWorldID, pStageID, -1);
                currentTrigger = triggers[i];
                return !CheckAlreadyTriggered(key);
            }

            return false;
        }
        /// <summary>
        /// will return true if player never see rating dialog at target summon star.
        /// </summary>
        public bool IsTriggerSummon(ESummonDialog pDialog, int pStar)
        {
            for(int i = 0; i <triggers.Count; i++)
            {
                if (triggers[i].GameMode != ECombatMode.Default)
                    continue;

                // Matches the first trigger in list order whose SummonStar is at most pStar, not
                // the highest such trigger; for example, with triggers at 3 and then 5 stars and
                // pStar 5, the 3-star trigger is chosen.
                if (triggers[i].SummonDialog != pDialog || triggers[i].SummonStar > pStar)
                    continue;
                
                // The key uses the trigger's SummonStar rather than pStar, so it matches a
                // SaveSummonTrigger record only when that call passed the same star value.
                var key = GetKey(ECombatMode.Default, -1, -1, -1, triggers[i].SummonStar, pDialog);
                currentTrigger = triggers[i];
                return !CheckAlreadyTriggered(key);
            }

            return false;
        }
        /// <summary>
        /// Uses the same matching as IsTriggerSummon but returns the trigger without touching
        /// currentTrigger or stored counts; it returns null when nothing matches.
        /// </summary>
        public RatingTrigger GetSummonTrigger(ESummonDialog pDialog, int pStar)
        {
            for (int i = 0; i <triggers.Count; i++)
            {
                if (triggers[i].GameMode != ECombatMode.Default)
                    continue;

                if (triggers[i].SummonDialog != pDialog || triggers[i].SummonStar > pStar)
                    continue;

                return triggers[i];
            }
            return null;
        }
        public void SavePvETrigger(EAdventureMapDifficulty pDifficulty, int pWorldId, int pStageId)
        {
            // Increments the count under "Rating_PVE_{world}_{stage}", so IsTriggerPvERating
            // returns false for that stage from then on.
            var key = GetKey(ECombatMode.PVE, pWorldId, pStageId);
            var currentValue = preferenceModel.GetInt(key, 0);   
            SaveTrigger(key, currentValue + 1);
        }
        public void SavePvPTrigger(int pTier)
        {
            var key = GetKey(ECombatMode.PVP, -1, -1, pTier);
            var currentValue = preferenceModel.GetInt(key, 0);
            SaveTrigger(key, currentValue + 1);
        }
        /// <summary>
        /// Save trigger when player has already seen a summon dialog with maxstar under this star.
        /// </summary>
        public void SaveSummonTrigger(ESummonDialog pPlace, int pStar)
        {
            // Dialog D with star 4 gives "Rating_Summon_D_4"; a star of 0 or less makes GetKey
            // return null and log an error.
            var key = GetKey(ECombatMode.Default, -1, -1, -1, pStar, pPlace);
            var currentValue = preferenceModel.GetInt(key, 0);
            SaveTrigger(key, currentValue + 1);
        }
        /// <summary>
        /// Save the prompt state of the rating dialog.
        /// </summary>
        public void SavePrompt(int pValue)
        {
            // Stored with sync; CanPromptRating allows prompts only while this value is
            // PROMPT_AGAIN.
            preferenceModel.SetIntWithSync(EPreferenceKey.RatingPrompt,pValue);
        }

        public void EnablePromptAfterUpdate()
        {
            // Only state 1 is reset, so NOT_PROMPT_ANYMORE survives version changes.
            int prompt = preferenceModel.GetInt(EPreferenceKey.RatingPrompt, RatingManager.PROMPT_AGAIN);
            if (prompt == RatingManager.NOT_PROMPT_UNTIL_UPDATE)
            {
                preferenceModel.SetIntWithSync(EPreferenceKey.RatingPrompt, RatingManager.PROMPT_AGAIN);
            }
        }

        /// <summary>
        /// Open appstore when player tap "rate game" button on the rating dialog.
        /// </summary>
        public void OpenStore()
        {
            Application.OpenURL("market://details?id=" + Application.bundleIdentifier);
            // Once the store has opened, the prompt state becomes 2 and CanPromptRating returns
            // false from then on.
            SavePrompt(NOT_PROMPT_ANYMORE);
            Tracking(ERatingDialog.RatingStoreDialog, "Yes");
        }
        /// <summary>
        /// Load settings from ScriptableObject
        /// </summary>
        private void LoadSettings()
        {
            string path = ResourcePathGenerator.GetRatingSettingsPath();
            RatingSettings settings = Things.Get<AssetBundleModel>().Get<RatingSettings>(path, null);
            if (settings != null)
            {
                // Copies the asset's list, so later changes to triggers do not alter the asset.
                this.triggers = new List<RatingTrigger>(settings.RatingTriggers);
            }
        }

        /// <summary>
        /// Builds the preference key from only the parameters its mode uses. It returns null and
        /// logs an error when those are out of range (a negative world, stage or tier, or a summon
        /// star of 0 or less) or when the mode is any other mode. Enums are formatted by name, so
        /// PVE with world 2 and stage 5 gives "Rating_PVE_2_5".
        /// </summary>
        private string GetKey(ECombatMode mode = ECombatMode.PVE, int pWorldId = -1, int pStageId = -1, int pTier = -1, int pSummon = 0, ESummonDialog pDialog = ESummonDialog.None)
        {
            string result = null;
            switch (mode)
            {
                case ECombatMode.PVE:
                    if (pWorldId > -1 && pStageId > -1)
                    {
                        result = string.Format("Rating_{0}_{1}_{2}", mode, pWorldId, pStageId);
                    }
                    break;
                case ECombatMode.PVP:
                    if (pTier > -1)
                    {
                        result = string.Format("Rating_{0}_{1}", mode, pTier);
                    }
                    break;
                case ECombatMode.Default:
                    if (pSummon > 0)
                    {
                        result = string.Format("Rating_Summon_{0}_{1}", pDialog, pSummon);
                    }
                    break;
            }

            if (result == null)
            {
                LoggerUtil.LogError(LoggerTags.Preference, "key for RatingManager is NULL for combat mode: " + mode);
            }

            return result;
        }

        /// <summary>
        /// Check for prompting condition.
        /// </summary>
        public bool CanPromptRating()
        {
            // A missing value reads as 0, which equals PROMPT_AGAIN.
            int value = preferenceModel.GetInt(EPreferenceKey.RatingPrompt, 0);
            if (value == PROMPT_AGAIN && CheckTime())
            {
                // On success the cooldown is reset to 36000 s (10 h), both in memory and in
                // synced storage.
                this.remainingTimeSinceLastPrompt = PROMPT_RATING_DURATION_SEC;
                preferenceModel.SetFloatWithSync(EPreferenceKey.RatingPlayTimeCount, PROMPT_RATING_DURATION_SEC);
                
                return true;
            }
            return false;
        }

        private bool CheckAlreadyTriggered(string pkey)
        {
            // A positive count, as written by the Save*Trigger methods, means this moment was
            // already recorded.
            int value = preferenceModel.GetInt(pkey, 0);
            return value > 0;
        }
        /// <summary>
        /// save trigger to server.
        /// </summary>
        private void SaveTrigger(string pKey, int value)
        {
            // The value is written locally first; then IsSyncing is raised and a server request
            // carrying this single key, with its value as a string, is dispatched.
            preferenceModel.SetInt(pKey, value);
            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
            list.Add(new KeyValuePair<string, string>(pKey, value.ToString()));
            preferenceModel.IsSyncing = true;
            SendProtoNetMessageSignal.Dispatch(SavePropertiesServerCommand.CreateRequest(list));
        }
        /// <summary>
        /// subtract deltaTime from the remaining time and save it periodically.
        /// </summary>
        public void Tick(float deltaSecond)
        {
            // The countdown has no floor, so it keeps falling below zero after it expires;
            // CheckTime treats any value of zero or less as expired.
            this.remainingTimeSinceLastPrompt -= deltaSecond;

            // Saves when the rounded magnitude is a multiple of 30, which can happen on several
            // consecutive calls that round to the same value; for example, 59.6 rounds to 60 and
            // saves, and values near 0 also save.
            if (Mathf.RoundToInt(Mathf.Abs(this.remainingTimeSinceLastPrompt)) % intervalToSaveInSec == 0)
            {
                this.preferenceModel.SetFloatWithSync(EPreferenceKey.RatingPlayTimeCount, this.remainingTimeSinceLastPrompt);
            }
        }

        /// <summary>
        /// Check if the remaining time is done. 
        /// </summary>
        /// <returns> True if the remaining time is zero or less else false. </returns>
        private bool CheckTime()
        {
            return this.remainingTimeSinceLastPrompt <= 0;
        }
        
        /// <summary>
        /// reset remaining time to duration.
        /// </summary>
        public void TriggerLater()
        {
            // Only the countdown is reset; the RatingPrompt state stays as it was.
            this.remainingTimeSinceLastPrompt = this.PROMPT_RATING_DURATION_SEC;
            this.preferenceModel.SetFloatWithSync(EPreferenceKey.RatingPlayTimeCount, this.remainingTimeSinceLastPrompt);
        }

        public void Tracking(ERatingDialog dialog, string action)
        {
            // Nothing is tracked until an IsTrigger* call has matched a trigger.
            if (currentTrigger == null)
            {
                return;
            }
            string screen = dialog.ToString();
            // A PVE trigger gives "pve_victory_dialog"; summon triggers use their lower-cased
            // dialog name followed by "_dialog" instead.
            string place = currentTrigger.GameMode.ToString().ToLower() + "_victory_dialog";
            if (currentTrigger.GameMode == ECombatMode.Default)
            {
                place = currentTrigger.SummonDialog.ToString().ToLower() + "_dialog";
            }
            
            Things.Get<TrackingManager>().TrackAppRating(screen, action, place);
        }
    }
}
