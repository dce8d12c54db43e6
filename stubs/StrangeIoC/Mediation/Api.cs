// Stand-in for the IoC framework's mediation interfaces (strange.extensions.mediation.api).
namespace strange.extensions.mediation.api
{
	public interface IMediationBinding
	{
		IMediationBinding To<T>();
	}

	public interface IMediationBinder
	{
		IMediationBinding Bind<T>();
	}
}
