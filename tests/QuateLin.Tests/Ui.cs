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
