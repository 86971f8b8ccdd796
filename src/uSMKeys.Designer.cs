namespace BrandingTool
{
    partial class uSMKeys
    {
        private void InitializeComponent()
        {
            this.isMANkeys = new System.Windows.Forms.CheckBox();
            this.btnloadfromFile = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // isMANkeys
            // 
            this.isMANkeys.AutoSize = true;
            this.isMANkeys.Location = new System.Drawing.Point(3, 3);
            this.isMANkeys.Name = "isMANkeys";
            this.isMANkeys.Size = new System.Drawing.Size(80, 17);
            this.isMANkeys.TabIndex = 0;
            this.isMANkeys.Text = "checkBox1";
            this.isMANkeys.UseVisualStyleBackColor = true;
            this.isMANkeys.Click += new System.EventHandler(this.isMANkeys_Click);
            // 
            // btnloadfromFile
            // 
            this.btnloadfromFile.Location = new System.Drawing.Point(22, 26);
            this.btnloadfromFile.Name = "btnloadfromFile";
            this.btnloadfromFile.Size = new System.Drawing.Size(70, 22);
            this.btnloadfromFile.TabIndex = 8;
            this.btnloadfromFile.Text = "Browse";
            this.btnloadfromFile.UseVisualStyleBackColor = true;
            this.btnloadfromFile.Click += new System.EventHandler(this.btnloadfromFile_Click);
            // 
            // uSMKeys
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.isMANkeys);
            this.Controls.Add(this.btnloadfromFile);
            this.Name = "uSMKeys";
            this.Size = new System.Drawing.Size(137, 52);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.CheckBox isMANkeys;
        private System.Windows.Forms.Button btnloadfromFile;
    }
}
