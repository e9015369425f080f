namespace LanvoNex
{
    partial class MainForm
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
            this.components = new System.ComponentModel.Container();
            this.lblComPort = new System.Windows.Forms.Label();
            this.txtComPort = new System.Windows.Forms.TextBox();
            this.btnOpen = new System.Windows.Forms.Button();
            this.lvReadings = new System.Windows.Forms.ListView();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colValue = new System.Windows.Forms.ColumnHeader();
            this.colUnits = new System.Windows.Forms.ColumnHeader();
            this.lblAh = new System.Windows.Forms.Label();
            this.btnReset = new System.Windows.Forms.Button();
            this.pgCustomer = new System.Windows.Forms.PropertyGrid();
            this.btnLog = new System.Windows.Forms.Button();
            this.btnSaveReport = new System.Windows.Forms.Button();
            this.tmrPoll = new System.Windows.Forms.Timer(this.components);
            this.dlgSaveReport = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // lblComPort
            // 
            this.lblComPort.AutoSize = true;
            this.lblComPort.Location = new System.Drawing.Point(12, 15);
            this.lblComPort.Name = "lblComPort";
            this.lblComPort.Size = new System.Drawing.Size(53, 13);
            this.lblComPort.TabIndex = 0;
            this.lblComPort.Text = "COM Port";
            // 
            // txtComPort
            // 
            this.txtComPort.Location = new System.Drawing.Point(72, 12);
            this.txtComPort.Name = "txtComPort";
            this.txtComPort.Size = new System.Drawing.Size(40, 20);
            this.txtComPort.TabIndex = 1;
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(118, 10);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(75, 23);
            this.btnOpen.TabIndex = 2;
            this.btnOpen.Text = "Open";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // lvReadings
            // 
            this.lvReadings.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colValue,
            this.colUnits});
            this.lvReadings.Location = new System.Drawing.Point(12, 41);
            this.lvReadings.Name = "lvReadings";
            this.lvReadings.Size = new System.Drawing.Size(300, 260);
            this.lvReadings.TabIndex = 3;
            this.lvReadings.UseCompatibleStateImageBehavior = false;
            this.lvReadings.View = System.Windows.Forms.View.Details;
            // 
            // colName
            // 
            this.colName.Text = "Sensor";
            this.colName.Width = 130;
            // 
            // colValue
            // 
            this.colValue.Text = "Value";
            this.colValue.Width = 90;
            // 
            // colUnits
            // 
            this.colUnits.Text = "Units";
            this.colUnits.Width = 60;
            // 
            // lblAh
            // 
            this.lblAh.AutoSize = true;
            this.lblAh.Location = new System.Drawing.Point(12, 312);
            this.lblAh.Name = "lblAh";
            this.lblAh.Size = new System.Drawing.Size(60, 39);
            this.lblAh.TabIndex = 4;
            this.lblAh.Text = "Ah:\r\nCharge Ah:\r\nTime:";
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(237, 327);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(75, 23);
            this.btnReset.TabIndex = 5;
            this.btnReset.Text = "Reset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // pgCustomer
            // 
            this.pgCustomer.Location = new System.Drawing.Point(324, 12);
            this.pgCustomer.Name = "pgCustomer";
            this.pgCustomer.Size = new System.Drawing.Size(280, 289);
            this.pgCustomer.TabIndex = 6;
            // 
            // btnLog
            // 
            this.btnLog.Location = new System.Drawing.Point(324, 312);
            this.btnLog.Name = "btnLog";
            this.btnLog.Size = new System.Drawing.Size(100, 23);
            this.btnLog.TabIndex = 7;
            this.btnLog.Text = "Start Logging";
            this.btnLog.UseVisualStyleBackColor = true;
            this.btnLog.Click += new System.EventHandler(this.btnLog_Click);
            // 
            // btnSaveReport
            // 
            this.btnSaveReport.Location = new System.Drawing.Point(430, 312);
            this.btnSaveReport.Name = "btnSaveReport";
            this.btnSaveReport.Size = new System.Drawing.Size(100, 23);
            this.btnSaveReport.TabIndex = 8;
            this.btnSaveReport.Text = "Save Report";
            this.btnSaveReport.UseVisualStyleBackColor = true;
            this.btnSaveReport.Click += new System.EventHandler(this.btnSaveReport_Click);
            // 
            // tmrPoll
            // 
            this.tmrPoll.Tick += new System.EventHandler(this.tmrPoll_Tick);
            // 
            // dlgSaveReport
            // 
            this.dlgSaveReport.DefaultExt = "html";
            this.dlgSaveReport.Filter = "HTML files (*.html)|*.html";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(616, 376);
            this.Controls.Add(this.btnSaveReport);
            this.Controls.Add(this.btnLog);
            this.Controls.Add(this.pgCustomer);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.lblAh);
            this.Controls.Add(this.lvReadings);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.txtComPort);
            this.Controls.Add(this.lblComPort);
            this.Name = "MainForm";
            this.Text = "LanvoNex";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblComPort;
        private System.Windows.Forms.TextBox txtComPort;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.ListView lvReadings;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader colValue;
        private System.Windows.Forms.ColumnHeader colUnits;
        private System.Windows.Forms.Label lblAh;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.PropertyGrid pgCustomer;
        private System.Windows.Forms.Button btnLog;
        private System.Windows.Forms.Button btnSaveReport;
        private System.Windows.Forms.Timer tmrPoll;
        private System.Windows.Forms.SaveFileDialog dlgSaveReport;
    }
}
