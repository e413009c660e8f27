namespace BelteRen
{
    partial class frmMain
    {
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
            this.components = new System.ComponentModel.Container();
            this.grpConnection = new System.Windows.Forms.GroupBox();
            this.grpReport = new System.Windows.Forms.GroupBox();
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tabData = new System.Windows.Forms.TabPage();
            this.tabSSID = new System.Windows.Forms.TabPage();
            this.tabSetting = new System.Windows.Forms.TabPage();
            this.dgvData = new System.Windows.Forms.DataGridView();
            this.dgvSSID = new System.Windows.Forms.DataGridView();
            this.dgvSetting = new System.Windows.Forms.DataGridView();
            this.lblPort = new System.Windows.Forms.Label();
            this.lblSerialPort = new System.Windows.Forms.Label();
            this.lblDevId = new System.Windows.Forms.Label();
            this.lblDateFrom = new System.Windows.Forms.Label();
            this.lblDateTo = new System.Windows.Forms.Label();
            this.lblTimeFrom = new System.Windows.Forms.Label();
            this.lblTimeTo = new System.Windows.Forms.Label();
            this.lblDetails = new System.Windows.Forms.Label();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.txtDevId = new System.Windows.Forms.TextBox();
            this.txtDateFrom = new System.Windows.Forms.TextBox();
            this.txtDateTo = new System.Windows.Forms.TextBox();
            this.txtTimeFrom = new System.Windows.Forms.TextBox();
            this.txtTimeTo = new System.Windows.Forms.TextBox();
            this.txtDetails = new System.Windows.Forms.TextBox();
            this.cmbSerialPort = new System.Windows.Forms.ComboBox();
            this.cmbLanguage = new System.Windows.Forms.ComboBox();
            this.btnListen = new System.Windows.Forms.Button();
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnChart = new System.Windows.Forms.Button();
            this.btnTable = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.grpConnection.SuspendLayout();
            this.grpReport.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.tabData.SuspendLayout();
            this.tabSSID.SuspendLayout();
            this.tabSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSSID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSetting)).BeginInit();
            this.SuspendLayout();
            // 
            // grpConnection
            // 
            this.grpConnection.Controls.Add(this.lblPort);
            this.grpConnection.Controls.Add(this.lblSerialPort);
            this.grpConnection.Controls.Add(this.txtPort);
            this.grpConnection.Controls.Add(this.cmbSerialPort);
            this.grpConnection.Controls.Add(this.btnListen);
            this.grpConnection.Controls.Add(this.btnOpen);
            this.grpConnection.Controls.Add(this.progressBar1);
            this.grpConnection.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpConnection.Name = "grpConnection";
            this.grpConnection.Size = new System.Drawing.Size(884, 50);
            this.grpConnection.TabStop = false;
            this.grpConnection.Text = "Connection";
            // 
            // grpReport
            // 
            this.grpReport.Controls.Add(this.lblDevId);
            this.grpReport.Controls.Add(this.lblDateFrom);
            this.grpReport.Controls.Add(this.lblDateTo);
            this.grpReport.Controls.Add(this.lblTimeFrom);
            this.grpReport.Controls.Add(this.lblTimeTo);
            this.grpReport.Controls.Add(this.lblDetails);
            this.grpReport.Controls.Add(this.lblLanguage);
            this.grpReport.Controls.Add(this.txtDevId);
            this.grpReport.Controls.Add(this.txtDateFrom);
            this.grpReport.Controls.Add(this.txtDateTo);
            this.grpReport.Controls.Add(this.txtTimeFrom);
            this.grpReport.Controls.Add(this.txtTimeTo);
            this.grpReport.Controls.Add(this.txtDetails);
            this.grpReport.Controls.Add(this.cmbLanguage);
            this.grpReport.Controls.Add(this.btnChart);
            this.grpReport.Controls.Add(this.btnTable);
            this.grpReport.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpReport.Name = "grpReport";
            this.grpReport.Size = new System.Drawing.Size(884, 80);
            this.grpReport.TabStop = false;
            this.grpReport.Text = "Report";
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.tabData);
            this.tabMain.Controls.Add(this.tabSSID);
            this.tabMain.Controls.Add(this.tabSetting);
            this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            // 
            // tabData
            // 
            this.tabData.Controls.Add(this.dgvData);
            this.tabData.Name = "tabData";
            this.tabData.Text = "Readings";
            this.tabData.UseVisualStyleBackColor = true;
            // 
            // dgvData
            // 
            this.dgvData.AllowUserToAddRows = false;
            this.dgvData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvData.Name = "dgvData";
            this.dgvData.ReadOnly = true;
            // 
            // tabSSID
            // 
            this.tabSSID.Controls.Add(this.dgvSSID);
            this.tabSSID.Name = "tabSSID";
            this.tabSSID.Text = "WiFi networks";
            this.tabSSID.UseVisualStyleBackColor = true;
            // 
            // dgvSSID
            // 
            this.dgvSSID.AllowUserToAddRows = false;
            this.dgvSSID.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSSID.Name = "dgvSSID";
            this.dgvSSID.ReadOnly = true;
            // 
            // tabSetting
            // 
            this.tabSetting.Controls.Add(this.dgvSetting);
            this.tabSetting.Name = "tabSetting";
            this.tabSetting.Text = "WiFi settings";
            this.tabSetting.UseVisualStyleBackColor = true;
            // 
            // dgvSetting
            // 
            this.dgvSetting.AllowUserToAddRows = false;
            this.dgvSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSetting.Name = "dgvSetting";
            this.dgvSetting.ReadOnly = true;
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new System.Drawing.Point(10, 22);
            this.lblPort.Name = "lblPort";
            this.lblPort.Text = "TCP port:";
            // 
            // lblSerialPort
            // 
            this.lblSerialPort.AutoSize = true;
            this.lblSerialPort.Location = new System.Drawing.Point(240, 22);
            this.lblSerialPort.Name = "lblSerialPort";
            this.lblSerialPort.Text = "Serial port:";
            // 
            // lblDevId
            // 
            this.lblDevId.AutoSize = true;
            this.lblDevId.Location = new System.Drawing.Point(10, 22);
            this.lblDevId.Name = "lblDevId";
            this.lblDevId.Text = "Device ID:";
            // 
            // lblDateFrom
            // 
            this.lblDateFrom.AutoSize = true;
            this.lblDateFrom.Location = new System.Drawing.Point(165, 22);
            this.lblDateFrom.Name = "lblDateFrom";
            this.lblDateFrom.Text = "Date from:";
            // 
            // lblDateTo
            // 
            this.lblDateTo.AutoSize = true;
            this.lblDateTo.Location = new System.Drawing.Point(316, 22);
            this.lblDateTo.Name = "lblDateTo";
            this.lblDateTo.Text = "to:";
            // 
            // lblTimeFrom
            // 
            this.lblTimeFrom.AutoSize = true;
            this.lblTimeFrom.Location = new System.Drawing.Point(430, 22);
            this.lblTimeFrom.Name = "lblTimeFrom";
            this.lblTimeFrom.Text = "Time from:";
            // 
            // lblTimeTo
            // 
            this.lblTimeTo.AutoSize = true;
            this.lblTimeTo.Location = new System.Drawing.Point(566, 22);
            this.lblTimeTo.Name = "lblTimeTo";
            this.lblTimeTo.Text = "to:";
            // 
            // lblDetails
            // 
            this.lblDetails.AutoSize = true;
            this.lblDetails.Location = new System.Drawing.Point(10, 52);
            this.lblDetails.Name = "lblDetails";
            this.lblDetails.Text = "Details:";
            // 
            // lblLanguage
            // 
            this.lblLanguage.AutoSize = true;
            this.lblLanguage.Location = new System.Drawing.Point(430, 52);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Text = "Language:";
            // 
            // txtPort
            // 
            this.txtPort.Location = new System.Drawing.Point(75, 19);
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(60, 20);
            // 
            // txtDevId
            // 
            this.txtDevId.Location = new System.Drawing.Point(75, 19);
            this.txtDevId.Name = "txtDevId";
            this.txtDevId.Size = new System.Drawing.Size(80, 20);
            // 
            // txtDateFrom
            // 
            this.txtDateFrom.Location = new System.Drawing.Point(230, 19);
            this.txtDateFrom.Name = "txtDateFrom";
            this.txtDateFrom.Size = new System.Drawing.Size(80, 20);
            // 
            // txtDateTo
            // 
            this.txtDateTo.Location = new System.Drawing.Point(340, 19);
            this.txtDateTo.Name = "txtDateTo";
            this.txtDateTo.Size = new System.Drawing.Size(80, 20);
            // 
            // txtTimeFrom
            // 
            this.txtTimeFrom.Location = new System.Drawing.Point(495, 19);
            this.txtTimeFrom.Name = "txtTimeFrom";
            this.txtTimeFrom.Size = new System.Drawing.Size(65, 20);
            this.txtTimeFrom.Text = "00:00:00";
            // 
            // txtTimeTo
            // 
            this.txtTimeTo.Location = new System.Drawing.Point(590, 19);
            this.txtTimeTo.Name = "txtTimeTo";
            this.txtTimeTo.Size = new System.Drawing.Size(65, 20);
            this.txtTimeTo.Text = "23:59:59";
            // 
            // txtDetails
            // 
            this.txtDetails.Location = new System.Drawing.Point(75, 49);
            this.txtDetails.Name = "txtDetails";
            this.txtDetails.Size = new System.Drawing.Size(345, 20);
            // 
            // cmbSerialPort
            // 
            this.cmbSerialPort.Location = new System.Drawing.Point(315, 19);
            this.cmbSerialPort.Name = "cmbSerialPort";
            this.cmbSerialPort.Size = new System.Drawing.Size(100, 21);
            // 
            // cmbLanguage
            // 
            this.cmbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLanguage.Items.AddRange(new object[] {
            "Persian",
            "English"});
            this.cmbLanguage.Location = new System.Drawing.Point(495, 49);
            this.cmbLanguage.Name = "cmbLanguage";
            this.cmbLanguage.Size = new System.Drawing.Size(100, 21);
            // 
            // btnListen
            // 
            this.btnListen.Location = new System.Drawing.Point(140, 17);
            this.btnListen.Name = "btnListen";
            this.btnListen.Size = new System.Drawing.Size(75, 23);
            this.btnListen.Text = "Listen";
            this.btnListen.UseVisualStyleBackColor = true;
            this.btnListen.Click += new System.EventHandler(this.btnListen_Click);
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(420, 17);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(75, 23);
            this.btnOpen.Text = "Open";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnChart
            // 
            this.btnChart.Location = new System.Drawing.Point(610, 47);
            this.btnChart.Name = "btnChart";
            this.btnChart.Size = new System.Drawing.Size(75, 23);
            this.btnChart.Text = "Chart";
            this.btnChart.UseVisualStyleBackColor = true;
            this.btnChart.Click += new System.EventHandler(this.btnChart_Click);
            // 
            // btnTable
            // 
            this.btnTable.Location = new System.Drawing.Point(695, 47);
            this.btnTable.Name = "btnTable";
            this.btnTable.Size = new System.Drawing.Size(75, 23);
            this.btnTable.Text = "Table";
            this.btnTable.UseVisualStyleBackColor = true;
            this.btnTable.Click += new System.EventHandler(this.btnTable_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(510, 19);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(360, 20);
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 561);
            this.Controls.Add(this.tabMain);
            this.Controls.Add(this.grpReport);
            this.Controls.Add(this.grpConnection);
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BelteRen";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSetting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSSID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).EndInit();
            this.grpConnection.ResumeLayout(false);
            this.grpConnection.PerformLayout();
            this.grpReport.ResumeLayout(false);
            this.grpReport.PerformLayout();
            this.tabMain.ResumeLayout(false);
            this.tabData.ResumeLayout(false);
            this.tabSSID.ResumeLayout(false);
            this.tabSetting.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox grpConnection;
        private System.Windows.Forms.GroupBox grpReport;
        private System.Windows.Forms.TabControl tabMain;
        private System.Windows.Forms.TabPage tabData;
        private System.Windows.Forms.TabPage tabSSID;
        private System.Windows.Forms.TabPage tabSetting;
        private System.Windows.Forms.DataGridView dgvData;
        private System.Windows.Forms.DataGridView dgvSSID;
        private System.Windows.Forms.DataGridView dgvSetting;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.Label lblSerialPort;
        private System.Windows.Forms.Label lblDevId;
        private System.Windows.Forms.Label lblDateFrom;
        private System.Windows.Forms.Label lblDateTo;
        private System.Windows.Forms.Label lblTimeFrom;
        private System.Windows.Forms.Label lblTimeTo;
        private System.Windows.Forms.Label lblDetails;
        private System.Windows.Forms.Label lblLanguage;
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.TextBox txtDevId;
        private System.Windows.Forms.TextBox txtDateFrom;
        private System.Windows.Forms.TextBox txtDateTo;
        private System.Windows.Forms.TextBox txtTimeFrom;
        private System.Windows.Forms.TextBox txtTimeTo;
        private System.Windows.Forms.TextBox txtDetails;
        private System.Windows.Forms.ComboBox cmbSerialPort;
        private System.Windows.Forms.ComboBox cmbLanguage;
        private System.Windows.Forms.Button btnListen;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Button btnChart;
        private System.Windows.Forms.Button btnTable;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Timer timer1;
    }
}
