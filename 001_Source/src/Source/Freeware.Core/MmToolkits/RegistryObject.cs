/*
 * Holds one saved sender configuration as strings and converts the id, port and secure flag on
 * each read.
 */
using System;

namespace Freeware.Core
{
    public class RegistryObject
    {
        private string uniqueID, port = "0", secure = "";
        /// <summary>
        /// Parsed on every read, so a subkey name that is not an integer throws FormatException
        /// here.
        /// </summary>
        public int UniqueID
        {
            get
            {
                return Convert.ToInt32(uniqueID);
            }
        }

        public int Port
        {
            get
            {
                return Convert.ToInt32(port);
            }
            set
            {
                port = value.ToString();
            }
        }

        /// <summary>
        /// Convert.ToBoolean accepts "True" or "False" in any case. Any other text, including the
        /// default "", reads as false instead of throwing, and the setter's bool.ToString() reads
        /// back the same value.
        /// </summary>
        public bool Secure
        {
            get
            {
                try
                {
                    return Convert.ToBoolean(secure);
                }
                catch
                {
                    return false;
                }
            }
            set
            {
                secure = value.ToString();
            }
        }

        public string
            Host = "",
            FromAddress = "",
            FromName = "",
            Account = "",
            Password = "";


        /// <summary>
        /// The id comes first and Host last, unlike the field order, and the Port and Secure
        /// strings are stored without parsing.
        /// </summary>
        public RegistryObject(string UniqueID, string Password, string Account, string FromName, string FromAddress, string Port, string Secure, string Host)
        {
            this.uniqueID = UniqueID;
            this.Password = Password;
            this.Account = Account;
            this.FromName = FromName;
            this.FromAddress = FromAddress;
            this.port = Port;
            this.secure = Secure;
            this.Host = Host;
        }
    }
}
