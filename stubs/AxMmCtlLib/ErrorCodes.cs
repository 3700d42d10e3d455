// Stand-in for the ActiveXperts Mobile Messaging Toolkit (AxMmCtlLib): the error codes
// of this stand-in (its own numbers) and the log file that Gsm and Smtp write.
using System;
using System.IO;

namespace AxMmCtlLib
{
    internal static class ErrorCodes
    {
        public const int SUCCESS = 0;
        public const int NO_TAPI_DEVICE = 1;
        public const int NO_MORE_PORTS = 2;
        public const int NO_DEVICE_NAME = 3;
        public const int DEVICE_NOT_OPEN = 4;
        public const int NO_RECIPIENT = 5;
        public const int CONNECT_FAILED = 6;
        public const int NOT_CONNECTED = 7;
        public const int SEND_FAILED = 8;

        private static readonly string[] Descriptions =
        {
            "Success",
            "No TAPI device found",
            "No more COM ports found",
            "No device name given",
            "No device is open",
            "No recipient address given",
            "Could not connect to the SMTP server",
            "Not connected to an SMTP server",
            "The e-mail message could not be sent",
        };

        public static string Describe(int Code)
        {
            return Code >= 0 && Code < Descriptions.Length ? Descriptions[Code] : "Unknown error " + Code;
        }

        public static void Log(string LogFile, string Line)
        {
            if (!string.IsNullOrEmpty(LogFile))
            {
                File.AppendAllText(LogFile, DateTime.Now.ToString("s") + " " + Line + Environment.NewLine);
            }
        }
    }
}
