/*
 * Account record holding mail, password, display name, a numeric account hash and flags, all
 * settable only from inside the class. The full constructor marks the record valid. The
 * parameterless and hash-only constructors create an invalid record, and the parameterless one
 * generates a fresh hash. After construction, only UpdateName and the public IsValid setter change
 * state.
 */
namespace ElroRia.RockyCore.AccountHandling.VOs
{
    using System;

    using ElroRia.Hellraiser.Helpers.Extensions;
    using global::Core.Localization;

    using UnityEngine;

    [Serializable]
    public class AccountDataVO
    {
        public AccountDataVO(string mail, string password, string name, long accountHash, bool pIsDefaultAccount = false, bool hasUserSetMail = false, bool isFacebookAccount = false)
        {
            this.Mail = mail;
            this.Password = password;
            this.Name = name;
            this.AccountHash = accountHash;
            this.IsDefaultAccount = pIsDefaultAccount;
            this.HasUserSetMail = hasUserSetMail;
            this.IsFacebookAccount = isFacebookAccount;
            this.IsValid = true;
        }

        public AccountDataVO()
            : this(GenerateAccountHash())
        {
        }

        /// <summary>
        /// Mail, password and name stay null here, and both account flags stay false.
        /// </summary>
        public AccountDataVO(long accountHash)
        {
            this.AccountHash = accountHash;
            this.IsValid = false;
            this.HasUserSetMail = false;
        }

        public string Mail { get; private set; }

        public string Password { get; private set; }

        public bool IsDefaultAccount { get; private set; }

        public bool HasUserSetMail { get; private set; }

        public bool IsFacebookAccount { get; private set; }

        public long AccountHash { get; private set; }

        public Action<string> OnNameUpdated;

        private string name;

        public string Name
        {
            get
            {
                // For a default account the getter returns the localized guest name and ignores
                // the stored one.
                return this.IsDefaultAccount == true ? Localize.Text("basic_guest_player_name") : this.name;
            }

            private set
            {
                this.name = value;
            }
        }

        public bool IsValid { get; set; }

        public void UpdateName(string newName)
        {
            // The default flag is cleared before the name is set so the getter returns the new
            // name. Listeners receive newName after both changes.
            this.IsDefaultAccount = false;
            this.Name = newName;

            if (this.OnNameUpdated != null)
            {
                this.OnNameUpdated(newName);
            }
        }

        private static long GenerateAccountHash()
        {
            // Appends a random value from 0 to 999997 to the current Unix time in milliseconds;
            // the upper bound is exclusive. For example, 1234567890123 ms and 42 give
            // 123456789012342. The random part isn't zero-padded, so the digit count varies.
            int randomNumber = UnityEngine.Random.Range(0, 999998);

            string hashString = ((long)(DateTime.UtcNow.ToUnixUtcTimeSeconds() * 1000d)).ToString() + randomNumber;

            long result = long.Parse(hashString);

            return result;
        }

        public override string ToString()
        {
            return "[accountHash = " + this.AccountHash + ", mail = " + this.Mail + ", password = ***, IsDefaultAccount = " + this.IsDefaultAccount + ", HasUserSetMail = " + this.HasUserSetMail + "]";
        }
    }
}
