/*
 * Reads, writes and deletes registry values and keys under the local machine hive, its 32-bit
 * view, or the current user's hive. Reads and writes can poll up to eleven times, pausing 50 ms
 * between tries, until a value appears or a written value reads back equal. Current-user writes
 * and deletes are repeated into each hive under HKEY_USERS whose SID appears in the logon session
 * data. GetAllUserSIDs builds that SID list once and caches it in a static field. The delete and
 * list methods swallow every exception, while reads and writes pass them on to the caller.
 */
using System;
using System.Threading;
namespace LicenceUtility
{
    /// <summary>
    /// This is a registry class.
    /// </summary>
    internal class CRegistry
    {
        /// <summary>
        /// Selectors for the HKEY argument of ReadRegistry and WriteRegistry; any value other than
        /// 0 or 1 falls through to the current-user branch.
        /// </summary>
        const int REG_HKEY_LOCAL_MACHINE_64 = 0;
        const int REG_HKEY_LOCAL_MACHINE_32 = 1;
        const int REG_HKEY_CURRENT_USER = 2;
        /// <summary>
        /// Cache of distinct logged-on user SIDs filled by GetAllUserSIDs; once it is non-null it
        /// is never refreshed, so sessions that start later are not seen in this process.
        /// </summary>
        static string[] UserSIDs;


        // ********************Registry section
        public static string ReadRegistry(string strKey, string strName, object oDefault, int HKEY, bool doRetries)
        {
            string strReadVal = "";
            Microsoft.Win32.RegistryKey keyName;
            Microsoft.Win32.RegistryKey temp;
            // The loop condition decrements from 10, so with doRetries set there are at most
            // eleven reads and ten 50 ms sleeps; the first pass does not sleep.
            int cRetries = 10;

            try
            {
                do
                {
                    if (cRetries < 10) Thread.Sleep(50);
                    if (HKEY == REG_HKEY_LOCAL_MACHINE_64)
                        keyName = Microsoft.Win32.Registry.LocalMachine;
                    else if (HKEY == REG_HKEY_LOCAL_MACHINE_32)
                        keyName = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry32);
                    else
                        keyName = Microsoft.Win32.Registry.CurrentUser;
                    temp = keyName.OpenSubKey(strKey);
                    if (temp != null)
                    {
                        object obj = temp.GetValue(strName);
                        if (obj != null)
                        {
                            // Registry data that is not a string is turned into text here, so a
                            // DWORD of 5 comes back as "5". An existing value holding an empty
                            // string looks the same as a missing one.
                            strReadVal = obj.ToString();
                        }
                        temp.Close();
                    }
                    keyName.Close();
                } while ((doRetries && strReadVal == "") && cRetries-- > 0);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // An empty result, whether from a missing key, a missing value or stored empty text,
            // becomes the default's text; oDefault must not be null or this line throws.
            if (strReadVal == "") strReadVal = oDefault.ToString();

            return strReadVal;
        }//ReadRegistry
        //
        public static void DeleteValue(string strKey, string strName)
        {
            try
            {
                Microsoft.Win32.RegistryKey keyName = Microsoft.Win32.Registry.LocalMachine;
                Microsoft.Win32.RegistryKey sk1 = keyName.OpenSubKey(strKey, true);

                // The false argument makes a missing value a no-op. A missing key leaves sk1 null,
                // and the resulting exception is swallowed below, so the call does nothing.
                sk1.DeleteValue(strName, false);
                sk1.Close();
                keyName.Close();

            }
            catch { }
        }//DeleteValue
        //
        public static void DeleteKey_LocalMachine(string strKey)
        {
            try
            {
                Microsoft.Win32.RegistryKey keyName = Microsoft.Win32.Registry.LocalMachine;
                // This overload throws when the key is absent, and the empty catch turns that into
                // a silent no-op, as it also does for access errors.
                keyName.DeleteSubKeyTree(strKey);
                keyName.Close();
            }
            catch { }
        }//DeleteKey_LocalMachine
        //

