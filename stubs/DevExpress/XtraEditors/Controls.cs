/*
 * Stand-in for DevExpress.XtraEditors.Controls and the small XtraEditors types around the editors: editor
 * buttons, lookup columns, radio and checked-list items, item collections, their event arguments and
 * the enums the designers set.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    /// <summary>Where an image sits on a button.</summary>
    public enum ImageLocation { Default, TopCenter, TopLeft, TopRight, MiddleCenter, MiddleLeft, MiddleRight, BottomCenter, BottomLeft, BottomRight }

    /// <summary>How radio items are laid out.</summary>
    public enum RadioGroupItemsLayout { Default, Column, Flow }

    /// <summary>A conditional-format rule; display only.</summary>
    public abstract class FormatConditionRuleBase
    {
    }

    /// <summary>A rule that colours cells when an expression holds. The stand-in reads comparisons of
    /// [Field]s, numbers and True/False joined by And, which is what the program's rules use.</summary>
    public class FormatConditionRuleExpression : FormatConditionRuleBase
    {
        /// <summary>The condition, in the grid's expression language.</summary>
        public string Expression { get; set; }
        /// <summary>The name of a built-in appearance.</summary>
        public string PredefinedName { get; set; }
        /// <summary>The appearance applied.</summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        /// <summary>Whether the expression holds for a row whose fields the function reads.</summary>
        internal bool Holds(Func<string, object> field)
        {
            foreach (var part in Regex.Split(Expression ?? "", @"\s+And\s+", RegexOptions.IgnoreCase))
            {
                var m = Regex.Match(part.Trim(), @"^(.+?)\s*(<>|>=|<=|=|>|<)\s*(.+)$");
                if (!m.Success)
                {
                    return false;
                }
                object a = Operand(m.Groups[1].Value, field), b = Operand(m.Groups[3].Value, field);
                double x, y;
                int c = a is bool || b is bool || !double.TryParse(Convert.ToString(a, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out x)
                    || !double.TryParse(Convert.ToString(b, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out y)
                    ? string.Compare(Convert.ToString(a), Convert.ToString(b), StringComparison.OrdinalIgnoreCase) : x.CompareTo(y);
                string op = m.Groups[2].Value;
                if (!(op == "=" ? c == 0 : op == "<>" ? c != 0 : op == ">" ? c > 0 : op == "<" ? c < 0 : op == ">=" ? c >= 0 : c <= 0))
                {
                    return false;
                }
            }
            return true;
        }

        static object Operand(string text, Func<string, object> field)
        {
            text = text.Trim();
            if (text.StartsWith("[") && text.EndsWith("]"))
            {
                return field(text.Substring(1, text.Length - 2));
            }
            bool b;
            return bool.TryParse(text, out b) ? (object)b : text.Trim('\'');
        }

        /// <summary>The back and fore colours the rule applies.</summary>
        internal Color[] Colors()
        {
            string name = PredefinedName ?? "";
            Color back = Appearance.BackColor, fore = Appearance.ForeColor;
            if (name.Contains("Green")) back = Color.FromArgb(198, 239, 206);
            if (name.Contains("Red")) back = Color.FromArgb(255, 199, 206);
            if (name.Contains("Yellow")) back = Color.FromArgb(255, 235, 156);
            if (name.Contains("Yellow Text")) fore = Color.FromArgb(156, 101, 0);
            return new[] { back, fore };
        }
    }
}

namespace DevExpress.XtraEditors.ButtonPanel
{
    /// <summary>A button of a button panel.</summary>
    public interface IBaseButton
    {
        /// <summary>The button's caption.</summary>
        string Caption { get; }
    }

    /// <summary>Where an image sits on a panel button.</summary>
    public enum ImageLocation { Default, AboveText, BeforeText, AfterText, BelowText }
}

namespace DevExpress.XtraBars.Docking2010
{
    /// <summary>How a panel button behaves.</summary>
    public enum ButtonStyle { PushButton, CheckButton }
}

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>Border style of an editor or panel.</summary>
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }

    /// <summary>The kind of an editor button.</summary>
    public enum ButtonPredefines { Ellipsis, Glyph, Combo, Delete, OK, Close, Plus, Minus, Search, Clear }

    /// <summary>Whether the editor's text can be typed.</summary>
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    /// <summary>A button inside an editor.</summary>
    public class EditorButton
    {
        /// <summary>An ellipsis button.</summary>
        public EditorButton() : this(ButtonPredefines.Ellipsis)
        {
        }

        /// <summary>A button of the given kind.</summary>
        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        /// <summary>A glyph button as the designers write it.</summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, Image image, KeyShortcut shortcut, SerializableAppearanceObject appearance,
            string toolTip, object tag, SuperToolTip superTip, bool enableImageTransparency) : this(kind)
        {
            Caption = caption;
            Image = image;
            ToolTip = toolTip;
            Visible = visible;
        }

        /// <summary>The kind of button.</summary>
        public ButtonPredefines Kind { get; }
        /// <summary>The caption.</summary>
        public string Caption { get; }
        /// <summary>The glyph.</summary>
        public Image Image { get; }
        /// <summary>The tooltip text.</summary>
        public string ToolTip { get; }
        /// <summary>Whether the button shows.</summary>
        public bool Visible { get; } = true;

        /// <summary>The text shown on the stand-in's button.</summary>
        internal string Face
        {
            get
            {
                if (!string.IsNullOrEmpty(Caption))
                {
                    return Caption;
                }
                switch (Kind)
                {
                    case ButtonPredefines.Combo: return "v";
                    case ButtonPredefines.Delete: return "X";
                    case ButtonPredefines.Glyph: return Image == null ? (ToolTip ?? "…") : "";
                    default: return "…";
                }
            }
        }
    }

    /// <summary>An editor's buttons.</summary>
    public class EditorButtonCollection : Collection<EditorButton>
    {
        /// <summary>Adds the buttons.</summary>
        public void AddRange(EditorButton[] buttons)
        {
            foreach (var b in buttons)
            {
                Add(b);
            }
        }
    }

    /// <summary>Arguments of a button click in an editor.</summary>
    public class ButtonPressedEventArgs : EventArgs
    {
        /// <summary>Makes the arguments.</summary>
        public ButtonPressedEventArgs(EditorButton button)
        {
            Button = button;
        }

        /// <summary>The button clicked.</summary>
        public EditorButton Button { get; }
    }

    /// <summary>Handles a button click in an editor.</summary>
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    /// <summary>Arguments of a popup closing.</summary>
    public class ClosedEventArgs : EventArgs
    {
    }

    /// <summary>Handles a popup closing.</summary>
    public delegate void ClosedEventHandler(object sender, ClosedEventArgs e);

    /// <summary>A column of a lookup's drop-down.</summary>
    public class LookUpColumnInfo
    {
        /// <summary>Makes the column.</summary>
        public LookUpColumnInfo(string fieldName, string caption)
        {
            FieldName = fieldName;
            Caption = caption;
        }

        /// <summary>The field shown.</summary>
        public string FieldName { get; }
        /// <summary>The heading.</summary>
        public string Caption { get; }
    }

    /// <summary>A lookup's columns.</summary>
    public class LookUpColumnInfoCollection : Collection<LookUpColumnInfo>
    {
        /// <summary>Adds the columns.</summary>
        public void AddRange(LookUpColumnInfo[] columns)
        {
            foreach (var c in columns)
            {
                Add(c);
            }
        }
    }

    /// <summary>An option of a radio group.</summary>
    public class RadioGroupItem
    {
        /// <summary>Makes the option.</summary>
        public RadioGroupItem(object value, string description)
        {
            Value = value;
            Description = description;
        }

        /// <summary>The value the option stands for.</summary>
        public object Value { get; }
        /// <summary>The caption.</summary>
        public string Description { get; }
    }

    /// <summary>A radio group's options.</summary>
    public class RadioGroupItemCollection : Collection<RadioGroupItem>
    {
        /// <summary>Adds the options.</summary>
        public void AddRange(RadioGroupItem[] items)
        {
            foreach (var i in items)
            {
                Add(i);
            }
        }
    }

    /// <summary>An item of a checked list.</summary>
    public class CheckedListBoxItem
    {
        /// <summary>Makes the item.</summary>
        public CheckedListBoxItem(object value, string description)
        {
            Value = value;
            Description = description;
        }

        /// <summary>The value-member value.</summary>
        public object Value { get; }
        /// <summary>The text shown.</summary>
        public string Description { get; }
        /// <summary>Whether the item is ticked.</summary>
        public System.Windows.Forms.CheckState CheckState { get; set; }

        /// <summary>The text shown.</summary>
        public override string ToString()
        {
            return Description;
        }
    }

    /// <summary>A checked list's items.</summary>
    public class CheckedListBoxItemCollection : Collection<CheckedListBoxItem>
    {
    }

    /// <summary>A combo box's items; the owning editor follows every change.</summary>
    public class ComboBoxItemCollection : Collection<object>
    {
        internal event Action Changed;

        /// <summary>Adds the items.</summary>
        public void AddRange(object[] items)
        {
            foreach (var i in items)
            {
                Items.Add(i);
            }
            Changed?.Invoke();
        }

        /// <summary>Inserts an item.</summary>
        protected override void InsertItem(int index, object item)
        {
            base.InsertItem(index, item);
            Changed?.Invoke();
        }

        /// <summary>Removes an item.</summary>
        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Changed?.Invoke();
        }

        /// <summary>Replaces an item.</summary>
        protected override void SetItem(int index, object item)
        {
            base.SetItem(index, item);
            Changed?.Invoke();
        }

        /// <summary>Removes every item.</summary>
        protected override void ClearItems()
        {
            base.ClearItems();
            Changed?.Invoke();
        }
    }
}
