namespace Catalina_Debug_Host
{
    partial class WatchForm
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
            this.labelSelect = new System.Windows.Forms.Label();
            this.clbWatchList = new System.Windows.Forms.CheckedListBox();
            this.labelValues = new System.Windows.Forms.Label();
            this.lbxValues = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // labelSelect
            // 
            this.labelSelect.AutoSize = true;
            this.labelSelect.Location = new System.Drawing.Point(12, 9);
            this.labelSelect.Name = "labelSelect";
            this.labelSelect.Size = new System.Drawing.Size(168, 16);
            this.labelSelect.TabIndex = 0;
            this.labelSelect.Text = "Globals to watch:";
            // 
            // clbWatchList
            // 
            this.clbWatchList.CheckOnClick = true;
            this.clbWatchList.Location = new System.Drawing.Point(12, 28);
            this.clbWatchList.Name = "clbWatchList";
            this.clbWatchList.Size = new System.Drawing.Size(400, 140);
            this.clbWatchList.TabIndex = 1;
            // 
            // labelValues
            // 
            this.labelValues.AutoSize = true;
            this.labelValues.Location = new System.Drawing.Point(12, 176);
            this.labelValues.Name = "labelValues";
            this.labelValues.Size = new System.Drawing.Size(64, 16);
            this.labelValues.TabIndex = 2;
            this.labelValues.Text = "Values:";
            // 
            // lbxValues
            // 
            this.lbxValues.Location = new System.Drawing.Point(12, 195);
            this.lbxValues.Name = "lbxValues";
            this.lbxValues.Size = new System.Drawing.Size(400, 148);
            this.lbxValues.TabIndex = 3;
            // 
            // WatchForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 355);
            this.Controls.Add(this.labelSelect);
            this.Controls.Add(this.clbWatchList);
            this.Controls.Add(this.labelValues);
            this.Controls.Add(this.lbxValues);
            this.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "WatchForm";
            this.Text = "Watch";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WatchForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label labelSelect;
        private System.Windows.Forms.CheckedListBox clbWatchList;
        private System.Windows.Forms.Label labelValues;
        private System.Windows.Forms.ListBox lbxValues;
    }
}