        public static void DeleteKey_CurrentUser(string strKey)
        {
            try
            {
                Microsoft.Win32.RegistryKey keyName = Microsoft.Win32.Registry.CurrentUser;
                keyName.DeleteSubKeyTree(strKey, false);
                keyName.Close();
                // Also clears the key from the hive of each logged-on user under HKEY_USERS, not
                // just from the caller's own hive.
                GetAllUserSIDs();
                if (UserSIDs != null)
                {
                    for (int nIndex = 0; nIndex < UserSIDs.Length; nIndex++)
                    {
                        keyName = Microsoft.Win32.Registry.Users.OpenSubKey(UserSIDs[nIndex], true);
                        if (keyName != null)
                        {
                            Microsoft.Win32.RegistryKey sk1 = keyName.OpenSubKey(strKey);

                            // Existence is checked first because DeleteSubKeyTree without the
                            // false flag throws on a missing key, and that exception would end the
                            // loop for all remaining SIDs.
                            if (sk1 != null)
                            {
                                sk1.Close();
                                keyName.DeleteSubKeyTree(strKey);
                            }
                            keyName.Close();
                        }
                    }
                }
            }
            catch { }
        }//DeleteKey_CurrentUser
        //
        public static bool WriteRegistry(string strKey, string strName, object strValue, int HKEY)
        {
            Microsoft.Win32.RegistryKey keyName1, sk1;
            string strChk;
            int cRetries = 10;

            // A null value is stored as an empty string; ReadRegistry then reports the value as
            // empty, which still equals "" in the read-back check below.
            if (strValue == null) strValue = "";
            try
            {
                do
                {
                    if (cRetries < 10) Thread.Sleep(50);
                    if (HKEY == REG_HKEY_LOCAL_MACHINE_64)
                        keyName1 = Microsoft.Win32.Registry.LocalMachine;
                    else if (HKEY == REG_HKEY_LOCAL_MACHINE_32)
                        keyName1 = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry32);
                    else
                    {
                        // For the current-user selector the value is first written into each
                        // logged-on user's hive under HKEY_USERS, then below into
                        // HKEY_CURRENT_USER; each retry repeats both writes.
                        GetAllUserSIDs();
                        if (UserSIDs != null)
                        {
                            for (int nIndex = 0; nIndex < UserSIDs.Length; nIndex++)
                            {
                                keyName1 = Microsoft.Win32.Registry.Users.OpenSubKey(UserSIDs[nIndex], true);
                                if (keyName1 != null)
                                {
                                    sk1 = keyName1.CreateSubKey(strKey);
                                    sk1.SetValue(strName, strValue);
                                    sk1.Close();
                                    keyName1.Close();
                                }
                            }
                        }
                        keyName1 = Microsoft.Win32.Registry.CurrentUser;
                    }
                    sk1 = keyName1.CreateSubKey(strKey);
                    sk1.SetValue(strName, strValue);
                    sk1.Close();
                    keyName1.Close();

                    // The value is read back with the same selector and no retries, so for the
                    // current-user selector only the HKEY_CURRENT_USER copy is checked. The
                    // comparison uses the value's text, so an int 5 stored as a DWORD matches "5".
                    strChk = ReadRegistry(strKey, strName, "", HKEY, false);
                    if (string.Compare(strChk, Convert.ToString(strValue)) == 0)
                    {
                        break;
                    }
                } while (cRetries-- > 0);
                // cRetries goes negative only when the last allowed attempt still failed its check
                // and the loop condition took 0 to -1. A break leaves it at 0 or above, so true
                // means the value read back equal within eleven attempts.
                if (cRetries < 0)
                    return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;
        }//WriteRegistry


        public static void DeleteRegSubKey(string strKey, string strSubKey)
        {
            try
            {
                Microsoft.Win32.RegistryKey keyName = Microsoft.Win32.Registry.LocalMachine;
                Microsoft.Win32.RegistryKey sk1 = keyName.OpenSubKey(strKey, true);
                // Throws if either strKey or strSubKey is missing (for a missing strKey, sk1 is
                // null); the catch below silences this.
                sk1.DeleteSubKeyTree(strSubKey);
                sk1.Close();
                keyName.Close();
            }
            catch { }
        }

