using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using Freeware.Core.Constants;
using netDumbster.smtp;
using Xunit;

namespace Freeware.Core.Tests
{
    internal static class Program
    {
        // Runs one of the programs beside the tests as its users do (the argument lists are static: one parse a process),
        // in a new folder that is its working and temp folder
        public static int Run(string Exe, string Arguments, out string Output, out string Folder)
        {
            Folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Folder);
            ProcessStartInfo Start = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Exe), Arguments);
            Start.UseShellExecute = false;
            Start.RedirectStandardOutput = true;
            Start.WorkingDirectory = Folder;
            Start.EnvironmentVariables["TMPDIR"] = Folder;
            using (Process P = Process.Start(Start))
            {
                Output = P.StandardOutput.ReadToEnd();
                P.WaitForExit();
                return P.ExitCode;
            }
        }
    }

    public class SendSmsTests
    {
        [Fact]
        public void SendsAndLogsTheMessage()
        {
            int Result = Program.Run("SendSms.exe", "/D:COM1 /T:+31612345678 /B:\"Hello there\" /L:sms.log", out string Output, out string Folder);

            Assert.Equal(0, Result);
            Assert.Contains("Open, result:Success", Output);
            Assert.Contains("Sending SMS Messsage, result:Success", Output);
            Assert.Contains("Done!", Output);
            Assert.Contains("to +31612345678, data coding 0: Hello there", File.ReadAllText(Path.Combine(Folder, "sms.log")));
        }

        [Fact]
        public void DecodesAHexBodyAndSendsItAsUnicode()
        {
            int Result = Program.Run("SendSms.exe", "/H /U /D:COM1 /T:+31612345678 /B:\"48 e9 6c 6c 6f\" /L:sms.log", out string Output, out string Folder);

            Assert.Equal(0, Result);
            Assert.Contains("data coding 8: H\u00e9llo", File.ReadAllText(Path.Combine(Folder, "sms.log")));
        }

        [Fact]
        public void AnUnknownParameterPrintsItWithTheHelp()
        {
            int Result = Program.Run("SendSms.exe", "/D:COM1 /T:+31612345678 /X:1", out string Output, out _);

            Assert.Equal(Errors.INVALID_PARAMETER & 0xFF, Result);
            Assert.Contains("Parameter not Found: \r\n- X", Output);
            Assert.Contains(Sms.strSendSmsHelper, Output);
        }

        [Fact]
        public void AMissingRecipientPrintsItWithTheHelp()
        {
            int Result = Program.Run("SendSms.exe", "/D:COM1 /B:Hello", out string Output, out _);

            Assert.Equal(Errors.NO_TO_ADDRESS & 0xFF, Result);
            Assert.Contains("Missing mandatory property:\r\n- ToAddress", Output);
            Assert.Contains(Sms.strSendSmsHelper, Output);
        }
    }

    public class InstallerTests
    {
        [Fact]
        public void UnpacksSendSmsAndRunsIt()
        {
            Program.Run("SendSms.Installer.exe", "/D:COM1 /T:+31612345678 /B:\"Hello there\"", out string Output, out string Temp);

            Assert.Contains("Sending SMS Messsage, result:Success", Output);
            string Folder = Directory.GetDirectories(Temp, "SendSms*").Single();
            ResourceManager Resources = new ResourceManager("SendSms.Installer.Properties.Resources",
                Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SendSms.Installer.exe")));
            foreach (string[] File in new[]
            {
                new[] { "AxMmCtl", "AxMmCtl.dll" }, new[] { "Interop_AxMmCtlLib", "Interop.AxMmCtlLib.dll" },
                new[] { "Native_Freeware_Core", "Native.Freeware.Core.manifest" }, new[] { "SendSms", "SendSms.exe" },
                new[] { "Freeware_Core", "Freeware.Core.dll" }, new[] { "SendSms_exe", "SendSms.exe.manifest" },
            })
            {
                Assert.Equal((byte[])Resources.GetObject(File[0]), System.IO.File.ReadAllBytes(Path.Combine(Folder, File[1])));
            }
        }
    }

    public class SendEmailTests
    {
        [Fact]
        public void SendsTheMessageToTheServer()
        {
            using (SimpleSmtpServer Server = SimpleSmtpServer.Start(2526))
            {
                int Result = Program.Run("SendEmail.exe", "-h localhost:2526 -u user -pw secret -f \"Me:me@example.com\" -to \"a@example.com;b@example.com\" -cc c@example.com"
                    + " -su Hello -b \"Body text\" -pr High", out string Output, out _);

                Assert.Equal(0, Result);
                Assert.Contains("Opening connection: localhost" + Environment.NewLine + "Result: Success", Output);
                Assert.Contains("Connection closed", Output);
                SmtpMessage Message = Server.ReceivedEmail.Single();
                Assert.Equal("\"Me\" <me@example.com>", Message.Headers["From"]);
                Assert.Equal(new[] { "a@example.com", "b@example.com" }, Message.ToAddresses.Select(A => A.Address));
                Assert.Equal("c@example.com", Message.CcAddresses.Single().Address);
                Assert.Equal("Hello", Message.Subject);
                Assert.Equal("Body text", Message.MessageParts[0].BodyData.Trim());
                Assert.Equal("1", Message.XPriority);
            }
        }

        [Fact]
        public void DecodesAHexBody()
        {
            using (SimpleSmtpServer Server = SimpleSmtpServer.Start(2527))
            {
                int Result = Program.Run("SendEmail.exe", "-h localhost:2527 -f Me:me@example.com -to a@example.com -su Hex -he -b \"48 65 6c 6c 6f\"", out string Output, out _);

                Assert.Equal(0, Result);
                Assert.Equal("Hello", Server.ReceivedEmail.Single().MessageParts[0].BodyData.Trim());
            }
        }

        [Fact]
        public void NoServerGivesTheToolkitsError()
        {
            int Result = Program.Run("SendEmail.exe", "-h localhost:2599 -f Me:me@example.com -to a@example.com -su Hello -b Body", out string Output, out _);

            Assert.NotEqual(0, Result);
            Assert.Contains("Result: Could not connect to the SMTP server", Output);
        }

        [Fact]
        public void AMissingSubjectPrintsItWithTheHelp()
        {
            int Result = Program.Run("SendEmail.exe", "-h localhost -f Me:me@example.com -to a@example.com -b Body", out string Output, out _);

            Assert.NotEqual(0, Result);
            Assert.Contains("Missing mandatory property:\r\n- Subject", Output);
            Assert.Contains(Email.strSendEmailHelper, Output);
        }
    }
}
