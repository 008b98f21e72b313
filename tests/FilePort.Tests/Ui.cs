using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace FilePort.Tests
{
    /// <summary>Test classes that show forms: run alone, never beside another UI test.</summary>
    [CollectionDefinition("UI", DisableParallelization = true)]
    public class UiCollection { }

    /// <summary>
    /// Runs form code on an STA thread, pumps messages, and answers modal dialogs.
    /// </summary>
    public static class Ui
    {
        /// <summary>
        /// Runs body on a new STA thread, which async completions come back to, and rethrows what
        /// it threw. Forms it left open are disposed, so a failure does not spill into the next test.
        /// </summary>
        public static void Run(Action body, int timeoutMs = 60000)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                try { PostToThisThread(); body(); }
                catch (Exception ex) { error = ex; }
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            Assert.True(thread.Join(timeoutMs), "UI thread timed out");
            if (error != null)
                throw new Exception("UI thread failed: " + error.Message, error);
        }

        /// <summary>
        /// Mono's WindowsFormsSynchronizationContext posts to one static control made on the first
        /// thread that made a control: in tests an earlier, finished Ui.Run thread. This points it
        /// at the current thread, so async completions (WebClient, AsyncOperation) come back to it,
        /// as they do on a program's one UI thread.
        /// </summary>
        static void PostToThisThread()
        {
            var field = typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.Static | BindingFlags.NonPublic);
            if (field == null) return; // not Mono
            var control = new Control();
            control.CreateControl();
            field.SetValue(null, control);
        }

        /// <summary>Pumps messages until condition holds; false on timeout.</summary>
        public static bool WaitFor(Func<bool> condition, int timeoutMs = 20000)
        {
            var end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            while (!condition())
            {
                if (DateTime.UtcNow > end) return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        /// <summary>Calls a private or public instance method (event handlers and the like).</summary>
        public static object Call(object target, string method, params object[] args)
        {
            var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        /// <summary>Reads a private or public instance field (controls of a form and the like).</summary>
        public static T Field<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        /// <summary>
        /// Text of a form: its caption, the message of a Mono MessageBox (drawn, not a control),
        /// and the Text of every control, one per line.
        /// </summary>
        public static string Describe(Form form)
        {
            var parts = new List<string> { form.Text };
            var msg = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            if (msg != null) parts.Add((string)msg.GetValue(form));
            AddTexts(form, parts);
            return string.Join("\n", parts);
        }

        static void AddTexts(Control parent, List<string> parts)
        {
            foreach (Control c in parent.Controls)
            {
                if (!string.IsNullOrEmpty(c.Text)) parts.Add(c.Text);
                AddTexts(c, parts);
            }
        }
    }

    /// <summary>
    /// Closes every modal dialog (MessageBox, ShowDialog forms) that opens on this thread while it
    /// lives, recording Ui.Describe of each. Its timer also fires inside the dialogs' own modal
    /// loops, so code blocked in ShowDialog gets its answer. Create it on the UI thread.
    /// </summary>
    public sealed class DialogCloser : IDisposable
    {
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        readonly List<string> seen = new List<string>();
        readonly HashSet<Form> inHand = new HashSet<Form>(); // dialogs whose OnDialog is running

        /// <summary>
        /// Called for each open dialog at every tick before it is closed: set values, click buttons
        /// (dialogs this opens are handled too), or return false to leave it open for now. Null:
        /// close every dialog at once.
        /// </summary>
        public Func<Form, bool> OnDialog;

        public DialogCloser()
        {
            timer.Tick += (s, e) => Tick();
            timer.Start();
        }

        void Tick()
        {
            var dialogs = Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !inHand.Contains(f)).ToList();
            foreach (var f in dialogs)
            {
                inHand.Add(f);
                // Mono's timers do not fire inside their own Tick, so dialogs that OnDialog opens
                // are handled by a second timer.
                var nested = new System.Windows.Forms.Timer { Interval = 50 };
                nested.Tick += (s, e) => Tick();
                nested.Start();
                try
                {
                    if (OnDialog != null && !OnDialog(f)) continue;
                    seen.Add(Ui.Describe(f));
                    if (f.DialogResult == DialogResult.None) f.Close();
                }
                finally
                {
                    nested.Dispose();
                    inHand.Remove(f);
                }
            }
        }

        /// <summary>Descriptions of the dialogs closed so far, oldest first.</summary>
        public IList<string> Seen { get { return seen; } }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
