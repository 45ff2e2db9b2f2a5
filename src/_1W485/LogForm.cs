/*
 * A read-only window with two two-column grids, each in a group box, laid out from resources; no
 * rows are added here.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace _1W485 {
    public class LogForm : Form {

        private DataGridView gvloglist;
        private GroupBox gbb;
        private GroupBox gbd;
        private DataGridView gvds2450list;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Time;
        private DataGridViewTextBoxColumn NO;
        private DataGridViewTextBoxColumn Column2;
        private IContainer components = null;

        public LogForm() {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each BeginInit and SuspendLayout here is paired with an EndInit or ResumeLayout at the
        /// end, deferring layout until every property is set.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LogForm));
            DataGridViewCellStyle columnHeadersStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowHeadersStyle = new DataGridViewCellStyle();
            this.gvloglist = new DataGridView();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Time = new DataGridViewTextBoxColumn();
            this.gbb = new GroupBox();
            this.gbd = new GroupBox();
            this.gvds2450list = new DataGridView();
            this.NO = new DataGridViewTextBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)(this.gvloglist)).BeginInit();
            this.gbb.SuspendLayout();
            this.gbd.SuspendLayout();
            ((ISupportInitialize)(this.gvds2450list)).BeginInit();
            this.SuspendLayout();
            // 
            // gvloglist
            // 
            resources.ApplyResources(this.gvloglist, "gvloglist");
            this.gvloglist.BackgroundColor = Color.FromArgb(204, 232, 207);
            this.gvloglist.CellBorderStyle = DataGridViewCellBorderStyle.Raised;
            columnHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            columnHeadersStyle.BackColor = SystemColors.Control;
            columnHeadersStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            columnHeadersStyle.ForeColor = SystemColors.WindowText;
            columnHeadersStyle.SelectionBackColor = SystemColors.Highlight;
            columnHeadersStyle.SelectionForeColor = SystemColors.HighlightText;
            columnHeadersStyle.WrapMode = DataGridViewTriState.True;
            this.gvloglist.ColumnHeadersDefaultCellStyle = columnHeadersStyle;
            this.gvloglist.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvloglist.Columns.AddRange(new DataGridViewColumn[] {
                this.Column1,
                this.Time});
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = SystemColors.Window;
            defaultCellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            defaultCellStyle.ForeColor = SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            this.gvloglist.DefaultCellStyle = defaultCellStyle;
            this.gvloglist.Name = "gvloglist";
            this.gvloglist.ReadOnly = true;
            rowHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeadersStyle.BackColor = SystemColors.Control;
            rowHeadersStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            rowHeadersStyle.ForeColor = SystemColors.WindowText;
            rowHeadersStyle.SelectionBackColor = SystemColors.Highlight;
            rowHeadersStyle.SelectionForeColor = SystemColors.HighlightText;
            rowHeadersStyle.WrapMode = DataGridViewTriState.True;
            this.gvloglist.RowHeadersDefaultCellStyle = rowHeadersStyle;
            // 
            // Column1
            // 
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Time
            // 
            resources.ApplyResources(this.Time, "Time");
            this.Time.Name = "Time";
            this.Time.ReadOnly = true;
            // 
            // gbb
            // 
            resources.ApplyResources(this.gbb, "gbb");
            this.gbb.Controls.Add(this.gvloglist);
            this.gbb.Name = "gbb";
            this.gbb.TabStop = false;
            // 
            // gbd
            // 
            resources.ApplyResources(this.gbd, "gbd");
            this.gbd.Controls.Add(this.gvds2450list);
            this.gbd.Name = "gbd";
            this.gbd.TabStop = false;
            // 
            // gvds2450list
            // 
            resources.ApplyResources(this.gvds2450list, "gvds2450list");
            this.gvds2450list.BackgroundColor = Color.FromArgb(204, 232, 207);
            this.gvds2450list.CellBorderStyle = DataGridViewCellBorderStyle.Raised;
            this.gvds2450list.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvds2450list.Columns.AddRange(new DataGridViewColumn[] {
                this.NO,
                this.Column2});
            this.gvds2450list.Name = "gvds2450list";
            this.gvds2450list.ReadOnly = true;
            // 
            // NO
            // 
            resources.ApplyResources(this.NO, "NO");
            this.NO.Name = "NO";
            this.NO.ReadOnly = true;
            // 
            // Column2
            // 
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // LogForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.gbd);
            this.Controls.Add(this.gbb);
            this.Name = "LogForm";
            ((ISupportInitialize)(this.gvloglist)).EndInit();
            this.gbb.ResumeLayout(false);
            this.gbd.ResumeLayout(false);
            ((ISupportInitialize)(this.gvds2450list)).EndInit();
            this.ResumeLayout(false);
        }

    }

}
