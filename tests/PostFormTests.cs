/*
 * Runs the plug-in's posting form against the local blog server that TestHost starts. The cases
 * are a full post of two cards through the target dialog, a refused login, and a cancel. Results
 * are read from the form's log list and from the files the server writes under host.Blog.
 */
namespace UploadBlog.Tests
{
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using EvreMex.Plugin.UploadBlog;
    using Xunit;

    public class PostFormTests
    {
        [Fact]
        public void SelectedCardsArePostedWithTheirPictures()
        {
            using (TestHost host = new TestHost())
            {
                // a picture whose file name XML has to escape
                host.Table.IFirebird.ExecScalar("UPDATE Cards SET IMGPATH = 'R&D.png' WHERE ID = 1;");
                // The picture file is renamed to match, so card 1's image still loads from the
                // database file's folder.
                File.Move(Path.Combine(host.Folder, "card.png"), Path.Combine(host.Folder, "R&D.png"));
                DialogResult result = DialogResult.None;
                int posted = 0;
                host.RunPlugin(new[] { 1, 2 }, form =>
                {
                    // onTick runs every 200 ms for every open form. Setting Tag marks the BlogForm
                    // as handled, so it is filled in and posted only once.
                    if (form is BlogForm && form.Tag == null)
                    {
                        form.Tag = form;
                        TestHost.Find<TextBox>(form, "txtHost").Text = host.Url;
                        TestHost.Find<TextBox>(form, "txtBlogID").Text = "1";
                        TestHost.Find<TextBox>(form, "txtUser").Text = "demo";
                        TestHost.Find<TextBox>(form, "txtPswd").Text = "demo";
                        TestHost.Find<TextBox>(form, "txtMaxWidth").Text = "300";
                        form.FormClosed += (sender, e) => result = form.DialogResult;
                        // Post opens PostForm modally: clicked outside the tick, the timer goes on
                        form.BeginInvoke((MethodInvoker)TestHost.Find<Button>(form, "btnPost").PerformClick);
                    }
                    else if (form is PostForm && TestHost.Find<Button>(form, "btnCancel").Text == "閉じる")
                    {
                        // Counts the log lines that end with the completion text. With cards 1 and
                        // 2 selected, the test expects 2.
                        posted = TestHost.Find<ListView>(form, "lstLog").Items.Cast<ListViewItem>().Count(item => item.Text.EndsWith("ポストの投稿が完了しました。"));
                        TestHost.Find<Button>(form, "btnCancel").PerformClick();
                    }
                });

                Assert.Equal(DialogResult.OK, result);
                Assert.Equal(2, posted);
                // Five files are expected: three pictures, each prefixed with a number, and one
                // JSON file per posted card.
                Assert.Equal(new[] { "1-R&D.png", "2-photo.png", "3-stored.png", "post1.json", "post2.json" }, Directory.GetFiles(host.Blog).Select(Path.GetFileName).OrderBy(f => f));
                using (Image card = Image.FromFile(Path.Combine(host.Blog, "1-R&D.png")))
                {
                    // With txtMaxWidth at 300, the card picture is expected to be scaled to 300
                    // pixels wide, with the height following the aspect ratio down to 75.
                    Assert.Equal(new Size(300, 75), card.Size);
                }

                string first = File.ReadAllText(Path.Combine(host.Blog, "post1.json"));
                Assert.Contains("\"title\": \"First card\"", first);
                // In the stored JSON the HTML quotes appear backslash-escaped, and the & of the
                // file name appears as &amp;.
                Assert.Contains("<img src=\\\"" + host.Url + "1-R&amp;D.png\\\" />", first);
                Assert.Contains("\"News\"", first);
                string second = File.ReadAllText(Path.Combine(host.Blog, "post2.json"));
                Assert.Contains("<img src=\\\"" + host.Url + "2-photo.png\\\"> and <img src=\\\"" + host.Url + "3-stored.png\\\" />", second);
                // Card 2 is expected to be posted with no category field at all.
                Assert.DoesNotContain("categories", second);
            }
        }

        [Fact]
        public void RefusedLoginIsLoggedAsErrorAndNothingIsPosted()
        {
            using (TestHost host = new TestHost())
            {
                // The password does not match the demo user that the server was started with.
                TargetData target = new TargetData { host = host.Url, blogid = "1", username = "demo", password = "wrong", postpicture = true, maxwidth = 500 };
                PostForm post = new PostForm(target, new[] { 1, 2 }, host.Table, host.Table.IFirebird.CreateIFirebirdTable("Cards$MAIN"));
                TestHost.RunModal(() => post.ShowDialog(), form =>
                {
                    // The form is left open until the cancel button's caption changes, which these
                    // tests take as the end of posting.
                    if (TestHost.Find<Button>(form, "btnCancel").Text == "閉じる")
                    {
                        form.Close();
                    }
                });

                ListViewItem[] log = TestHost.Find<ListView>(post, "lstLog").Items.Cast<ListViewItem>().ToArray();
                Assert.Contains(log, item => item.Text.EndsWith("Wrong user name or password") && item.ImageIndex == 2);
                // A refused login must not leave any post file with the server.
                Assert.Empty(Directory.GetFiles(host.Blog, "post*"));
            }
        }

        [Fact]
        public void CancelWhilePostingClosesWithCancel()
        {
            using (TestHost host = new TestHost())
            {
                TargetData target = new TargetData { host = host.Url, blogid = "1", username = "demo", password = "demo" };
                // Show returns at once, so the click comes while the three cards are still
                // pending. Null is passed as the last table.
                PostForm post = new PostForm(target, new[] { 1, 2, 3 }, host.Table, null);
                post.Show();
                TestHost.Find<Button>(post, "btnCancel").PerformClick();
                Assert.Equal(DialogResult.Cancel, post.DialogResult);
            }
        }
    }
}
