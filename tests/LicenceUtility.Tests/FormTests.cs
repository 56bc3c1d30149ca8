/*
 * Drives Form1 and its password prompts through xunit against the real registry and file system.
 * ShowDialog and MessageBox.Show block the test thread until their dialog closes, so RunModal
 * feeds steps to each modal dialog that a job opens. The prompt tests press the main form's
 * buttons. The action tests call Form1's static jobs and read the message text with MessageOf.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace LicenceUtility.Tests
{
    //! All WinForms tests stay in this class: xunit runs classes in parallel.
    //! Each test removes the licence key it may have written.
    public class FormTests : IDisposable
    {
        //! a logged-on user's hive, where CRegistry.GetAllUserSIDs finds it
        private const string strSessionData = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Authentication\LogonUI\SessionData";
        /// <summary>
        /// This is not a loaded hive: the test creates it as a plain key under HKEY_USERS, and
        /// SessionData points at it.
        /// </summary>
        private const string strSID = "S-1-5-21-LicenceUtility-Tests";

        public void Dispose()
        {
            // xunit builds a new instance for each test and disposes it afterwards. The false
            // argument makes each delete do nothing when the key is missing, so cleanup works
            // whatever the test wrote, even if it stopped early.
            Registry.LocalMachine.DeleteSubKeyTree(Const.REG_KEY, false);
            Registry.CurrentUser.DeleteSubKeyTree(Const.REG_KEY, false);
            Registry.LocalMachine.DeleteSubKeyTree(strSessionData, false);
            Registry.Users.DeleteSubKeyTree(strSID, false);
        }

        private static Form1 ShowMain()
        {
            Form1 form = new Form1();
            // Show comes before any click: Button.PerformClick raises Click only when the button
            // can be selected, and that needs it to be visible.
            form.Show();
            return form;
        }

        private static void Click(Form form, string strButton)
        {
            ((Button)form.Controls[strButton]).PerformClick();
        }

        //! Mono's message box draws its text; the form keeps it in this field
        private static string MessageOf(Form box)
        {
            FieldInfo field = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            // Null when the field does not exist, as outside Mono, so the message assertions fail
            // instead of throwing.
            return field == null ? null : (string)field.GetValue(box);
        }

        //! @fn RunModal ( Action job, params Action<Form>[] steps )
        /*!
         * Runs job, which opens a modal dialog, and runs one step a Timer tick on the top
         * modal dialog through BeginInvoke (a modal opened inside a Tick stops the Timer under
         * Mono). Then it closes what is still open, so that a broken job fails and does not
         * hang, and returns how many dialogs it had to close.
        */
        private static int RunModal(Action job, params Action<Form>[] steps)
        {
            int nStep = 0, nClosed = 0;
            Timer timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                // The last modal form in OpenForms is taken as the dialog on top; a tick with none
                // open does nothing and uses no step.
                Form dlg = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (dlg == null) return;
                // Steps run in order, one per tick. Once all are posted, each later tick closes
                // the top modal and counts it, so a dialog a step left open still ends the blocked
                // job.
                if (nStep < steps.Length)
                {
                    Action<Form> step = steps[nStep++];
                    dlg.BeginInvoke((Action)(() => step(dlg)));
                }
                else
                {
                    nClosed++;
                    dlg.Close();
                }
            };
            timer.Start();
            // job blocks in its dialog's message loop while the timer keeps ticking; finally stops
            // the timer even if the job throws.
            try { job(); }
            finally { timer.Dispose(); }
            // For example, CancelClosesThePrompt expects 0: its one step closes the prompt itself,
            // leaving nothing for the timer to close.
            return nClosed;
        }

        [Theory]
        [InlineData("bt_WipeRegistry", "Wipe Reg")]
        [InlineData("bt_DeleteReturnFile", "Delete Return File")]
        [InlineData("bt_ClearRegFlags", "Clear Reg Flags")]
        public void EachButtonOpensItsPrompt(string strButton, string strTitle)
        {
            string strText = null, strCode = null;
            using (Form1 form = ShowMain())
            {
                // The single step reads the title and the code label; the next tick then closes
                // the prompt.
                RunModal(() => Click(form, strButton), f => { strText = f.Text; strCode = f.Controls["lbl_Code"].Text; });
            }
            Assert.Equal(strTitle, strText);
            Assert.Matches("^Code: [0-9A-F]{4}$", strCode);
        }

        [Theory]
        [InlineData("bt_WipeRegistry", "0000FFFF")]
        [InlineData("bt_ClearRegFlags", "")]
        public void WrongOrEmptyPasswordRunsNoAction(string strButton, string strPassword)
        {
            string strError = null;
            CRegistry.WriteRegistry(Const.REG_KEY, "Flag", "1", 0);
            using (Form1 form = ShowMain())
            {
                // The second step runs a tick after the confirm, so it reads the prompt still
                // open; if no visible lbl_ErrorText is there, strError stays null and the first
                // assertion fails.
                RunModal(() => Click(form, strButton),
                    f => { f.Controls["tb_Password"].Text = strPassword; Click(f, "bt_Confirm"); },
                    f => { Control lbl = f.Controls["lbl_ErrorText"]; strError = lbl != null && lbl.Visible ? lbl.Text : null; });
            }
            Assert.Equal("Invalid Password.", strError);
            Assert.Equal("1", CRegistry.ReadRegistry(Const.REG_KEY, "Flag", "", 0, false));
        }

        [Fact]
        public void CancelClosesThePrompt()
        {
            using (Form1 form = ShowMain())
            {
                Assert.Equal(0, RunModal(() => Click(form, "bt_WipeRegistry"), f => Click(f, "bt_Cancel")));
            }
        }

        //! The actions are called behind the password check, as VerifyPassword calls them
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void WipeRegistryDeletesTheKeyInHklmHkcuAndUserHives(bool bInHkcu)
        {
            string strMsg = null;
            // SessionData\1 names strSID as a logged-on user, so WipeRegistry should also delete
            // the licence key under that user's key in HKEY_USERS, as the last assertion checks.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(strSessionData + @"\1"))
                key.SetValue("LoggedOnUserSID", strSID);
            using (RegistryKey key = Registry.Users.CreateSubKey(strSID + @"\" + Const.REG_KEY))
                key.SetValue("Flag", "1");
            CRegistry.WriteRegistry(Const.REG_KEY, "Flag", "1", 0);
            // With bInHkcu false the mode-2 copy is never written, which checks that WipeRegistry
            // still finishes and shows its message without it.
            if (bInHkcu) CRegistry.WriteRegistry(Const.REG_KEY, "Flag", "1", 2);
            using (Form1 owner = ShowMain())
            {
                RunModal(() => Form1.WipeRegistry(owner), f => strMsg = MessageOf(f));
            }
            Assert.Equal("The licence registry key has been wiped.", strMsg);
            Assert.Equal("gone", CRegistry.ReadRegistry(Const.REG_KEY, "Flag", "gone", 0, false));
            Assert.Equal("gone", CRegistry.ReadRegistry(Const.REG_KEY, "Flag", "gone", 2, false));
            Assert.Null(Registry.Users.OpenSubKey(strSID + @"\" + Const.REG_KEY));
        }

        [Fact]
        public void ClearRegFlagsDeletesValuesAndKeepsSubkeys()
        {
            string strMsg = null;
            CRegistry.WriteRegistry(Const.REG_KEY, "Flag1", "1", 0);
            CRegistry.WriteRegistry(Const.REG_KEY, "Flag2", "2", 0);
            CRegistry.WriteRegistry(Const.REG_KEY + @"\Sub", "Keep", "3", 0);
            using (Form1 owner = ShowMain())
            {
                RunModal(() => Form1.ClearRegFlags(owner), f => strMsg = MessageOf(f));
            }
            Assert.Equal("The registry flags have been cleared.", strMsg);
            // ReadValues gives null, not an empty array, once the key has no values; the Sub key
            // stays.
            Assert.Null(CRegistry.ReadValues(Const.REG_KEY));
            //! Mono keeps key names in lower case
            Assert.Equal("SUB", Assert.Single(CRegistry.ReadSubKeys(Const.REG_KEY)).ToUpper());
        }

        [Fact]
        public void DeleteReturnFileDeletesItOrSaysThereIsNone()
        {
            string strDeleted = null, strMissing = null;
            // The same path DeleteReturnFile builds, so the file written here is the one it
            // removes.
            string strFile = Path.Combine(new CommonLib().GetStartPath(), Const.RETURN_FILE);
            new CommonLib().WriteFile("licence", strFile);
            using (Form1 owner = ShowMain())
            {
                RunModal(() => Form1.DeleteReturnFile(owner), f => strDeleted = MessageOf(f));
                Assert.False(File.Exists(strFile));
                RunModal(() => Form1.DeleteReturnFile(owner), f => strMissing = MessageOf(f));
            }
            Assert.Equal("The return file has been deleted.", strDeleted);
            Assert.Equal("There is no return file to delete.", strMissing);
        }
    }
}
