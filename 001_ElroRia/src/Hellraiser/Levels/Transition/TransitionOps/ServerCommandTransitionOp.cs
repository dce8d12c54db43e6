/*
 * A command that dispatches its MessageVO on SendProtoNetMessageSignal. MessageVO is not injected
 * and must be set before Execute runs.
 */
using strange.extensions.command.impl;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;

namespace ElroRia.Hellraiser.Levels.Transition.TransitionOps
{
	public class ServerCommandTransitionOp : Command
	{
		#region -------------------------------------------------- Injects

		[Inject]
		public SendProtoNetMessageSignal SendServerMessageSignal { get; set; }

		#endregion

		#region -------------------------------------------------- Members

		public ISendProtoNetMessageVO MessageVO { get; set; }

		#endregion

		#region ------------------------------------------- Abstract Methods

		public override void Execute()
		{
			SendServerMessageSignal.Dispatch(MessageVO);
		}

		#endregion
	}
}
