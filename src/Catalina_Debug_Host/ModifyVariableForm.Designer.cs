namespace Catalina_Debug_Host
{
    partial class ModifyVariableForm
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
            this.labelValue = new System.Windows.Forms.Label();
            this.tbxValue = new System.Windows.Forms.TextBox();
            this.btnWrite = new System.Windows.Forms.Button();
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
            // labelValue
            // 
            this.labelValue.AutoSize = true;
            this.labelValue.Location = new System.Drawing.Point(12, 62);
            this.labelValue.Name = "labelValue";
            this.labelValue.TabIndex = 4;
            this.labelValue.Text = "New value:";
            // 
            // tbxValue
            // 
            this.tbxValue.Location = new System.Drawing.Point(110, 60);
            this.tbxValue.Name = "tbxValue";
            this.tbxValue.Size = new System.Drawing.Size(160, 22);
            this.tbxValue.TabIndex = 5;
            // 
            // btnWrite
            // 
            this.btnWrite.Location = new System.Drawing.Point(280, 57);
            this.btnWrite.Name = "btnWrite";
            this.btnWrite.Size = new System.Drawing.Size(90, 28);
            this.btnWrite.TabIndex = 6;
            this.btnWrite.Text = "Write";
            this.btnWrite.Click += new System.EventHandler(this.btnWrite_Click);
            // 
            // ModifyVariableForm
            // 
            this.AcceptButton = this.btnWrite;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(382, 96);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.labelNameValue);
            this.Controls.Add(this.labelLocation);
            this.Controls.Add(this.labelLocationValue);
            this.Controls.Add(this.labelValue);
            this.Controls.Add(this.tbxValue);
            this.Controls.Add(this.btnWrite);
            this.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ModifyVariableForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Modify Variable";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Label labelNameValue;
        private System.Windows.Forms.Label labelLocation;
        private System.Windows.Forms.Label labelLocationValue;
        private System.Windows.Forms.Label labelValue;
        private System.Windows.Forms.TextBox tbxValue;
        private System.Windows.Forms.Button btnWrite;
    }
}
