// Stand-in for the IoC framework's context interfaces (strange.extensions.context.api).
using System;

namespace strange.extensions.context.api
{
	/// <summary>How a context starts: by default its constructor maps the bindings (Start) and launches.</summary>
	[Flags]
	public enum ContextStartupFlags
	{
		AUTOMATIC = 0,
		/// <summary>The owner calls Start (and Launch) itself.</summary>
		MANUAL_MAPPING = 1,
		/// <summary>The constructor maps the bindings; the owner calls Launch.</summary>
		MANUAL_LAUNCH = 2,
	}

	public interface IContext
	{
		IContext Start();
		void Launch();
		void OnRemove();
		void AddView(object pView);
		void RemoveView(object pView);
	}
}
