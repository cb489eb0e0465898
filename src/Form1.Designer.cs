namespace GalteRex
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox grpUpgradeFile;
        private System.Windows.Forms.TextBox txtFile;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Button btnUpgrade;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label lblProgress;
        private System.Windows.Forms.Button btDisconnect;
        private System.Windows.Forms.Button btConnect;
        private System.Windows.Forms.Timer timerBtReceiver;
        private System.Windows.Forms.TextBox txtMonitor;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.TextBox txtStatus;
        private System.Windows.Forms.TextBox txtBT_Status;
        private System.Windows.Forms.Button btDiscover;
        private System.Windows.Forms.TextBox txtSN;
        private System.Windows.Forms.Label lblSN;
        private System.Windows.Forms.TextBox txtPin;
        private System.Windows.Forms.Label lblMasterPin;
        private System.Windows.Forms.CheckBox chkShowPin;
        private System.Windows.Forms.GroupBox grpSetupReaderID;
        private System.Windows.Forms.GroupBox grpConnection;
        private System.Windows.Forms.Label lblConnectStatus;
        private System.Windows.Forms.GroupBox grpDoUpdate;
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                wclAPI.Unload();
                this.wclClient.Dispose();
                this.wclBluetoothDiscovery.Dispose();
                this.wclAPI.Dispose();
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.grpUpgradeFile = new System.Windows.Forms.GroupBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.txtStatus = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.txtFile = new System.Windows.Forms.TextBox();
            this.btnUpgrade = new System.Windows.Forms.Button();
            this.btDisconnect = new System.Windows.Forms.Button();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.lblProgress = new System.Windows.Forms.Label();
            this.btConnect = new System.Windows.Forms.Button();
            this.timerBtReceiver = new System.Windows.Forms.Timer(this.components);
            this.txtMonitor = new System.Windows.Forms.TextBox();
            this.txtBT_Status = new System.Windows.Forms.TextBox();
            this.btDiscover = new System.Windows.Forms.Button();
            this.txtSN = new System.Windows.Forms.TextBox();
            this.lblSN = new System.Windows.Forms.Label();
            this.txtPin = new System.Windows.Forms.TextBox();
            this.lblMasterPin = new System.Windows.Forms.Label();
            this.chkShowPin = new System.Windows.Forms.CheckBox();
            this.grpSetupReaderID = new System.Windows.Forms.GroupBox();
            this.grpConnection = new System.Windows.Forms.GroupBox();
            this.lblConnectStatus = new System.Windows.Forms.Label();
            this.grpDoUpdate = new System.Windows.Forms.GroupBox();
            this.grpUpgradeFile.SuspendLayout();
            this.grpSetupReaderID.SuspendLayout();
            this.grpConnection.SuspendLayout();
            this.grpDoUpdate.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpUpgradeFile
            // 
            this.grpUpgradeFile.Controls.Add(this.lblStatus);
            this.grpUpgradeFile.Controls.Add(this.txtStatus);
            this.grpUpgradeFile.Controls.Add(this.btnBrowse);
            this.grpUpgradeFile.Controls.Add(this.txtFile);
            this.grpUpgradeFile.Location = new System.Drawing.Point(12, 12);
            this.grpUpgradeFile.Name = "grpUpgradeFile";
            this.grpUpgradeFile.Size = new System.Drawing.Size(416, 79);
            this.grpUpgradeFile.TabIndex = 0;
            this.grpUpgradeFile.TabStop = false;
            this.grpUpgradeFile.Text = "Locate & Read Upgrade File";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(123, 61);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(59, 13);
            this.lblStatus.TabIndex = 9;
            this.lblStatus.Text = "File Status:";
            // 
            // txtStatus
            // 
            this.txtStatus.Location = new System.Drawing.Point(188, 58);
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.ReadOnly = true;
            this.txtStatus.Size = new System.Drawing.Size(222, 20);
            this.txtStatus.TabIndex = 8;
            this.txtStatus.Text = "Need to Locate";
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(20, 48);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnBrowse.TabIndex = 1;
            this.btnBrowse.Text = "Locate File";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // txtFile
            // 
            this.txtFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFile.Location = new System.Drawing.Point(20, 19);
            this.txtFile.Name = "txtFile";
            this.txtFile.ReadOnly = true;
            this.txtFile.Size = new System.Drawing.Size(390, 20);
            this.txtFile.TabIndex = 0;
            // 
            // btnUpgrade
            // 
            this.btnUpgrade.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpgrade.Location = new System.Drawing.Point(156, 35);
            this.btnUpgrade.Name = "btnUpgrade";
            this.btnUpgrade.Size = new System.Drawing.Size(73, 23);
            this.btnUpgrade.TabIndex = 2;
            this.btnUpgrade.Text = "Do Update";
            this.btnUpgrade.UseVisualStyleBackColor = true;
            this.btnUpgrade.Click += new System.EventHandler(this.btnUpgrade_Click);
            // 
            // btDisconnect
            // 
            this.btDisconnect.Enabled = false;
            this.btDisconnect.Location = new System.Drawing.Point(265, 47);
            this.btDisconnect.Name = "btDisconnect";
            this.btDisconnect.Size = new System.Drawing.Size(75, 23);
            this.btDisconnect.TabIndex = 7;
            this.btDisconnect.Text = "Disconnect";
            this.btDisconnect.UseVisualStyleBackColor = true;
            this.btDisconnect.Click += new System.EventHandler(this.btDisconnect_Click_1);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(89, 420);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(263, 23);
            this.progressBar.TabIndex = 4;
            this.progressBar.Visible = false;
            // 
            // lblProgress
            // 
            this.lblProgress.AutoSize = true;
            this.lblProgress.Location = new System.Drawing.Point(26, 420);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(48, 13);
            this.lblProgress.TabIndex = 5;
            this.lblProgress.Text = "Progress";
            this.lblProgress.Visible = false;
            // 
            // btConnect
            // 
            this.btConnect.Location = new System.Drawing.Point(30, 47);
            this.btConnect.Name = "btConnect";
            this.btConnect.Size = new System.Drawing.Size(75, 23);
            this.btConnect.TabIndex = 6;
            this.btConnect.Text = "Connect";
            this.btConnect.UseVisualStyleBackColor = true;
            this.btConnect.Click += new System.EventHandler(this.btConnect_Click_1);
            // 
            // timerBtReceiver
            // 
            this.timerBtReceiver.Interval = 4000;
            this.timerBtReceiver.Tick += new System.EventHandler(this.timerBtReceiver_Tick);
            // 
            // txtMonitor
            // 
            this.txtMonitor.Location = new System.Drawing.Point(12, 522);
            this.txtMonitor.Multiline = true;
            this.txtMonitor.Name = "txtMonitor";
            this.txtMonitor.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtMonitor.Size = new System.Drawing.Size(416, 49);
            this.txtMonitor.TabIndex = 7;
            this.txtMonitor.Visible = false;
            // 
            // txtBT_Status
            // 
            this.txtBT_Status.Location = new System.Drawing.Point(193, 21);
            this.txtBT_Status.Name = "txtBT_Status";
            this.txtBT_Status.Size = new System.Drawing.Size(188, 20);
            this.txtBT_Status.TabIndex = 12;
            this.txtBT_Status.Text = "Not Yet Connected";
            // 
            // btDiscover
            // 
            this.btDiscover.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.25F);
            this.btDiscover.Location = new System.Drawing.Point(284, 70);
            this.btDiscover.Name = "btDiscover";
            this.btDiscover.Size = new System.Drawing.Size(126, 23);
            this.btDiscover.TabIndex = 13;
            this.btDiscover.Text = "Attempt Reader Discover";
            this.btDiscover.UseVisualStyleBackColor = true;
            this.btDiscover.Visible = false;
            this.btDiscover.Click += new System.EventHandler(this.btDiscover_Click);
            // 
            // txtSN
            // 
            this.txtSN.Location = new System.Drawing.Point(25, 39);
            this.txtSN.Name = "txtSN";
            this.txtSN.Size = new System.Drawing.Size(123, 20);
            this.txtSN.TabIndex = 14;
            this.txtSN.TextChanged += new System.EventHandler(this.txtSN_TextChanged);
            // 
            // lblSN
            // 
            this.lblSN.AutoSize = true;
            this.lblSN.Location = new System.Drawing.Point(12, 24);
            this.lblSN.Name = "lblSN";
            this.lblSN.Size = new System.Drawing.Size(111, 13);
            this.lblSN.TabIndex = 15;
            this.lblSN.Text = "Reader Serial Number";
            // 
            // txtPin
            // 
            this.txtPin.Location = new System.Drawing.Point(191, 39);
            this.txtPin.Name = "txtPin";
            this.txtPin.PasswordChar = '*';
            this.txtPin.Size = new System.Drawing.Size(123, 20);
            this.txtPin.TabIndex = 16;
            this.txtPin.TextChanged += new System.EventHandler(this.txtPin_TextChanged);
            // 
            // lblMasterPin
            // 
            this.lblMasterPin.AutoSize = true;
            this.lblMasterPin.Location = new System.Drawing.Point(175, 23);
            this.lblMasterPin.Name = "lblMasterPin";
            this.lblMasterPin.Size = new System.Drawing.Size(54, 13);
            this.lblMasterPin.TabIndex = 17;
            this.lblMasterPin.Text = "MasterPin";
            // 
            // chkShowPin
            // 
            this.chkShowPin.AutoSize = true;
            this.chkShowPin.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkShowPin.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkShowPin.Location = new System.Drawing.Point(240, 21);
            this.chkShowPin.Name = "chkShowPin";
            this.chkShowPin.Size = new System.Drawing.Size(69, 16);
            this.chkShowPin.TabIndex = 19;
            this.chkShowPin.Text = "(Show Pin)";
            this.chkShowPin.UseVisualStyleBackColor = true;
            this.chkShowPin.CheckedChanged += new System.EventHandler(this.chkShowPin_CheckedChanged);
            // 
            // grpSetupReaderID
            // 
            this.grpSetupReaderID.Controls.Add(this.txtSN);
            this.grpSetupReaderID.Controls.Add(this.btDiscover);
            this.grpSetupReaderID.Controls.Add(this.chkShowPin);
            this.grpSetupReaderID.Controls.Add(this.lblSN);
            this.grpSetupReaderID.Controls.Add(this.lblMasterPin);
            this.grpSetupReaderID.Controls.Add(this.txtPin);
            this.grpSetupReaderID.Enabled = false;
            this.grpSetupReaderID.Location = new System.Drawing.Point(12, 108);
            this.grpSetupReaderID.Name = "grpSetupReaderID";
            this.grpSetupReaderID.Size = new System.Drawing.Size(416, 99);
            this.grpSetupReaderID.TabIndex = 20;
            this.grpSetupReaderID.TabStop = false;
            this.grpSetupReaderID.Text = "Set VP1 or EZ1 identity";
            // 
            // grpConnection
            // 
            this.grpConnection.Controls.Add(this.lblConnectStatus);
            this.grpConnection.Controls.Add(this.btConnect);
            this.grpConnection.Controls.Add(this.btDisconnect);
            this.grpConnection.Controls.Add(this.txtBT_Status);
            this.grpConnection.Enabled = false;
            this.grpConnection.Location = new System.Drawing.Point(12, 225);
            this.grpConnection.Name = "grpConnection";
            this.grpConnection.Size = new System.Drawing.Size(416, 88);
            this.grpConnection.TabIndex = 21;
            this.grpConnection.TabStop = false;
            this.grpConnection.Text = "Connect To VP1 Reader";
            // 
            // lblConnectStatus
            // 
            this.lblConnectStatus.AutoSize = true;
            this.lblConnectStatus.Location = new System.Drawing.Point(90, 24);
            this.lblConnectStatus.Name = "lblConnectStatus";
            this.lblConnectStatus.Size = new System.Drawing.Size(97, 13);
            this.lblConnectStatus.TabIndex = 13;
            this.lblConnectStatus.Text = "Connection Status:";
            // 
            // grpDoUpdate
            // 
            this.grpDoUpdate.Controls.Add(this.btnUpgrade);
            this.grpDoUpdate.Enabled = false;
            this.grpDoUpdate.Location = new System.Drawing.Point(12, 327);
            this.grpDoUpdate.Name = "grpDoUpdate";
            this.grpDoUpdate.Size = new System.Drawing.Size(416, 75);
            this.grpDoUpdate.TabIndex = 22;
            this.grpDoUpdate.TabStop = false;
            this.grpDoUpdate.Text = "Do Firmware Update";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(444, 472);
            this.Controls.Add(this.grpDoUpdate);
            this.Controls.Add(this.grpConnection);
            this.Controls.Add(this.grpSetupReaderID);
            this.Controls.Add(this.txtMonitor);
            this.Controls.Add(this.grpUpgradeFile);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.lblProgress);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(480, 510);
            this.MinimumSize = new System.Drawing.Size(400, 510);
            this.Name = "Form1";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "ValmeNia v3.2";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
            this.grpUpgradeFile.ResumeLayout(false);
            this.grpUpgradeFile.PerformLayout();
            this.grpSetupReaderID.ResumeLayout(false);
            this.grpSetupReaderID.PerformLayout();
            this.grpConnection.ResumeLayout(false);
            this.grpConnection.PerformLayout();
            this.grpDoUpdate.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        
        }
        #endregion
    }
}
