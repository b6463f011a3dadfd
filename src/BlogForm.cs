/*
 * Lets the user pick or edit a posting target for the selected records, keeps the list of targets
 * in an XML file under the utility's config directory, and hands one target to PostForm. The
 * constructor loads the saved targets into the combo box. Each change of selection copies the
 * chosen target into the fields, and Apply and Remove edit the list in place. OnClosing writes the
 * whole list back, so the combo box items are the only store of targets and whatever it holds at
 * close replaces the file.
 */
namespace EvreMex.Plugin.UploadBlog
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Xml;

    /// <summary>
    /// One posting target, kept as a combo box item and as one Target element in the XML file; it
    /// is filled either from that element or from the form's controls by GetTargetData.
    /// </summary>
    public class TargetData
    {
        public string name;
        public string host;    // Host name
        public string blogid;   // Blog ID
        public string username;    // Account
        public string password;    // Password
        public bool postdate;   // Post the creation date
        public bool prestime;   // Post the present time
        public bool postpicture;   // Post the pictures into blog
        /// <summary>
        /// Falls back to 500 wherever the stored or typed value is not an integer.
        /// </summary>
        public int maxwidth;  // Max. width for picture

        /// <summary>
        /// The combo box shows each item through this, so the name is what the user sees and what
        /// Apply and Remove match the box text against.
        /// </summary>
        public override string ToString()
        {
            return this.name;
        }
    }

    public partial class BlogForm : Form
    {
        private static readonly string confname = "blogup.xml";   // Configuration file

        /// <summary>
        /// The record indexes and both tables are only held here and passed unchanged to PostForm.
        /// </summary>
        private int[] indexes;
        private IFirebirdTable table;
        private IFirebirdTable pcttable;

        /// <summary>
        /// Constructer
        /// </summary>
        /// <param name="indexes">選択したレコードのインデックス</param>
        /// <param name="table">テーブル</param>
        /// <param name="mainparts">本文を構成する属性</param>
        public BlogForm(int[] indexes, IFirebirdTable table, string mainparts)
        {
            this.InitializeComponent();

            this.indexes = indexes;
            this.table = table;

            // The picture table's name joins the table name and the main-attribute parts with a
            // dollar sign; when no such table exists, pcttable stays null and PostForm receives
            // null.
            string tblpct = table.TableName + "$" + mainparts;

            if (table.IFirebird.ExistTable(tblpct))
            {
                this.pcttable = table.IFirebird.CreateIFirebirdTable(tblpct);
            }
            else
            {
                this.pcttable = null;
            }

            // A missing file leaves the list empty with no message. Any other read or parse
            // failure shows a warning with the exception message, and targets added before the
            // failure stay in the list.
            try
            {
                XmlDocument doc = new XmlDocument();
                string xml = System.IO.File.ReadAllText(UploadBlog.util.ConfigDir + confname);

                doc.LoadXml(xml);

                XmlNode node = doc.DocumentElement;

                if (node != null)
                {
                    XmlNode n;
                    bool bo;
                    int i;
                    TargetData td;
                    // Each Target child becomes one item. Absent text elements become empty
                    // strings; absent or unparsable flags fall back to false for PostDate and
                    // PresTime but to true for PostPct, which matches the designer's default for
                    // the picture checkbox.
                    foreach (XmlNode no in node.SelectNodes("Target"))
                    {
                        td = new TargetData();

                        n = no.SelectSingleNode("Name");
                        td.name = n != null ? n.InnerText : string.Empty;

                        n = no.SelectSingleNode("Host");
                        td.host = n != null ? n.InnerText : string.Empty;

                        n = no.SelectSingleNode("BlogID");
                        td.blogid = n != null ? n.InnerText : string.Empty;

                        n = no.SelectSingleNode("User");
                        td.username = n != null ? n.InnerText : string.Empty;

                        n = no.SelectSingleNode("Password");
                        td.password = n != null ? n.InnerText : string.Empty;

                        n = no.SelectSingleNode("PostDate");
                        td.postdate = (n != null && bool.TryParse(n.InnerText, out bo)) ? bo : false;

                        n = no.SelectSingleNode("PresTime");
                        td.prestime = (n != null && bool.TryParse(n.InnerText, out bo)) ? bo : false;

                        n = no.SelectSingleNode("PostPct");
                        td.postpicture = (n != null && bool.TryParse(n.InnerText, out bo)) ? bo : true;

                        n = no.SelectSingleNode("MaxWidth");
                        // For example, MaxWidth text "800" gives 800, while "wide" or a missing
                        // element gives 500.
                        td.maxwidth = (n != null && int.TryParse(n.InnerText, out i)) ? i : 500;

                        this.cmbTarget.Items.Add(td);
                    }
                }
            }
            catch (System.IO.FileNotFoundException)
            {
            }
            catch (Exception ex)
            {
                // 警告
                MessageBox.Show(
                    UploadBlog.util.MainForm,
                    Properties.Resources.str_FailFileRead + Environment.NewLine + Environment.NewLine + ex.Message,
                    Plugin.Properties.Resources.str_Information,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }

            // Setting the index raises SelectedIndexChanged, which fills the fields from the first
            // target.
            if (this.cmbTarget.Items.Count > 0)
            {
                this.cmbTarget.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 片付け
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // The file is rewritten on every close, whichever button closed the form and
            // regardless of e.Cancel, from the items left in the combo box.
            base.OnClosing(e);

            XmlWriter w = XmlWriter.Create(UploadBlog.util.ConfigDir + confname);

            w.WriteStartDocument();
            w.WriteWhitespace("\n");

            w.WriteStartElement("BlogUp");  // ルート

            foreach (TargetData td in this.cmbTarget.Items)
            {
                w.WriteWhitespace("\n\t");
                w.WriteStartElement("Target");  // ターゲット

                w.WriteWhitespace("\n\t\t");
                w.WriteStartElement("Name");    // 名前
                w.WriteString(td.name);
                w.WriteEndElement();

                w.WriteWhitespace("\n\t\t");
                w.WriteStartElement("Host");    // ホスト名
                w.WriteString(td.host);
                w.WriteEndElement();

                w.WriteWhitespace("\n\t\t");
                w.WriteStartElement("BlogID");  // ブログID
                w.WriteString(td.blogid);
                w.WriteEndElement();

                w.WriteWhitespace("\n\t\t");
                w.WriteStartElement("User");    // ユーザー
                w.WriteString(td.username);
                w.WriteEndElement();

                // 空でない場合
                if (!string.IsNullOrEmpty(td.password))
                {
                    // Leaving the element out when the password is empty makes the loader yield
                    // string.Empty again, and the selection handler then leaves the save box
                    // unchecked.
                    w.WriteWhitespace("\n\t\t");
                    w.WriteStartElement("Password"); // パスワード
                    w.WriteString(td.password);
                    w.WriteEndElement();
                }

                w.WriteWhitespace("\n\t\t");
                w.WriteStartElement("PostDate"); // 作成日
                // WriteValue writes the booleans as true or false, which bool.TryParse accepts on
                // the next load.
                w.WriteValue(td.postdate);
                w.WriteEndElement();

                w.WriteWhitespace("\n\t\t");
                w.WriteStartElement("PresTime"); // 現在時刻
                w.WriteValue(td.prestime);
                w.WriteEndElement();

                w.WriteWhitespace("\n\t\t");
                w.WriteStartElement("PostPct");  // 画像貼り付け
                w.WriteValue(td.postpicture);
                w.WriteEndElement();

                w.WriteWhitespace("\n\t\t");
                w.WriteStartElement("MaxWidth"); // 最大幅
                w.WriteValue(td.maxwidth);
                w.WriteEndElement();

                w.WriteWhitespace("\n\t");
                w.WriteEndElement();
            }

            w.WriteWhitespace("\n");
            w.WriteEndElement();

            w.WriteEndDocument();    
            w.Close();
        }

        /// <summary>
        /// 適用ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnApply_Click(object sender, EventArgs e)
        {
            TargetData td = null;
            // Matches on the combo box text, which may be a newly typed name; empty text falls
            // back to the name Blog.
            string str = this.cmbTarget.Text;

            // 選択されていない場合
            if (string.IsNullOrEmpty(str))
            {
                str = "Blog";
            }

            foreach (TargetData x in this.cmbTarget.Items)
            {
                if (x.name == str)
                {
                    td = x;
                    break;
                }
            }

            // Taken before GetTargetData replaces a null reference with a new target, so only
            // unknown names are appended; a known name is updated in place and keeps its position.
            bool add = (td == null);

            this.GetTargetData(ref td, str);

            if (add)
            {
                this.cmbTarget.Items.Add(td);
            }
        }

        /// <summary>
        /// 除外ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            TargetData td = null;

            // Only the first item whose name equals the text exactly is removed, and an unmatched
            // name does nothing. If the removed item was selected, the selection handler gets a
            // null item and returns.
            string str = this.cmbTarget.Text;

            foreach (TargetData x in this.cmbTarget.Items)
            {
                if (x.name == str)
                {
                    td = x;
                    break;
                }
            }

            if (td != null)
            {
                this.cmbTarget.Items.Remove(td);
            }
        }

        private void cmbTarget_SelectedIndexChanged(object sender, EventArgs e)
        {
            TargetData td = (TargetData)this.cmbTarget.SelectedItem;

            // 選択中のターゲットが除外された場合
            if (td == null)
            {
                return;
            }

            // A stored password is read as a sign that it was saved, so the save box follows
            // whether one is present.
            this.txtBlogID.Text = td.blogid;
            this.txtHost.Text = td.host;
            this.txtUser.Text = td.username;
            if (!string.IsNullOrEmpty(td.password))
            {
                this.chkSavePswd.Checked = true;
                this.txtPswd.Text = td.password;
            }
            else
            {
                this.chkSavePswd.Checked = false;
                this.txtPswd.Text = string.Empty;
            }

            this.chkPostDate.Checked = td.postdate;
            this.chkPresentTime.Checked = td.prestime;
            this.chkPostPicture.Checked = td.postpicture;
            this.txtMaxWidth.Text = td.maxwidth.ToString();
        }

        /// <summary>
        /// Fills data from the controls, creating it with name str when null; through ref the
        /// caller receives the new instance, and an existing target keeps its name.
        /// </summary>
        private void GetTargetData(ref TargetData data, string str)
        {
            if (data == null)
            {
                data = new TargetData();
                data.name = str;
            }

            data.username = this.txtUser.Text;
            data.host = this.txtHost.Text;
            data.blogid = this.txtBlogID.Text;
            data.postdate = this.chkPostDate.Checked;
            data.prestime = this.chkPresentTime.Checked;
            data.postpicture = this.chkPostPicture.Checked;

            // With the save box unchecked the password is cleared, so OnClosing leaves it out of
            // the file.
            if (this.chkSavePswd.Checked)
            {
                data.password = this.txtPswd.Text;
            }
            else
            {
                data.password = string.Empty;
            }

            int i;
            // Any text that is not an integer, an empty box included, becomes 500.
            if (!int.TryParse(this.txtMaxWidth.Text, out i))
            {
                i = 500;
            }

            data.maxwidth = i;
        }

        /// <summary>
        /// 投稿
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPost_Click(object sender, EventArgs e)
        {
            TargetData td = null;
            // Builds a target with an empty name that is never added to the list, then puts back
            // the typed password, which GetTargetData cleared if the save box is unchecked.
            this.GetTargetData(ref td, string.Empty);
            td.password = this.txtPswd.Text;

            // ログ表示ウィンドウ
            PostForm dlg = new PostForm(td, this.indexes, this.table, this.pcttable);
            // PostForm is shown modally; only an OK result closes this form with OK, otherwise
            // this form stays open.
            dlg.ShowDialog();

            if (dlg.DialogResult == DialogResult.OK)
            {
                DialogResult = DialogResult.OK;
                this.Close();
            }
            dlg.Dispose();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
