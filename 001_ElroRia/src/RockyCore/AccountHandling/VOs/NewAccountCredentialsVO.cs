namespace ElroRia.RockyCore.AccountHandling.VOs
{
    /// <summary>
    /// Mail and password the player asked to switch the account to, kept until the server confirms.
    /// </summary>
    public class NewAccountCredentialsVO
    {
        public NewAccountCredentialsVO(string pNewEMail, string pNewPassword)
        {
            this.NewEMail = pNewEMail;
            this.NewPassword = pNewPassword;
        }

        public string NewEMail { get; private set; }

        public string NewPassword { get; private set; }
    }
}
