/*
 * Maps numeric result codes to message text. It handles the SMS codes defined here and passes any
 * other code to MmToolkit_Email.GetErrorDescription, and every lookup records its code in
 * LastError.
 */
namespace Freeware.Core.Constants
{
    public static class Errors
    {
        #region SMS Constants

        public const int SUCCESS = 0;
        public const int NO_DEVICE_NAME = 100001; //No Devicename was specified, And no TAPI devices are installed
        public const int NO_TO_ADDRESS = 100002; //No To Address was specified 
        public const int INVALID_PARAMETER = 100003; //"Invalid parameter detected: \"{0}\"
        public const int PARAMETER_NO_VALUE = 10004; //"Parameter: \"{0}\" has no value
        public const int NO_BODY = 10005; //Body is empty

        #endregion

        public static int LastError;

        /// <summary>
        /// Numbers the non-success messages. With nCurrErr at 0 and code 100002, the counter
        /// becomes 1 and the result is "1):No To Address was specified." followed by a line break;
        /// Success keeps the current number.
        /// </summary>
        public static string GetErrorDescription(int iErrorCode, ref int nCurrErr)
        {
            if (iErrorCode != SUCCESS)
            {
                nCurrErr++;
            }
            return string.Format("{0}):{1}", nCurrErr, GetErrorDescription(iErrorCode));
        }

        public static string GetErrorDescription(int iErrorCode)
        {
            LastError = iErrorCode;

            switch (iErrorCode)
            {
                case SUCCESS:
                    return "Success";

                case NO_DEVICE_NAME:
                    return "No Devicename was specified, And no TAPI devices are installed\r\n";

                case NO_TO_ADDRESS:
                    return "No To Address was specified.\r\n";

                case INVALID_PARAMETER:
                    // The {0} is left in the returned text; neither overload fills it in.
                    return "Invalid parameter detected: \"{0}\"\r\n";

                case PARAMETER_NO_VALUE:
                    return "Parameter: \"{0}\" given, but no value specified\r\n";

                case NO_BODY:
                    return "Body is empty\r\n";
                default:
                    return MmToolkit_Email.GetErrorDescription(iErrorCode);
            }
        }
    }
}
