/*
 * Text helpers: a reversible per-character arithmetic transform for passwords, UTF-8 decoding of
 * the bytes it yields, splitting, reversal, and reading or rewriting whole text files. EncryptPwd
 * and DecryptPwd must be given the same type tag, since each tag uses its own offset. WriteFile
 * calls CheckLength first, which copies an oversized file to a .bak sibling and empties it before
 * the rewrite. Every method passes its exceptions on to the caller.
 */
using System;
using System.Text;
using System.IO;
namespace LicenceUtility
{    
	/// <summary>
	/// Summary description for CommonLib.
	/// </summary>
	internal class CommonLib
	{
        /// <summary>
        /// Type tags for EncryptPwd and DecryptPwd; any other value is handled like tag 0.
        /// </summary>
        const int FuelDirectTag = 0;
        const int EthernetConsoleTag = 1;
		public CommonLib()
		{
            
		}
        public string ByteArrToString(byte[] dBytes)
        {
            string strW = "";
            try
            {
                // A default UTF8Encoding replaces invalid byte sequences with U+FFFD instead of
                // throwing, which matters for DecryptPwd output.
                System.Text.UTF8Encoding iUTF8 = new System.Text.UTF8Encoding();
                strW = iUTF8.GetString(dBytes);
                return strW;
            }
            catch
            {
                throw;
            }
        }
        public string GetStartPath()
        {
            try
            {
                // Get the current executable path
                string strPath = System.Reflection.Assembly.GetExecutingAssembly().Location;
                // Cuts at the last directory separator, keeping the folder of the running
                // assembly; C:\App\Tool.exe becomes C:\App.
                strPath = strPath.Remove(strPath.LastIndexOf(Path.DirectorySeparatorChar));
                return strPath;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }//GetStartPath
        public string EncryptPwd(string strEncrypValue, int encryptionType)
        {
            //Input Parameter : 
            //  encryptionType: FuelDirectEncryptionDecryption.FuelDirectConstants.FUEL_DIRECT_ENCRYPTION = Encrpytion Type 0 made from F.D. console
            //  encryptionType: FuelDirectEncryptionDecryption.FuelDirectConstants.ETHERNET_CONSOLE_ENCRYPTION = Encryption Type 1 made from
            //  Ethernet Console

            //     Param1		: String Param which contains data to be encrypted
            //     Return Value	: String Param which contains encrypted data.
            int intLength;
            string strDecrypt = "";
            try
            {
                // Get the length of the string.
                intLength = strEncrypValue.Length;

                StringBuilder strBld = new StringBuilder(intLength);
                char charEncrypValue;
                for (int i = 0; i < intLength; i++)
                {
                    switch (encryptionType)
                    {
                        case FuelDirectTag:
                            // Each UTF-16 unit c maps to 2c+5, so every output unit is odd; 'A'
                            // (65) becomes 135. Units above 32765 wrap on the cast to char.
                            charEncrypValue = (char)((strEncrypValue[i] * 2) + 5);
                            break;
                        case EthernetConsoleTag:
                            // Tag 1 uses 2c+3, so 'A' becomes 133. Decrypting with the wrong tag
                            // shifts the result by one: 135 read as tag 1 gives (135-3)/2 = 66,
                            // which is 'B'.
                            charEncrypValue = (char)((strEncrypValue[i] * 2) + 3);
                            break;
                        default:
                            charEncrypValue = (char)((strEncrypValue[i] * 2) + 5);
                            break;
                    }
                    // Inserting at index i is the same as appending, since the builder holds
                    // exactly i characters at this point.
                    strBld.Insert(i, charEncrypValue);
                }//for
                strDecrypt = strBld.ToString();
                return strDecrypt;
            }//try
            catch (Exception ex)
            {
                throw ex;
            }//catch	
        }//EncryptPwd
        public string DecryptPwd(string strEncrypValue, int decryptionType)
        {
            //Input Parameter : 
            //  decryptionType: FuelDirectEncryptionDecryption.FuelDirectConstants.FUEL_DIRECT_ENCRYPTION = Decryption Type 0 made from Fuel Direct
            //  decryptionType: FuelDirectEncryptionDecryption.FuelDirectConstants.ETHERNET_CONSOLE_ENCRYPTION = Decryption Type 1 made from Ethernet Console 
           
            //     Param1		: String Param which contains data to be Decrypted
            //     Return Value	: String Param which contains decrpted data.
            int intLength;
            string strDecrypt = "";
            try
            {
                // Get the length of the string.
                intLength = strEncrypValue.Length;

                byte[] bValues = new byte[intLength];
                for (int nCtr = 0; nCtr < intLength; nCtr++)
                {
                    switch (decryptionType)
                    {
                        case FuelDirectTag:
                            // Inverts the tag-0 mapping: 135 gives (135-5)/2 = 65. The byte cast
                            // keeps only the low eight bits, so only units 0 to 255 come back
                            // intact, and only ASCII survives the UTF-8 decoding below.
                            bValues[nCtr] = (byte)((strEncrypValue[nCtr] - 5) / 2);
                            break;
                        case EthernetConsoleTag:
                            bValues[nCtr] = (byte)((strEncrypValue[nCtr] - 3) / 2);
                            break;
                        default:
                            bValues[nCtr] = (byte)((strEncrypValue[nCtr] - 5) / 2);
                            break;
                    }
                }//for
                strDecrypt = ByteArrToString(bValues);
                return strDecrypt;
            }
            catch (Exception ex)
            {

                throw ex;
            }//catch
        }//DecryptPwd
        public string[] SplitStr(string strSource, string strDelim)
        {
            // Each character of strDelim is a separate separator and empty fields are kept, so
            // "a~~b" split on "~" gives a, an empty string and b. An empty strDelim makes Split
            // break on white space instead.
            char[] sep = strDelim.ToCharArray();
            string[] SplitVals = null;
            try
            {
                SplitVals = strSource.Split(sep);
                return SplitVals;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public string ReverseString(string strSource)
        {
            string strTemp = "";
            ;
            try
            {
                int intLength = strSource.Length;
                // Empty input returns early; null input throws on Length.
                if (intLength == 0) return "";
                char[] InputChars = strSource.ToCharArray();
                char[] RevChars = new char[intLength];
                int NewIndex;
                NewIndex = intLength - 1;
                for (int OrgIndex = 0; OrgIndex < intLength; OrgIndex++)
                {
                    // Index i moves to length-1-i, which reverses UTF-16 units, so a surrogate
                    // pair ends up with its halves swapped.
                    RevChars[NewIndex - OrgIndex] = InputChars[OrgIndex];
                }
                strTemp = new string(RevChars);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return strTemp;
        }
        public string ReadFile(string strFileName)
        {
            string strText = "";
            try
            {
                // A missing file reads as empty text rather than raising an error.
                if (!File.Exists(strFileName)) return "";
                // The true flag lets a byte-order mark choose the encoding; without one, the text
                // is read as UTF-8.
                StreamReader sr = new StreamReader(strFileName, Encoding.UTF8, true);
                strText = sr.ReadToEnd();
                sr.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return strText;
        }//ReadFile
        /// <summary>
        /// intLength is a size in kilobytes; an empty file name makes this a no-op.
        /// </summary>
        void CheckLength(string strFileName, long intLength)
        {
            try
            {
                if (strFileName.Equals("")) return;
                // Append mode creates a missing file and is used here only to read its current
                // length.
                FileStream fs = new FileStream(strFileName, FileMode.Append);
                // With WriteFile's 10000 KB limit, this trips above 10,240,000 bytes.
                if (fs.Length > intLength * 1024)
                {
                    fs.Close();
                    // Any previous backup is overwritten, then File.Create truncates the original
                    // to zero length.
                    File.Copy(strFileName, strFileName + ".bak", true);
                    fs = File.Create(strFileName);
                    fs.Close();
                }
                else
                {
                    fs.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }//CheckLength
        public void WriteFile(string strText, string strFileName)
        {
            const long intLength = 10000;//in KB
            try
            {
                // The size check applies only to existing files; a missing file is just created.
                if (File.Exists(strFileName) == false)
                {
                    FileStream f = File.Create(strFileName);
                    f.Close();
                }
                else
                    CheckLength(strFileName, intLength);

                // append is false, so the whole file is replaced by strText either way; the size
                // check only adds the .bak copy of the old content. Encoding.UTF8 writes a
                // byte-order mark, which ReadFile detects.
                StreamWriter sw = new StreamWriter(strFileName, false, Encoding.UTF8);
                sw.Write(strText);
                sw.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
	}//Class

}
