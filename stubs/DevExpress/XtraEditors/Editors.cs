/*
 * Stand-in for the DevExpress.XtraEditors editors: each is a user control around one Windows Forms
 * control (text box, combo box, check box, date picker, numeric box, progress bar, radio buttons) that
 * keeps the editor's EditValue, raises EditValueChanged when it changes (from code or from the user) and
 * passes its keys on as the editor's own.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>The base of the editors: an EditValue and its change event.</summary>
    public class BaseEdit : UserControl
    {
        internal RepositoryItem props;
        object editValue;
        /// <summary>True while the editor pushes a value into its inner control.</summary>
        protected bool Syncing;

        /// <summary>Makes the editor and its settings.</summary>
        public BaseEdit()
        {
            props = CreateProperties();
            props.OwnerEdit = this;
            Size = new Size(100, 20);
        }

        /// <summary>Makes the settings object of this kind of editor.</summary>
        protected virtual RepositoryItem CreateProperties()
        {
            return new RepositoryItem();
        }

        /// <summary>The editor's value.</summary>
        [Bindable(true)]
        public virtual object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(editValue, value))
                {
                    return;
                }
                editValue = value;
                Syncing = true;
                try
                {
                    ShowValue();
                }
                finally
                {
                    Syncing = false;
                }
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>Raised when EditValue changes.</summary>
        public event EventHandler EditValueChanged;

        /// <summary>The menu manager (not used by the stand-in).</summary>
        public object MenuManager { get; set; }
        /// <summary>The style controller (not used by the stand-in).</summary>
        public object StyleController { get; set; }

        /// <summary>Shows EditValue in the inner control.</summary>
        protected virtual void ShowValue()
        {
        }

        /// <summary>Takes on the settings in Properties.</summary>
        internal virtual void ApplyProperties()
        {
        }

        /// <summary>Sets the value from the user's input.</summary>
        protected void SetFromUser(object value)
        {
            if (!Syncing)
            {
                EditValue = value;
            }
        }

        /// <summary>Hosts the inner control and passes its keys and clicks on as the editor's.</summary>
        protected T Host<T>(T inner) where T : Control
        {
            inner.Dock = DockStyle.Fill;
            inner.KeyDown += (s, e) => OnKeyDown(e);
            inner.KeyUp += (s, e) => OnKeyUp(e);
            inner.KeyPress += (s, e) => OnKeyPress(e);
            Controls.Add(inner);
            return inner;
        }
    }

    /// <summary>A single-line text editor.</summary>
    public class TextEdit : BaseEdit
    {
        internal readonly TextBox Box;

        /// <summary>Makes the editor.</summary>
        public TextEdit()
        {
            Box = Host(new TextBox());
            Box.TextChanged += (s, e) => SetFromUser(Box.Text);
        }

        /// <summary>Makes the settings.</summary>
        protected override RepositoryItem CreateProperties()
        {
            return new RepositoryItemTextEdit();
        }

        /// <summary>The editor's settings.</summary>
        public RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)props; } }

        /// <summary>The text shown.</summary>
        public override string Text
        {
            get { return Box == null ? base.Text : Box.Text; }
            set { if (Box == null) base.Text = value; else Box.Text = value; }
        }

        /// <summary>A string is shown as it is; other values through DisplayFormat.</summary>
        protected override void ShowValue()
        {
            object v = EditValue;
            string f = Properties.DisplayFormat.FormatString;
            if (v == null || v is string || string.IsNullOrEmpty(f))
            {
                Box.Text = Convert.ToString(v);
            }
            else
            {
                Box.Text = f.Contains("{") ? string.Format(f, v) : string.Format("{0:" + f + "}", v);
            }
        }

        internal override void ApplyProperties()
        {
            Box.ReadOnly = Properties.ReadOnly;
            Box.MaxLength = Properties.MaxLength > 0 ? Properties.MaxLength : 32767;
            Box.CharacterCasing = Properties.CharacterCasing;
            if (Properties.Appearance.Options.UseFont)
            {
                Box.Font = Properties.Appearance.Font;
            }
            if (Properties.Appearance.TextOptions.HAlignment == DevExpress.Utils.HorzAlignment.Far)
            {
                Box.TextAlign = HorizontalAlignment.Right;
            }
        }
    }

    /// <summary>A text editor with buttons that raise ButtonClick.</summary>
    public class ButtonEdit : TextEdit
    {
        readonly FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, WrapContents = false, Margin = Padding.Empty };

        /// <summary>Makes the editor.</summary>
        public ButtonEdit()
        {
            Controls.Add(buttons);
            buttons.SendToBack();
        }

        /// <summary>Makes the settings.</summary>
        protected override RepositoryItem CreateProperties()
        {
            return new RepositoryItemButtonEdit();
        }

        /// <summary>The editor's settings.</summary>
        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)props; } }

        /// <summary>Raised when a button is clicked.</summary>
        public event ButtonPressedEventHandler ButtonClick
        {
            add { Properties.ButtonClick += value; }
            remove { Properties.ButtonClick -= value; }
        }

        internal override void ApplyProperties()
        {
            base.ApplyProperties();
            Box.ReadOnly |= Properties.TextEditStyle != TextEditStyles.Standard;
            buttons.Controls.Clear();
            foreach (var eb in Properties.Buttons.Where(b => b.Visible))
            {
                var b = new Button { Text = eb.Face, Image = eb.Image, Width = 24, Height = Box.Height, Margin = Padding.Empty, TabStop = false };
                var button = eb;
                b.Click += (s, e) => Properties.RaiseButtonClick(this, button);
                buttons.Controls.Add(b);
            }
        }
    }

    /// <summary>A numeric editor with spin buttons; Value is a decimal.</summary>
    public class SpinEdit : BaseEdit
    {
        readonly NumericUpDown box;

        /// <summary>Makes the editor.</summary>
        public SpinEdit()
        {
            box = Host(new NumericUpDown { Minimum = -1000000000m, Maximum = 1000000000m });
            box.ValueChanged += (s, e) => SetFromUser(box.Value);
            EditValue = 0m;
        }

        /// <summary>Makes the settings.</summary>
        protected override RepositoryItem CreateProperties()
        {
            return new RepositoryItemSpinEdit();
        }

        /// <summary>The editor's settings.</summary>
        public RepositoryItemSpinEdit Properties { get { return (RepositoryItemSpinEdit)props; } }

        /// <summary>The value.</summary>
        public decimal Value
        {
            get { return EditValue == null ? 0m : Convert.ToDecimal(EditValue); }
            set { EditValue = value; }
        }

        /// <summary>Keeps the value a decimal within the limits.</summary>
        public override object EditValue
        {
            get { return base.EditValue; }
            set { base.EditValue = value == null ? (object)null : Clamp(Convert.ToDecimal(value)); }
        }

        decimal Clamp(decimal v)
        {
            var p = Properties;
            if (p == null || (p.MinValue == 0m && p.MaxValue == 0m))
            {
                return v;
            }
            return Math.Max(p.MinValue, Math.Min(p.MaxValue, v));
        }

        /// <summary>Shows the value.</summary>
        protected override void ShowValue()
        {
            box.Value = Math.Max(box.Minimum, Math.Min(box.Maximum, Value));
        }

        internal override void ApplyProperties()
        {
            var p = Properties;
            if (p.MinValue != 0m || p.MaxValue != 0m)
            {
                box.Minimum = p.MinValue;
                box.Maximum = p.MaxValue;
            }
            box.Increment = p.Increment;
            box.DecimalPlaces = p.Increment == decimal.Truncate(p.Increment) ? 0 : 2;
            box.ReadOnly = p.ReadOnly;
            Value = Clamp(Value);
            ShowValue();
        }
    }

    /// <summary>A check box; EditValue is its bool.</summary>
    public class CheckEdit : BaseEdit
    {
        readonly CheckBox box;

        /// <summary>Makes the editor.</summary>
        public CheckEdit()
        {
            box = Host(new CheckBox());
            box.CheckedChanged += (s, e) => SetFromUser(box.Checked);
            EditValue = false;
        }

        /// <summary>Makes the settings.</summary>
        protected override RepositoryItem CreateProperties()
        {
            return new RepositoryItemCheckEdit();
        }

        /// <summary>The editor's settings.</summary>
        public RepositoryItemCheckEdit Properties { get { return (RepositoryItemCheckEdit)props; } }

        /// <summary>Whether it is ticked; safe to read from any thread.</summary>
        public bool Checked
        {
            get { return EditValue is bool && (bool)EditValue; }
            set { EditValue = value; }
        }

        /// <summary>Raised when Checked changes.</summary>
        public event EventHandler CheckedChanged;

        /// <summary>Keeps the value a bool and raises CheckedChanged.</summary>
        public override object EditValue
        {
            get { return base.EditValue; }
            set
            {
                bool was = Checked;
                base.EditValue = value is bool ? value : (object)Convert.ToBoolean(value ?? false);
                if (was != Checked)
                {
                    CheckedChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>Shows the tick.</summary>
        protected override void ShowValue()
        {
            box.Checked = Checked;
        }

        internal override void ApplyProperties()
        {
            box.Text = Properties.Caption;
        }
    }

    /// <summary>A set of radio buttons; SelectedIndex is the chosen option.</summary>
    public class RadioGroup : BaseEdit
    {
        readonly FlowLayoutPanel panel;
        int selectedIndex = -1;

        /// <summary>Makes the editor.</summary>
        public RadioGroup()
        {
            panel = Host(new FlowLayoutPanel());
        }

        /// <summary>Makes the settings.</summary>
        protected override RepositoryItem CreateProperties()
        {
            return new RepositoryItemRadioGroup();
        }

        /// <summary>The editor's settings.</summary>
        public RepositoryItemRadioGroup Properties { get { return (RepositoryItemRadioGroup)props; } }

        /// <summary>The chosen option's index (-1: none).</summary>
        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (value == selectedIndex)
                {
                    return;
                }
                selectedIndex = value;
                for (int i = 0; i < panel.Controls.Count; i++)
                {
                    ((RadioButton)panel.Controls[i]).Checked = i == value;
                }
                EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null;
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>Raised when the chosen option changes.</summary>
        public event EventHandler SelectedIndexChanged;

        internal override void ApplyProperties()
        {
            if (selectedIndex < 0)
            {
                // Like DevExpress, the option whose value equals EditValue shows chosen (with the
                // program's null values: the first one); no event is raised for it.
                selectedIndex = Properties.Items.ToList().FindIndex(i => Equals(i.Value, EditValue));
            }
            panel.Controls.Clear();
            panel.FlowDirection = Properties.ItemsLayout == RadioGroupItemsLayout.Flow ? FlowDirection.LeftToRight : FlowDirection.TopDown;
            for (int i = 0; i < Properties.Items.Count; i++)
            {
                int index = i;
                var rb = new RadioButton { Text = Properties.Items[i].Description, AutoSize = true, Checked = i == selectedIndex };
                rb.CheckedChanged += (s, e) =>
                {
                    if (rb.Checked)
                    {
                        SelectedIndex = index;
                    }
                };
                panel.Controls.Add(rb);
            }
        }
    }

    /// <summary>A progress bar; EditValue is the position.</summary>
    public class ProgressBarControl : BaseEdit
    {
        readonly ProgressBar bar;

        /// <summary>Makes the editor.</summary>
        public ProgressBarControl()
        {
            bar = Host(new ProgressBar());
        }

        /// <summary>Makes the settings.</summary>
        protected override RepositoryItem CreateProperties()
        {
            return new RepositoryItemProgressBar();
        }

        /// <summary>The editor's settings.</summary>
        public RepositoryItemProgressBar Properties { get { return (RepositoryItemProgressBar)props; } }

        /// <summary>Shows the position.</summary>
        protected override void ShowValue()
        {
            bar.Value = Math.Max(0, Math.Min(bar.Maximum, EditValue == null ? 0 : Convert.ToInt32(EditValue)));
        }

        internal override void ApplyProperties()
        {
            bar.Maximum = Math.Max(0, Properties.Maximum);
            ShowValue();
        }
    }

    /// <summary>An editor with a drop-down that raises Closed after it closes.</summary>
    public class PopupBaseEdit : BaseEdit
    {
        /// <summary>The editor's settings.</summary>
        public RepositoryItemPopupBase Properties { get { return (RepositoryItemPopupBase)props; } }

        /// <summary>Makes the settings.</summary>
        protected override RepositoryItem CreateProperties()
        {
            return new RepositoryItemPopupBase();
        }

        /// <summary>Raised after the drop-down closes.</summary>
        public event ClosedEventHandler Closed
        {
            add { Properties.Closed += value; }
            remove { Properties.Closed -= value; }
        }
    }

    /// <summary>A drop-down list of items; EditValue is the chosen item.</summary>
    public class ComboBoxEdit : PopupBaseEdit
    {
        readonly ComboBox box;

        /// <summary>Makes the editor.</summary>
        public ComboBoxEdit()
        {
            box = Host(new ComboBox());
            Properties.Items.Changed += ApplyProperties;
            box.SelectedIndexChanged += (s, e) =>
            {
                if (box.SelectedIndex >= 0)
                {
                    SetFromUser(Properties.Items[box.SelectedIndex]);
                }
            };
            box.TextChanged += (s, e) =>
            {
                if (box.DropDownStyle == ComboBoxStyle.DropDown && box.SelectedIndex < 0)
                {
                    SetFromUser(box.Text);
                }
            };
            box.DropDownClosed += (s, e) => Properties.RaiseClosed(this);
        }

        /// <summary>Makes the settings.</summary>
        protected override RepositoryItem CreateProperties()
        {
            return new RepositoryItemComboBox();
        }

        /// <summary>The editor's settings.</summary>
        public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)props; } }

        /// <summary>The chosen item.</summary>
        public object SelectedItem
        {
            get { return EditValue; }
            set { EditValue = value; }
        }

        /// <summary>The text shown.</summary>
        public override string Text
        {
            get { return box == null ? base.Text : box.Text; }
            set { if (box == null) base.Text = value; else EditValue = value; }
        }

        /// <summary>Selects the item equal to EditValue.</summary>
        protected override void ShowValue()
        {
            int i = IndexOf(EditValue);
            box.SelectedIndex = i;
            if (i < 0 && box.DropDownStyle == ComboBoxStyle.DropDown)
            {
                box.Text = Convert.ToString(EditValue);
            }
        }

        int IndexOf(object value)
        {
            for (int i = 0; i < Properties.Items.Count; i++)
            {
                if (Equals(Properties.Items[i], value) || (value != null && Equals(Convert.ToString(Properties.Items[i]), value.ToString())))
                {
                    return i;
                }
            }
            return -1;
        }

        internal override void ApplyProperties()
        {
            Syncing = true;
            try
            {
                box.DropDownStyle = Properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
                box.Items.Clear();
                foreach (object item in Properties.Items)
                {
                    box.Items.Add(item ?? "");
                }
                ShowValue();
            }
            finally
            {
                Syncing = false;
            }
        }
    }

    /// <summary>A lookup: a drop-down of the rows of Properties.DataSource; EditValue is the chosen row's
    /// ValueMember value and Text its DisplayMember text.</summary>
    public class LookUpEdit : PopupBaseEdit
    {
        readonly ComboBox box;
        IList values = new object[0];
        IBindingList watched;

        /// <summary>Makes the editor.</summary>
        public LookUpEdit()
        {
            box = Host(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            box.SelectionChangeCommitted += (s, e) => Pick(box.SelectedIndex);
            box.DropDownClosed += (s, e) => Properties.RaiseClosed(this);
        }

        /// <summary>Makes the settings.</summary>
        protected override RepositoryItem CreateProperties()
        {
            return new RepositoryItemLookUpEdit();
        }

        /// <summary>The editor's settings.</summary>
        public new RepositoryItemLookUpEdit Properties { get { return (RepositoryItemLookUpEdit)props; } }

        /// <summary>Chooses row i of the list.</summary>
        public int ItemIndex
        {
            get { return box.SelectedIndex; }
            set { Pick(value); }
        }

        /// <summary>The chosen row's display text.</summary>
        public override string Text
        {
            get { return box == null ? base.Text : box.Text; }
            set { base.Text = value; }
        }

        void Pick(int i)
        {
            if (i >= 0 && i < values.Count)
            {
                SetFromUser(values[i]);
            }
        }

        /// <summary>Selects the row whose value equals EditValue.</summary>
        protected override void ShowValue()
        {
            int at = -1;
            for (int i = 0; i < values.Count; i++)
            {
                if (Equals(values[i], EditValue) || (EditValue != null && Equals(Convert.ToString(values[i]), EditValue.ToString())))
                {
                    at = i;
                    break;
                }
            }
            box.SelectedIndex = at;
        }

        internal override void ApplyProperties()
        {
            var list = Properties.Rows;
            var bl = list as IBindingList;
            if (bl != watched)
            {
                if (watched != null)
                {
                    watched.ListChanged -= ListChanged;
                }
                watched = bl;
                if (bl != null)
                {
                    bl.ListChanged += ListChanged;
                }
            }
            Fill();
        }

        void ListChanged(object sender, ListChangedEventArgs e)
        {
            Fill();
        }

        void Fill()
        {
            var list = Properties.Rows;
            var v = new ArrayList();
            Syncing = true;
            try
            {
                box.Items.Clear();
                if (list != null)
                {
                    foreach (object row in list)
                    {
                        v.Add(RepositoryItemListBase.Field(row, Properties.ValueMember));
                        box.Items.Add(Convert.ToString(RepositoryItemListBase.Field(row, Properties.DisplayMember)));
                    }
                }
                values = v;
                ShowValue();
            }
            finally
            {
                Syncing = false;
            }
        }
    }

    /// <summary>A drop-down of check boxes built from Properties.DataSource; Properties.Items holds the
    /// ticks and the text lists the ticked items.</summary>
    public class CheckedComboBoxEdit : PopupBaseEdit
    {
        readonly TextBox text;
        readonly CheckedListBox list = new CheckedListBox { CheckOnClick = true, BorderStyle = BorderStyle.None };
        readonly ToolStripDropDown drop = new ToolStripDropDown();
        IBindingList watched;

        /// <summary>Makes the editor.</summary>
        public CheckedComboBoxEdit()
        {
            text = Host(new TextBox { ReadOnly = true });
            var open = new Button { Text = "v", Dock = DockStyle.Right, Width = 22, TabStop = false };
            Controls.Add(open);
            open.BringToFront();
            text.BringToFront();
            drop.Items.Add(new ToolStripControlHost(list) { AutoSize = false, Size = new Size(200, 150) });
            open.Click += (s, e) => ShowDrop();
            text.Click += (s, e) => ShowDrop();
            list.ItemCheck += (s, e) =>
            {
                Properties.Items[e.Index].CheckState = e.NewValue;
                BeginInvoke((MethodInvoker)ShowTicks);
            };
            drop.Closed += (s, e) => Properties.RaiseClosed(this);
        }

        /// <summary>Makes the settings.</summary>
        protected override RepositoryItem CreateProperties()
        {
            return new RepositoryItemCheckedComboBoxEdit();
        }

        /// <summary>The editor's settings.</summary>
        public new RepositoryItemCheckedComboBoxEdit Properties { get { return (RepositoryItemCheckedComboBoxEdit)props; } }

        void ShowDrop()
        {
            ((ToolStripControlHost)drop.Items[0]).Size = new Size(Math.Max(Width, 120), 150);
            drop.Show(this, new Point(0, Height));
        }

        void ShowTicks()
        {
            text.Text = string.Join(", ", Properties.Items.Where(i => i.CheckState == CheckState.Checked).Select(i => i.Description));
            EditValue = string.Join(", ", Properties.Items.Where(i => i.CheckState == CheckState.Checked).Select(i => Convert.ToString(i.Value)));
        }

        internal override void ApplyProperties()
        {
            var bl = Properties.Rows as IBindingList;
            if (bl != watched)
            {
                if (watched != null)
                {
                    watched.ListChanged -= ListChanged;
                }
                watched = bl;
                if (bl != null)
                {
                    bl.ListChanged += ListChanged;
                }
            }
            Fill();
        }

        void ListChanged(object sender, ListChangedEventArgs e)
        {
            Fill();
        }

        void Fill()
        {
            Properties.Items.Clear();
            list.Items.Clear();
            if (Properties.Rows != null)
            {
                foreach (object row in Properties.Rows)
                {
                    var item = new CheckedListBoxItem(RepositoryItemListBase.Field(row, Properties.ValueMember),
                        Convert.ToString(RepositoryItemListBase.Field(row, Properties.DisplayMember)));
                    Properties.Items.Add(item);
                    list.Items.Add(item.Description);
                }
            }
            text.Text = "";
        }
    }

    /// <summary>A date editor; EditValue is null or a DateTime.</summary>
    public class DateEdit : PopupBaseEdit
    {
        readonly DateTimePicker box;

        /// <summary>Makes the editor.</summary>
        public DateEdit()
        {
            box = Host(new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = " " });
            box.CalendarFont = CalendarFont(box.Font);
            box.FontChanged += (s, e) => box.CalendarFont = CalendarFont(box.Font);
            box.ValueChanged += (s, e) => SetFromUser(box.Value.Date);
            box.CloseUp += (s, e) => SetFromUser(box.Value.Date);
            box.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Delete)
                {
                    EditValue = null;
                }
            };
        }

        /// <summary>Makes the settings.</summary>
        protected override RepositoryItem CreateProperties()
        {
            return new RepositoryItemDateEdit();
        }

        /// <summary>The editor's settings.</summary>
        public new RepositoryItemDateEdit Properties { get { return (RepositoryItemDateEdit)props; } }

        /// <summary>The date (DateTime.MinValue when none).</summary>
        public DateTime DateTime
        {
            get { return EditValue is DateTime ? (DateTime)EditValue : DateTime.MinValue; }
            set { EditValue = value; }
        }

        /// <summary>Shows the date, or nothing when there is none.</summary>
        protected override void ShowValue()
        {
            if (EditValue is DateTime)
            {
                box.CustomFormat = "dd/MM/yyyy";
                box.Value = (DateTime)EditValue;
            }
            else
            {
                box.CustomFormat = " ";
                box.Invalidate();
            }
        }

        /// <summary>
        /// The font, a little larger where needed, whose line fits in its own Height: Mono's calendar
        /// draws the day names and days in cells Font.Height high and leaves out a line taller than
        /// that (DejaVu Sans 8.25 pt: 14 px lines, Height 13), which left the drop-down without days.
        /// </summary>
        static Font CalendarFont(Font font)
        {
            using (var bitmap = new Bitmap(1, 1))
            using (var g = Graphics.FromImage(bitmap))
            {
                for (float size = font.SizeInPoints; size < font.SizeInPoints + 4; size += 0.25f)
                {
                    var f = new Font(font.FontFamily, size, font.Style, GraphicsUnit.Point);
                    if (g.MeasureString("30", f, PointF.Empty, StringFormat.GenericTypographic).Height <= f.Height)
                    {
                        return f;
                    }
                    f.Dispose();
                }
            }
            return font;
        }
    }
}
