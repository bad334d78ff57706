/*
 * Stand-in for DevExpress.XtraEditors.Repository: the settings objects behind each editor's Properties,
 * also used as grid cell editors (GridColumn.ColumnEdit). They keep what the designers set; the owning
 * editor or grid reads them, and the events raised by a cell editor come from here.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>The settings of an editor.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        /// <summary>The editor these settings belong to, if any.</summary>
        internal BaseEdit OwnerEdit;

        /// <summary>The item's name.</summary>
        public string Name { get; set; }
        /// <summary>Whether the editor sizes its height to its font.</summary>
        public bool AutoHeight { get; set; }
        /// <summary>Whether the value cannot be changed.</summary>
        public bool ReadOnly { get; set; }
        /// <summary>The editor's appearance.</summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        /// <summary>Starts a batch of settings.</summary>
        public void BeginInit()
        {
        }

        /// <summary>Ends a batch of settings: the editor takes them on.</summary>
        public void EndInit()
        {
            OwnerEdit?.ApplyProperties();
        }
    }

    /// <summary>Settings of a text editor.</summary>
    public class RepositoryItemTextEdit : RepositoryItem
    {
        /// <summary>Appearance when read-only.</summary>
        public AppearanceObject AppearanceReadOnly { get; } = new AppearanceObject();
        /// <summary>Letter case forced on typed text.</summary>
        public CharacterCasing CharacterCasing { get; set; }
        /// <summary>How a non-text value is shown.</summary>
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        /// <summary>How a value is shown while edited.</summary>
        public FormatInfo EditFormat { get; } = new FormatInfo();
        /// <summary>Longest text accepted (0: no limit).</summary>
        public int MaxLength { get; set; }
        /// <summary>Watermark shown while empty.</summary>
        public string NullValuePrompt { get; set; }
    }

    /// <summary>Settings of a text editor with buttons.</summary>
    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        /// <summary>The buttons.</summary>
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        /// <summary>Border style of the buttons.</summary>
        public BorderStyles ButtonsStyle { get; set; }
        /// <summary>Whether the text can be typed.</summary>
        public TextEditStyles TextEditStyle { get; set; }

        /// <summary>Raised when a button is clicked, in the editor or in a grid cell.</summary>
        public event ButtonPressedEventHandler ButtonClick;

        internal void RaiseButtonClick(object sender, EditorButton button)
        {
            ButtonClick?.Invoke(sender, new ButtonPressedEventArgs(button));
        }
    }

    /// <summary>Settings of an editor with a drop-down.</summary>
    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        /// <summary>Raised after the drop-down closes; the sender is the editor.</summary>
        public event ClosedEventHandler Closed;

        internal void RaiseClosed(object sender)
        {
            Closed?.Invoke(sender, new ClosedEventArgs());
        }
    }

    /// <summary>Settings of a combo box.</summary>
    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        /// <summary>The items offered.</summary>
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
    }

    /// <summary>Settings of an image combo box (declared only).</summary>
    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
    }

    /// <summary>Settings of a time editor.</summary>
    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
    }

    /// <summary>Settings of a date editor.</summary>
    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        /// <summary>Settings of the calendar's time part.</summary>
        public RepositoryItemTimeEdit CalendarTimeProperties { get; } = new RepositoryItemTimeEdit();
    }

    /// <summary>Settings of a spin editor.</summary>
    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        /// <summary>Step of the spin buttons.</summary>
        public decimal Increment { get; set; } = 1m;
        /// <summary>Smallest value (with MaxValue 0 too: no limit).</summary>
        public decimal MinValue { get; set; }
        /// <summary>Largest value (with MinValue 0 too: no limit).</summary>
        public decimal MaxValue { get; set; }
    }

    /// <summary>Settings shared by the list editors: the list and its display and value fields.</summary>
    public class RepositoryItemListBase : RepositoryItemPopupBase
    {
        object dataSource;

        /// <summary>The list (a BindingSource, a list or a table).</summary>
        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; OwnerEdit?.ApplyProperties(); }
        }
        /// <summary>The field shown.</summary>
        public string DisplayMember { get; set; }
        /// <summary>The field that is the value.</summary>
        public string ValueMember { get; set; }

        /// <summary>The rows of the list.</summary>
        internal IList Rows
        {
            get { return dataSource == null ? null : ListBindingHelper.GetList(dataSource) as IList; }
        }

        /// <summary>A field of a row.</summary>
        internal static object Field(object row, string field)
        {
            if (row == null || string.IsNullOrEmpty(field))
            {
                return row;
            }
            var pd = TypeDescriptor.GetProperties(row).Find(field, true);
            return pd == null ? null : pd.GetValue(row);
        }
    }

    /// <summary>Settings of a lookup editor.</summary>
    public class RepositoryItemLookUpEdit : RepositoryItemListBase
    {
        /// <summary>The drop-down's columns.</summary>
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        /// <summary>Whether the drop-down shows a header.</summary>
        public bool ShowHeader { get; set; }
        /// <summary>Whether the drop-down shows a footer.</summary>
        public bool ShowFooter { get; set; }
    }

    /// <summary>Settings of a checked combo box: the items are made from the list.</summary>
    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemListBase
    {
        /// <summary>One item per row of the list, with its tick.</summary>
        public CheckedListBoxItemCollection Items { get; } = new CheckedListBoxItemCollection();
    }

    /// <summary>Settings of a check box.</summary>
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        /// <summary>The label text.</summary>
        public string Caption { get; set; }
    }

    /// <summary>Settings of a radio group.</summary>
    public class RepositoryItemRadioGroup : RepositoryItem
    {
        /// <summary>Border style.</summary>
        public BorderStyles BorderStyle { get; set; }
        /// <summary>The options.</summary>
        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
        /// <summary>How the options are laid out.</summary>
        public RadioGroupItemsLayout ItemsLayout { get; set; }
    }

    /// <summary>Settings of a progress bar.</summary>
    public class RepositoryItemProgressBar : RepositoryItem
    {
        int maximum = 100;

        /// <summary>The value of a full bar.</summary>
        public int Maximum
        {
            get { return maximum; }
            set { maximum = value; OwnerEdit?.ApplyProperties(); }
        }
    }
}
