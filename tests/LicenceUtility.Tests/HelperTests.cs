/*
 * Checks the registry, password-encryption, file and service helpers on their own, under a
 * separate key that Dispose deletes from HKLM and HKCU after each test.
 */
using System;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace LicenceUtility.Tests
{
    //! The helpers that the jobs rest on; a key of its own, away from the licence key
    public class HelperTests : IDisposable
    {
        private const string strKey = @"SOFTWARE\Example Systems\LicenceUtility.Tests";

        public void Dispose()
        {
            Registry.LocalMachine.DeleteSubKeyTree(strKey, false);
            Registry.CurrentUser.DeleteSubKeyTree(strKey, false);
        }

        [Fact]
        public void RegistryWritesReadsBackAndDefaults()
        {
            Assert.True(CRegistry.WriteRegistry(strKey, "Name", "Value", 0));
            Assert.Equal("Value", CRegistry.ReadRegistry(strKey, "Name", "dflt", 0, false));
            // A missing value returns the default passed in.
            Assert.Equal("dflt", CRegistry.ReadRegistry(strKey, "Missing", "dflt", 0, false));
            //! the 32-bit view of HKLM is written where it is read back
            Assert.True(CRegistry.WriteRegistry(strKey, "Name32", "Value32", 1));
            Assert.Equal("Value32", CRegistry.ReadRegistry(strKey, "Name32", "dflt", 1, false));
        }

        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        public void EncryptPwdRoundTrips(int nType)
        {
            CommonLib lib = new CommonLib();
            // For both types, the encrypted text must differ from the input and decrypt back with
            // the same type.
            string strEncrypted = lib.EncryptPwd("Pwd-42", nType);
            Assert.NotEqual("Pwd-42", strEncrypted);
            Assert.Equal("Pwd-42", lib.DecryptPwd(strEncrypted, nType));
        }

        [Fact]
        public void WriteFileThenReadFile()
        {
            CommonLib lib = new CommonLib();
            string strFile = Path.GetTempFileName();
            try
            {
                lib.WriteFile("first", strFile);
                // The second write replaces the first rather than appending, so only "second" is
                // read back; finally removes the temp file even when an assertion fails.
                lib.WriteFile("second", strFile);
                Assert.Equal("second", lib.ReadFile(strFile));
            }
            finally { File.Delete(strFile); }
        }

        [Fact]
        public void UnknownServiceGivesFalse()
        {
            // An unknown service name gives false rather than an exception.
            Assert.False(new ServiceLib().StartSvc("LicenceUtility.NoSuchService"));
        }
    }
}
