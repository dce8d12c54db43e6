/*
 * A command that disposes the Localize module, with DestroyLocaSignal declared next to it.
 */
using strange.extensions.command.impl;
using Core.Localization;

namespace ElroRia.Hellraiser.Localization
{
	// Alles Loca sezerstoeren
	public class DestroyLocaSignal : strange.extensions.signal.impl.Signal { }
	public class DestroyLocaCommand : Command
    {
		#region ------------------------------------------- Abstract Methods
        public override void Execute ()
		{
			Localize.Dispose();
		}
		#endregion
	}
}
