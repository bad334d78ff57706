using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace QuateLin
{
    public partial class frmStManualN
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

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            tool = new UserControls.ctrlManualStockTake();
            SuspendLayout();
            // 
            // tool
            // 
            tool.Dock = DockStyle.Fill;
            tool.Location = new Point(0, 0);
            tool.Name = "tool";
            tool.Size = new Size(1288, 658);
            tool.TabIndex = 0;
            // 
            // frmStManualN
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1288, 658);
            Controls.Add(tool);
            Name = "frmStManualN";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Manual Stocktake";
            ResumeLayout(false);
        }
        #endregion

        private UserControls.ctrlManualStockTake tool;
    }
}
