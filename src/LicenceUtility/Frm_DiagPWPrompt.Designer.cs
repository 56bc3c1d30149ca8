using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LicenceUtility
{
    public partial class Frm_DiagPWPrompt : Form
    {
        #region GenObjectDefs
        #region ObjectDefinitions
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_DiagPWPrompt));
            this.label1 = new System.Windows.Forms.Label();
            this.tb_Password = new System.Windows.Forms.TextBox();
            this.lbl_Code = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.bt_Confirm = new System.Windows.Forms.Button();
            this.lbl_ErrorText = new System.Windows.Forms.Label();
            this.lbl_ErrorAsterisk = new System.Windows.Forms.Label();
            this.bt_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(169, 43);
            this.label1.TabIndex = 0;
            this.label1.Text = "Please give this code to an Example Co. employee to receive a your custom password.";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // tb_Password
            // 
            this.tb_Password.Location = new System.Drawing.Point(15, 95);
            this.tb_Password.Name = "tb_Password";
            this.tb_Password.Size = new System.Drawing.Size(166, 20);
            this.tb_Password.TabIndex = 2;
            // 
            // lbl_Code
            // 
            this.lbl_Code.AutoSize = true;
            this.lbl_Code.Cursor = System.Windows.Forms.Cursors.Default;
            this.lbl_Code.Location = new System.Drawing.Point(55, 62);
            this.lbl_Code.Name = "lbl_Code";
            this.lbl_Code.Size = new System.Drawing.Size(35, 13);
            this.lbl_Code.TabIndex = 3;
            this.lbl_Code.Text = "Code:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 79);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Password:";
            // 
            // bt_Confirm
            // 
            this.bt_Confirm.Location = new System.Drawing.Point(12, 134);
            this.bt_Confirm.Name = "bt_Confirm";
            this.bt_Confirm.Size = new System.Drawing.Size(75, 23);
            this.bt_Confirm.TabIndex = 5;
            this.bt_Confirm.Text = "Confirm";
            this.bt_Confirm.UseVisualStyleBackColor = true;
            this.bt_Confirm.Click += new System.EventHandler(this.bt_Confirm_Click);
            // 
            // lbl_ErrorText
            // 
            this.lbl_ErrorText.AutoSize = true;
            this.lbl_ErrorText.ForeColor = System.Drawing.Color.Red;
            this.lbl_ErrorText.Location = new System.Drawing.Point(20, 118);
            this.lbl_ErrorText.Name = "lbl_ErrorText";
            this.lbl_ErrorText.Size = new System.Drawing.Size(90, 13);
            this.lbl_ErrorText.TabIndex = 6;
            this.lbl_ErrorText.Text = "Invalid Password.";
            // 
            // lbl_ErrorAsterisk
            // 
            this.lbl_ErrorAsterisk.AutoSize = true;
            this.lbl_ErrorAsterisk.ForeColor = System.Drawing.Color.Red;
            this.lbl_ErrorAsterisk.Location = new System.Drawing.Point(12, 118);
            this.lbl_ErrorAsterisk.Name = "lbl_ErrorAsterisk";
            this.lbl_ErrorAsterisk.Size = new System.Drawing.Size(11, 13);
            this.lbl_ErrorAsterisk.TabIndex = 7;
            this.lbl_ErrorAsterisk.Text = "*";
            // 
            // bt_Cancel
            // 
            this.bt_Cancel.Location = new System.Drawing.Point(108, 134);
            this.bt_Cancel.Name = "bt_Cancel";
            this.bt_Cancel.Size = new System.Drawing.Size(75, 23);
            this.bt_Cancel.TabIndex = 8;
            this.bt_Cancel.Text = "Cancel";
            this.bt_Cancel.UseVisualStyleBackColor = true;
            this.bt_Cancel.Click += new System.EventHandler(this.bt_Cancel_Click);
            // 
            // Frm_DiagPWPrompt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(195, 165);
            this.Controls.Add(this.bt_Cancel);
            this.Controls.Add(this.lbl_ErrorAsterisk);
            this.Controls.Add(this.lbl_ErrorText);
            this.Controls.Add(this.bt_Confirm);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lbl_Code);
            this.Controls.Add(this.tb_Password);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Frm_DiagPWPrompt";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Password Prompt";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Frm_DiagPWPrompt_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Frm_DiagPWPrompt_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Frm_DiagPWPrompt_KeyUp);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tb_Password;
        private System.Windows.Forms.Label lbl_Code;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button bt_Confirm;
        private System.Windows.Forms.Label lbl_ErrorText;
        private System.Windows.Forms.Label lbl_ErrorAsterisk;
        private System.Windows.Forms.Button bt_Cancel;
        #endregion ObjectDefinitions

        #endregion GenObjectDefs
    }
}
