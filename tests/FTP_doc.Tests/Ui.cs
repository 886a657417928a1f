/*
 * Runs every test body on one background STA thread that consumes a queue of actions, so the
 * program's forms, timers and BackgroundWorker completions all live on that thread. Run queues the
 * body behind a reset of settings and database and waits up to forty seconds. It rethrows on the
 * test thread whatever the body threw, after waiting for workers, pumping messages and disposing
 * every open form so that no window carries over to the next test. Helpers reach private fields
 * and methods by reflection. Dialogs answers modal windows from a WinForms timer on the same
 * thread, which keeps ticking while a modal loop blocks a click.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using FTP_doc.Properties;
using MySql.Data.MySqlClient;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FTP_doc.Tests
{
    /// <summary>
    /// Runs the program's forms against the services of scripts/services.sh with the sample data.
    /// </summary>
    public static class Ui
    {
        /// <summary>
        /// The FTP root and the update files are read and written under this folder; the
        /// environment variable overrides the default.
        /// </summary>
        public static readonly string RunDir = Environment.GetEnvironmentVariable("FTP_DOC_RUN") ?? "/tmp/ftp_doc_run";
        public const string FtpServer = "127.0.0.1:2121";

        /// <summary>
        /// Holds the type and title of each modal window Dialogs handled; it is printed when Run
        /// times out.
        /// </summary>
        public static readonly List<string> Trace = new List<string>();
        /// <summary>
        /// Actions are added from the test threads and run in order on the UI thread.
        /// </summary>
        private static readonly BlockingCollection<Action> Actions = new BlockingCollection<Action>();

        /// <summary>
        /// One STA thread runs every test's forms: Mono's WinForms posts the completion of a
        /// BackgroundWorker to the thread that made the first control.
        /// </summary>
        static Ui()
        {
            // GetConsumingEnumerable blocks between actions. The thread is a background thread, so
            // it does not keep the test process alive.
            var thread = new Thread(() =>
            {
                foreach (var action in Actions.GetConsumingEnumerable())
                    action();
            }) { IsBackground = true };
            // The apartment state must be set before Start.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>
        /// Runs body on the UI thread after resetting the settings and the database to the sample.
        /// </summary>
        public static void Run(Action body)
        {
            // error and done are shared between the test thread and the UI thread. Setting done in
            // finally wakes the test thread even when the body throws.
            Exception error = null;
            var done = new ManualResetEventSlim();
            Actions.Add(() =>
            {
                try
                {
                    Reset();
                    body();
                }
                catch (Exception e)
                {
                    error = e;
                }
                finally
                {
                    // Workers are waited for first, so no completion handler runs against a
                    // disposed form.
                    foreach (var main in Application.OpenForms.OfType<FormMain>())
                        WaitFor(() => !Worker(main).IsBusy);
                    Application.DoEvents();
                    // ToList copies OpenForms because disposing a form removes it from that
                    // collection.
                    foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                        form.Dispose();
                    done.Set();
                }
            });
            Assert.True(done.Wait(40000), "UI thread timed out " + string.Join(" | ", Trace));
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        private static void Reset()
        {
            // Every setting is assigned and saved, so tests that call Settings.Default.Reload read
            // these values back.
            var s = Settings.Default;
            s.DbServer = "localhost";
            s.DbPort = 3306;
            s.DbName = "bts";
            s.DbUser = "bts";
            s.DbPassword = "bts";
            s.ServerFTP = FtpServer;
            s.FtpLogin = "bts";
            s.FtpPassword = "bts";
            s.UpdateServer = "http://127.0.0.1:8765/";
            // Stores the ToString text of the certificate with subject CN=BTS Operator; First
            // throws if no such certificate exists.
            s.CryptoSert = Cripto.GetAllCertificates().First(c => c.Subject == "CN=BTS Operator").ToString();
            s.Executor = "Иванова А. П.";
            s.ExecutorTel = "55-55-55";
            s.Otkaz = "";
            s.Mesto = "";
            s.TypeLoadTable = 1;
            s.TimeCheckFTP = 600000;
            s.DocGenerNew = true;
            s.WindowPlacement = "";
            s.Save();
            // The connection is built first so that Sql below uses Connection.Conn made from these
            // settings.
            Connection.CreateConnection();
            // schema.sql is read from the current directory and sample.sql from the scripts folder
            // found through Root. Both run as one batch.
            Sql(File.ReadAllText("schema.sql") + File.ReadAllText(Path.Combine(Root, "scripts", "sample.sql")));
            UpdateServer("0.0.0.1", "false");
        }

        private static string Root
        {
            get
            {
                var dir = AppDomain.CurrentDomain.BaseDirectory;
                // Climbs one directory at a time, trimming a trailing '/', until a folder with a
                // scripts subfolder is found.
                while (!Directory.Exists(Path.Combine(dir, "scripts")))
                    dir = Path.GetDirectoryName(dir.TrimEnd('/'));
                return dir;
            }
        }

        /// <summary>What the update-server stand-in serves</summary>
        public static void UpdateServer(string version, string critical)
        {
            File.WriteAllText(Path.Combine(RunDir, "update", "version.txt"), version);
            File.WriteAllText(Path.Combine(RunDir, "update", "criticalornot.txt"), critical);
        }

        public static void Sql(string sql)
        {
            using (var conn = new MySqlConnection(Connection.Conn))
            {
                conn.Open();
                // Each call opens its own connection and runs the text as one command, so
                // statements separated by semicolons run together.
                new MySqlCommand(sql, conn).ExecuteNonQuery();
            }
        }

        public static DataTable Table(string sql)
        {
            var table = new DataTable();
            // Fill opens and closes the connection by itself.
            new MySqlDataAdapter(sql, Connection.Conn).Fill(table);
            return table;
        }

        /// <summary>
        /// DBNull turns into an empty string, so NULL reads as "".
        /// </summary>
        public static string Scalar(string sql) => Table(sql).Rows[0][0].ToString();

        /// <summary>Pumps the message queue until the condition holds</summary>
        public static void WaitFor(Func<bool> condition, int milliseconds = 20000)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            // Fails with the names and visibility of the open forms once the time is up. Otherwise
            // it pumps messages and sleeps 20 ms; it has to run on the UI thread for DoEvents to
            // deliver that thread's messages.
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "condition not reached " + string.Join(",", Application.OpenForms.Cast<Form>().Select(f => f.Name + f.Visible)));
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public static object Get(object o, string field)
        {
            // Walks the base types because GetField does not return private fields declared on a
            // base class.
            for (var t = o.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null)
                    return f.GetValue(o);
            }
            throw new MissingFieldException(field);
        }

        public static T Get<T>(object o, string field) => (T)Get(o, field);

        public static object Call(object o, string method, params object[] args) =>
            o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);

        /// <summary>
        /// When the click shows a modal form, PerformClick returns only after that form closes.
        /// </summary>
        public static void Click(Form form, string button) => Get<Button>(form, button).PerformClick();

        public static FormAutoris ShowAutoris(string login, string password)
        {
            var autoris = new FormAutoris();
            // Shown without being modal so the test keeps control and can fill the boxes
            // afterwards.
            autoris.Show();
            Get<TextBox>(autoris, "tB_login").Text = login;
            Get<TextBox>(autoris, "tB_password").Text = password;
            return autoris;
        }

        /// <summary>
        /// Signs in with the sample operator and waits for the main window's first load.
        /// </summary>
        public static FormMain SignIn()
        {
            Click(ShowAutoris("operator", "12345"), "button_ok");
            var main = Application.OpenForms.OfType<FormMain>().Single();
            // Requires rows as well as an idle worker, so a load that fails or comes back empty
            // times out here.
            WaitFor(() => !Worker(main).IsBusy && Grid(main).RowCount > 0);
            return main;
        }

        public static BackgroundWorker Worker(FormMain main) => Get<BackgroundWorker>(main, "backgroundWorker1");

        public static DataGridView Grid(FormMain main) => Get<DataGridView>(main, "dGV_ftp");

        public static List<string> Column(FormMain main, string column) =>
            Grid(main).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[column].Value?.ToString()).ToList();

        /// <summary>Makes the row of documents.id current, as a click on it does</summary>
        public static void Select(FormMain main, int id)
        {
            var grid = Grid(main);
            // Single throws unless exactly one row has the id; the numId cell of that row becomes
            // current.
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["id"].Value.ToString() == id.ToString()).Cells["numId"];
        }

        /// <summary>Clicks a button of the main window and waits for the reload it starts</summary>
        public static void ClickAndReload(FormMain main, string button)
        {
            Click(main, button);
            WaitFor(() => !Worker(main).IsBusy);
            // The extra DoEvents runs messages still queued when the worker became idle, before
            // the test reads the grid.
            Application.DoEvents();
        }
    }

    /// <summary>
    /// Answers the modal windows that the code under test opens: message boxes are recorded and
    /// answered (No to questions unless Yes says otherwise), a save dialog takes SaveAs, and other
    /// forms go to the handler registered for their type.
    /// </summary>
    public sealed class Dialogs : IDisposable
    {
        /// <summary>
        /// Holds the text of each message box in the order it was shown.
        /// </summary>
        public readonly List<string> Messages = new List<string>();
        /// <summary>
        /// Picks the answer to YesNo boxes from their text; the default is No.
        /// </summary>
        public Func<string, bool> Yes = question => false;
        public string SaveAs;
        /// <summary>
        /// Holds one handler per exact form type; registering a type again replaces the earlier
        /// handler.
        /// </summary>
        private readonly Dictionary<Type, Action<Form>> _handlers = new Dictionary<Type, Action<Form>>();
        /// <summary>
        /// Forms stay open over several ticks, so this set ensures each form is acted on once.
        /// </summary>
        private readonly HashSet<Form> _seen = new HashSet<Form>();
        /// <summary>
        /// The timer ticks on the UI thread where Dialogs is built, including inside modal loops.
        /// </summary>
        private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 50 };

        public Dialogs()
        {
            _timer.Tick += Tick;
            _timer.Start();
        }

        public Dialogs On<T>(Action<T> handler) where T : Form
        {
            _handlers[typeof(T)] = f => handler((T)f);
            return this;
        }

        private void Tick(object sender, EventArgs e)
        {
            // _seen.Add returns false for forms already handled. ToList fixes the set before
            // answering a form changes OpenForms.
            foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal && _seen.Add(f)).ToList())
            {
                Ui.Trace.Add(form.GetType().Name + ":" + form.Text);
                // Message boxes and file dialogs are recognised by class name and read through
                // their private fields.
                if (form.GetType().Name == "MessageBoxForm")
                {
                    var text = Ui.Get<string>(form, "msgbox_text");
                    Messages.Add(text);
                    // A box without YesNo buttons gets OK, and a YesNo box gets Yes or No from
                    // Yes(text). Setting DialogResult closes the modal form.
                    form.DialogResult = Ui.Get<MessageBoxButtons>(form, "msgbox_buttons") != MessageBoxButtons.YesNo ? DialogResult.OK
                        : Yes(text) ? DialogResult.Yes : DialogResult.No;
                }
                else if (form.GetType().Name == "DialogForm")
                {
                    // The file dialog form holds its dialog in owner. The name is typed into its
                    // combo box, and the save button is pressed later through BeginInvoke.
                    var dialog = Ui.Get(form, "owner");
                    Ui.Get<ComboBox>(dialog, "fileNameComboBox").Text = SaveAs;
                    form.BeginInvoke(new Action(Ui.Get<Button>(dialog, "openSaveButton").PerformClick));
                }
                else if (_handlers.TryGetValue(form.GetType(), out var handler))
                {
                    // Mono fires no tick while a tick runs, so the handler, which may open
                    // message boxes of its own, runs after this tick returns.
                    form.BeginInvoke(handler, form);
                }
            }
        }

        /// <summary>
        /// Stops the timer, so forms opened afterwards are no longer answered.
        /// </summary>
        public void Dispose() => _timer.Dispose();
    }
}
