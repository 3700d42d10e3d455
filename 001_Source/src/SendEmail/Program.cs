using System;
using Freeware.Core;
using Freeware.Core.Constants;

namespace SendEmail
{
    static class Program
    {
        static int Main(string[] args)
        {
            string NotFoundErrors = "", AlreadyUsedErrors = "", GeneralErrors = "", MandatoryErrors = "", Warnings = "";
            ArgumentsParser.ParseEmailArguments(args, ref NotFoundErrors, ref AlreadyUsedErrors, ref GeneralErrors, ref MandatoryErrors, ref Warnings);

            string ParseErrors = NotFoundErrors + AlreadyUsedErrors + GeneralErrors + MandatoryErrors;
            if (ParseErrors != "")
            {
                Console.WriteLine(ParseErrors);
                Console.WriteLine(Email.strSendEmailHelper);
                return Errors.INVALID_PARAMETER;
            }
            Console.Write(Warnings);

            ArgumentsList Arguments = Email.AvailableArguments;
            string Body = (string)Arguments["Body"].Value;
            if ((bool)Arguments["Hex"].Value)
            {
                Body = HexCoder.Decode(Body);
            }

            MmToolkit_Email.Email Message = new MmToolkit_Email.Email((string)Arguments["FromName"].Value, (string)Arguments["FromAddress"].Value,
                (string)Arguments["ToAddress"].Value, (string)Arguments["BccAddress"].Value, (string)Arguments["CcAddress"].Value,
                (string)Arguments["Subject"].Value, MmToolkit_Email.Email.StringToPriority(Arguments["Priority"].Value.ToString()),
                Body, (string)Arguments["HTMLBody"].Value, (string)Arguments["Attachment"].Value);

            return MmToolkit_Email.SendEmail(Console.WriteLine, Message, (string)Arguments["Host"].Value, (string)Arguments["Username"].Value,
                (string)Arguments["Password"].Value, (int)Arguments["Port"].Value, (bool)Arguments["SecureConnection"].Value, (string)Arguments["Logfile"].Value);
        }
    }
}
