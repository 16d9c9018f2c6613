namespace Catalina_Debug_Host
{
    partial class MemoryDump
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
            this.labelAddress = new System.Windows.Forms.Label();
            this.tbxAddress = new System.Windows.Forms.TextBox();
            this.labelCount = new System.Windows.Forms.Label();
            this.nudCount = new System.Windows.Forms.NumericUpDown();
            this.btnRead = new System.Windows.Forms.Button();
            this.lbxMemory = new System.Windows.Forms.ListBox();
            ((System.ComponentModel.ISupportInitialize)(this.nudCount)).BeginInit();
            this.SuspendLayout();
            // 
            // labelAddress
            // 
            this.labelAddress.AutoSize = true;
            this.labelAddress.Location = new System.Drawing.Point(12, 15);
            this.labelAddress.Name = "labelAddress";
            this.labelAddress.TabIndex = 0;
            this.labelAddress.Text = "Address (hex):";
            // 
            // tbxAddress
            // 
            this.tbxAddress.Location = new System.Drawing.Point(150, 12);
            this.tbxAddress.Name = "tbxAddress";
            this.tbxAddress.Size = new System.Drawing.Size(120, 22);
            this.tbxAddress.TabIndex = 1;
            // 
            // labelCount
            // 
            this.labelCount.AutoSize = true;
            this.labelCount.Location = new System.Drawing.Point(12, 43);
            this.labelCount.Name = "labelCount";
            this.labelCount.TabIndex = 2;
            this.labelCount.Text = "Longs:";
            // 
            // nudCount
            // 
            this.nudCount.Location = new System.Drawing.Point(150, 41);
            this.nudCount.Maximum = new decimal(new int[] { 256, 0, 0, 0 });
            this.nudCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudCount.Name = "nudCount";
            this.nudCount.Size = new System.Drawing.Size(80, 22);
            this.nudCount.TabIndex = 3;
            this.nudCount.Value = new decimal(new int[] { 16, 0, 0, 0 });
            // 
            // btnRead
            // 
            this.btnRead.Location = new System.Drawing.Point(280, 10);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(90, 28);
            this.btnRead.TabIndex = 4;
            this.btnRead.Text = "Read";
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // lbxMemory
            // 
            this.lbxMemory.Location = new System.Drawing.Point(12, 72);
            this.lbxMemory.Name = "lbxMemory";
            this.lbxMemory.Size = new System.Drawing.Size(358, 276);
            this.lbxMemory.TabIndex = 5;
            // 
            // MemoryDump
            // 
            this.AcceptButton = this.btnRead;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(382, 360);
            this.Controls.Add(this.labelAddress);
            this.Controls.Add(this.tbxAddress);
            this.Controls.Add(this.labelCount);
            this.Controls.Add(this.nudCount);
            this.Controls.Add(this.btnRead);
            this.Controls.Add(this.lbxMemory);
            this.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "MemoryDump";
            this.Text = "Examine Memory";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MemoryDump_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.nudCount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label labelAddress;
        private System.Windows.Forms.TextBox tbxAddress;
        private System.Windows.Forms.Label labelCount;
        private System.Windows.Forms.NumericUpDown nudCount;
        private System.Windows.Forms.Button btnRead;
        private System.Windows.Forms.ListBox lbxMemory;
    }
}
