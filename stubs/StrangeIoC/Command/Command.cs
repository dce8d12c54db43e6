// Stand-in for the IoC framework's command (strange.extensions.command.impl): created and injected by a
// command binder, it runs Execute; Retain keeps it going after Execute returns, Release ends it.
using strange.extensions.command.api;
using strange.extensions.injector.api;

namespace strange.extensions.command.impl
{
	public class Command : ICommand
	{
		private bool _retained;
		private bool _executing;
		private System.Action _onFinished;

		[Inject]
		public IInjectionBinder injectionBinder { get; set; }

		[Inject]
		public ICommandBinder commandBinder { get; set; }

		public virtual void Execute()
		{
		}

		public virtual void Retain()
		{
			_retained = true;
		}

		/// <summary>Ends a retained command (its sequence moves on); does nothing once the command has ended.</summary>
		public virtual void Release()
		{
			_retained = false;
			if (!_executing) Finish();
		}

		/// <summary>Runs the command for a binder, which pOnFinished tells when it has ended.</summary>
		internal void Run(System.Action pOnFinished)
		{
			_onFinished = pOnFinished;
			_executing = true;
			try
			{
				Execute();
			}
			finally
			{
				_executing = false;
			}
			if (!_retained) Finish();
		}

		private void Finish()
		{
			System.Action lOnFinished = _onFinished;
			_onFinished = null;
			if (lOnFinished != null) lOnFinished();
		}
	}
}
