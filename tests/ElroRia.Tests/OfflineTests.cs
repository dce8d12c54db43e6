/*
 * Builds a small Strange context that holds only the bindings a fake end-combat reply needs, then
 * drives its ISocketService by hand. One request is sent before Connect and again after it,
 * together with a ping. The test checks which of them are held back as unsent, which are answered,
 * and that nothing arrives before the service's next frame update.
 */
using System.Collections.Generic;
using System.IO;
using Core.Net;
using ElroRia.Hellraiser.Core.Controllers;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.Hellraiser.OfflineMode.FakeServerResponses;
using ElroRia.Hellraiser.OfflineMode.Services;
using ElroRia.RockyCore.MessageHandling.Models;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.Strange.Extensions.Context;
using strange.extensions.context.impl;
using UnityEngine;
using Xunit;
using EndCombat = ElroRia.Hellraiser.Net.Generated.Combat.EndCombat;
using NetCommands = ElroRia.Hellraiser.Net.Generated.Commands;

namespace ElroRia.Tests
{
	/// <summary>The offline connection with a fake reply wired the way OfflineGameConfigureCommand wires them.</summary>
	[Collection("Engine")]
	public class OfflineTests
	{
		/// <summary>
		/// The context is built on a MonoBehaviour view, and its mapBindings runs the bindings
		/// listed below against that context's injection and command binders.
		/// </summary>
		class OfflineConnectionContext : SignalMVCSContext
		{
			public OfflineConnectionContext(MonoBehaviour view) : base(view) { }

			protected override void mapBindings()
			{
				injectionBinder.Bind<ISocketService>().ToValue(new FakeServerConnectionService());
				injectionBinder.Bind<ServerCommandModel>().ToSingleton().ToName("responses");
				injectionBinder.Bind<ServerResponseSignal>().ToSingleton();
				injectionBinder.Bind<TimeCallbacks>().ToSingleton();
				injectionBinder.Bind<SendPingMessageSignal>().ToSingleton();
				injectionBinder.Bind<FakeSendCombatResultSignal>().ToSingleton();
				commandBinder.Bind<FakeSendCombatResultSignal>().To<FakeSendCombatResultCommand>();
				// Registers FakeSendCombatResultSignal on the 'responses' ServerCommandModel under
				// the EndCombat command id. The command binder has just tied that signal to
				// FakeSendCombatResultCommand. The two GetInstance calls come after the bindings
				// they read.
				injectionBinder.GetInstance<ServerCommandModel>("responses").RegisterSignal(injectionBinder.GetInstance<FakeSendCombatResultSignal>(), (int)NetCommands.EndCombat);
			}
		}

		[Fact]
		public void SentCombatResultIsAnsweredByItsFakeReplyOnceConnectedOnTheNextFrame()
		{
			EngineLoop.Reset();
			ContextView lView = new GameObject("OfflineInit").AddComponent<ContextView>();
			OfflineConnectionContext lContext = new OfflineConnectionContext(lView);
			lView.context = lContext;
			ISocketService lService = lContext.injectionBinder.GetInstance<ISocketService>();
			List<BinaryServerCommand> lReceived = new List<BinaryServerCommand>();
			List<BinaryServerCommand> lUnsent = new List<BinaryServerCommand>();
			lService.OnMessageReceivedHandler += lReceived.Add;
			lService.OnUnsentMessagesHandler += lUnsent.AddRange;
			BinaryServerCommand lRequest = new SendProtoNetMessageVO(NetCommands.EndCombat, new EndCombat.Request { stars = 3 }).CreateBinaryCommand();

			// Sent before Connect, the request is handed back through OnUnsentMessagesHandler, as
			// exactly one unsent command, and nothing is received.
			lService.Send(lRequest);
			Assert.Single(lUnsent);
			Assert.Empty(lReceived);

			// After Connect the same EndCombat request and a Ping with an empty payload are both
			// sent, yet the received list stays empty until OnFrameUpdate runs.
			lService.Connect("ws", "localhost", 0);
			lService.Send(lRequest);
			lService.Send(new BinaryServerCommand((int)NetCommands.Ping, new byte[0]));
			Assert.Empty(lReceived);
			lService.OnFrameUpdate(0f);

			// One frame gives exactly one reply for the two sends. It carries the EndCombat
			// command id, and its payload deserializes through protobuf to a response whose error
			// is OK.
			BinaryServerCommand lReply = Assert.Single(lReceived);
			Assert.Equal((int)NetCommands.EndCombat, lReply.CommandID);
			EndCombat.Response lResponse = ProtoBuf.Serializer.Deserialize<EndCombat.Response>(new MemoryStream(lReply.Payload));
			Assert.Equal(ElroRia.Hellraiser.Net.Generated.ErrorCodes.OK, lResponse.error);
			// The context's GameObject is destroyed at once, so it doesn't stay in the scene after
			// the test.
			Object.DestroyImmediate(lView.gameObject);
		}
	}
}
