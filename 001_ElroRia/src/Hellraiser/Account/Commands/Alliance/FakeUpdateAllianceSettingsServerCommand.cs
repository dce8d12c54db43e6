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
			
			// Contains is case-sensitive. A null name or description would throw here.
			bool isFormErrors = RequestData.name.Contains("badword") || RequestData.description.Contains("badword");
			if (isFormErrors)
			{
				// Only name and description can be flagged. The other fields always report
				// No_Error.
				return new Response() {
				error = Net.Generated.ErrorCodes.Updating_Alliance_Access_Name_Description_Language_Required_Infamy_Failure,
				details = new AllianceUpdateInfoErrorDetails() {
					accessType = ErrorCodes.No_Error, 
					description = RequestData.description.Contains("badword") ? ErrorCodes.Badword : ErrorCodes.No_Error, 
					name = RequestData.name.Contains("badword") ? ErrorCodes.Badword : ErrorCodes.No_Error, 
					language = ErrorCodes.No_Error,
					requiredInfamy = ErrorCodes.No_Error
				}
			};
			}
			
			// A success reply carries no details.
			return new Response() {
				error = Net.Generated.ErrorCodes.No_Error
			};
		}

		protected override Net.Generated.Commands OutCommandId
		{
			get { return Net.Generated.Commands.UpdateAllianceSettings; }
		}
	}
}
