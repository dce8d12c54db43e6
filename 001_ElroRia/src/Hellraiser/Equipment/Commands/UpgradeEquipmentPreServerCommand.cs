/*
 * Declares the upgrade signal and its payload. The command unpacks the payload and sends the
 * request built by UpgradeEquipmentServerCommand.CreateRequest.
 */
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Equipment.Commands;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;

namespace ElroRia.Hellraiser.Equipment.Commands
{
	public class UpgradeEquipmentPreServerSignal : Signal<UpgradeEquipmentVO> { }

  /// <summary>
  /// Pairs the item id with the HC1 compensation amount the client expects the server to apply.
  /// </summary>
  public class UpgradeEquipmentVO
  {
    public int ItemID;
    public Currency ExpectedHc1Compensation;

    public UpgradeEquipmentVO(int itemID, Currency expectedHc1Compensation)
    {
      this.ItemID = itemID;
      this.ExpectedHc1Compensation = expectedHc1Compensation;
    }
  }

  public class UpgradeEquipmentPreServerCommand : Command
	{
    [Inject]
    public UpgradeEquipmentVO UpgradeEquipmentVO { get; set;}

		[Inject]
		public SendProtoNetMessageSignal SendProtoNetMessageSignal { get; set; }

		public override void Execute()
		{
      // Sent without a connection check, unlike RequestEnergyPreServerCommand. A null payload
      // throws here.
      SendProtoNetMessageSignal.Dispatch(UpgradeEquipmentServerCommand.CreateRequest(this.UpgradeEquipmentVO.ItemID, this.UpgradeEquipmentVO.ExpectedHc1Compensation));
		}
	}
}
