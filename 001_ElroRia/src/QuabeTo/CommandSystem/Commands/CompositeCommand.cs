using System.Collections.Generic;
using QuabeTo.CommandSystem.Attributes;

namespace QuabeTo.CommandSystem.Commands
{
	/// <summary>
	/// A command made of other commands. Execute runs the queue one after the other, each with this
	/// command's data, and completes when the last one completes. Cancel cancels the queued commands.
	/// </summary>
	public abstract class CompositeCommand : GameCommand
	{
		[NodeConnection]
		public List<IGameCommand> commandQueue = new List<IGameCommand>();

		private int currentIndex;

		public override void Execute()
		{
			base.Execute();
			currentIndex = -1;
			ExecuteNext();
		}

		private void ExecuteNext()
		{
			currentIndex++;
			if (currentIndex >= commandQueue.Count)
			{
				Complete();
				return;
			}
			IGameCommand command = commandQueue[currentIndex];
			command.data = data;
			command.OnComplete += OnSubcommandComplete;
			command.Execute();
		}

		private void OnSubcommandComplete(IGameCommand pCommand)
		{
			pCommand.OnComplete -= OnSubcommandComplete;
			ExecuteNext();
		}

		public override void Cancel()
		{
			for (int i = 0; i < commandQueue.Count; i++)
			{
				commandQueue[i].OnComplete -= OnSubcommandComplete;
				commandQueue[i].Cancel();
			}
			base.Cancel();
		}

		public override void Reset()
		{
			for (int i = 0; i < commandQueue.Count; i++)
			{
				commandQueue[i].Reset();
			}
			base.Reset();
		}
	}
}
