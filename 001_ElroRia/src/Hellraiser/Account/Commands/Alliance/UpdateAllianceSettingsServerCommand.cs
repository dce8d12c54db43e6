/*
 * Applies the server's answer to an alliance settings update and builds the update request. On OK,
 * Execute rebuilds the alliance's basic data from the request that was sent and keeps the counts
 * and tag already in AllianceModel. It then stores the result and fires the success callback. Any
 * other code fires the failure callback with per-field details.
 */
using ElroRia.Hellraiser.Net.Generated.AllianceCommon;

using Request = ElroRia.Hellraiser.Net.Generated.Alliance.UpdateAllianceSettings.Request;
using Response = ElroRia.Hellraiser.Net.Generated.Alliance.UpdateAllianceSettings.Response;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.Hellraiser.Net.Generated.Alliance.UpdateAllianceSettings;
using UUID = ElroRia.Hellraiser.Net.VOs.UUID;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.RockyCore.ProtobufNet.VOs;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
	public class UpdateAllianceSettingsServerSignal : RockyCore.MessageHandling.Signals.ServerClientSignal{}

	class UpdateAllianceSettingsServerCommand : ProtoNetCommand<Response>
	{
		#region Injects
        [Inject]
        public Callbacks.AccountCallbacks AccountCallbacks { get; set; }

		[Inject]
		public RockyCore.AccountHandling.Models.AccountDataModel AccountDataModel { get; set; }
		#endregion

		public override void Execute()
		{
			switch (Msg.error)
			{
				case ErrorCodes.OK:
					// The response carries no settings, so the accepted values are read back from
					// the inherited Request member, cast to the settings request type.
					UUID allianceId = new UUID((Request as Request).allianceId);
					// MemberCount, MemberLimit and Tag are not part of the request. They are
					// copied from the current model so they keep their present values.
					Account.VOs.AllianceBasicDataVO newData = new Account.VOs.AllianceBasicDataVO() {
						AccessType = (Request as Request).accessType,
						DataBaseID = allianceId,
						Name = (Request as Request).name,
						Description = (Request as Request).description,
						Language = (Request as Request).language,
						MinInfamy = (Request as Request).requiredInfamy,
						MemberCount = AccountDataModel.AllianceModel.MemberCount,
						MemberLimit = AccountDataModel.AllianceModel.MemberLimit,
						Tag = AccountDataModel.AllianceModel.Tag,
					};
					AccountDataModel.AllianceModel.UpdateBasicData(newData);
					AccountCallbacks.OnUpdateAllianceSettingsSuccessCallback.Dispatch();
					break;

				// These named codes fall through into default and get the same handling as any
				// unknown code.
				case ErrorCodes.INVALID_ALLIANCE_TYPE:
				case ErrorCodes.NAME_EMPTY:
				case ErrorCodes.TEXT_TOO_LONG:
				case ErrorCodes.INVALID_ALLIANCE_INFO:
				default:
					var details = Msg.details;
					// Listeners always receive a details object. When the server sent none, an
					// empty one is passed instead.
					if (details == null) {
						details = new AllianceUpdateInfoErrorDetails();
					}
					AccountCallbacks.OnUpdateAllianceSettingsFailureCallback.Dispatch(Msg.error, details);
					break;
			}
		}

		/// <summary>
		/// The alliance id is converted to its server form with ToServer. The other arguments are
		/// copied into the request as given.
		/// </summary>
		public static ISendProtoNetMessageVO CreateRequest(UUID pAllianceId, AllianceAccessType pAccessType, string pName, string pDescription, string pLanguage, int pRequiredInfamy)
		{
			Request req = new Request() {
				allianceId = pAllianceId.ToServer(),
				accessType = pAccessType,
				name = pName,
				description = pDescription,
				language = pLanguage,
				requiredInfamy = pRequiredInfamy
			};

			return new Net.VOs.SendProtoNetMessageVO(Net.Generated.Commands.UpdateAllianceSettings, req);
		}
	}
}
