using System;
using System.IO;
using System.Windows.Forms;

namespace LicenceUtility
{
    public partial class Form1 : Form
    {
        #region FormLoading_Closing

        public Form1()
        {
            this.InitializeComponent();
        }
        #endregion FormLoading_Closing

        #region ObjectEvents

        //! each button opens the password prompt for its DiagSection (see Frm_DiagPWPrompt)
        private void bt_WipeRegistry_Click(object sender, EventArgs e)
        {
            new Frm_DiagPWPrompt(this, 0).ShowDialog();
        }

        private void bt_DeleteReturnFile_Click(object sender, EventArgs e)
        {
            new Frm_DiagPWPrompt(this, 1).ShowDialog();
        }

        private void bt_ClearRegFlags_Click(object sender, EventArgs e)
        {
            new Frm_DiagPWPrompt(this, 2).ShowDialog();
        }
        #endregion ObjectEvents

        #region CommonFunctions

        //! @fn IsReleaseBuild()
        /*!
         * false in a Debug build, where Frm_DiagPWPrompt skips the password check
        */
        public static bool IsReleaseBuild()
        {
#if DEBUG
            return false;
#else
            return true;
#endif
        }

        //! @fn WipeRegistry ( Form owner )
        /*!
         * Deletes the licence key under HKLM and HKCU (and the logged-on users' hives)
        */
        public static void WipeRegistry(Form owner)
        {
            CRegistry.DeleteKey_LocalMachine(Const.REG_KEY);
            CRegistry.DeleteKey_CurrentUser(Const.REG_KEY);
            MessageBox.Show(owner, "The licence registry key has been wiped.");
        }

        //! @fn DeleteReturnFile ( Form owner )
        /*!
         * Deletes the licence return file in the program's folder
        */
        public static void DeleteReturnFile(Form owner)
        {
            try
            {
                string strFile = Path.Combine(new CommonLib().GetStartPath(), Const.RETURN_FILE);
                if (File.Exists(strFile))
                {
                    File.Delete(strFile);
                    MessageBox.Show(owner, "The return file has been deleted.");
                }
                else
                    MessageBox.Show(owner, "There is no return file to delete.");
            }
            catch (Exception ex)
            {
                MessageBox.Show(owner, ex.Message + Environment.NewLine + Const.CONTACT_PIE);
            }
        }

        //! @fn ClearRegFlags ( Form owner )
        /*!
         * Deletes every value (flag) under the HKLM licence key; the key and its subkeys stay
        */
        public static void ClearRegFlags(Form owner)
        {
            string[] strValNames = CRegistry.ReadValues(Const.REG_KEY);
            if (strValNames != null)
            {
                foreach (string strName in strValNames)
                    CRegistry.DeleteValue(Const.REG_KEY, strName);
            }
            MessageBox.Show(owner, "The registry flags have been cleared.");
        }
        #endregion CommonFunctions
    }
}
