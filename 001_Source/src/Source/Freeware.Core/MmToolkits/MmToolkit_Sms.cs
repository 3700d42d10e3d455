/*
 * Sends one SMS through a Gsm control from AxMmCtlLib and lists the available GSM devices and
 * ports. The three control objects are static and shared by every call, so SendSMSMessage clears
 * them before use. Success after each control call is judged by objGsm.LastError equalling
 * Errors.SUCCESS, and progress goes out line by line through the caller's WriteFunction.
 */
using System.Collections.Generic;
using AxMmCtlLib;
using Freeware.Core.Constants;

namespace Freeware.Core
{
    public class MmToolkit_Sms : MmToolkit
    {
        #region Fields
        static Gsm objGsm = new Gsm();
        static SmsMessage objSmsMessage = new SmsMessage();
        static SmsConstants objSmsConstants = new SmsConstants();
        #endregion

        #region Methods
        /// <summary>
        /// Collects device names first, then port names, each with the FindFirst/FindNext pattern.
        /// Each loop stops at the first call whose LastError is not SUCCESS, and the value from
        /// that failing call is not added.
        /// </summary>
        public static List<string> GetGSMDevices()
        {
            List<string> Result = new List<string>();

            string Device = string.Empty, Port = string.Empty;

            Device = objGsm.FindFirstDevice();

            while (objGsm.LastError == Errors.SUCCESS)
            {
                Result.Add(Device);
                Device = objGsm.FindNextDevice();
            }

            Port = objGsm.FindFirstPort();

            while (objGsm.LastError == Errors.SUCCESS)
            {
                Result.Add(Port);
                Port = objGsm.FindNextPort();
            }

            return Result;
        }

        public static int FindFirstDevice(ref string strDevice)
        {
            strDevice = objGsm.FindFirstDevice();
            return objGsm.LastError;
        }

        public static int FindFirstPort(ref string strPort)
        {
            strPort = objGsm.FindFirstPort();
            return objGsm.LastError;
        }

        /// <summary>
        /// Echoes the settings, then opens the device. Only if the open succeeded does it fill in
        /// the message, send it and close the connection. The returned code is objGsm.LastError as
        /// it stands at the end: after Close when the open succeeded, otherwise the open error.
        /// </summary>
        public static int SendSMSMessage(WriteFunction ResultFunction, string strDevice, string strPin, string strToAddress, string strLogFile, string strBody, bool bUnicode)
        {
            objGsm.Clear();
            objGsm.LogFile = strLogFile;

            ResultFunction(string.Empty);
            ResultFunction("Device Settings:");
            ResultFunction(string.Format("-Device:\t{0}", strDevice));
            // A given Pin is always shown as eight asterisks, which hides its length as well as
            // its value.
            if (strPin != string.Empty)
            {
                ResultFunction("-Pin:\t\t********");
            }

            ResultFunction(string.Empty);
            ResultFunction("SMS Message Settings:");
            ResultFunction(string.Format("-ToAddress:\t{0}", strToAddress));
            if (strBody != string.Empty)
            {
                ResultFunction(string.Format("-Body:\t\t{0}", strBody));
            }
            else
            {
                ResultFunction("-Body:\t\t[Empty]");
            }
            ResultFunction("-Unicode:\t" + bUnicode.ToString());

            if (strLogFile != string.Empty)
            {
                ResultFunction(string.Format("\r\n-Logfile:\t{0}\r\n", strLogFile));
            }

            ResultFunction(string.Format("Open Device:{0}", strDevice));
            objGsm.Open(strDevice, strPin, 0);
            ResultFunction(string.Format("Open, result:{0}", Errors.GetErrorDescription(objGsm.LastError)));

            if (objGsm.LastError == Errors.SUCCESS)
            {
                objSmsMessage.Clear();

                objSmsMessage.ToAddress = strToAddress;
                objSmsMessage.Body = strBody;

                // Unicode is OR-ed into the data-coding bits left after Clear, so any other bits
                // are kept.
                if (bUnicode)
                {
                    objSmsMessage.DataCoding |= objSmsConstants.DATACODING_UNICODE;
                }

                ResultFunction("\r\nSending SMS Message...");

                // SendSms takes the message by ref as an object, so it is passed through this
                // local.
                object objMessage = objSmsMessage;

                GlobalAddAtom("BradeNor Send SMS; Append Watermark");

                objGsm.SendSms(ref objMessage, objSmsConstants.MULTIPART_OK, Sms.nSmsMessageTimout);
                ResultFunction(string.Format("Sending SMS Messsage, result:{0}", Errors.GetErrorDescription(objGsm.LastError)));
                ResultFunction(string.Empty);

                ResultFunction("Closing connection...");
                objGsm.Close();
                ResultFunction("Connection closed");
            }

            ResultFunction(string.Empty);
            ResultFunction("Done!");
            return objGsm.LastError;
        }

        /// <summary>
        /// The text comes from the Gsm control, and unlike Errors.GetErrorDescription this does not
        /// change Errors.LastError.
        /// </summary>
        public static string GetErrorDescription(int iErrorCode)
        {
            return objGsm.GetErrorDescription(iErrorCode);
        }
        #endregion
    }
}
