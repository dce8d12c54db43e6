/*
 * Handles the server reply to a start-adventure-combat request and builds that request. On success
 * it closes the top view, converts the server combat into a CombatVO, adds the stage address taken
 * from the original request and the active formation's Clone(true) result, stores it in
 * CombatModel as PvE and dispatches StartCombatSignal with the same seed and combat id. Most error
 * codes clear LastAttackedStageAddress through ResetSagamapModel so a fight can be started again.
 * A locked stage also shows an error popup, either right away or after moving to Home, and a
 * reached cap only shows the popup.
 */
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.AdventureMode.Controllers;
using ElroRia.Hellraiser.AdventureMode.Models;
using ElroRia.Hellraiser.AdventureMode.VOs;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.Combat.Commands;
using ElroRia.Hellraiser.Combat.Enums;
using ElroRia.Hellraiser.Combat.Helper;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.Combat.VOs;
using ElroRia.Hellraiser.Levels.Common.Models;
using ElroRia.Hellraiser.Levels.Transition.Commands;
using ElroRia.Hellraiser.Levels.Transition.TransitionOps;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.Combat.StartAdventureModeCombat;
using ElroRia.Hellraiser.Net.VOs;
using UUID = ElroRia.Hellraiser.Net.VOs.UUID;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.SimpleLogger;
using strange.extensions.injector.api;
using UnityEngine;
using ErrorCodes = ElroRia.Hellraiser.Net.Generated.ErrorCodes;

namespace ElroRia.Hellraiser.AdventureMode.Net.Commands
{
    public class StartAdventureModeCombatServerSignal : ServerClientSignal
    {

    }

    class StartAdventureModeCombatServerCommand : ProtoNetCommand<Response>
    {
        [Inject]
        public StartCombatSignal StartCombatSignal { get; set; }

        [Inject]
        public LoadLevelSignal LoadLevelSignal { get; set; }

        [Inject]
        public AdventureModeModel AdventureModeModel { get; set; }

        [Inject]
        public LevelTransitionModel LevelTransitionModel { get; set; }

        [Inject]
        public HeroesInventoryModel HeroesInventoryModel { get; set; }

        [Inject]
        public ActorsBalancingModel ActorBalancingModel { get; set; }

        [Inject]
        public EquipmentBalancingModel EquipmentBalancingModel { get; set; }

        [Inject]
        public UIManager UiManager { get; set; }

        [Inject]
        public CombatModel CombatModel { get; set; }

        [Inject]
        public OpenDialogTransitionOp TransitionOp { get; set; }

        public override void Execute()
        {
            switch (Msg.error)
            {
                case ErrorCodes.OK:
                    UiManager.TryToRemoveTopView();

                    // The conversion resolves actors and equipment through the two balancing
                    // models.
                    CombatVO combatVO = CombatHelper.Convert(Msg.combat, ActorBalancingModel, EquipmentBalancingModel);

                    Request request = Request as Request;
                    // The stage address is rebuilt from the request fields, so it names the stage
                    // that was asked for.
                    combatVO.StageAddress = new StageAddress((EAdventureMapDifficulty)request.difficulty, request.worldId, request.stageId);

                    combatVO.PlayerTeam = HeroesInventoryModel.GetCurrentActiveFormation().Clone(true);

                    // The model and the start config get the same seed and combat id from the
                    // reply, so both refer to the same fight.
                    CombatModel.SetCombatInfo(ECombatMode.PVE, combatVO, Msg.combat.randomSeed, new UUID(Msg.combat.combatId));

                    var initCombatConfigVO = new InitCombatConfigVO(Msg.combat.randomSeed, new UUID(Msg.combat.combatId));

                    StartCombatSignal.Dispatch(initCombatConfigVO);
                    break;
                // The stage is locked on the server: when the next level isn't "Home", the popup
                // is queued as a post-transition step for AdventureModeController and Home is
                // loaded; otherwise the popup is shown at once.
                case ErrorCodes.STAGE_NOT_UNLOCKED:
                    ResetSagamapModel();
                    if (LevelTransitionModel.NextLevel != "Home") //user taken from external link, should pop up an error and then go to home
                    {
                        TransitionOp.Dialog = UiElementNames.ERROR_POPUP;
                        TransitionOp.Properties = new ErrorPopupVO(Msg.error, null, null);
                        LevelTransitionModel.AddPostTransitionOp(typeof (AdventureModeController), TransitionOp);
                        LoadLevelSignal.Dispatch("Home");
                    }
                    else
                    {
                        UiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(Msg.error, null, null), null);
                    }
                    break;
                // Only clears the pending attack; this command shows no popup for missing
                // currency.
                case ErrorCodes.NOT_ENOUGH_CURRENCY_HARD1:
                    ResetSagamapModel();
                    break;
                // Shows the popup but skips ResetSagamapModel, so LastAttackedStageAddress keeps
                // its value.
                case ErrorCodes.CAP_REACHED:
                    UiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(Msg.error, null, null), null);
                    break;
                default:
                    ResetSagamapModel();
                    break;
            }
        }

        /// <summary>
        /// Reset sagamap model
        /// so user should be able to start fight again.
        /// </summary>
        void ResetSagamapModel()
        {
            // Logs the error code and clears the pending attack address, the only state this reset
            // touches.
            LoggerUtil.LogError(LoggerTags.MASTER, "Error has occur: " + Msg.error);
            AdventureModeModel.SetCurrentAttackStageAddress(null);
        }

        public static ISendProtoNetMessageVO CreateRequest(StageAddress id, bool isAutoSkillOn, bool isTwoTimesModeOn, Currency expectedHc1Compensation)
        {
            var protoMessage = new Request()
            {
                difficulty = (int)id.Difficulty,
                worldId = id.WorldID,
                stageId = id.StageID
            };

            // The two toggles map to four tracking states, for example auto-skill on with double
            // speed off gives TRACKING_CONTROLLED_AUTO_SKILL and both on gives
            // TRACKING_CONTROLLED_BOTH.
            if (isAutoSkillOn == false && isTwoTimesModeOn == false)
            {
                protoMessage.trackingPlayerControlState = Hellraiser.Net.Generated.CombatCommon.TrackingPlayerControlState.TRACKING_CONTROLLED_NEITHER;
            }
            else if (isAutoSkillOn == true && isTwoTimesModeOn == false)
            {
                protoMessage.trackingPlayerControlState = Hellraiser.Net.Generated.CombatCommon.TrackingPlayerControlState.TRACKING_CONTROLLED_AUTO_SKILL;
            }
            else if (isAutoSkillOn == false && isTwoTimesModeOn == true)
            {
                protoMessage.trackingPlayerControlState = Hellraiser.Net.Generated.CombatCommon.TrackingPlayerControlState.TRACKING_CONTROLLED_DOUBLE_SPEED;
            }
            else
            {
                protoMessage.trackingPlayerControlState = Hellraiser.Net.Generated.CombatCommon.TrackingPlayerControlState.TRACKING_CONTROLLED_BOTH;
            }
            // The expected compensation amount is cast to int before it goes into the request.
            protoMessage.expectedHc1Compensation = (int)expectedHc1Compensation.Amount;

            return new SendProtoNetMessageVO(Hellraiser.Net.Generated.Commands.StartAdventureModeCombat, protoMessage, null);
        }
    }
}
