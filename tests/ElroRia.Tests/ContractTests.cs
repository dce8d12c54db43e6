using System.IO;
using ProtoBuf;
using Xunit;
using PingRequest = ElroRia.Hellraiser.Net.Generated.Ping.Request;

namespace ElroRia.Tests
{
	public class ContractTests
	{
		[Fact]
		public void PingRequestRoundTripsOnTheWire()
		{
			using (MemoryStream lStream = new MemoryStream())
			{
				Serializer.Serialize(lStream, new PingRequest { ping = 42 });
				lStream.Position = 0;
				Assert.Equal(42, Serializer.Deserialize<PingRequest>(lStream).ping);
			}
		}
	}
}
