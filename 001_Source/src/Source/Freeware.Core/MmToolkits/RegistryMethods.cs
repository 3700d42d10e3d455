/*
 * Reads saved sender settings from the current user's registry hive.
 */
using System.Collections.Generic;
using Microsoft.Win32;

namespace Freeware.Core
{
    public static class RegistryMethods
    {
        /// <summary>
        /// Opens Path under HKEY_CURRENT_USER and builds one RegistryObject per subkey, using the
        /// subkey name as its id. Each subkey must hold all seven named values, because GetValue
        /// returns null for a missing name and calling ToString on it throws. A missing key gives
        /// an empty list.
        /// </summary>
        public static List<RegistryObject> GetSubKeys(string Path)
        {
            List<RegistryObject> Result = new List<RegistryObject>();

            RegistryKey Read = Registry.CurrentUser.OpenSubKey(Path);

            if (Read != null)
            {
                foreach (string Setting in Read.GetSubKeyNames())
                {
                    RegistryKey Data = Registry.CurrentUser.OpenSubKey(Path + @"\" + Setting);
                    RegistryObject Value = new RegistryObject(Setting, Data.GetValue("Password").ToString(),
                        Data.GetValue("Account").ToString(),
                        Data.GetValue("FromName").ToString(),
                        Data.GetValue("FromAddress").ToString(),
                        Data.GetValue("Port").ToString(),
                        Data.GetValue("Secure").ToString(),
                        Data.GetValue("Host").ToString());
                    Result.Add(Value);
                }
            }
            return Result;
        }
    }
}
