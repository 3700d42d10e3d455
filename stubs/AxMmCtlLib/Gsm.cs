// Stand-in for the ActiveXperts Mobile Messaging Toolkit's GSM objects (AxMmCtlLib.Gsm,
// SmsMessage, SmsConstants). The GSM modem is a device: there is no serial I/O here, a sent
// message is recorded as a line of the log file.
using System.IO.Ports;

namespace AxMmCtlLib
{
    public class Gsm
    {
        private string[] Ports = new string[0];
        private int PortIndex;
        private string Device = "";

        public int LastError { get; private set; }

        public string LogFile { get; set; } = "";

        // No TAPI devices on this machine
        public string FindFirstDevice()
        {
            LastError = ErrorCodes.NO_TAPI_DEVICE;
            return "";
        }

        public string FindNextDevice()
        {
            return FindFirstDevice();
        }

        public string FindFirstPort()
        {
            Ports = SerialPort.GetPortNames();
            PortIndex = 0;
            return FindNextPort();
        }

        public string FindNextPort()
        {
            if (PortIndex < Ports.Length)
            {
                LastError = ErrorCodes.SUCCESS;
                return Ports[PortIndex++];
            }
            LastError = ErrorCodes.NO_MORE_PORTS;
            return "";
        }

        public void Open(string DeviceName, string Pin, int Speed)
        {
            Device = DeviceName ?? "";
            LastError = Device == "" ? ErrorCodes.NO_DEVICE_NAME : ErrorCodes.SUCCESS;
        }

        public void SendSms(ref object Message, int Multipart, int Timeout)
        {
            SmsMessage Sms = (SmsMessage)Message;
            if (Device == "")
            {
                LastError = ErrorCodes.DEVICE_NOT_OPEN;
            }
            else if (string.IsNullOrEmpty(Sms.ToAddress))
            {
                LastError = ErrorCodes.NO_RECIPIENT;
            }
            else
            {
                LastError = ErrorCodes.SUCCESS;
                ErrorCodes.Log(LogFile, string.Format("SMS sent via {0} to {1}, data coding {2}: {3}", Device, Sms.ToAddress, Sms.DataCoding, Sms.Body));
            }
        }

        public void Close()
        {
            Device = "";
        }

        public void Clear()
        {
            LastError = ErrorCodes.SUCCESS;
            LogFile = "";
        }

        public string GetErrorDescription(int ErrorCode)
        {
            return ErrorCodes.Describe(ErrorCode);
        }
    }

    public class SmsMessage
    {
        public string ToAddress { get; set; } = "";

        public string Body { get; set; } = "";

        public int DataCoding { get; set; }

        public void Clear()
        {
            ToAddress = "";
            Body = "";
            DataCoding = 0;
        }
    }

    public class SmsConstants
    {
        public int DATACODING_UNICODE { get { return 8; } }

        public int MULTIPART_OK { get { return 1; } }
    }
}
