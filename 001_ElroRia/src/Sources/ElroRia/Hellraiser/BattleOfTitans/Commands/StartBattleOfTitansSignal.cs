/*
 * Defines two signals without payloads, each paired with a command. StartBattleOfTitansCommand
 * records PVE combat info for a fixed stage id in CombatModel, then dispatches StartCombatSignal
 * with a config for the same stage. StartIntroCinematicCommand clears the UI, then requests that
 * the intro_cinematic level be loaded.
 */
using ElroRia.Hellraiser.Combat.Commands;
using ElroRia.Hellraiser.Combat.Enums;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.Combat.VOs;
using ElroRia.Hellraiser.Levels.Transition.Commands;
using ElroRia.Hellraiser.Net.VOs;
using strange.extensions.command.impl;
using UnityEngine;
using strange.extensions.signal.impl;
using ElroRia.RockyCore.UserInterface.Components;

namespace Sources.ElroRia.Hellraiser.BattleOfTitans.Commands
{
    public class StartBattleOfTitansSignal : Signal
    {

    }

    public class StartBattleOfTitansCommand : Command
    {
        [Inject] public CombatModel CombatModel { get; set; }

        [Inject] public StartCombatSignal StartCombatSignal { get; set; }


        public override void Execute()
        {
            var battleOfTitansStageId = 2342;
            
            // Combat info is stored before the dispatch, so StartCombatSignal handlers can read it
            // from CombatModel.
            CombatModel.SetCombatInfo(ECombatMode.PVE, null, battleOfTitansStageId, new UUID());
            var cfg = new InitCombatConfigVO(battleOfTitansStageId, new UUID());

            StartCombatSignal.Dispatch(cfg);
        }
    }

    public class StartIntroCinematicSignal : Signal
    {
    }

    public class StartIntroCinematicCommand : Command
    {
        [Inject] public LoadLevelSignal LoadLevelSignal { get; set; }
        [Inject] public UIManager UIManager { get; set; }

        public override void Execute()
        {
            // Cleanup runs before the level load is requested.
            UIManager.CleanUp();
            LoadLevelSignal.Dispatch("intro_cinematic", false);
        }
    }
}
