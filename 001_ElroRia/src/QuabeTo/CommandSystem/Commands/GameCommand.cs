using System;
using QuabeTo.CommandSystem.DataProviders;

namespace QuabeTo.CommandSystem.Commands
{
	/// <summary>
	/// Base of all commands: holds the data provider and raises OnComplete / OnCancel.
	/// Subclasses do their work in Execute and call Complete when done.
	/// </summary>
	public abstract class GameCommand : IGameCommand
	{
		public event Action<IGameCommand> OnComplete;
		public event Action<IGameCommand> OnCancel;

		public IDataProvider data { get; set; }

		private bool canceled;

		/// <summary>
		/// True once Cancel has run, until Reset or the next Execute.
		/// </summary>
		public bool isCanceled()
		{
			return canceled;
		}

		public virtual void Reset()
		{
			canceled = false;
		}

		public virtual void Cancel()
		{
			canceled = true;
			if (OnCancel != null)
			{
				OnCancel(this);
			}
		}

		public virtual void Execute()
		{
			canceled = false;
		}

		public virtual void Complete()
		{
			if (OnComplete != null)
			{
				OnComplete(this);
			}
		}

		public abstract IGameCommand Clone();
	}
}
