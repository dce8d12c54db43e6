// Stand-in for the IoC framework's command interfaces (strange.extensions.command.api).
namespace strange.extensions.command.api
{
	public interface ICommand
	{
		void Execute();
		void Retain();
		void Release();
	}

	public interface ICommandBinding
	{
		ICommandBinding To<T>();
		/// <summary>Runs the commands one after another; a retained command holds the next until Release.</summary>
		ICommandBinding InSequence();
		/// <summary>Removes the binding when it fires, so the trigger can be bound afresh.</summary>
		ICommandBinding Once();
	}

	public interface ICommandBinder
	{
		ICommandBinding Bind<T>();
	}
}
