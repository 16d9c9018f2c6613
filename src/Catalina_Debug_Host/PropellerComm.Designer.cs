namespace Catalina_Debug_Host
{
    partial class PropellerComm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.serialPort = new System.IO.Ports.SerialPort(this.components);
            this.labelPort = new System.Windows.Forms.Label();
            this.cbxPort = new System.Windows.Forms.ComboBox();
            this.labelBaud = new System.Windows.Forms.Label();
            this.cbxBaud = new System.Windows.Forms.ComboBox();
            this.labelMemoryModel = new System.Windows.Forms.Label();
            this.cbxMemoryModel = new System.Windows.Forms.ComboBox();
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.labelStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // serialPort
            // 
            this.serialPort.BaudRate = 115200;
            this.serialPort.ReadTimeout = 500;
            this.serialPort.WriteTimeout = 500;
            // 
            // labelPort
            // 
            this.labelPort.AutoSize = true;
            this.labelPort.Location = new System.Drawing.Point(12, 15);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(40, 16);
            this.labelPort.TabIndex = 0;
            this.labelPort.Text = "Port:";
            // 
            // cbxPort
            // 
            this.cbxPort.Location = new System.Drawing.Point(130, 12);
            this.cbxPort.Name = "cbxPort";
            this.cbxPort.Size = new System.Drawing.Size(220, 24);
            this.cbxPort.TabIndex = 1;
            // 
            // labelBaud
            // 
            this.labelBaud.AutoSize = true;
            this.labelBaud.Location = new System.Drawing.Point(12, 45);
            this.labelBaud.Name = "labelBaud";
            this.labelBaud.Size = new System.Drawing.Size(88, 16);
            this.labelBaud.TabIndex = 2;
            this.labelBaud.Text = "Baud rate:";
            // 
            // cbxBaud
            // 
            this.cbxBaud.Items.AddRange(new object[] {
            "9600",
            "19200",
            "38400",
            "57600",
            "115200",
            "230400"});
            this.cbxBaud.Location = new System.Drawing.Point(130, 42);
            this.cbxBaud.Name = "cbxBaud";
            this.cbxBaud.Size = new System.Drawing.Size(220, 24);
            this.cbxBaud.TabIndex = 3;
            this.cbxBaud.Text = "115200";
            // 
            // labelMemoryModel
            // 
            this.labelMemoryModel.AutoSize = true;
            this.labelMemoryModel.Location = new System.Drawing.Point(12, 75);
            this.labelMemoryModel.Name = "labelMemoryModel";
            this.labelMemoryModel.Size = new System.Drawing.Size(112, 16);
            this.labelMemoryModel.TabIndex = 4;
            this.labelMemoryModel.Text = "Memory model:";
            // 
            // cbxMemoryModel
            // 
            this.cbxMemoryModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxMemoryModel.Items.AddRange(new object[] {
            "LMM",
            "CMM",
            "XMM"});
            this.cbxMemoryModel.Location = new System.Drawing.Point(130, 72);
            this.cbxMemoryModel.Name = "cbxMemoryModel";
            this.cbxMemoryModel.Size = new System.Drawing.Size(220, 24);
            this.cbxMemoryModel.TabIndex = 5;
            this.cbxMemoryModel.SelectedIndex = 0;
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(130, 105);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(105, 28);
            this.btnOpen.TabIndex = 6;
            this.btnOpen.Text = "Open";
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(245, 105);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(105, 28);
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // labelStatus
            // 
            this.labelStatus.Location = new System.Drawing.Point(12, 143);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(338, 40);
            this.labelStatus.TabIndex = 8;
            this.labelStatus.Text = "Closed";
            // 
            // PropellerComm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(362, 192);
            this.Controls.Add(this.labelPort);
            this.Controls.Add(this.cbxPort);
            this.Controls.Add(this.labelBaud);
            this.Controls.Add(this.cbxBaud);
            this.Controls.Add(this.labelMemoryModel);
            this.Controls.Add(this.cbxMemoryModel);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.labelStatus);
            this.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "PropellerComm";
            this.Text = "Communications";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PropellerComm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.IO.Ports.SerialPort serialPort;
        private System.Windows.Forms.Label labelPort;
        private System.Windows.Forms.ComboBox cbxPort;
        private System.Windows.Forms.Label labelBaud;
        private System.Windows.Forms.ComboBox cbxBaud;
        private System.Windows.Forms.Label labelMemoryModel;
        private System.Windows.Forms.ComboBox cbxMemoryModel;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label labelStatus;
    }
}
