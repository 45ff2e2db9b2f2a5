namespace _1W485
{
    partial class Device_Setting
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Device_Setting));
            this.label1 = new System.Windows.Forms.Label();
            this.cboaddress = new System.Windows.Forms.ComboBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.lbltype = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lbltishi = new System.Windows.Forms.Label();
            this.lblunit = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.txttemp = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.lbl18b20name = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.cbo18b20s = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.txtvalue = new System.Windows.Forms.TextBox();
            this.cbofuhao = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.txtxishu = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btndsave = new System.Windows.Forms.Button();
            this.txtDv = new System.Windows.Forms.TextBox();
            this.txtDc = new System.Windows.Forms.TextBox();
            this.cboDsigae = new System.Windows.Forms.ComboBox();
            this.label27 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btncsave = new System.Windows.Forms.Button();
            this.txtCv = new System.Windows.Forms.TextBox();
            this.cboCsigae = new System.Windows.Forms.ComboBox();
            this.txtCc = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnbsave = new System.Windows.Forms.Button();
            this.txtBv = new System.Windows.Forms.TextBox();
            this.cbobsigae = new System.Windows.Forms.ComboBox();
            this.txtBc = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cboaddress
            // 
            this.cboaddress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboaddress.FormattingEnabled = true;
            resources.ApplyResources(this.cboaddress, "cboaddress");
            this.cboaddress.Name = "cboaddress";
            this.cboaddress.SelectedIndexChanged += new System.EventHandler(this.cboaddress_SelectedIndexChanged);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.lbltype);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.lbltishi);
            this.tabPage1.Controls.Add(this.lblunit);
            this.tabPage1.Controls.Add(this.button2);
            this.tabPage1.Controls.Add(this.txttemp);
            this.tabPage1.Controls.Add(this.label15);
            this.tabPage1.Controls.Add(this.lbl18b20name);
            this.tabPage1.Controls.Add(this.label14);
            this.tabPage1.Controls.Add(this.cbo18b20s);
            this.tabPage1.Controls.Add(this.label3);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // lbltype
            // 
            resources.ApplyResources(this.lbltype, "lbltype");
            this.lbltype.Name = "lbltype";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lbltishi
            // 
            resources.ApplyResources(this.lbltishi, "lbltishi");
            this.lbltishi.Name = "lbltishi";
            // 
            // lblunit
            // 
            resources.ApplyResources(this.lblunit, "lblunit");
            this.lblunit.Name = "lblunit";
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // txttemp
            // 
            resources.ApplyResources(this.txttemp, "txttemp");
            this.txttemp.Name = "txttemp";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // lbl18b20name
            // 
            resources.ApplyResources(this.lbl18b20name, "lbl18b20name");
            this.lbl18b20name.Name = "lbl18b20name";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // cbo18b20s
            // 
            this.cbo18b20s.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo18b20s.FormattingEnabled = true;
            resources.ApplyResources(this.cbo18b20s, "cbo18b20s");
            this.cbo18b20s.Name = "cbo18b20s";
            this.cbo18b20s.SelectedIndexChanged += new System.EventHandler(this.cbo18b20s_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.txtvalue);
            this.panel1.Controls.Add(this.cbofuhao);
            this.panel1.Controls.Add(this.label18);
            this.panel1.Controls.Add(this.label17);
            this.panel1.Controls.Add(this.label16);
            this.panel1.Controls.Add(this.txtxishu);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // txtvalue
            // 
            resources.ApplyResources(this.txtvalue, "txtvalue");
            this.txtvalue.Name = "txtvalue";
            // 
            // cbofuhao
            // 
            this.cbofuhao.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbofuhao.FormattingEnabled = true;
            this.cbofuhao.Items.AddRange(new object[] {
            resources.GetString("cbofuhao.Items"),
            resources.GetString("cbofuhao.Items1")});
            resources.ApplyResources(this.cbofuhao, "cbofuhao");
            this.cbofuhao.Name = "cbofuhao";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // txtxishu
            // 
            resources.ApplyResources(this.txtxishu, "txtxishu");
            this.txtxishu.Name = "txtxishu";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.panel4);
            this.groupBox1.Controls.Add(this.panel3);
            this.groupBox1.Controls.Add(this.panel2);
            this.groupBox1.Controls.Add(this.panel1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.btndsave);
            this.panel4.Controls.Add(this.txtDv);
            this.panel4.Controls.Add(this.txtDc);
            this.panel4.Controls.Add(this.cboDsigae);
            this.panel4.Controls.Add(this.label27);
            this.panel4.Controls.Add(this.label26);
            this.panel4.Controls.Add(this.label25);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // btndsave
            // 
            resources.ApplyResources(this.btndsave, "btndsave");
            this.btndsave.Name = "btndsave";
            this.btndsave.UseVisualStyleBackColor = true;
            this.btndsave.Click += new System.EventHandler(this.btndsave_Click);
            // 
            // txtDv
            // 
            resources.ApplyResources(this.txtDv, "txtDv");
            this.txtDv.Name = "txtDv";
            // 
            // txtDc
            // 
            resources.ApplyResources(this.txtDc, "txtDc");
            this.txtDc.Name = "txtDc";
            // 
            // cboDsigae
            // 
            this.cboDsigae.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDsigae.FormattingEnabled = true;
            this.cboDsigae.Items.AddRange(new object[] {
            resources.GetString("cboDsigae.Items"),
            resources.GetString("cboDsigae.Items1")});
            resources.ApplyResources(this.cboDsigae, "cboDsigae");
            this.cboDsigae.Name = "cboDsigae";
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btncsave);
            this.panel3.Controls.Add(this.txtCv);
            this.panel3.Controls.Add(this.cboCsigae);
            this.panel3.Controls.Add(this.txtCc);
            this.panel3.Controls.Add(this.label24);
            this.panel3.Controls.Add(this.label23);
            this.panel3.Controls.Add(this.label22);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // btncsave
            // 
            resources.ApplyResources(this.btncsave, "btncsave");
            this.btncsave.Name = "btncsave";
            this.btncsave.UseVisualStyleBackColor = true;
            this.btncsave.Click += new System.EventHandler(this.btncsave_Click);
            // 
            // txtCv
            // 
            resources.ApplyResources(this.txtCv, "txtCv");
            this.txtCv.Name = "txtCv";
            // 
            // cboCsigae
            // 
            this.cboCsigae.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCsigae.FormattingEnabled = true;
            this.cboCsigae.Items.AddRange(new object[] {
            resources.GetString("cboCsigae.Items"),
            resources.GetString("cboCsigae.Items1")});
            resources.ApplyResources(this.cboCsigae, "cboCsigae");
            this.cboCsigae.Name = "cboCsigae";
            // 
            // txtCc
            // 
            resources.ApplyResources(this.txtCc, "txtCc");
            this.txtCc.Name = "txtCc";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnbsave);
            this.panel2.Controls.Add(this.txtBv);
            this.panel2.Controls.Add(this.cbobsigae);
            this.panel2.Controls.Add(this.txtBc);
            this.panel2.Controls.Add(this.label21);
            this.panel2.Controls.Add(this.label20);
            this.panel2.Controls.Add(this.label19);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // btnbsave
            // 
            resources.ApplyResources(this.btnbsave, "btnbsave");
            this.btnbsave.Name = "btnbsave";
            this.btnbsave.UseVisualStyleBackColor = true;
            this.btnbsave.Click += new System.EventHandler(this.button3_Click);
            // 
            // txtBv
            // 
            resources.ApplyResources(this.txtBv, "txtBv");
            this.txtBv.Name = "txtBv";
            // 
            // cbobsigae
            // 
            this.cbobsigae.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbobsigae.FormattingEnabled = true;
            this.cbobsigae.Items.AddRange(new object[] {
            resources.GetString("cbobsigae.Items"),
            resources.GetString("cbobsigae.Items1")});
            resources.ApplyResources(this.cbobsigae, "cbobsigae");
            this.cbobsigae.Name = "cbobsigae";
            // 
            // txtBc
            // 
            resources.ApplyResources(this.txtBc, "txtBc");
            this.txtBc.Name = "txtBc";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // Device_Setting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(204, 232, 207);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.cboaddress);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Device_Setting";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Device_Setting_FormClosed);
            this.Load += new System.EventHandler(this.Device_Setting_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboaddress;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.ComboBox cbo18b20s;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txttemp;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label lbl18b20name;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtvalue;
        private System.Windows.Forms.ComboBox cbofuhao;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtxishu;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button btndsave;
        private System.Windows.Forms.TextBox txtDv;
        private System.Windows.Forms.TextBox txtDc;
        private System.Windows.Forms.ComboBox cboDsigae;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button btncsave;
        private System.Windows.Forms.TextBox txtCv;
        private System.Windows.Forms.ComboBox cboCsigae;
        private System.Windows.Forms.TextBox txtCc;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnbsave;
        private System.Windows.Forms.TextBox txtBv;
        private System.Windows.Forms.ComboBox cbobsigae;
        private System.Windows.Forms.TextBox txtBc;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label lblunit;
        private System.Windows.Forms.Label lbltishi;
        private System.Windows.Forms.Label lbltype;
        private System.Windows.Forms.Label label2;
    }
}
