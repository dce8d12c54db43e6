/*
 * Answers alliance settings updates offline. It rejects any name or description that contains
 * "badword" and accepts everything else with error OK.
 */
using ElroRia.Hellraiser.Net.Generated.Alliance.UpdateAllianceSettings;
using ElroRia.Hellraiser.Net.Generated;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
	class FakeUpdateAllianceSettingsServerCommandServerSignal : RockyCore.MessageHandling.Signals.ServerClientSignal {};

	class FakeUpdateAllianceSettingsServerCommandServerCommand : ElroRia.Hellraiser.OfflineMode.FakeServerResponses.Commands.AFakeServerResponseCommand<Request, Response>
	{
		public FakeUpdateAllianceSettingsServerCommandServerCommand()
		{
		}

		protected override Response CreateFakeResponse()
		{
			
			// Contains is a case-sensitive ordinal substring test, so "mybadwords" is rejected
			// while "BadWord" passes.
			bool isFormErrors = RequestData.name.Contains("badword") || RequestData.description.Contains("badword");
			if (isFormErrors)
			{
				// The per-field details mark only the offending fields. For example, name "badword
				// club" with description "fine" gives name USAGE_OF_BADWORDS and description OK.
				// Access type, language and infamy are always OK.
				return new Response() {
				error = Net.Generated.ErrorCodes.INVALID_ALLIANCE_INFO,
				details = new AllianceUpdateInfoErrorDetails() {
					accessType = ErrorCodes.OK, 
					description = RequestData.description.Contains("badword") ? ErrorCodes.USAGE_OF_BADWORDS : ErrorCodes.OK, 
					name = RequestData.name.Contains("badword") ? ErrorCodes.USAGE_OF_BADWORDS : ErrorCodes.OK, 
					language = ErrorCodes.OK,
					requiredInfamy = ErrorCodes.OK
				}
			};
			}
			
			return new Response() {
				error = Net.Generated.ErrorCodes.OK
			};
		}

		protected override Net.Generated.Commands OutCommandId
		{
			get { return Net.Generated.Commands.UpdateAllianceSettings; }
		}
	}
}
