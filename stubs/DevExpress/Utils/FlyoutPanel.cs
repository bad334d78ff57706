/*
 * Stand-in for DevExpress.Utils.FlyoutPanel: a panel hidden in its form until ShowBeakForm pops it up in a
 * small borderless window at a screen point, with its button panel on top; a click outside closes it.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraEditors.ButtonPanel;

namespace DevExpress.Utils
{
    /// <summary>A button of a flyout panel's button panel.</summary>
    public class PeekFormButton : IBaseButton
    {
        /// <summary>Makes the button as the designers write it.</summary>
        public PeekFormButton(string caption, Image image, int imageIndex, XtraEditors.ButtonPanel.ImageLocation imageLocation,
            ButtonStyle style, string toolTip, bool useCaption, int width, bool visible, SuperToolTip superTip, bool enabled,
            bool isChecked, bool isLeft, object tag, string name, int groupIndex, bool useImage)
        {
            Caption = caption;
            ToolTip = toolTip;
        }

        /// <summary>The caption.</summary>
        public string Caption { get; }
        /// <summary>The tooltip, shown as the stand-in button's text.</summary>
        public string ToolTip { get; }
    }

    /// <summary>A button panel's buttons.</summary>
    public class BaseButtonCollection : Collection<IBaseButton>
    {
        /// <summary>Adds the buttons.</summary>
        public void AddRange(IBaseButton[] buttons)
        {
            foreach (var b in buttons)
            {
                Add(b);
            }
        }
    }

    /// <summary>Where the flyout's beak points.</summary>
    public class FlyoutPanelBeakPanelOptions
    {
        /// <summary>The beak's side.</summary>
        public BeakPanelBeakLocation BeakLocation { get; set; }
    }

    /// <summary>The flyout's button panel.</summary>
    public class FlyoutPanelButtonOptions
    {
        /// <summary>Height of the button panel.</summary>
        public int ButtonPanelHeight { get; set; } = 30;
        /// <summary>The buttons.</summary>
        public BaseButtonCollection Buttons { get; } = new BaseButtonCollection();
    }

    /// <summary>The flyout's behaviour.</summary>
    public class FlyoutPanelOptions
    {
        /// <summary>Whether a click outside closes it.</summary>
        public bool CloseOnOuterClick { get; set; }
    }

    /// <summary>Whether the flyout is shown.</summary>
    public class FlyoutPanelState
    {
        /// <summary>True while the flyout is shown.</summary>
        public bool IsActive { get; internal set; }
    }

    /// <summary>A panel that pops up next to a point.</summary>
    public class FlyoutPanel : UserControl, ISupportInitialize
    {
        Control home;

        /// <summary>Makes the panel, hidden.</summary>
        public FlyoutPanel()
        {
            Visible = false;
        }

        /// <summary>Whether it is shown.</summary>
        public FlyoutPanelState FlyoutPanelState { get; } = new FlyoutPanelState();
        /// <summary>Behaviour.</summary>
        public FlyoutPanelOptions Options { get; } = new FlyoutPanelOptions();
        /// <summary>Beak settings.</summary>
        public FlyoutPanelBeakPanelOptions OptionsBeakPanel { get; } = new FlyoutPanelBeakPanelOptions();
        /// <summary>Button panel settings.</summary>
        public FlyoutPanelButtonOptions OptionsButtonPanel { get; } = new FlyoutPanelButtonOptions();

        /// <summary>Pops the panel up with its beak at the screen point.</summary>
        public void ShowBeakForm(Point screenPoint)
        {
            if (FlyoutPanelState.IsActive)
            {
                return;
            }
            var form = new Form
            {
                FormBorderStyle = FormBorderStyle.None, ShowInTaskbar = false, StartPosition = FormStartPosition.Manual,
                ClientSize = new Size(Width, Height + OptionsButtonPanel.ButtonPanelHeight)
            };
            var bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = OptionsButtonPanel.ButtonPanelHeight, FlowDirection = FlowDirection.RightToLeft };
            foreach (var b in OptionsButtonPanel.Buttons.OfType<PeekFormButton>())
            {
                var button = new Button { Text = b.ToolTip ?? b.Caption, AutoSize = true };
                button.Click += (s, e) => form.Close();
                bar.Controls.Add(button);
            }
            home = Parent;
            Visible = true;
            Dock = DockStyle.Fill;
            form.Controls.Add(this);
            form.Controls.Add(bar);
            bool below = OptionsBeakPanel.BeakLocation == BeakPanelBeakLocation.Top;
            form.Location = new Point(screenPoint.X - form.Width / 2, below ? screenPoint.Y : screenPoint.Y - form.Height);
            form.Deactivate += (s, e) =>
            {
                if (Options.CloseOnOuterClick)
                {
                    form.Close();
                }
            };
            form.FormClosed += (s, e) =>
            {
                Visible = false;
                Dock = DockStyle.None;
                home?.Controls.Add(this);
                FlyoutPanelState.IsActive = false;
                form.Dispose();
            };
            FlyoutPanelState.IsActive = true;
            form.Show(home?.FindForm());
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
}
