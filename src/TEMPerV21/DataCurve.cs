/*
 * A fixed-size window that holds an ActiveX chart and a text box with a tooltip, with their
 * layout, text and initial chart state all read from the form's resources in InitializeComponent.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ToolTip = System.Windows.Forms.ToolTip;

namespace TEMPerV21 {
    public class DataCurve : Form {
        private AxTeeChart.AxTChart axTChart1_current;
        private TextBox textBox1;
        private ToolTip toolTip1;
        private IContainer components = null;

        public DataCurve() {
            InitializeComponent();
        }

        /// <summary>
        /// Cancelling a user's close and hiding instead keeps this instance and its chart
        /// undisposed, so callers can show the same window again. An exit or shutdown closes it.
        /// </summary>
        private void DataCurve_FormClosing(object sender, FormClosingEventArgs e) {
            if (e.CloseReason != CloseReason.UserClosing)
                return;
            this.Hide();
            e.Cancel = true;
        }

        /// <summary>
        /// Only the tooltip is registered in components; the chart and text box are child controls
        /// released through the base call.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DataCurve));
            this.axTChart1_current = new AxTeeChart.AxTChart();
            this.textBox1 = new TextBox();
            this.toolTip1 = new ToolTip(this.components);
            ((ISupportInitialize)(this.axTChart1_current)).BeginInit();
            this.SuspendLayout();
            // 
            // axTChart1_current
            // 
            resources.ApplyResources(this.axTChart1_current, "axTChart1_current");
            this.axTChart1_current.Name = "axTChart1_current";
            this.axTChart1_current.OcxState = ((AxHost.State)(resources.GetObject("axTChart1_current.OcxState")));
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            this.toolTip1.SetToolTip(this.textBox1, resources.GetString("textBox1.ToolTip"));
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 5000;
            this.toolTip1.InitialDelay = 100;
            this.toolTip1.ReshowDelay = 100;
            // 
            // DataCurve
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.axTChart1_current);
            this.ForeColor = SystemColors.ControlText;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DataCurve";
            this.FormClosing += new FormClosingEventHandler(this.DataCurve_FormClosing);
            ((ISupportInitialize)(this.axTChart1_current)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
