using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace QuateLin.Tests
{
    /// <summary>Drives screens as a user would: their controls by name, clicks, and the message boxes they show.</summary>
    public static class Ui
    {
        /// <summary>A control or other field of a screen, by its name.</summary>
        public static T Get<T>(object owner, string name)
        {
            Type type = owner.GetType();
            FieldInfo field = null;
            for (; field == null && type != null; type = type.BaseType)
                field = type.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return (T)field.GetValue(owner);
        }

        /// <summary>Clicks a button of a screen.</summary>
        public static void Click(object owner, string button)
        {
            Get<Button>(owner, button).PerformClick();
            Application.DoEvents();
        }

        /// <summary>Shows a screen and lets its Load run.</summary>
        public static T Show<T>(T form) where T : Form
        {
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>Lets queued window messages and background work finish, up to a few seconds.</summary>
        public static void Wait(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Application.DoEvents();
        }

        /// <summary>The DataGridView a grid view draws on, and the column of a field on it.</summary>
        private static DataGridView Canvas(object view, string field, out int column)
        {
            var grid = (DataGridView)view.GetType().GetField("Grid", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
            column = grid.Columns.Cast<DataGridViewColumn>().First(c => field == null ? c.Tag != null : (c.Tag as DevExpress.XtraGrid.Columns.GridColumn)?.FieldName == field).Index;
            return grid;
        }

        private static void Raise(object target, string method, object args)
        {
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { args.GetType() }, null).Invoke(target, new[] { args });
            Application.DoEvents();
        }

        /// <summary>Right-clicks a cell of a grid view's row (the view's popup menu opens).</summary>
        public static void RightClick(object view, int row)
        {
            int column;
            DataGridView grid = Canvas(view, null, out column);
            var cell = grid.GetCellDisplayRectangle(column, row, false);
            int x = cell.X + cell.Width / 2, y = cell.Y + cell.Height / 2;
            Raise(grid, "OnCellMouseDown", new DataGridViewCellMouseEventArgs(column, row, x - cell.X, y - cell.Y, new MouseEventArgs(MouseButtons.Right, 1, x, y, 0)));
            Raise(grid, "OnMouseUp", new MouseEventArgs(MouseButtons.Right, 1, x, y, 0));
        }

        /// <summary>Clicks the button of a grid view's cell.</summary>
        public static void ClickCell(object view, int row, string field)
        {
            int column;
            DataGridView grid = Canvas(view, field, out column);
            Raise(grid, "OnCellContentClick", new DataGridViewCellEventArgs(column, row));
        }

        /// <summary>Clicks a bar or popup menu item where it shows; fails when it does not show.</summary>
        public static void ClickItem(object item)
        {
            var views = (IEnumerable<ToolStripItem>)typeof(DevExpress.XtraBars.BarItem).GetField("Views", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(item);
            views.Single(v => v.Available).PerformClick();
            Application.DoEvents();
        }

        /// <summary>Picks an item of a combo's drop-down list and closes it.</summary>
        public static void Pick(DevExpress.XtraEditors.ComboBoxEdit combo, object value)
        {
            combo.EditValue = value;
            Raise(Get<ComboBox>(combo, "box"), "OnDropDownClosed", EventArgs.Empty);
        }
    }

    /// <summary>
    /// Answers the message boxes a screen shows while it lives, in order (OK once the answers run
    /// out), and keeps their texts.
    /// </summary>
    public sealed class MessageBoxes : IDisposable
    {
        private readonly Timer timer = new Timer { Interval = 30 };
        private readonly Queue<DialogResult> answers;
        public readonly List<string> Texts = new List<string>();

        public MessageBoxes(params DialogResult[] answers)
        {
            this.answers = new Queue<DialogResult>(answers);
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.GetType().Name == "MessageBoxForm").ToList())
                {
                    Texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
                    box.DialogResult = this.answers.Count > 0 ? this.answers.Dequeue() : DialogResult.OK;
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
