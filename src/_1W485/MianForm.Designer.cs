namespace _1W485
{
    partial class MianForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MianForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.tsmdevice = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmadddevice = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmupdate = new System.Windows.Forms.ToolStripMenuItem();
            this.搜索设备ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.通用设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.设备设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmshi = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmlogin = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmcurve = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmmsn = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmemail = new System.Windows.Forms.ToolStripMenuItem();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.tvdevicelist = new System.Windows.Forms.TreeView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.axWindowsMediaPlayer1 = new AxWMPLib.AxWindowsMediaPlayer();
            this.txtMessageBox = new System.Windows.Forms.TextBox();
            this.lblMessageBox = new System.Windows.Forms.Label();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnmove = new System.Windows.Forms.Button();
            this.spcom = new System.IO.Ports.SerialPort(this.components);
            this.TimerReadData = new System.Windows.Forms.Timer(this.components);
            this.menuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer1)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.FromArgb(204, 232, 207);
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmdevice,
            this.tsmSetting,
            this.tsmshi,
            this.tsmlogin,
            this.tsmcurve,
            this.tsmmsn,
            this.tsmemail});
            this.menuStrip1.Name = "menuStrip1";
            // 
            // tsmdevice
            // 
            this.tsmdevice.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmadddevice,
            this.tsmupdate,
            this.搜索设备ToolStripMenuItem});
            this.tsmdevice.Name = "tsmdevice";
            resources.ApplyResources(this.tsmdevice, "tsmdevice");
            // 
            // tsmadddevice
            // 
            this.tsmadddevice.Name = "tsmadddevice";
            resources.ApplyResources(this.tsmadddevice, "tsmadddevice");
            this.tsmadddevice.Click += new System.EventHandler(this.tsmadddevice_Click);
            // 
            // tsmupdate
            // 
            this.tsmupdate.Name = "tsmupdate";
            resources.ApplyResources(this.tsmupdate, "tsmupdate");
            this.tsmupdate.Click += new System.EventHandler(this.tsmupdate_Click);
            // 
            // 搜索设备ToolStripMenuItem
            // 
            this.搜索设备ToolStripMenuItem.Name = "搜索设备ToolStripMenuItem";
            resources.ApplyResources(this.搜索设备ToolStripMenuItem, "搜索设备ToolStripMenuItem");
            this.搜索设备ToolStripMenuItem.Click += new System.EventHandler(this.搜索设备ToolStripMenuItem_Click);
            // 
            // tsmSetting
            // 
            this.tsmSetting.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.通用设置ToolStripMenuItem,
            this.设备设置ToolStripMenuItem});
            this.tsmSetting.Name = "tsmSetting";
            resources.ApplyResources(this.tsmSetting, "tsmSetting");
            // 
            // 通用设置ToolStripMenuItem
            // 
            this.通用设置ToolStripMenuItem.Name = "通用设置ToolStripMenuItem";
            resources.ApplyResources(this.通用设置ToolStripMenuItem, "通用设置ToolStripMenuItem");
            this.通用设置ToolStripMenuItem.Click += new System.EventHandler(this.通用设置ToolStripMenuItem_Click);
            // 
            // 设备设置ToolStripMenuItem
            // 
            this.设备设置ToolStripMenuItem.Name = "设备设置ToolStripMenuItem";
            resources.ApplyResources(this.设备设置ToolStripMenuItem, "设备设置ToolStripMenuItem");
            this.设备设置ToolStripMenuItem.Click += new System.EventHandler(this.设备设置ToolStripMenuItem_Click);
            // 
            // tsmshi
            // 
            this.tsmshi.Name = "tsmshi";
            resources.ApplyResources(this.tsmshi, "tsmshi");
            // 
            // tsmlogin
            // 
            this.tsmlogin.Name = "tsmlogin";
            resources.ApplyResources(this.tsmlogin, "tsmlogin");
            // 
            // tsmcurve
            // 
            this.tsmcurve.Name = "tsmcurve";
            resources.ApplyResources(this.tsmcurve, "tsmcurve");
            // 
            // tsmmsn
            // 
            this.tsmmsn.Name = "tsmmsn";
            resources.ApplyResources(this.tsmmsn, "tsmmsn");
            this.tsmmsn.Click += new System.EventHandler(this.tsmmsn_Click);
            // 
            // tsmemail
            // 
            this.tsmemail.Name = "tsmemail";
            resources.ApplyResources(this.tsmemail, "tsmemail");
            this.tsmemail.Click += new System.EventHandler(this.tsmemail_Click);
            // 
            // splitter1
            // 
            this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitter1.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            // 
            // tvdevicelist
            // 
            resources.ApplyResources(this.tvdevicelist, "tvdevicelist");
            this.tvdevicelist.Name = "tvdevicelist";
            this.tvdevicelist.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            ((System.Windows.Forms.TreeNode)(resources.GetObject("tvdevicelist.Nodes")))});
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tvdevicelist);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.axWindowsMediaPlayer1);
            this.panel2.Controls.Add(this.txtMessageBox);
            this.panel2.Controls.Add(this.lblMessageBox);
            this.panel2.Controls.Add(this.btnStop);
            this.panel2.Controls.Add(this.btnStart);
            this.panel2.Name = "panel2";
            // 
            // axWindowsMediaPlayer1
            // 
            resources.ApplyResources(this.axWindowsMediaPlayer1, "axWindowsMediaPlayer1");
            this.axWindowsMediaPlayer1.Name = "axWindowsMediaPlayer1";
            this.axWindowsMediaPlayer1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWindowsMediaPlayer1.OcxState")));
            // 
            // txtMessageBox
            // 
            resources.ApplyResources(this.txtMessageBox, "txtMessageBox");
            this.txtMessageBox.BackColor = System.Drawing.Color.FromArgb(204, 232, 207);
            this.txtMessageBox.Name = "txtMessageBox";
            // 
            // lblMessageBox
            // 
            resources.ApplyResources(this.lblMessageBox, "lblMessageBox");
            this.lblMessageBox.Name = "lblMessageBox";
            // 
            // btnStop
            // 
            resources.ApplyResources(this.btnStop, "btnStop");
            this.btnStop.Name = "btnStop";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnStart
            // 
            resources.ApplyResources(this.btnStart, "btnStart");
            this.btnStart.Name = "btnStart";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnmove
            // 
            resources.ApplyResources(this.btnmove, "btnmove");
            this.btnmove.Name = "btnmove";
            this.btnmove.UseVisualStyleBackColor = true;
            this.btnmove.Click += new System.EventHandler(this.button3_Click);
            // 
            // spcom
            // 
            this.spcom.ReadTimeout = 2000;
            this.spcom.WriteTimeout = 2000;
            // 
            // TimerReadData
            // 
            this.TimerReadData.Interval = 2000;
            this.TimerReadData.Tick += new System.EventHandler(this.TimerReadData_Tick);
            // 
            // MianForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnmove);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.menuStrip1);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MianForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.MianForm_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MianForm_FormClosing);
            this.Load += new System.EventHandler(this.MianForm_Load);
            this.Shown += new System.EventHandler(this.MianForm_Shown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStripMenuItem tsmdevice;
        private System.Windows.Forms.ToolStripMenuItem tsmadddevice;
        private System.Windows.Forms.ToolStripMenuItem tsmupdate;
        private System.Windows.Forms.ToolStripMenuItem tsmSetting;
        private System.Windows.Forms.ToolStripMenuItem tsmemail;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblMessageBox;
        private System.Windows.Forms.Button btnmove;
        public System.IO.Ports.SerialPort spcom;
        public System.Windows.Forms.TreeView tvdevicelist;
        public System.Windows.Forms.TextBox txtMessageBox;
        public System.Windows.Forms.Timer TimerReadData;
        public System.Windows.Forms.Button btnStop;
        public System.Windows.Forms.Button btnStart;
        public System.Windows.Forms.MenuStrip menuStrip1;
        public System.Windows.Forms.ToolStripMenuItem tsmlogin;
        public System.Windows.Forms.ToolStripMenuItem tsmcurve;
        public System.Windows.Forms.ToolStripMenuItem tsmmsn;
        public System.Windows.Forms.ToolStripMenuItem tsmshi;
        private System.Windows.Forms.ToolStripMenuItem 通用设置ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 搜索设备ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 设备设置ToolStripMenuItem;
        private AxWMPLib.AxWindowsMediaPlayer axWindowsMediaPlayer1;
    }
}
