using strange.extensions.signal.impl;

namespace ElroRia.RockyCore.Strange.Extensions.Context
{
	/// <summary>
	/// Dispatched by SignalMVCSContext when the context is removed, i.e. when its context view is
	/// destroyed.
	/// </summary>
	public class AppShutdownSignal : Signal { }
}
