/*
 * Checks that a hero formation request survives the client's wire path: it is wrapped into a
 * binary command with its command id, the payload is deserialized again, and each field that was
 * set comes back.
 */
using Core.Net;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.CombatCommon;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.RockyCore.ProtobufNet.Utils;
using Xunit;
using SetHeroFormation = ElroRia.Hellraiser.Net.Generated.HeroManagement.SetHeroFormation;

namespace ElroRia.Tests
{
	public class ContractTests
	{
		[Fact]
		public void FormationRequestWithNestedHeroIdsIsWrittenAndReadBackByTheClient()
		{
			SetHeroFormation.Request lRequest = new SetHeroFormation.Request
			{
				formationIndex = 2,
				formationType = FormationType.balancedFront,
				heroId1 = new HeroId { id = 7 },
				heroId3 = new HeroId { id = 9 }
			};

			BinaryServerCommand lCommand = new SendProtoNetMessageVO(Commands.SetHeroFormation, lRequest).CreateBinaryCommand();
			SetHeroFormation.Request lRead = ProtoHelper.DeserializeProtoObject<SetHeroFormation.Request>(lCommand.Payload);

			Assert.Equal((int)Commands.SetHeroFormation, lCommand.CommandID);
			Assert.Equal(2, lRead.formationIndex);
			Assert.Equal(FormationType.balancedFront, lRead.formationType);
			Assert.Equal(7, lRead.heroId1.id);
			// heroId2 was never set, so the nested message is read back as null.
			Assert.Null(lRead.heroId2);
			Assert.Equal(9, lRead.heroId3.id);
		}
	}
}
