/*
 * Applies the server's answer to a password change and builds the change request. On OK, Execute
 * copies the stored account data into a new AccountDataVO that differs only in the password, which
 * is taken from the Response. It dispatches that VO to SaveAccountDataSignal first and then
 * signals success. Any other code is passed to the error signal as an int.
 */
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Net.Generated.Account.ChangePassword;
using ElroRia.Hellraiser.Net.Generated.Account;
using ElroRia.Hellraiser.Net.VOs;

using ElroRia.RockyCore.AccountHandling.Commands;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.AccountHandling.VOs;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using ElroRia.RockyCore.MessageHandling.Signals;

namespace ElroRia.Hellraiser.Account.Commands
{
	public class ChangePasswordServerSignal : ServerClientSignal{}

	class ChangePasswordServerCommand : ProtoNetCommand<Response>
	{
		#region Injects
		[Inject]
		public SaveAccountDataSignal SaveAccountDataSignal { get; set; }

        [Inject]
        public AccountCallbacks AccountCallbacks { get; set; }

		[Inject]
		public AccountDataModel AccountDataModel { get; set; }
		#endregion
		
		public override void Execute()
		{
			switch(Msg.error)
			{
				case Net.Generated.ErrorCodes.OK:
					AccountDataVO accountDataVo = AccountDataModel.AccountDataVo;

					// The constructor keeps mail, name, account hash, the default-account flag and
					// the user-set-mail flag from the current VO, so only the password changes.
					AccountDataVO newVo = new AccountDataVO(accountDataVo.Mail, Msg.newPassword, accountDataVo.Name, accountDataVo.AccountHash, accountDataVo.IsDefaultAccount, accountDataVo.HasUserSetMail);
					SaveAccountDataSignal.Dispatch(newVo);
					AccountCallbacks.OnPasswordChangeSuccessSignal.Dispatch ();
					break;
				default:
					AccountCallbacks.OnPasswordChangeErrorSignal.Dispatch ((int)Msg.error);
					break;
			}
		}
		
		#region Message Helper
		/// <summary>
		/// The parameters map as email to mail, oldPassword to currentPassword, and password to
		/// newPassword.
		/// </summary>
		public static ISendProtoNetMessageVO CreateRequest(string email, string oldPassword, string password)
		{
			var request = new Request
			{
				currentPassword = oldPassword,
				newPassword = password,
                mail = email
			};
			return new SendProtoNetMessageVO(Net.Generated.Commands.ChangePassword, request);
		}
		#endregion
	}
}
