/*
 * Saves the player's double-time choice as an account preference and applies it as the combat time
 * service's base time scale.
 */
using ElroRia.Hellraiser.Combat.Services;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.RockyCore.Preferences.Model;
using ElroRia.RockyCore.Preferences.Enums;

namespace ElroRia.Hellraiser.Combat.Commands
{
	public class SwitchDoubleTimeSignal : strange.extensions.signal.impl.Signal<bool> { }

	public class SwitchDoubleTimeCommand : strange.extensions.command.impl.Command
	{
        /// <summary>
        /// Injected bool, true when double time is switched on.
        /// </summary>
        [Inject]
        public bool IsDoubleTimeEnabled { get; set; }

		[Inject]
		public ICombatTimeService TimeService { get; set; }

		public override void Execute()
		{
			IAccountPreferenceModel preferences = Things.Get<IAccountPreferenceModel>();
            preferences.SetBool( EPreferenceKey.DoubleTimeEnabled, IsDoubleTimeEnabled );
            
            // Double time runs combat at 1.5 times normal speed, and switching it off restores 1.
            float multiplier = IsDoubleTimeEnabled ? 1.5f : 1f;
				
            TimeService.SetBaseTimeScale( multiplier );
		}
	}
}