        public static string[] ReadSubKeys(string strKey)
        {
            Microsoft.Win32.RegistryKey keyName;
            Microsoft.Win32.RegistryKey temp;
            string[] strKeyNames = null;

            try
            {
                keyName = Microsoft.Win32.Registry.LocalMachine;
                temp = keyName.OpenSubKey(strKey);
                // A missing key leaves temp null, so this throws and the method returns null. It
                // also returns null for a key with no subkeys, so callers get null rather than an
                // empty array.
                if (temp.SubKeyCount > 0)
                    strKeyNames = temp.GetSubKeyNames();
                temp.Close();
                keyName.Close();
            }
            catch { }
            return strKeyNames;
        }//ReadSubKeys

        public static string[] ReadValues(string strKey)
        {
            Microsoft.Win32.RegistryKey keyName;
            Microsoft.Win32.RegistryKey temp;
            string[] strValNames = null;

            try
            {
                keyName = Microsoft.Win32.Registry.LocalMachine;
                temp = keyName.OpenSubKey(strKey);
                // Same null result for a missing key or an empty one as ReadSubKeys, here for
                // value names.
                if (temp.ValueCount > 0)
                    strValNames = temp.GetValueNames();
                temp.Close();
                keyName.Close();
            }
            catch { }
            return strValNames;
        }//ReadValues

        public static string[] GetAllUserSIDs()
        {
            string[] loggedOnSIDs = null;
            string[] SIDBuffer = null;
            int cNumOfSIDs = 0;

            // A cached list is returned as is. A null cache, left by a missing session-data key,
            // is rebuilt on every call.
            if (UserSIDs != null) return UserSIDs;
            Microsoft.Win32.RegistryKey keyName = Microsoft.Win32.Registry.LocalMachine;
            // The key is opened for writing though it is only read, so a process without write
            // access to it gets an exception that is not caught here.
            using (Microsoft.Win32.RegistryKey sk1 = keyName.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Authentication\LogonUI\SessionData", true))
            {
                if (sk1 != null)
                {
                    // read all SubKey Names
                    string[] SubKeyNames = sk1.GetSubKeyNames();//This retrieves the window session id's
                    SIDBuffer = new string[SubKeyNames.Length];
                    for (int nLoop = 0; nLoop < SubKeyNames.Length; nLoop++)// Now we need to get the SIDS
                    {                                                       //for each window session
                        using (Microsoft.Win32.RegistryKey sk2 = sk1.OpenSubKey(SubKeyNames[nLoop], true))
                        {
                            // Each session subkey is expected to hold LoggedOnUserSID; if it does
                            // not, GetValue yields null and ToString throws out of this method.
                            String strSID = sk2.GetValue("LoggedOnUserSID").ToString();
                            bool bAlreadyThere = false;
                            // A linear scan over the entries kept so far drops repeats when one
                            // user owns several sessions.
                            for (int nIndex = 0; nIndex < cNumOfSIDs; nIndex++)
                            {
                                if (SIDBuffer[nIndex] == strSID)
                                {
                                    bAlreadyThere = true;
                                    break;
                                }
                            } //for
                            if (bAlreadyThere == false) SIDBuffer[cNumOfSIDs++] = strSID;
                        }//using
                    }//for
                }//if
            }//using
            if (SIDBuffer != null)
            {
                // Trims the session-sized buffer to the distinct count: sessions holding SIDs A,
                // B, A give the buffer [A, B, null] and the result [A, B].
                loggedOnSIDs = new string[cNumOfSIDs];
                for (int nIndex = 0; nIndex < cNumOfSIDs; nIndex++)
                    loggedOnSIDs[nIndex] = SIDBuffer[nIndex];
            }
            UserSIDs = loggedOnSIDs;
            return UserSIDs;
        }//GetAllUserSIDs
    };// end class CRegistry:

}
