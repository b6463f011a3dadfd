/*
 * Checks that MEF finds the plug-in in its build folder. It also checks that, on a card table with
 * no MAIN column, the plug-in's button shows one information form instead of the blog dialog.
 */
namespace UploadBlog.Tests
{
    using System.Collections.Generic;
    using System.ComponentModel.Composition.Hosting;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using EvreMex.Plugin;
    using Host;
    using Xunit;

    public class PluginTests
    {
        [Fact]
        public void HostFindsPluginInItsFolder()
        {
            string folder = Path.GetDirectoryName(typeof(EvreMex.Plugin.UploadBlog.UploadBlog).Assembly.Location);
            // GetExportedValue requires exactly one export of the contract, so a second IVVPlugin
            // or IVVCardPlugin in this folder fails the test.
            using (var container = new CompositionContainer(new DirectoryCatalog(folder)))
            {
                IVVPlugin plugin = container.GetExportedValue<IVVPlugin>();
                Assert.NotNull(container.GetExportedValue<IVVCardPlugin>());
                Assert.Equal("UploadBlog", plugin.PluginName);
                Assert.NotNull(plugin.PluginIcon);
            }
        }

        [Fact]
        public void TableWithoutMainAttributeShowsMessageAndNoDialog()
        {
            using (TestHost host = new TestHost())
            {
                // Other has no MAIN column, so the stub's GetAttributedParts returns no
                // DBA_MainAttr entry for it.
                host.Table.IFirebird.ExecScalar("CREATE TABLE Other (ID INTEGER PRIMARY KEY, TITLE TEXT); INSERT INTO Other VALUES (1, 'x');");
                MainWindow window = new MainWindow((CardTable)host.Table.IFirebird.CreateIFirebirdTable("Other"));
                window.Show();
                List<Form> seen = new List<Form>();
                // Both windows are MainWindow and are skipped by RunModal, so seen holds only the
                // plug-in's forms. Closing each one at once lets Single check that exactly one
                // appeared.
                TestHost.RunModal(() => window.Controls.OfType<ToolStrip>().First().Items[0].PerformClick(), form =>
                {
                    seen.Add(form);
                    form.Close();
                });
                window.Close();

                // The expected title is the stub resource str_Information.
                Assert.Equal("情報", seen.Single().Text);
                Assert.IsNotType<EvreMex.Plugin.UploadBlog.BlogForm>(seen.Single());
            }
        }
    }
}
