/*
 * Holds the SendEmail help text, the option table that ParseEmailArguments fills in, and the saved
 * settings read from the current user's registry. Both lists are static fields built during type
 * initialisation, so the registry is read even when only the options are used. Every parse in the
 * process shares this one set of Argument objects.
 */
using System.Collections.Generic;
using Freeware.Core.Constants;
using System.IO;
using Freeware.Core;

namespace Freeware.Core.Constants
{
    public static class Email
    {
        /// <summary>
        /// This is a verbatim string, so each doubled quote prints as one. The option letters
        /// listed match the short names in AvailableArguments.
        /// </summary>
        public const string strSendEmailHelper = @"Usage: SendEmail.exe [-h ""hostname.nl:25""] [-f ""me:me@domain.com""]
                     [-to ""email@domain.com;otheremail.domain.com""] 
                     [-su ""subject""] [-b ""body""]

Options: 
    -h   hostname		 Hostname to be connected with
    -p   port			 Port of the host to be connected with
    -s				 Set the connection secure
    -u   username		 Username for the host
    -pw  password		 Password for the host
    -c   username:password	 Username and password for the host
    -fa  email			 Email address of the sender
    -fn  name			 Name of the sender
    -f   name:email		 Name and address of the sender
    -to  email(s)		 Address(es) for the receiver(s)
    -cc  email(s)		 Address(es) for the CC receiver(s)
    -bcc email(s)		 Address(es) for the BCC reveiver(s)
    -su  subject		 Subject of the email
    -b   body			 Body of the email
    -hb  htmlbody		 HTML body of the email
    -he				 Body in hex format
    -pr  priority		 Priority of the email
    -a   path			 Attachments for the email
    -l   path			 Logfile location";
        
        /// <summary>
        /// The type of each default decides how it is parsed: false marks a flag with no value,
        /// while the strings, the int Port, the null Credentials and From, and the Priority enum
        /// all need a following value. Host, FromAddress, ToAddress and Subject must be set during
        /// a parse, and an unset Body only draws a warning.
        /// </summary>
        public static ArgumentsList AvailableArguments = new ArgumentsList(new Argument[]
            {
                new Argument("Host", "h", "Hostname to be connected with", Freeware.Core.Constants.RequireStates.Mandatory, ""),
                new Argument("Port", "p", "Port of the host to be connected with", Freeware.Core.Constants.RequireStates.Optional, 25),
                new Argument("SecureConnection", "s", "Set the connection secure", Freeware.Core.Constants.RequireStates.Optional, false),

                new Argument("Username", "u", "Username for the host", Freeware.Core.Constants.RequireStates.Optional, ""),
                new Argument("Password", "pw", "Password for the host", Freeware.Core.Constants.RequireStates.Optional, ""),
                new Argument("Credentials", "c", "Credentials for the host", Freeware.Core.Constants.RequireStates.Optional, null),

                new Argument("FromName", "fn", "Name of the sender", Freeware.Core.Constants.RequireStates.Optional, ""),
                new Argument("FromAddress", "fa", "Email address of the sender", Freeware.Core.Constants.RequireStates.Mandatory, ""),
                new Argument("From", "f", "Name and address of the sender", Freeware.Core.Constants.RequireStates.Optional, null),

                new Argument("ToAddress", "to", "Address(es) for the receiver(s)", Freeware.Core.Constants.RequireStates.Mandatory, ""),
                new Argument("CcAddress", "cc", "Address(es) for the CC receiver(s)", Freeware.Core.Constants.RequireStates.Optional, ""),
                new Argument("BccAddress", "bcc", "Address(es) for the BCC reveiver(s)", Freeware.Core.Constants.RequireStates.Optional, ""),

                new Argument("Subject", "su", "Subject of the email", Freeware.Core.Constants.RequireStates.Mandatory, ""),
                new Argument("Body", "b", "Body of the email", Freeware.Core.Constants.RequireStates.Relative, ""),
                new Argument("HTMLBody", "hb", "HTML body of the email", Freeware.Core.Constants.RequireStates.Optional, ""),
                new Argument("Hex", "he", "Body is in hex format", Freeware.Core.Constants.RequireStates.Optional, false),

                new Argument("Priority", "pr", "Priority of the email", Freeware.Core.Constants.RequireStates.Optional, Freeware.Core.MmToolkit_Email.Priority.Medium),

                new Argument("Attachment", "a", "Attachments for the email", Freeware.Core.Constants.RequireStates.Optional, ""),
                new Argument("Logfile", "l", "Logfile location", Freeware.Core.Constants.RequireStates.Optional, Path.GetTempPath() + @"SendEmail.log"),
            });

        /// <summary>
        /// Each subkey under this path becomes one RegistryObject, and a missing key gives an empty
        /// list.
        /// </summary>
        public static List<RegistryObject> SavedSettings = RegistryMethods.GetSubKeys(@"Software\BradeNor\SendEmail\");
    }
}
