// Stand-in for the host program, which cannot be had here: it opens a SQLite card database, lists
// its cards, loads the plug-ins through MEF and calls them the way the host does, and no more.
// Start: Host.exe CARDS.db [TABLE]
namespace Host
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition.Hosting;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using EvreMex.Plugin;

    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            CardDatabase database = new CardDatabase(args[0]);
            Application.Run(new MainWindow((CardTable)database.CreateIFirebirdTable(args.Length > 1 ? args[1] : "Cards")));
        }
    }

    public class MainWindow : Form
    {
        private CardTable table;
        private ListView cards = new ListView();
        private ToolStrip tools = new ToolStrip();
        private CompositionContainer container;

        public MainWindow(CardTable table)
        {
            this.table = table;
            this.Text = "Cards - " + table.TableName;
            this.ClientSize = new Size(480, 320);

            this.cards.Dock = DockStyle.Fill;
            this.cards.View = View.Details;
            this.cards.FullRowSelect = true;
            this.cards.HideSelection = false;
            this.cards.Columns.Add("ID", 60);
            this.cards.Columns.Add("Title", 380);
            foreach (KeyValuePair<int, string> card in table.ReadTitles())
            {
                this.cards.Items.Add(new ListViewItem(new string[] { card.Key.ToString(), card.Value })).Tag = card.Key;
            }

            this.Controls.Add(this.cards);
            this.Controls.Add(this.tools);

            Utility utility = new Utility(this);
            this.container = new CompositionContainer(new DirectoryCatalog(AppDomain.CurrentDomain.BaseDirectory));
            foreach (IVVPlugin plugin in this.container.GetExportedValues<IVVPlugin>())
            {
                plugin.GetUtility(utility);
                if (plugin.SidePanel != null)
                {
                    plugin.SidePanel.Dock = DockStyle.Right;
                    this.Controls.Add(plugin.SidePanel);
                }
            }

            foreach (IVVCardPlugin plugin in this.container.GetExportedValues<IVVCardPlugin>())
            {
                IVVPlugin info = (IVVPlugin)plugin;
                this.tools.Items.Add(info.PluginName, info.PluginIcon, (sender, e) => plugin.Exec(this, this.SelectedIds(), this.table));
            }
        }

        private int[] SelectedIds()
        {
            List<int> ids = new List<int>();
            foreach (ListViewItem item in this.cards.SelectedItems)
            {
                ids.Add((int)item.Tag);
            }

            return ids.ToArray();
        }
    }

    public class Utility : IVVUtility
    {
        public Utility(Form mainForm)
        {
            this.MainForm = mainForm;
            this.ConfigDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "CardHost") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(this.ConfigDir);
        }

        public string ConfigDir { get; private set; }

        public Form MainForm { get; private set; }

        /// <summary>
        /// The largest size within max that keeps the aspect ratio of size
        /// </summary>
        public Size GetThumbnailSize(Size size, Size max)
        {
            double scale = Math.Min((double)max.Width / size.Width, (double)max.Height / size.Height);
            return new Size((int)(size.Width * scale), (int)(size.Height * scale));
        }

        public string ToAbsolutePath(string basepath, string path)
        {
            return Path.GetFullPath(Path.Combine(basepath, path));
        }
    }
}
