/*
 * Holds the SendSMS option table that ParseSendSmsArguments fills in, its help text and the send
 * timeout. Hex and Unicode default to false, so they are flags that take no value. ToAddress is
 * the only Mandatory option, and Body draws a warning when unset.
 */
namespace Freeware.Core.Constants
{
    public static class Sms
    {
        /// <summary>
        /// Passed as the timeout argument of Gsm.SendSms in MmToolkit_Sms.
        /// </summary>
        public const int nSmsMessageTimout = 5000;

        /// <summary>
        /// Short names overlap with Email's table but mean different options here; for example "h"
        /// is Hex and "p" is Pin.
        /// </summary>
        public static ArgumentsList AvailableArguments = new ArgumentsList(new Argument[]
            {
                new Argument("Device", "d", "The name of the COM Port or TAPI Device", Freeware.Core.Constants.RequireStates.Optional, ""),
                new Argument("Pin", "p", "The Pin code of the Sim card", Freeware.Core.Constants.RequireStates.Optional, ""),
                new Argument("Body", "b", "The message body", Freeware.Core.Constants.RequireStates.Relative, ""),
                new Argument("Hex", "h", "The message body", Freeware.Core.Constants.RequireStates.Optional, false),
                new Argument("Unicode", "u", "The message body", Freeware.Core.Constants.RequireStates.Optional, false),
                new Argument("ToAddress", "t", "The Address of the SMS Message recipient", Freeware.Core.Constants.RequireStates.Mandatory, ""),
                new Argument("Logfile", "l", "The Log file location", Freeware.Core.Constants.RequireStates.Optional, "")
            });

        /// <summary>
        /// Shows the "/X:value" form, which CheckArguments splits into switch and value before
        /// parsing.
        /// </summary>
        public const string strSendSmsHelper = @"Sends out an SMS Message to a specified recipient

SendSMS [/D:""Device Name""] [/P:""Pincode""] [/B:""SMS Plain Message Body""]
 [/H:""SMS Hex Message Body""] [/T:""Recipient Address""] [/L:""Log File""] [/U]

[/D:""Device Name""]		The name of the COM Port or TAPI Device
[/P:""Pincode""]			The Pin code of the Sim card located in the GSM					Device
[/B:""SMS Plain Message Body""]	The Plain text formatted Message Body
[/H:""SMS Hex Message Body""]	The Hex Encoded formatted Message Body
[/T:""Recipient address""]	The Address of the SMS Message recipient
[/L:""Log File""]			The Log file location
[/U]				Send Sms message as Unicode

/D is only required when there are not TAPI devices installed
/T is always required
/P, /B, /H, /U and /L are optional parameters";
    }
}
