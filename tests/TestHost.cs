// the tests share the process's environment and its open forms
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace UploadBlog.Tests
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using Host;

    /// <summary>
    /// The stand-in host on a copy of the sample card database, and the blog server replacement
    /// storing under Blog, in a folder of its own
    /// </summary>
    internal sealed class TestHost : IDisposable
    {
        /// <summary>
        /// Climbs four folders up from the test binaries' folder to reach the stubs folder, which
        /// holds the sample script, the pictures and the blog server.
        /// </summary>
        public static readonly string Stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs"));

        /// <summary>
        /// Each instance gets a fresh random folder for the database, pictures, config and blog
        /// files, and Dispose deletes it.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        public readonly MainWindow Window;
        public readonly CardTable Table;
        public readonly string Blog;
        public readonly string Url;
        private Process server;

        public TestHost()
        {
            Directory.CreateDirectory(this.Folder);
            foreach (string png in Directory.GetFiles(Path.Combine(Stubs, "sample"), "*.png"))
            {
                File.Copy(png, Path.Combine(this.Folder, Path.GetFileName(png)));
            }

            // the host's ConfigDir lies under the application-data folder
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", this.Folder);
            // The variable must be set before MainWindow builds its Utility, which creates
            // ConfigDir from the application-data folder. On Unix, .NET takes that folder from
            // XDG_CONFIG_HOME, so ConfigFile lands inside Folder.
            CardDatabase database = new CardDatabase(Path.Combine(this.Folder, "cards.db"));
            // SQLite creates cards.db when it is opened, and the sample script then builds and
            // fills the Cards table.
            database.ExecScalar(File.ReadAllText(Path.Combine(Stubs, "sample.sql")));
            this.Table = (CardTable)database.CreateIFirebirdTable("Cards");
            this.Window = new MainWindow(this.Table);
            this.Window.Show();

            this.Blog = Path.Combine(this.Folder, "blog");
            // Port 0 leaves the choice of port to the system. The credentials, blog ID and
            // categories are the values the post tests rely on.
            ProcessStartInfo start = new ProcessStartInfo("python3", "\"" + Path.Combine(Stubs, "blog_server.py") + "\" --port 0 --blog 1 --user demo --password demo --categories 1=News,2=Diary --dir \"" + this.Blog + "\"");
            // Redirecting standard output requires UseShellExecute to be false.
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            this.server = Process.Start(start);
            // Blocks until the server writes its first line, which is taken to be the bound port
            // number.
            this.Url = "http://127.0.0.1:" + this.server.StandardOutput.ReadLine() + "/";
        }

        public string ConfigFile
        {
            get { return Path.Combine(this.Folder, "CardHost", "blogup.xml"); }
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested controls too. It throws if no control has the name, and the cast
            // throws if the control has another type.
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Selects the cards and clicks the plug-in's button; each tick of a timer hands every open
        /// form to onTick until the plug-in's dialog is closed.
        /// </summary>
        public void RunPlugin(int[] ids, Action<Form> onTick)
        {
            ListView cards = this.Window.Controls.OfType<ListView>().First();
            foreach (ListViewItem item in cards.Items)
            {
                // Every other card is unselected, so only the given IDs reach the plug-in.
                item.Selected = ids.Contains((int)item.Tag);
            }

            // Items[0] is the button of the first card plug-in that MainWindow found.
            RunModal(() => this.Window.Controls.OfType<ToolStrip>().First().Items[0].PerformClick(), onTick);
        }

        public static void RunModal(Action open, Action<Form> onTick)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // A Windows Forms timer ticks on the UI thread, including inside the modal loop that
            // open enters. That is why the timer is started before open is called.
            using (Timer timer = new Timer { Interval = 200 })
            {
                timer.Tick += (sender, e) =>
                {
                    // The list is copied because closing a form changes OpenForms while it is
                    // being walked.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => !(f is MainWindow)).ToList())
                    {
                        // After 60 seconds each remaining form is closed instead, so a stuck
                        // dialog cannot hang the run.
                        if (watch.Elapsed > TimeSpan.FromSeconds(60))
                        {
                            form.Close();
                        }
                        else
                        {
                            onTick(form);
                        }
                    }
                };
                timer.Start();
                open();
            }
        }

        public void Dispose()
        {
            this.Window.Close();
            // The server process is killed before its folder is deleted.
            this.server.Kill();
            Directory.Delete(this.Folder, true);
        }
    }
}
