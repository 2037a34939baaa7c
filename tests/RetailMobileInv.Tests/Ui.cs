using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using RetailMobile;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RetailMobileInv.Tests
{
    /// <summary>
    /// Drives the program's forms from a test: the program runs on its own UI thread, and the test
    /// finds its open forms, clicks menu items and answers message boxes as a user would.
    /// </summary>
    internal static class Ui
    {
        public const int Timeout = 20000;

        /// <summary>
        /// A fresh storage folder for the program.
        /// </summary>
        public static string NewStorage()
        {
            string dir = Path.Combine(Path.GetTempPath(), "rmi-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            GlobalConfig.BaseDirectoryName = dir;
            GlobalConfig.Instance = null;
            return dir;
        }

        public static Thread Run(ThreadStart main)
        {
            Thread t = new Thread(main);
            t.SetApartmentState(ApartmentState.STA);
            t.IsBackground = true;
            t.Start();
            lock (threads)
                threads.Add(t);
            return t;
        }

        public static Form[] OpenForms()
        {
            for (int i = 0; ; i++)
            {
                try
                {
                    return Application.OpenForms.Cast<Form>().ToArray();
                }
                catch (InvalidOperationException)
                {
                    if (i > 100) throw;
                    Thread.Sleep(10);
                }
            }
        }

        /// <summary>
        /// Mono shows a form before its Load has run, and sets this field of the form until then.
        /// </summary>
        private static readonly FieldInfo WaitingShowWindow = typeof(Form).GetField("waiting_showwindow", BindingFlags.NonPublic | BindingFlags.Instance);

        /// <summary>
        /// Waits for an open form of the type that has been loaded and shown.
        /// </summary>
        public static T WaitFor<T>(Func<T, bool> match = null) where T : Form
        {
            return (T)WaitFor(f => f is T && (match == null || match((T)f)), typeof(T).Name);
        }

        public static Form WaitFor(Func<Form, bool> match, string what)
        {
            DateTime end = DateTime.Now.AddMilliseconds(Timeout);
            while (DateTime.Now < end)
            {
                Form form = OpenForms().LastOrDefault(f => match(f) && Get(f, () => f.Visible && !(bool)WaitingShowWindow.GetValue(f)));
                if (form != null)
                    return form;
                Thread.Sleep(50);
            }
            throw new TimeoutException("No open form: " + what + "; open: " + string.Join(", ", OpenForms().Select(f => f.GetType().Name)));
        }

        /// <summary>
        /// Waits until the condition holds, such as a field filled by a form's Load.
        /// </summary>
        public static void WaitUntil(Func<bool> condition, string what)
        {
            DateTime end = DateTime.Now.AddMilliseconds(Timeout);
            while (!condition())
            {
                if (DateTime.Now > end)
                    throw new TimeoutException("Not reached: " + what);
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// The threads that Run started and that have not been seen to end.
        /// </summary>
        private static readonly List<Thread> threads = new List<Thread>();

        /// <summary>
        /// Closes every form a test left open, the top one first, and waits for the threads that
        /// ran them to end: Mono's X11 driver can hang while two threads run message loops.
        /// </summary>
        public static void CloseAll()
        {
            DateTime end = DateTime.Now.AddMilliseconds(Timeout);
            lock (threads)
            {
                // A thread can open its next form, such as the main menu after the licence form.
                while (DateTime.Now < end && (OpenForms().Length > 0 || threads.Any(t => t.IsAlive)))
                {
                    Form form = OpenForms().LastOrDefault();
                    if (form == null)
                    {
                        Thread.Sleep(50);
                        continue;
                    }
                    try
                    {
                        form.BeginInvoke(new MethodInvoker(form.Close));
                    }
                    catch (Exception)
                    {
                    }
                    while (OpenForms().Contains(form) && DateTime.Now < end)
                        Thread.Sleep(50);
                }
                threads.RemoveAll(t => !t.IsAlive);
            }
        }

        public static void WaitClosed(Form form)
        {
            DateTime end = DateTime.Now.AddMilliseconds(Timeout);
            while (OpenForms().Contains(form))
            {
                if (DateTime.Now > end)
                    throw new TimeoutException(form.GetType().Name + " is still open");
                Thread.Sleep(50);
            }
            // Lets a dialog's modal loop end before the test goes on.
            Thread.Sleep(500);
        }

        /// <summary>
        /// Waits for a message box, answers it and returns its text.
        /// </summary>
        public static string Answer(DialogResult answer)
        {
            Form box = WaitFor(f => f.GetType().Name == "MessageBoxForm", "message box");
            string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
            Do(box, () => box.DialogResult = answer);
            WaitClosed(box);
            return text;
        }

        public static void Do(Control c, Action action)
        {
            Get(c, () => { action(); return true; });
        }

        /// <summary>
        /// Runs the function on the control's thread; a thread that no longer answers fails the
        /// test instead of hanging it.
        /// </summary>
        public static T Get<T>(Control c, Func<T> func)
        {
            if (!c.InvokeRequired)
                return func();
            T result = default(T);
            Exception error = null;
            ManualResetEvent done = new ManualResetEvent(false);
            c.BeginInvoke(new MethodInvoker(() =>
            {
                try
                {
                    result = func();
                }
                catch (Exception e)
                {
                    error = e;
                }
                done.Set();
            }));
            if (!done.WaitOne(Timeout))
                throw new TimeoutException(c.GetType().Name + "'s thread does not answer");
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
            return result;
        }

        /// <summary>
        /// Clicks the menu item at the path of texts, such as "Menu", "About"; a dialog it opens
        /// does not block the test.
        /// </summary>
        public static void Click(Form form, params string[] path)
        {
            MenuItem item = Get(form, () =>
            {
                Menu menu = form.Menu;
                MenuItem found = null;
                foreach (string text in path)
                {
                    found = menu.MenuItems.Cast<MenuItem>().First(m => m.Text == text);
                    menu = found;
                }
                return found;
            });
            form.BeginInvoke(new MethodInvoker(item.PerformClick));
        }

        public static void ClickButton(Form form, string buttonName)
        {
            Button button = Find<Button>(form, buttonName);
            form.BeginInvoke(new MethodInvoker(button.PerformClick));
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            return Get(form, () => (T)form.Controls.Find(name, true).First());
        }

        public static string Text(Form form, string name)
        {
            Control c = Find<Control>(form, name);
            return Get(form, () => c.Text);
        }
    }
}
