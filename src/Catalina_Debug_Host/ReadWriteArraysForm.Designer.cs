namespace Catalina_Debug_Host
{
    partial class ReadWriteArraysForm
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
            this.labelName = new System.Windows.Forms.Label();
            this.labelNameValue = new System.Windows.Forms.Label();
            this.labelLocation = new System.Windows.Forms.Label();
            this.labelLocationValue = new System.Windows.Forms.Label();
            this.labelType = new System.Windows.Forms.Label();
            this.labelTypeValue = new System.Windows.Forms.Label();
            this.labelCount = new System.Windows.Forms.Label();
            this.nudCount = new System.Windows.Forms.NumericUpDown();
            this.btnRead = new System.Windows.Forms.Button();
            this.lbxElements = new System.Windows.Forms.ListBox();
            this.labelText = new System.Windows.Forms.Label();
            this.labelIndex = new System.Windows.Forms.Label();
            this.nudIndex = new System.Windows.Forms.NumericUpDown();
            this.labelValue = new System.Windows.Forms.Label();
            this.tbxValue = new System.Windows.Forms.TextBox();
            this.btnWrite = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudIndex)).BeginInit();
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(12, 12);
            this.labelName.Name = "labelName";
            this.labelName.TabIndex = 0;
            this.labelName.Text = "Name:";
            // 
            // labelNameValue
            // 
            this.labelNameValue.AutoSize = true;
            this.labelNameValue.Location = new System.Drawing.Point(110, 12);
            this.labelNameValue.Name = "labelNameValue";
            this.labelNameValue.TabIndex = 1;
            // 
            // labelLocation
            // 
            this.labelLocation.AutoSize = true;
            this.labelLocation.Location = new System.Drawing.Point(12, 34);
            this.labelLocation.Name = "labelLocation";
            this.labelLocation.TabIndex = 2;
            this.labelLocation.Text = "Location:";
            // 
            // labelLocationValue
            // 
            this.labelLocationValue.AutoSize = true;
            this.labelLocationValue.Location = new System.Drawing.Point(110, 34);
            this.labelLocationValue.Name = "labelLocationValue";
            this.labelLocationValue.TabIndex = 3;
            // 
            // labelType
            // 
            this.labelType.AutoSize = true;
            this.labelType.Location = new System.Drawing.Point(12, 56);
            this.labelType.Name = "labelType";
            this.labelType.TabIndex = 4;
            this.labelType.Text = "Type:";
            // 
            // labelTypeValue
            // 
            this.labelTypeValue.AutoSize = true;
            this.labelTypeValue.Location = new System.Drawing.Point(110, 56);
            this.labelTypeValue.Name = "labelTypeValue";
            this.labelTypeValue.TabIndex = 5;
            // 
            // labelCount
            // 
            this.labelCount.AutoSize = true;
            this.labelCount.Location = new System.Drawing.Point(12, 84);
            this.labelCount.Name = "labelCount";
            this.labelCount.TabIndex = 6;
            this.labelCount.Text = "Elements:";
            // 
            // nudCount
            // 
            this.nudCount.Location = new System.Drawing.Point(110, 82);
            this.nudCount.Maximum = new decimal(new int[] { 1024, 0, 0, 0 });
            this.nudCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudCount.Name = "nudCount";
            this.nudCount.Size = new System.Drawing.Size(80, 22);
            this.nudCount.TabIndex = 7;
            this.nudCount.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // btnRead
            // 
            this.btnRead.Location = new System.Drawing.Point(200, 79);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(90, 28);
            this.btnRead.TabIndex = 8;
            this.btnRead.Text = "Read";
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // lbxElements
            // 
            this.lbxElements.Location = new System.Drawing.Point(12, 114);
            this.lbxElements.Name = "lbxElements";
            this.lbxElements.Size = new System.Drawing.Size(380, 164);
            this.lbxElements.TabIndex = 9;
            // 
            // labelText
            // 
            this.labelText.Location = new System.Drawing.Point(12, 284);
            this.labelText.Name = "labelText";
            this.labelText.Size = new System.Drawing.Size(380, 20);
            this.labelText.TabIndex = 10;
            // 
            // labelIndex
            // 
            this.labelIndex.AutoSize = true;
            this.labelIndex.Location = new System.Drawing.Point(12, 314);
            this.labelIndex.Name = "labelIndex";
            this.labelIndex.TabIndex = 11;
            this.labelIndex.Text = "Element:";
            // 
            // nudIndex
            // 
            this.nudIndex.Location = new System.Drawing.Point(110, 312);
            this.nudIndex.Maximum = new decimal(new int[] { 1023, 0, 0, 0 });
            this.nudIndex.Name = "nudIndex";
            this.nudIndex.Size = new System.Drawing.Size(80, 22);
            this.nudIndex.TabIndex = 12;
            // 
            // labelValue
            // 
            this.labelValue.AutoSize = true;
            this.labelValue.Location = new System.Drawing.Point(12, 342);
            this.labelValue.Name = "labelValue";
            this.labelValue.TabIndex = 13;
            this.labelValue.Text = "New value:";
            // 
            // tbxValue
            // 
            this.tbxValue.Location = new System.Drawing.Point(110, 340);
            this.tbxValue.Name = "tbxValue";
            this.tbxValue.Size = new System.Drawing.Size(180, 22);
            this.tbxValue.TabIndex = 14;
            // 
            // btnWrite
            // 
            this.btnWrite.Location = new System.Drawing.Point(300, 337);
            this.btnWrite.Name = "btnWrite";
            this.btnWrite.Size = new System.Drawing.Size(90, 28);
            this.btnWrite.TabIndex = 15;
            this.btnWrite.Text = "Write";
            this.btnWrite.Click += new System.EventHandler(this.btnWrite_Click);
            // 
            // ReadWriteArraysForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(404, 376);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.labelNameValue);
            this.Controls.Add(this.labelLocation);
            this.Controls.Add(this.labelLocationValue);
            this.Controls.Add(this.labelType);
            this.Controls.Add(this.labelTypeValue);
            this.Controls.Add(this.labelCount);
            this.Controls.Add(this.nudCount);
            this.Controls.Add(this.btnRead);
            this.Controls.Add(this.lbxElements);
            this.Controls.Add(this.labelText);
            this.Controls.Add(this.labelIndex);
            this.Controls.Add(this.nudIndex);
            this.Controls.Add(this.labelValue);
            this.Controls.Add(this.tbxValue);
            this.Controls.Add(this.btnWrite);
            this.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ReadWriteArraysForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "View/Modify Variable";
            this.VisibleChanged += new System.EventHandler(this.ReadWriteArraysForm_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.nudCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudIndex)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Label labelNameValue;
        private System.Windows.Forms.Label labelLocation;
        private System.Windows.Forms.Label labelLocationValue;
        private System.Windows.Forms.Label labelType;
        private System.Windows.Forms.Label labelTypeValue;
        private System.Windows.Forms.Label labelCount;
        private System.Windows.Forms.NumericUpDown nudCount;
        private System.Windows.Forms.Button btnRead;
        private System.Windows.Forms.ListBox lbxElements;
        private System.Windows.Forms.Label labelText;
        private System.Windows.Forms.Label labelIndex;
        private System.Windows.Forms.NumericUpDown nudIndex;
        private System.Windows.Forms.Label labelValue;
        private System.Windows.Forms.TextBox tbxValue;
        private System.Windows.Forms.Button btnWrite;
    }
}
