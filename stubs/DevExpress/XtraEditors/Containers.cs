/*
 * Stand-in for the DevExpress forms, containers and simple controls (XtraForm, XtraUserControl,
 * PanelControl, GroupControl, LabelControl, SimpleButton, XtraTab, XtraWaitForm.ProgressPanel): the
 * Windows Forms control each one is, with the DevExpress settings the designers assign.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    /// <summary>A form.</summary>
    public class XtraForm : Form
    {
    }

    /// <summary>A user control.</summary>
    public class XtraUserControl : UserControl
    {
    }

    /// <summary>A push button.</summary>
    public class SimpleButton : Button
    {
    }

    /// <summary>A text label that sizes itself to its text.</summary>
    public class LabelControl : Label
    {
        /// <summary>Makes the label.</summary>
        public LabelControl()
        {
            AutoSize = true;
        }
    }

    /// <summary>A panel with a DevExpress border setting.</summary>
    public class PanelControl : Panel, ISupportInitialize
    {
        BorderStyles borderStyle;

        /// <summary>Border style: NoBorder draws none.</summary>
        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        /// <summary>Makes the panel with a thin border.</summary>
        public PanelControl()
        {
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }

        /// <summary>Starts a batch of settings.</summary>
        public void BeginInit()
        {
        }

        /// <summary>Ends a batch of settings.</summary>
        public void EndInit()
        {
        }
    }

    /// <summary>A panel with a caption bar (Text) unless ShowCaption is false.</summary>
    public class GroupControl : PanelControl
    {
        bool showCaption = true;

        /// <summary>Makes the group.</summary>
        public GroupControl()
        {
            Padding = new Padding(2, 20, 2, 2);
        }

        /// <summary>Whether the caption bar shows.</summary>
        public bool ShowCaption
        {
            get { return showCaption; }
            set { showCaption = value; Padding = value ? new Padding(2, 20, 2, 2) : Padding.Empty; Invalidate(); }
        }

        /// <summary>The caption.</summary>
        [Browsable(true)]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; Invalidate(); }
        }

        /// <summary>Draws the caption bar.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (showCaption)
            {
                e.Graphics.FillRectangle(SystemBrushes.Control, 0, 0, Width, 19);
                TextRenderer.DrawText(e.Graphics, Text, Font, new Point(4, 3), ForeColor);
            }
        }
    }
}

namespace DevExpress.XtraTab
{
    /// <summary>A tab control.</summary>
    public class XtraTabControl : TabControl
    {
    }

    /// <summary>A tab page.</summary>
    public class XtraTabPage : TabPage
    {
    }
}

namespace DevExpress.XtraWaitForm
{
    /// <summary>A "working" indicator: caption, description and a running bar.</summary>
    public class ProgressPanel : Control
    {
        readonly Label caption = new Label { Dock = DockStyle.Top, Height = 18, Text = "Please Wait" };
        readonly Label description = new Label { Dock = DockStyle.Top, Height = 18, Text = "Loading ..." };

        /// <summary>Makes the panel.</summary>
        public ProgressPanel()
        {
            Controls.Add(new ProgressBar { Dock = DockStyle.Top, Height = 12, Style = ProgressBarStyle.Marquee });
            Controls.Add(description);
            Controls.Add(caption);
            Size = new Size(246, 66);
        }

        /// <summary>The caption.</summary>
        public override string Text
        {
            get { return caption.Text; }
            set { caption.Text = value; }
        }

        /// <summary>The description under the caption.</summary>
        public string Description
        {
            get { return description.Text; }
            set { description.Text = value; }
        }

        /// <summary>The panel's appearance.</summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>The caption's appearance.</summary>
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        /// <summary>The description's appearance.</summary>
        public AppearanceObject AppearanceDescription { get; } = new AppearanceObject();
        /// <summary>Border style.</summary>
        public BorderStyles BorderStyle { get; set; }
    }
}
