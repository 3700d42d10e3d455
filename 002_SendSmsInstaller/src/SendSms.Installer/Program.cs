using System;
using System.Linq;
using SendSms.Installer.Properties;
using System.IO;
using System.Windows.Forms;

namespace SendSms.Installer
{
    static class Program
    {
        static void Main(string[] args)
        {

            // Putting ProductVersion in the folder name keeps each version's extracted files
            // apart.
            string appTemp = Path.Combine(Path.GetTempPath(), "SendSms" + Application.ProductVersion);

            string AxMmCtlFile = Path.Combine(appTemp, "AxMmCtl.dll");
            string Interop_AxMmCtlLibFile = Path.Combine(appTemp, "Interop.AxMmCtlLib.dll");
            string Native_Freeware_CoreFile = Path.Combine(appTemp, "Native.Freeware.Core.manifest");
            string SendSmsFile = Path.Combine(appTemp, "SendSms.exe");
            string Freeware_CoreFile = Path.Combine(appTemp, "Freeware.Core.dll");
            string SendSms_exeFile = Path.Combine(appTemp, "SendSms.exe.manifest");

            if ((!MatchesResource(AxMmCtlFile, Resources.AxMmCtl)) ||
                (!MatchesResource(Interop_AxMmCtlLibFile, Resources.Interop_AxMmCtlLib)) ||
                (!MatchesResource(Native_Freeware_CoreFile, Resources.Native_Freeware_Core)) ||
                 (!MatchesResource(SendSmsFile, Resources.SendSms)) ||
                 (!MatchesResource(Freeware_CoreFile, Resources.Freeware_Core)) ||
                  (!MatchesResource(SendSms_exeFile, Resources.SendSms_exe)) || Application.ProductVersion == "0.0.0.0")
            {
                if (Directory.Exists(appTemp))
                {
                    try
                    {
                        Directory.Delete(appTemp, true);
                    }
                    catch
                    {
                        // A failed delete is reported as another instance running, and the process
                        // exits with code -1.
                        MessageBox.Show("another instance of SendSms.exe is running, please close it", "SendSMS.exe", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        Environment.Exit(-1);
                    }
                }


                Directory.CreateDirectory(appTemp);

                SaveFile(AxMmCtlFile, Resources.AxMmCtl);
                SaveFile(Interop_AxMmCtlLibFile, Resources.Interop_AxMmCtlLib);
                SaveFile(Native_Freeware_CoreFile, Resources.Native_Freeware_Core);
                SaveFile(SendSmsFile, Resources.SendSms);
                SaveFile(Freeware_CoreFile, Resources.Freeware_Core);
                SaveFile(SendSms_exeFile, Resources.SendSms_exe);
            }

            string CommandLine = "";

            // Arguments are forwarded only when the command line contains a '/'. Otherwise the
            // child starts with no arguments.
            if (Environment.CommandLine != "" && Environment.CommandLine.Contains("/"))
            {
                CommandLine = Environment.CommandLine;
                string[] words = CommandLine.Split(' ');
                // A first token that opens a quote but does not end with one is a quoted path
                // containing spaces. For "C:\My Apps\x.exe" /q, the tokens "C:\My and Apps\x.exe"
                // are joined, leaving /q once that path and the following space are removed.
                if (words[0].Contains("\"")  && words[0][words[0].Length-1]!='"')
                {
                    string ProgramPath = words[0];


                    for (int u = 1; u < words.Length; u++)
                    {
                        ProgramPath += " " + words[u];
                        if (words[u].Contains("\""))
                            break;
                    }

                    // Replace removes every occurrence of the path plus a space, not only the
                    // leading one.
                    CommandLine = Environment.CommandLine.Replace(ProgramPath + " ", "");
                }
                else
                    CommandLine = Environment.CommandLine.Replace(words[0] + " ", "");
                
            }

            var P = new System.Diagnostics.Process();
            P.StartInfo.FileName = SendSmsFile;
            P.StartInfo.Arguments = CommandLine;
            
            // Redirecting standard output requires UseShellExecute to be false.
            P.StartInfo.UseShellExecute = false;
            P.StartInfo.RedirectStandardOutput = true;
            P.Start();

            String output = null;
            while (!P.HasExited)
            {
                // ReadLine returns null only at end of stream, so this inner loop usually drains
                // all output before the outer check runs again.
                while ((output = P.StandardOutput.ReadLine()) != null)
                {
                    Console.WriteLine(output);
                }
            }
            P.WaitForExit();

        }

        /// <summary>
        /// Returns false for a missing file, different contents, or any exception while reading.
        /// </summary>
        private static bool MatchesResource(string strFilePath, byte[] byteFile)
        {
            try
            {
                return File.Exists(strFilePath) && File.ReadAllBytes(strFilePath).SequenceEqual(byteFile);
            }
            catch
            {
                return false;
            }
        }

        private static void SaveFile(string strFilePath, byte[] byteFile)
        {

            try
            {
                // FileMode.Create overwrites an existing file. Write errors are swallowed, so a
                // failed extraction is not reported here.
                FileStream fileStream = new FileStream(strFilePath, FileMode.Create);
                fileStream.Write(byteFile, 0, byteFile.Length);
                fileStream.Close();
            }
            catch
            {
            }
        }
    }
}
