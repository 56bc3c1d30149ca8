using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LicenceUtility
{
    public partial class Form1 : Form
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
            this.bt_WipeRegistry = new System.Windows.Forms.Button();
            this.bt_DeleteReturnFile = new System.Windows.Forms.Button();
            this.bt_ClearRegFlags = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // bt_WipeRegistry
            // 
            this.bt_WipeRegistry.Location = new System.Drawing.Point(12, 12);
            this.bt_WipeRegistry.Name = "bt_WipeRegistry";
            this.bt_WipeRegistry.Size = new System.Drawing.Size(171, 23);
            this.bt_WipeRegistry.TabIndex = 0;
            this.bt_WipeRegistry.Text = "Wipe Registry";
            this.bt_WipeRegistry.UseVisualStyleBackColor = true;
            this.bt_WipeRegistry.Click += new System.EventHandler(this.bt_WipeRegistry_Click);
            // 
            // bt_DeleteReturnFile
            // 
            this.bt_DeleteReturnFile.Location = new System.Drawing.Point(12, 41);
            this.bt_DeleteReturnFile.Name = "bt_DeleteReturnFile";
            this.bt_DeleteReturnFile.Size = new System.Drawing.Size(171, 23);
            this.bt_DeleteReturnFile.TabIndex = 1;
            this.bt_DeleteReturnFile.Text = "Delete Return File";
            this.bt_DeleteReturnFile.UseVisualStyleBackColor = true;
            this.bt_DeleteReturnFile.Click += new System.EventHandler(this.bt_DeleteReturnFile_Click);
            // 
            // bt_ClearRegFlags
            // 
            this.bt_ClearRegFlags.Location = new System.Drawing.Point(12, 70);
            this.bt_ClearRegFlags.Name = "bt_ClearRegFlags";
            this.bt_ClearRegFlags.Size = new System.Drawing.Size(171, 23);
            this.bt_ClearRegFlags.TabIndex = 2;
            this.bt_ClearRegFlags.Text = "Clear Reg Flags";
            this.bt_ClearRegFlags.UseVisualStyleBackColor = true;
            this.bt_ClearRegFlags.Click += new System.EventHandler(this.bt_ClearRegFlags_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(195, 105);
            this.Controls.Add(this.bt_ClearRegFlags);
            this.Controls.Add(this.bt_DeleteReturnFile);
            this.Controls.Add(this.bt_WipeRegistry);
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Licence Utility";
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button bt_WipeRegistry;
        private System.Windows.Forms.Button bt_DeleteReturnFile;
        private System.Windows.Forms.Button bt_ClearRegFlags;
        #endregion ObjectDefinitions

        #endregion GenObjectDefs
    }
}
