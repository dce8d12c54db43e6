using System;

namespace Core.Payment
{
	/// <summary>
	/// The game server's command ids for the payment messages, and the parser for the package list.
	/// </summary>
	public class NetworkSettings
	{
		/// <summary>Open transaction list.</summary>
		public int OTL { get; private set; }
		/// <summary>Finish transaction.</summary>
		public int FTA { get; private set; }
		/// <summary>Verify payment receipt.</summary>
		public int VPP { get; private set; }
		/// <summary>Payment package list.</summary>
		public int PPL { get; private set; }

		private Type _pplParserType;

		public void SetOTL(int commandId) { OTL = commandId; }
		public void SetFTA(int commandId) { FTA = commandId; }
		public void SetVPP(int commandId) { VPP = commandId; }
		public void SetPPL(int commandId) { PPL = commandId; }

		public void SetPPLParserType<T>() where T : IPaymentPackageListParser, new()
		{
			_pplParserType = typeof(T);
		}

		public IPaymentPackageListParser CreatePPLParser()
		{
			return (IPaymentPackageListParser)Activator.CreateInstance(_pplParserType);
		}
	}
}
