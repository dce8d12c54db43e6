/*
 * Runs the collection map visitor's server reply through a small Strange context, so the client's
 * own command handles it as it would a real network message. The context binds the collection map
 * model, its callbacks and the player profile model as singletons, and maps the visitor signal to
 * its command. Launch builds a fresh context for each test, so no model state carries over between
 * tests. Reply serializes a protobuf response and dispatches it on that signal. The tests then
 * check which map changed, which callback fired and the visitor's profile.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.CollectionMap.Commands;
using ElroRia.Hellraiser.CollectionMap.Models;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.CollectionMapCommon;
using ElroRia.RockyCore.MessageHandling.VOs;
using ElroRia.RockyCore.Strange.Extensions.Context;
using strange.extensions.command.api;
using strange.extensions.context.impl;
using UnityEngine;
using Xunit;
using VisitorResponse = ElroRia.Hellraiser.Net.Generated.CollectionMap.CollectionMapVisitor.Response;

namespace ElroRia.Tests
{
	/// <summary>
	/// What a player owns: the collection map's server replies, run as the context maps them
	/// (server signal to its command, with the models as singletons).
	/// </summary>
	[Collection("Engine")]
	public class OwnershipTests
	{
		class CollectionMapContext : SignalMVCSContext
		{
			public CollectionMapContext(MonoBehaviour view) : base(view) { }

			protected override void mapBindings()
			{
				injectionBinder.Bind<CollectionMapModel>().ToSingleton();
				injectionBinder.Bind<CollectionMapCallbacks>().ToSingleton();
				injectionBinder.Bind<PlayerProfileModel>().ToSingleton();
				// The server commands are internal to the client, as GameConfigureCommand maps them.
				Type lCommand = typeof(CollectionMapModel).Assembly.GetType("ElroRia.Hellraiser.CollectionMap.Commands.GetVisitorCollectionMapServerCommand");
				ICommandBinding lBinding = CommandBinder.Bind<GetVisitorCollectionMapServerSignal>();
				// The parameterless generic To is closed over the command type found above and
				// invoked by reflection, which gives the same binding as To<TCommand>().
				typeof(ICommandBinding).GetMethod("To", Type.EmptyTypes).MakeGenericMethod(lCommand).Invoke(lBinding, null);
			}
		}

		private static CollectionMapContext Launch()
		{
			// The engine loop is reset before the view and context are built, so each test starts
			// from a clean loop.
			EngineLoop.Reset();
			ContextView lView = new GameObject("Root").AddComponent<ContextView>();
			CollectionMapContext lContext = new CollectionMapContext(lView);
			lView.context = lContext;
			return lContext;
		}

		private static void Reply(CollectionMapContext pContext, VisitorResponse pResponse)
		{
			MemoryStream lStream = new MemoryStream();
			ProtoBuf.Serializer.Serialize(lStream, pResponse);
			byte[] lPayload = lStream.ToArray();
			// The payload is wrapped with the visitor command id, as a server message would be.
			pContext.injectionBinder.GetInstance<GetVisitorCollectionMapServerSignal>().Dispatch(new ServerMessageVO((int)Commands.CollectionMapVisitor, lPayload));
		}

		[Fact]
		public void VisitedPlayersMapReplacesTheVisitorMapAndLeavesTheOwnMapAlone()
		{
			CollectionMapContext lContext = Launch();
			CollectionMapModel lModel = lContext.injectionBinder.GetInstance<CollectionMapModel>();
			// One own entry is set first, so the test can show that the visitor reply leaves the
			// own map untouched.
			lModel.UpdateMyCollectionEntry("knight", CollectionMapEntryState.OWNED, true);
			bool lShown = false;
			lContext.injectionBinder.GetInstance<CollectionMapCallbacks>().GetCollectionMapVisitorSuccess.AddListener(() => lShown = true);
			VisitorResponse lResponse = new VisitorResponse { error = ErrorCodes.OK, entries = new CollectionMapEntries(), playerProfile = new PlayerProfile { name = "Imp keeper" } };
			lResponse.entries.entries.Add(new CollectionMapEntry { collectorsId = "imp", state = CollectionMapEntryState.OWNED_AND_COMPLETED });

			Reply(lContext, lResponse);

			Assert.True(lShown);
			// Only "imp" remains, so the reply replaced the visitor map rather than merging into
			// it.
			Assert.Equal(new[] { "imp" }, lModel.VisitorCollectionVO.Collection.Keys);
			Assert.Equal(CollectionMapEntryState.OWNED_AND_COMPLETED, lModel.VisitorCollectionVO.Collection["imp"].State);
			Assert.Equal(new[] { "knight" }, lModel.MyCollectionVO.Collection.Keys);
			Assert.Equal("Imp keeper", lContext.injectionBinder.GetInstance<PlayerProfileModel>().VisitorPlayerProfile.PlayerName);
		}

		[Fact]
		public void RefusedVisitReportsTheErrorAndKeepsTheVisitorMap()
		{
			CollectionMapContext lContext = Launch();
			CollectionMapModel lModel = lContext.injectionBinder.GetInstance<CollectionMapModel>();
			List<ErrorCodes> lErrors = new List<ErrorCodes>();
			lContext.injectionBinder.GetInstance<CollectionMapCallbacks>().GetCollectionMapVisitorFail.AddListener(lErrors.Add);
			// The visitor map is filled beforehand so the test can check that an error reply keeps
			// it.
			lModel.SetVisitorCollection(new List<CollectionMapEntry> { new CollectionMapEntry { collectorsId = "imp" } });

			Reply(lContext, new VisitorResponse { error = ErrorCodes.GENERAL_ERROR });

			// One error reaches the fail callback, and the success path does not run.
			Assert.Single(lErrors);
			Assert.Equal(new[] { "imp" }, lModel.VisitorCollectionVO.Collection.Keys);
		}
	}
}
