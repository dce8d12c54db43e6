/*
 * Builds a minimal Strange context that binds CashModel and the GetCurrenciesServerSignal as
 * singletons, and wires that signal to a command found by name at run time. The test then
 * dispatches a protobuf-encoded GetCurrencies reply, as if it came from the server, and checks the
 * amounts, the update event and HasEnough in the cash model. Launch resets the engine loop before
 * it creates the root ContextView and hands the context to it.
 */
using System;
using System.IO;
using System.Reflection;
using ElroRia.Hellraiser.Account.Commands;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.RockyCore.MessageHandling.VOs;
using ElroRia.RockyCore.Strange.Extensions.Context;
using strange.extensions.command.api;
using strange.extensions.context.impl;
using UnityEngine;
using Xunit;
using GetCurrencies = ElroRia.Hellraiser.Net.Generated.Account.GetCurrencies;
using NetCurrency = ElroRia.Hellraiser.Net.Generated.Account.Currency;

namespace ElroRia.Tests
{
	/// <summary>The player's account: replies of the server reaching the client's models through its commands.</summary>
	[Collection("Engine")]
	public class AccountTests
	{
		/// <summary>Binds a reply signal to its (internal) server command, as the game's network mapping does.</summary>
		class AccountContext : SignalMVCSContext
		{
			public AccountContext(MonoBehaviour pView) : base(pView) { }

			protected override void mapBindings()
			{
				injectionBinder.Bind<CashModel>().ToSingleton();
				injectionBinder.Bind<GetCurrenciesServerSignal>().ToSingleton();
				BindCommand(CommandBinder.Bind<GetCurrenciesServerSignal>(), "ElroRia.Hellraiser.Account.Commands.GetCurrenciesServerCommand");
			}

			private static void BindCommand(ICommandBinding pBinding, string pCommandName)
			{
				// The command is looked up in the assembly that holds CashModel; the true argument
				// makes GetType throw when the name is not found, so a wrong name fails at launch
				// instead of leaving the signal with no command.
				Type lCommand = typeof(CashModel).Assembly.GetType(pCommandName, true);
				// The command type is only known at run time, so the generic To is closed over it
				// by reflection; this has the same effect as writing To<ThatCommand>() on the
				// binding.
				typeof(ICommandBinding).GetMethod("To").MakeGenericMethod(lCommand).Invoke(pBinding, null);
			}
		}

		private static AccountContext Launch()
		{
			EngineLoop.Reset();
			ContextView lView = new GameObject("Root").AddComponent<ContextView>();
			AccountContext lContext = new AccountContext(lView);
			lView.context = lContext;
			return lContext;
		}

		private static ServerMessageVO Reply(object pResponse)
		{
			// The response goes through ProtoBuf's non-generic serializer, because its type is
			// only known as object here; the bytes become the payload of the ServerMessageVO that
			// the command decodes.
			MemoryStream lStream = new MemoryStream();
			ProtoBuf.Serializer.NonGeneric.Serialize(lStream, pResponse);
			return new ServerMessageVO(0, lStream.ToArray());
		}

		[Fact]
		public void CurrenciesReplySetsTheAmountsAndTooLittleIsNotEnough()
		{
			AccountContext lContext = Launch();
			CashModel lCash = lContext.injectionBinder.GetInstance<CashModel>();
			// -1 means no SC_CURR update has been announced; events for other currency ids leave
			// it unchanged.
			long lAnnounced = -1;
			lCash.OnCurrencyUpdated += pCurrency => { if (pCurrency.Id == (int)CurrencyType.SC_CURR) lAnnounced = pCurrency.Amount; };

			GetCurrencies.Response lResponse = new GetCurrencies.Response();
			lResponse.currencies.Add(new NetCurrency { id = (int)CurrencyType.SC_CURR, amount = 500 });
			lContext.injectionBinder.GetInstance<GetCurrenciesServerSignal>().Dispatch(Reply(lResponse));

			// The reply sets SC_CURR to 500, so HasEnough holds at exactly 500 and fails at 501,
			// which shows that an equal amount counts as enough; SC_HARD_1 is not in the reply, so
			// even 1 of it is not enough.
			Assert.Equal(500, lCash.GetAmount((int)CurrencyType.SC_CURR));
			Assert.Equal(500, lAnnounced);
			Assert.True(lCash.HasEnough(new Currency(CurrencyType.SC_CURR, 500)));
			Assert.False(lCash.HasEnough(new Currency(CurrencyType.SC_CURR, 501)));
			Assert.False(lCash.HasEnough((int)CurrencyType.SC_HARD_1, 1));
		}
	}
}
