using System;
using Freeware.Core;
using Freeware.Core.Constants;

namespace SendSms
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine(Sms.strSendSmsHelper);
                return Errors.SUCCESS;
            }

            string NotFoundErrors = "", AlreadyUsedErrors = "", GeneralErrors = "", MandatoryErrors = "", Warnings = "";
            ArgumentsParser.ParseSendSmsArguments(args, ref NotFoundErrors, ref AlreadyUsedErrors, ref GeneralErrors, ref MandatoryErrors, ref Warnings);

            string ParseErrors = NotFoundErrors + AlreadyUsedErrors + GeneralErrors + MandatoryErrors;
            if (ParseErrors != "")
            {
                Console.WriteLine(ParseErrors);
                Console.WriteLine(Sms.strSendSmsHelper);
                return MandatoryErrors != "" ? Errors.NO_TO_ADDRESS : Errors.INVALID_PARAMETER;
            }
            Console.Write(Warnings);

            string Body = (string)Sms.AvailableArguments["Body"].Value;
            if ((bool)Sms.AvailableArguments["Hex"].Value)
            {
                Body = HexCoder.Decode(Body);
            }

            // /D is only required when there are not TAPI devices installed
            string Device = (string)Sms.AvailableArguments["Device"].Value;
            if (Device == "" && MmToolkit_Sms.FindFirstDevice(ref Device) != Errors.SUCCESS && MmToolkit_Sms.FindFirstPort(ref Device) != Errors.SUCCESS)
            {
                Console.WriteLine(Errors.GetErrorDescription(Errors.NO_DEVICE_NAME));
                return Errors.NO_DEVICE_NAME;
            }

            return MmToolkit_Sms.SendSMSMessage(Console.WriteLine, Device, (string)Sms.AvailableArguments["Pin"].Value,
                (string)Sms.AvailableArguments["ToAddress"].Value, (string)Sms.AvailableArguments["Logfile"].Value,
                Body, (bool)Sms.AvailableArguments["Unicode"].Value);
        }
    }
}
