/*
 * Loads the CombatLogicOptions asset through AssetBundleModel and hands it to CombatModel in one
 * SetInjectData call, together with the combat time service and the combat callbacks.
 */
using strange.extensions.command.impl;
using ElroRia.Hellraiser.Combat.Services;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.Combat.Config;
using ElroRia.Hellraiser.Combat.VOs;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;

namespace ElroRia.Hellraiser.Combat.Commands
{
    internal class InitCombatModelCommand : Command
    {
        #region injections

        [Inject]
        public CombatModel CombatModel { get; set; }

        [Inject]
        public ICombatTimeService CombatTimeService { get; set; }

	    [Inject]
	    public CombatCallbacks CombatCallbacks { get; set; }
	    
	    [Inject]
	    public AssetBundleModel AssetBundleModel { get; set; }

        #endregion


        private CombatLogicOptions combatLogicOptions;

        public override void Execute()
        {
            // Looked up by an asset name and a bundle name; CombatModel receives whatever this
            // call returns.
            combatLogicOptions = AssetBundleModel.Get<CombatLogicOptions>( "CombatLogicOptions", "combat_behaviours" );
            CombatModel.SetInjectData( CombatTimeService, CombatCallbacks, combatLogicOptions );
        }
    }
}
