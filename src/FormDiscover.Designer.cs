namespace GalteRex
{
    partial class FormDiscover
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lvDevices = new System.Windows.Forms.ListView();
            this.chReaderSN = new System.Windows.Forms.ColumnHeader();
            this.chName = new System.Windows.Forms.ColumnHeader();
            this.chAddress = new System.Windows.Forms.ColumnHeader();
            this.btDiscover = new System.Windows.Forms.Button();
            this.txtBT_Status = new System.Windows.Forms.TextBox();
            this.btnDone = new System.Windows.Forms.Button();
            this.txtYourSelection = new System.Windows.Forms.TextBox();
            this.lblYourSelection = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.chkOnlyInRange = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lvDevices
            // 
            this.lvDevices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chReaderSN,
            this.chName,
            this.chAddress});
            this.lvDevices.HideSelection = false;
            this.lvDevices.Location = new System.Drawing.Point(12, 81);
            this.lvDevices.Name = "lvDevices";
            this.lvDevices.Size = new System.Drawing.Size(332, 125);
            this.lvDevices.TabIndex = 6;
            this.lvDevices.UseCompatibleStateImageBehavior = false;
            this.lvDevices.View = System.Windows.Forms.View.Details;
            this.lvDevices.SelectedIndexChanged += new System.EventHandler(this.lvDevices_SelectedIndexChanged);
            // 
            // chReaderSN
            // 
            this.chReaderSN.Text = "VP1 Reader SN";
            this.chReaderSN.Width = 119;
            // 
            // chName
            // 
            this.chName.Text = "Name (if known)";
            this.chName.Width = 205;
            // 
            // chAddress
            // 
            this.chAddress.Text = "";
            // 
            // btDiscover
            // 
            this.btDiscover.Location = new System.Drawing.Point(55, 12);
            this.btDiscover.Name = "btDiscover";
            this.btDiscover.Size = new System.Drawing.Size(106, 26);
            this.btDiscover.TabIndex = 7;
            this.btDiscover.Text = "Run Discovery";
            this.btDiscover.UseVisualStyleBackColor = true;
            this.btDiscover.Click += new System.EventHandler(this.btDiscover_Click);
            // 
            // txtBT_Status
            // 
            this.txtBT_Status.Location = new System.Drawing.Point(105, 55);
            this.txtBT_Status.Name = "txtBT_Status";
            this.txtBT_Status.ReadOnly = true;
            this.txtBT_Status.Size = new System.Drawing.Size(239, 20);
            this.txtBT_Status.TabIndex = 13;
            this.txtBT_Status.Text = "Not Run";
            // 
            // btnDone
            // 
            this.btnDone.Location = new System.Drawing.Point(391, 235);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(75, 23);
            this.btnDone.TabIndex = 14;
            this.btnDone.Text = "Done";
            this.btnDone.UseVisualStyleBackColor = true;
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // txtYourSelection
            // 
            this.txtYourSelection.Location = new System.Drawing.Point(117, 237);
            this.txtYourSelection.Name = "txtYourSelection";
            this.txtYourSelection.ReadOnly = true;
            this.txtYourSelection.Size = new System.Drawing.Size(268, 20);
            this.txtYourSelection.TabIndex = 15;
            // 
            // lblYourSelection
            // 
            this.lblYourSelection.AutoSize = true;
            this.lblYourSelection.Location = new System.Drawing.Point(114, 221);
            this.lblYourSelection.Name = "lblYourSelection";
            this.lblYourSelection.Size = new System.Drawing.Size(73, 13);
            this.lblYourSelection.TabIndex = 16;
            this.lblYourSelection.Text = "YourSelection";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(12, 58);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(87, 13);
            this.lblStatus.TabIndex = 17;
            this.lblStatus.Text = "Discovery Status";
            // 
            // chkOnlyInRange
            // 
            this.chkOnlyInRange.AutoSize = true;
            this.chkOnlyInRange.Checked = true;
            this.chkOnlyInRange.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOnlyInRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkOnlyInRange.Location = new System.Drawing.Point(239, 21);
            this.chkOnlyInRange.Name = "chkOnlyInRange";
            this.chkOnlyInRange.Size = new System.Drawing.Size(190, 16);
            this.chkOnlyInRange.TabIndex = 18;
            this.chkOnlyInRange.Text = "Show Only Active and InRange Readers";
            this.chkOnlyInRange.UseVisualStyleBackColor = true;
            this.chkOnlyInRange.CheckedChanged += new System.EventHandler(this.chkOnlyInRange_CheckedChanged);
            // 
            // FormDiscover
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(712, 322);
            this.ControlBox = false;
            this.Controls.Add(this.chkOnlyInRange);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblYourSelection);
            this.Controls.Add(this.txtYourSelection);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.txtBT_Status);
            this.Controls.Add(this.btDiscover);
            this.Controls.Add(this.lvDevices);
            this.Name = "FormDiscover";
            this.Text = "Bluetooth Discovery";
            this.Load += new System.EventHandler(this.FormDiscover_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListView lvDevices;
        private System.Windows.Forms.ColumnHeader chReaderSN;
        private System.Windows.Forms.ColumnHeader chName;
        private System.Windows.Forms.ColumnHeader chAddress;
        private System.Windows.Forms.Button btDiscover;
        private System.Windows.Forms.TextBox txtBT_Status;
        private System.Windows.Forms.Button btnDone;
        private System.Windows.Forms.TextBox txtYourSelection;
        private System.Windows.Forms.Label lblYourSelection;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.CheckBox chkOnlyInRange;
    }
}
