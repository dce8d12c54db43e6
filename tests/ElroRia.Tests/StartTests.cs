using ElroRia.RockyCore.AccountHandling.Models;
using Xunit;

namespace ElroRia.Tests
{
	/// <summary>The program's start, from the Init scene's root objects, against the server stand-in.</summary>
	[Collection("Engine")]
	public class StartTests
	{
		[Fact]
		public void OnlineStartRegistersAndReceivesTheData()
		{
			GameStart.Online();
			Assert.False(string.IsNullOrEmpty(GameStart.Get<AccountDataModel>().PlayerId.ToString()));
		}
	}
}
