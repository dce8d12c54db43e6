using strange.extensions.signal.impl;

namespace ElroRia.RockyCore.Strange.Extensions.Context
{
	/// <summary>
	/// Dispatched once by SignalMVCSContext.Launch, after the bindings are mapped.
	/// </summary>
	public class AppStartSignal : Signal { }
}
