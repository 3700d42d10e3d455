using System.Linq;
using Freeware.Core;
using Freeware.Core.Constants;
using Microsoft.Win32;
using Xunit;

namespace Freeware.Core.Tests
{
    // Sms.AvailableArguments and Email.AvailableArguments are static and keep the values set:
    // each list is parsed once in this process, and each test checks all that its one call reports.
    public class LibraryTests
    {
        [Fact]
        public void ParseSendSmsArguments_SetsValuesAndReportsUnknownRepeatedAndEmptyParameters()
        {
            string NotFound = "", AlreadyUsed = "", General = "", Mandatory = "", Warnings = "";
            ArgumentsParser.ParseSendSmsArguments(new[] { "/D:COM1", "/T:+31612345678", "/B:Hello there", "/U", "/U", "/X:1", "/P" },
                ref NotFound, ref AlreadyUsed, ref General, ref Mandatory, ref Warnings);

            Assert.Equal("COM1", Sms.AvailableArguments["Device"].Value);
            Assert.Equal("+31612345678", Sms.AvailableArguments["ToAddress"].Value);
            Assert.Equal("Hello there", Sms.AvailableArguments["Body"].Value);
            Assert.Equal(true, Sms.AvailableArguments["Unicode"].Value);
            Assert.Equal(false, Sms.AvailableArguments["Hex"].Value);
            Assert.Equal("\r\nParameter not Found: \r\n- X\r\n", NotFound);
            Assert.Equal("\r\nParameter already used: \r\n- /U\r\n", AlreadyUsed);
            Assert.Equal("\r\nIncorrect input:\r\n- /P \"\"", General);
            Assert.Equal("", Mandatory);
            Assert.Equal("", Warnings);
            Assert.True(Sms.AvailableArguments.Contains("Device"));
            Assert.False(Sms.AvailableArguments.Contains("X"));
            Assert.Equal(7, Sms.AvailableArguments.Cast<Argument>().Count());
        }

        [Fact]
        public void ParseEmailArguments_SplitsCredentialsFromAndHostAndReportsMissingMandatoryAndEmptyRelative()
        {
            string NotFound = "", AlreadyUsed = "", General = "", Mandatory = "", Warnings = "";
            ArgumentsParser.ParseEmailArguments(new[] { "-c", "user:secret", "-f", "Me:me@example.com", "-h", "smtp.example.com:2525", "-to", "a@example.com" },
                ref NotFound, ref AlreadyUsed, ref General, ref Mandatory, ref Warnings);

            Assert.Equal("user", Email.AvailableArguments["Username"].Value);
            Assert.Equal("secret", Email.AvailableArguments["Password"].Value);
            Assert.Equal("Me", Email.AvailableArguments["FromName"].Value);
            Assert.Equal("me@example.com", Email.AvailableArguments["FromAddress"].Value);
            Assert.Equal("smtp.example.com", Email.AvailableArguments["Host"].Value);
            Assert.Equal(2525, Email.AvailableArguments["Port"].Value);
            Assert.Equal("a@example.com", Email.AvailableArguments["ToAddress"].Value);
            Assert.Equal("", NotFound + AlreadyUsed + General);
            Assert.Equal("\r\nMissing mandatory property:\r\n- Subject\r\n", Mandatory);
            Assert.Equal("\r\nWarning:\r\n- Body is empty\r\n", Warnings);
        }

        [Fact]
        public void HexCoder_EncodesAndDecodesCharacterCodes()
        {
            Assert.Equal("48 69 20 e9", HexCoder.Encode("Hi \u00e9"));
            Assert.Equal("Hi \u00e9", HexCoder.Decode("48 69 20 e9"));
        }

        [Fact]
        public void CreateUniqueNumber_GivesANewNumberEachCall()
        {
            Assert.NotEqual(Global.CreateUniqueNumber(), Global.CreateUniqueNumber());
        }

        [Fact]
        public void Errors_DescribesOwnCodesNumbersThemAndFallsBackToTheToolkit()
        {
            Assert.Equal("No To Address was specified.\r\n", Errors.GetErrorDescription(Errors.NO_TO_ADDRESS));

            int Count = 0;
            Assert.Equal("0):Success", Errors.GetErrorDescription(Errors.SUCCESS, ref Count));
            Assert.Equal("1):Body is empty\r\n", Errors.GetErrorDescription(Errors.NO_BODY, ref Count));

            Assert.Equal("Could not connect to the SMTP server", Errors.GetErrorDescription(6));
            Assert.Equal(6, Errors.LastError);
        }

        [Fact]
        public void GetSubKeys_ReadsSavedSendEmailAccounts()
        {
            using (RegistryKey Key = Registry.CurrentUser.CreateSubKey(@"Software\BradeNor\SendEmail\7"))
            {
                Key.SetValue("Password", "secret");
                Key.SetValue("Account", "user");
                Key.SetValue("FromName", "Me");
                Key.SetValue("FromAddress", "me@example.com");
                Key.SetValue("Port", "587");
                Key.SetValue("Secure", "True");
                Key.SetValue("Host", "smtp.example.com");
            }
            try
            {
                RegistryObject Account = RegistryMethods.GetSubKeys(@"Software\BradeNor\SendEmail\").Single(A => A.UniqueID == 7);

                Assert.Equal("smtp.example.com", Account.Host);
                Assert.Equal(587, Account.Port);
                Assert.True(Account.Secure);
                Assert.Equal("user", Account.Account);
                Assert.Equal("secret", Account.Password);
                Assert.Equal("Me", Account.FromName);
                Assert.Equal("me@example.com", Account.FromAddress);
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\BradeNor\SendEmail\7");
            }
        }
    }
}
