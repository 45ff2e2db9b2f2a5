namespace _1W485
{
    partial class RealTime
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RealTime));
            this.gbcls = new System.Windows.Forms.GroupBox();
            this.plinfo = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.lblvt = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblxinhao = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.gbrelay = new System.Windows.Forms.GroupBox();
            this.rdooff = new System.Windows.Forms.RadioButton();
            this.rdoon = new System.Windows.Forms.RadioButton();
            this.rhtdatas = new System.Windows.Forms.RichTextBox();
            this.timer_device = new System.Windows.Forms.Timer(this.components);
            this.gbcls.SuspendLayout();
            this.plinfo.SuspendLayout();
            this.gbrelay.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbcls
            // 
            this.gbcls.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(232)))), ((int)(((byte)(207)))));
            this.gbcls.Controls.Add(this.plinfo);
            this.gbcls.Controls.Add(this.rhtdatas);
            resources.ApplyResources(this.gbcls, "gbcls");
            this.gbcls.Name = "gbcls";
            this.gbcls.TabStop = false;
            // 
            // plinfo
            // 
            resources.ApplyResources(this.plinfo, "plinfo");
            this.plinfo.Controls.Add(this.label2);
            this.plinfo.Controls.Add(this.lblvt);
            this.plinfo.Controls.Add(this.label3);
            this.plinfo.Controls.Add(this.lblxinhao);
            this.plinfo.Controls.Add(this.label1);
            this.plinfo.Controls.Add(this.gbrelay);
            this.plinfo.Name = "plinfo";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lblvt
            // 
            resources.ApplyResources(this.lblvt, "lblvt");
            this.lblvt.Name = "lblvt";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // lblxinhao
            // 
            resources.ApplyResources(this.lblxinhao, "lblxinhao");
            this.lblxinhao.Name = "lblxinhao";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // gbrelay
            // 
            this.gbrelay.Controls.Add(this.rdooff);
            this.gbrelay.Controls.Add(this.rdoon);
            resources.ApplyResources(this.gbrelay, "gbrelay");
            this.gbrelay.Name = "gbrelay";
            this.gbrelay.TabStop = false;
            // 
            // rdooff
            // 
            resources.ApplyResources(this.rdooff, "rdooff");
            this.rdooff.Name = "rdooff";
            this.rdooff.TabStop = true;
            this.rdooff.UseVisualStyleBackColor = true;
            // 
            // rdoon
            // 
            resources.ApplyResources(this.rdoon, "rdoon");
            this.rdoon.Name = "rdoon";
            this.rdoon.TabStop = true;
            this.rdoon.UseVisualStyleBackColor = true;
            // 
            // rhtdatas
            // 
            resources.ApplyResources(this.rhtdatas, "rhtdatas");
            this.rhtdatas.Name = "rhtdatas";
            this.rhtdatas.ReadOnly = true;
            // 
            // timer_device
            // 
            this.timer_device.Tick += new System.EventHandler(this.timer_device_Tick);
            // 
            // RealTime
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbcls);
            this.Name = "RealTime";
            this.gbcls.ResumeLayout(false);
            this.plinfo.ResumeLayout(false);
            this.plinfo.PerformLayout();
            this.gbrelay.ResumeLayout(false);
            this.gbrelay.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbcls;
        private System.Windows.Forms.RichTextBox rhtdatas;
        private System.Windows.Forms.Panel plinfo;
        private System.Windows.Forms.Label lblvt;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblxinhao;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox gbrelay;
        private System.Windows.Forms.RadioButton rdooff;
        private System.Windows.Forms.RadioButton rdoon;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Timer timer_device;



    }
}
