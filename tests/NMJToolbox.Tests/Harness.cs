using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NMJToolbox;
using Xunit;

// One UI thread and one settings file serve every test, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NMJToolbox.Tests
{
    /// <summary>
    /// Runs test code on one long-lived UI thread with a message loop. A timer on that thread answers
    /// message boxes and hands other dialogs to the handlers a test registered, so modal code runs
    /// through as it does for a user.
    /// </summary>
    public static class Ui
    {
        private static Control host;
        private static readonly Queue<string> answers = new Queue<string>();
        private static readonly List<KeyValuePair<Type, Action<Form>>> formHandlers = new List<KeyValuePair<Type, Action<Form>>>();
        private static readonly HashSet<Form> handled = new HashSet<Form>();
        /// <summary>Every message box seen since Reset, as "caption: text".</summary>
        public static readonly List<string> Boxes = new List<string>();

        // Started on first use, not in a static constructor: the UI thread reads this class's
        // fields, which would wait for a static constructor that is waiting for the thread.
        private static void Start()
        {
            if (host != null)
            {
                return;
            }
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                host = new Control();
                host.CreateControl();
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += Tick;
                timer.Start();
                ready.Set();
                Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
        }

        public static void Run(Action action)
        {
            Run<object>(() => { action(); return null; });
        }

        public static T Run<T>(Func<T> func)
        {
            Start();
            T result = default(T);
            Exception error = null;
            host.Invoke((MethodInvoker)(() =>
            {
                try { result = func(); }
                catch (Exception ex) { error = ex; }
            }));
            if (error != null)
            {
                throw new Exception("On the UI thread: " + error.Message, error);
            }
            return result;
        }

        /// <summary>Forgets earlier answers, handlers and boxes.</summary>
        public static void Reset()
        {
            lock (answers)
            {
                answers.Clear();
                formHandlers.Clear();
                Boxes.Clear();
            }
        }

        /// <summary>Queues the buttons to press on the next message boxes; unqueued boxes get OK or Yes.</summary>
        public static void Answer(params string[] buttons)
        {
            lock (answers)
            {
                foreach (string button in buttons) answers.Enqueue(button);
            }
        }

        /// <summary>Runs the handler once, on the UI thread, when a form of type T is shown.</summary>
        public static void When<T>(Action<T> handler) where T : Form
        {
            lock (answers)
            {
                formHandlers.Add(new KeyValuePair<Type, Action<Form>>(typeof(T), f => handler((T)f)));
            }
        }

        private static void Tick(object sender, EventArgs e)
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!form.Visible || handled.Contains(form))
                {
                    continue;
                }
                if (form.GetType().Name == "MessageBoxForm")
                {
                    handled.Add(form);
                    string text = (string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    string wanted;
                    lock (answers)
                    {
                        Boxes.Add(form.Text + ": " + text);
                        wanted = answers.Count > 0 ? answers.Dequeue() : null;
                    }
                    Button[] buttons = (Button[])form.GetType().GetField("buttons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    Button press = buttons.FirstOrDefault(b => b != null && b.Text == wanted)
                        ?? buttons.FirstOrDefault(b => b != null && (b.Text == "OK" || b.Text == "Yes"));
                    press.PerformClick();
                    continue;
                }
                Action<Form> handler = null;
                lock (answers)
                {
                    int index = formHandlers.FindIndex(h => h.Key.IsInstanceOfType(form));
                    if (index >= 0)
                    {
                        handler = formHandlers[index].Value;
                        formHandlers.RemoveAt(index);
                    }
                }
                if (handler != null)
                {
                    handled.Add(form);
                    // Posted, so a message box the handler raises is answered by a later tick.
                    host.BeginInvoke((MethodInvoker)(() => handler(form)));
                }
            }
        }
    }

    /// <summary>Reads and calls the private members of the program's forms.</summary>
    public static class Priv
    {
        private const BindingFlags All = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;

        public static T Get<T>(object target, string name)
        {
            FieldInfo field = target.GetType().GetField(name, All);
            return (T)field.GetValue(target);
        }

        public static void Set(object target, string name, object value)
        {
            target.GetType().GetField(name, All).SetValue(target, value);
        }

        public static object Call(object target, string name, params object[] args)
        {
            MethodInfo method = target.GetType().GetMethods(All).First(m => m.Name == name && m.GetParameters().Length == args.Length);
            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        /// <summary>Calls an event handler as its control would.</summary>
        public static void Click(object target, string handler)
        {
            Call(target, handler, target, EventArgs.Empty);
        }
    }

    /// <summary>
    /// A media.db made from the shipped schema and the tests' seed rows, under a share root of its
    /// own: Root\nmj_database\media.db. DBPath is the backslash form a user types.
    /// </summary>
    public class TestDb : IDisposable
    {
        public readonly string Root;
        public readonly string RealDBPath;
        public readonly string DBPath;

        public TestDb(string version = "1.8.0", bool seed = true)
        {
            Root = Path.Combine(Path.GetTempPath(), "nmjtest-" + Guid.NewGuid().ToString("N").Substring(0, 8), "nmt");
            Directory.CreateDirectory(Path.Combine(Root, "nmj_database"));
            RealDBPath = Path.Combine(Root, "nmj_database", "media.db");
            DBPath = RealDBPath.Replace("/", "\\");
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            Exec(File.ReadAllText(Path.Combine(dir, "schema.sql")));
            Exec("UPDATE DB_VERSION SET VERSION=@v", new SQLiteParameter("@v", version));
            if (seed)
            {
                Exec(File.ReadAllText(Path.Combine(dir, "seed.sql")));
            }
        }

        public void Exec(string sql, params SQLiteParameter[] parameters)
        {
            using (SQLiteConnection connection = new SQLiteConnection("data source=" + RealDBPath))
            using (SQLiteCommand command = new SQLiteCommand(sql, connection))
            {
                command.Parameters.AddRange(parameters);
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        public DataTable Query(string sql)
        {
            DataTable table = new DataTable();
            using (SQLiteConnection connection = new SQLiteConnection("data source=" + RealDBPath))
            using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(sql, connection))
            {
                adapter.Fill(table);
            }
            return table;
        }

        public string Scalar(string sql)
        {
            DataTable table = Query(sql);
            return table.Rows.Count == 0 ? null : Convert.ToString(table.Rows[0][0]);
        }

        public void Dispose()
        {
            try { Directory.Delete(Path.GetDirectoryName(Root), true); } catch (IOException) { }
        }
    }

    /// <summary>Builds the main window as the program does and opens a database in it.</summary>
    public static class MainWindow
    {
        public static string SettingsFile
        {
            get { return Path.Combine(Application.StartupPath, "NMJToolbox.ini"); }
        }

        /// <summary>A main window started with no saved settings.</summary>
        public static frmMain Start()
        {
            Ui.Reset();
            File.Delete(SettingsFile);
            return Ui.Run(() =>
            {
                frmMain main = new frmMain();
                main.Show();
                return main;
            });
        }

        /// <summary>A main window with the database opened as Browse opens it.</summary>
        public static frmMain Open(TestDb db)
        {
            frmMain main = Start();
            Ui.Run(() =>
            {
                Priv.Get<TextBox>(main, "tbDBPath").Text = db.DBPath;
                Priv.Call(main, "LoadDB");
            });
            return main;
        }

        public static void Close(frmMain main)
        {
            Ui.Run(() => main.Close());
        }

        public static DataGridView Grid(frmMain main)
        {
            return main.dataGridView1;
        }

        public static void SelectRow(frmMain main, int row)
        {
            Ui.Run(() =>
            {
                main.dataGridView1.CurrentCell = main.dataGridView1[0, row];
                main.dataGridView1.Rows[row].Selected = true;
            });
        }
    }
}
