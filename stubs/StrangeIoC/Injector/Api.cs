// Stand-in for the IoC framework's injection interfaces (strange.extensions.injector.api).
namespace strange.extensions.injector.api
{
	public interface IInjector
	{
		/// <summary>Fills the [Inject] members of pTarget from the binder, then calls its [PostConstruct] methods.</summary>
		object Inject(object pTarget);
	}

	public interface IInjectionBinding
	{
		IInjectionBinding To<T>();
		IInjectionBinding ToSingleton();
		IInjectionBinding ToValue(object pValue);
		IInjectionBinding ToName(object pName);
		/// <summary>Moves the binding to the cross-context binder, where every context finds it.</summary>
		IInjectionBinding CrossContext();
	}

	public interface IInjectionBinder
	{
		IInjector injector { get; }
		IInjectionBinding Bind<T>();
		T GetInstance<T>();
		T GetInstance<T>(object pName);
	}
}
