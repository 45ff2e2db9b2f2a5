namespace _1W485
{
    partial class ShiForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShiForm));
            this.gb18b20 = new System.Windows.Forms.GroupBox();
            this.rtbtemlist = new System.Windows.Forms.RichTextBox();
            this.gbDS2413 = new System.Windows.Forms.GroupBox();
            this.rtbDS2413 = new System.Windows.Forms.RichTextBox();
            this.gbDS2450 = new System.Windows.Forms.GroupBox();
            this.rtbDS2450 = new System.Windows.Forms.RichTextBox();
            this.gb18b20.SuspendLayout();
            this.gbDS2413.SuspendLayout();
            this.gbDS2450.SuspendLayout();
            this.SuspendLayout();
            // 
            // gb18b20
            // 
            this.gb18b20.Controls.Add(this.rtbtemlist);
            this.gb18b20.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gb18b20.Location = new System.Drawing.Point(30, -3);
            this.gb18b20.Name = "gb18b20";
            this.gb18b20.Size = new System.Drawing.Size(624, 237);
            this.gb18b20.TabIndex = 0;
            this.gb18b20.TabStop = false;
            this.gb18b20.Text = "DS18b20";
            // 
            // rtbtemlist
            // 
            this.rtbtemlist.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(232)))), ((int)(((byte)(207)))));
            this.rtbtemlist.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbtemlist.ForeColor = System.Drawing.Color.LightCoral;
            this.rtbtemlist.Location = new System.Drawing.Point(7, 16);
            this.rtbtemlist.Name = "rtbtemlist";
            this.rtbtemlist.ReadOnly = true;
            this.rtbtemlist.Size = new System.Drawing.Size(610, 216);
            this.rtbtemlist.TabIndex = 0;
            this.rtbtemlist.Text = "";
            // 
            // gbDS2413
            // 
            this.gbDS2413.Controls.Add(this.rtbDS2413);
            this.gbDS2413.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbDS2413.Location = new System.Drawing.Point(30, 232);
            this.gbDS2413.Name = "gbDS2413";
            this.gbDS2413.Size = new System.Drawing.Size(624, 237);
            this.gbDS2413.TabIndex = 0;
            this.gbDS2413.TabStop = false;
            this.gbDS2413.Text = "DS2413";
            // 
            // rtbDS2413
            // 
            this.rtbDS2413.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(232)))), ((int)(((byte)(207)))));
            this.rtbDS2413.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbDS2413.Location = new System.Drawing.Point(7, 15);
            this.rtbDS2413.Name = "rtbDS2413";
            this.rtbDS2413.ReadOnly = true;
            this.rtbDS2413.Size = new System.Drawing.Size(610, 216);
            this.rtbDS2413.TabIndex = 0;
            this.rtbDS2413.Text = "";
            // 
            // gbDS2450
            // 
            this.gbDS2450.Controls.Add(this.rtbDS2450);
            this.gbDS2450.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbDS2450.Location = new System.Drawing.Point(30, 467);
            this.gbDS2450.Name = "gbDS2450";
            this.gbDS2450.Size = new System.Drawing.Size(624, 237);
            this.gbDS2450.TabIndex = 1;
            this.gbDS2450.TabStop = false;
            this.gbDS2450.Text = "DS2450";
            // 
            // rtbDS2450
            // 
            this.rtbDS2450.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(232)))), ((int)(((byte)(207)))));
            this.rtbDS2450.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbDS2450.Location = new System.Drawing.Point(6, 17);
            this.rtbDS2450.Name = "rtbDS2450";
            this.rtbDS2450.ReadOnly = true;
            this.rtbDS2450.Size = new System.Drawing.Size(610, 216);
            this.rtbDS2450.TabIndex = 0;
            this.rtbDS2450.Text = "";
            // 
            // ShiForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 707);
            this.Controls.Add(this.gbDS2450);
            this.Controls.Add(this.gbDS2413);
            this.Controls.Add(this.gb18b20);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ShiForm";
            this.Text = "ShiForm";
            this.gb18b20.ResumeLayout(false);
            this.gbDS2413.ResumeLayout(false);
            this.gbDS2450.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox gb18b20;
        private System.Windows.Forms.GroupBox gbDS2413;
        private System.Windows.Forms.GroupBox gbDS2450;
        private System.Windows.Forms.RichTextBox rtbtemlist;
        private System.Windows.Forms.RichTextBox rtbDS2413;
        private System.Windows.Forms.RichTextBox rtbDS2450;
    }
}
