// Stand-in for the IoC framework's binding base (strange.framework): a binding is a key, an optional
// name, and what the key resolves to.
namespace strange.framework.api
{
	public interface IBinding
	{
		object key { get; }
		object name { get; }
	}
}

namespace strange.framework.impl
{
	using strange.framework.api;

	public abstract class Binding : IBinding
	{
		protected Binding(object pKey) { key = pKey; }

		public object key { get; private set; }
		public object name { get; protected set; }
	}
}
