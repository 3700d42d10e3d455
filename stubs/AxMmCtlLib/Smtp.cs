// Stand-in for the ActiveXperts Mobile Messaging Toolkit's SMTP objects (AxMmCtlLib.Smtp,
// SmtpClass, EMailMessage, EMailMessageClass): the SMTP work is handed to System.Net.Mail.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;

namespace AxMmCtlLib
{
    public interface Smtp
    {
        int HostPort { get; set; }
        int LastError { get; }
        string LogFile { get; set; }
        void Clear();
        void SetSecure(int Port);
        void Connect(string Host, string User, string Password);
        void Send(ref object Message);
        void Disconnect();
        string GetErrorDescription(int ErrorCode);
    }

    public class SmtpClass : Smtp
    {
        private string Host;
        private bool Secure;
        private NetworkCredential Credentials;

        public int HostPort { get; set; } = 25;

        public int LastError { get; private set; }

        public string LogFile { get; set; } = "";

        public void Clear()
        {
            Disconnect();
            HostPort = 25;
            Secure = false;
            LastError = ErrorCodes.SUCCESS;
            LogFile = "";
        }

        public void SetSecure(int Port)
        {
            HostPort = Port;
            Secure = true;
        }

        public void Connect(string Host, string User, string Password)
        {
            try
            {
                using (new TcpClient(Host, HostPort))
                {
                }
                this.Host = Host;
                Credentials = string.IsNullOrEmpty(User) ? null : new NetworkCredential(User, Password);
                LastError = ErrorCodes.SUCCESS;
            }
            catch (Exception E)
            {
                LastError = ErrorCodes.CONNECT_FAILED;
                ErrorCodes.Log(LogFile, E.Message);
            }
            ErrorCodes.Log(LogFile, string.Format("Connect {0}:{1}: {2}", Host, HostPort, GetErrorDescription(LastError)));
        }

        public void Send(ref object Message)
        {
            EMailMessageClass Email = (EMailMessageClass)Message;
            if (Host == null)
            {
                LastError = ErrorCodes.NOT_CONNECTED;
            }
            else
            {
                try
                {
                    MailMessage Mail = new MailMessage();
                    Mail.From = new MailAddress(Email.FromAddress, Email.FromName);
                    AddAddresses(Mail.To, Email.ToAddress);
                    AddAddresses(Mail.CC, Email.CcAddress);
                    AddAddresses(Mail.Bcc, Email.BccAddress);
                    Mail.Subject = Email.Subject;
                    Mail.Body = Email.BodyPlainText;
                    if (Email.BodyHtml != "")
                    {
                        Mail.AlternateViews.Add(AlternateView.CreateAlternateViewFromString(Email.BodyHtml, null, "text/html"));
                    }
                    Mail.Priority = Email.Priority < 3 ? MailPriority.High : Email.Priority > 3 ? MailPriority.Low : MailPriority.Normal;
                    foreach (string Attachment in Email.Attachments)
                    {
                        Mail.Attachments.Add(new Attachment(Attachment));
                    }

                    SmtpClient Client = new SmtpClient(Host, HostPort);
                    Client.EnableSsl = Secure;
                    Client.Credentials = Credentials;
                    Client.Send(Mail);
                    LastError = ErrorCodes.SUCCESS;
                }
                catch (Exception E)
                {
                    LastError = ErrorCodes.SEND_FAILED;
                    ErrorCodes.Log(LogFile, E.Message);
                }
            }
            ErrorCodes.Log(LogFile, string.Format("Send to {0}: {1}", Email.ToAddress, GetErrorDescription(LastError)));
        }

        public void Disconnect()
        {
            Host = null;
            Credentials = null;
        }

        public string GetErrorDescription(int ErrorCode)
        {
            return ErrorCodes.Describe(ErrorCode);
        }

        private static void AddAddresses(MailAddressCollection Collection, string Addresses)
        {
            foreach (string Address in Addresses.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                Collection.Add(Address.Trim());
            }
        }
    }

    public interface EMailMessage
    {
        string FromName { get; set; }
        string FromAddress { get; set; }
        string ToAddress { get; }
        string CcAddress { get; }
        string BccAddress { get; }
        string Subject { get; set; }
        int Priority { get; set; }
        string BodyHtml { get; set; }
        string BodyPlainText { get; set; }
        void AddTo(string Address, string DisplayName);
        void AddCc(string Address, string DisplayName);
        void AddBcc(string Address, string DisplayName);
        void AddAttachment(string Path);
    }

    public class EMailMessageClass : EMailMessage
    {
        internal readonly List<string> Attachments = new List<string>();

        public string FromName { get; set; } = "";
        public string FromAddress { get; set; } = "";
        public string ToAddress { get; private set; } = "";
        public string CcAddress { get; private set; } = "";
        public string BccAddress { get; private set; } = "";
        public string Subject { get; set; } = "";
        public int Priority { get; set; } = 3;
        public string BodyHtml { get; set; } = "";
        public string BodyPlainText { get; set; } = "";

        // Several addresses may come in one call, joined by ';'
        public void AddTo(string Address, string DisplayName)
        {
            ToAddress = Join(ToAddress, Address);
        }

        public void AddCc(string Address, string DisplayName)
        {
            CcAddress = Join(CcAddress, Address);
        }

        public void AddBcc(string Address, string DisplayName)
        {
            BccAddress = Join(BccAddress, Address);
        }

        public void AddAttachment(string Path)
        {
            Attachments.Add(Path);
        }

        private static string Join(string Addresses, string Address)
        {
            return Addresses == "" ? Address : Addresses + ";" + Address;
        }
    }
}
