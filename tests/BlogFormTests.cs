namespace UploadBlog.Tests
{
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.Linq;
    using Xunit;

    public class BlogFormTests
    {
        [Fact]
        public void TargetsArePickedAppliedRemovedAndSaved()
        {
            using (TestHost host = new TestHost())
            {
                File.WriteAllText(host.ConfigFile, "<BlogUp><Target><Name>A</Name><Host>http://a/</Host><BlogID>1</BlogID><User>ua</User><Password>pa</Password></Target>"
                    + "<Target><Name>B</Name><Host>http://b/</Host><BlogID>2</BlogID><User>ub</User><MaxWidth>300</MaxWidth></Target></BlogUp>");
                string[] seen = null;
                host.RunPlugin(new[] { 1 }, form =>
                {
                    ComboBox target = TestHost.Find<ComboBox>(form, "cmbTarget");
                    seen = new[] { target.Text, TestHost.Find<TextBox>(form, "txtHost").Text, TestHost.Find<CheckBox>(form, "chkSavePswd").Checked.ToString() };
                    // Index 1 is target B. The test expects its MaxWidth to fill the field and the
                    // save-password box to be cleared, since B has no Password element.
                    target.SelectedIndex = 1;
                    Assert.Equal("300", TestHost.Find<TextBox>(form, "txtMaxWidth").Text);
                    Assert.False(TestHost.Find<CheckBox>(form, "chkSavePswd").Checked);
                    TestHost.Find<TextBox>(form, "txtUser").Text = "uc";
                    TestHost.Find<TextBox>(form, "txtPswd").Text = "unsaved";
                    // Renaming and then applying is expected to add a target C that keeps B's
                    // MaxWidth and takes user uc. Its password is not written because the
                    // save-password box stays off.
                    target.Text = "C";
                    TestHost.Find<Button>(form, "btnApply").PerformClick();
                    // After the apply, the list is taken to be A, B, C, so index 0 removes A. That
                    // leaves B then C, as asserted below, even though the dialog itself ends with
                    // Cancel.
                    target.SelectedIndex = 0;
                    TestHost.Find<Button>(form, "btnRemove").PerformClick();
                    TestHost.Find<Button>(form, "btnCancel").PerformClick();
                });

                Assert.Equal(new[] { "A", "http://a/", "True" }, seen);
                XElement[] targets = XDocument.Load(host.ConfigFile).Root.Elements("Target").ToArray();
                Assert.Equal(new[] { "B", "C" }, targets.Select(t => (string)t.Element("Name")));
                Assert.Equal(new[] { "ub", "uc" }, targets.Select(t => (string)t.Element("User")));
                Assert.Equal("300", (string)targets[1].Element("MaxWidth"));
                Assert.Null(targets[1].Element("Password"));
            }
        }
    }
}
