/*
 * Exported under both plugin interfaces, this entry point checks that the table defines a main
 * attribute and then opens BlogForm for the selected records. GetUtility stores the host utility
 * in a static field that BlogForm reads for its config directory and its message owner, so it must
 * be called before Exec.
 */
namespace EvreMex.Plugin.UploadBlog
{
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Drawing;
    using System.Windows.Forms;

    [Export(typeof(IVVPlugin))]
    [Export(typeof(IVVCardPlugin))]
    public class UploadBlog : IVVCardPlugin, IVVPlugin
    {
        public static IVVUtility util;

        public void Exec(Form parent, int[] indexes, IFirebirdTable table)
        {
            // 本文の書式
            Dictionary<DBAttrType, string> dic = table.GetAttributedParts(DBAttrType.DBA_MainAttr);

            // Without a main-attribute entry there is nothing to pass as the post body's parts, so
            // the user is told and no form opens.
            if (!dic.ContainsKey(DBAttrType.DBA_MainAttr))
            {
                MessageBox.Show(parent, Properties.Resources.str_NoMainAttr, Plugin.Properties.Resources.str_Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // 投稿先の設定
            BlogForm dlg = new BlogForm(indexes, table, dic[DBAttrType.DBA_MainAttr]);
            dlg.ShowDialog(parent);
            dlg.Dispose();
        }

        public Image PluginIcon
        {
            get { return Properties.Resources.img_Blog; }
        }

        /// <summary>
        /// プラグイン名
        /// </summary>
        public string PluginName
        {
            get { return Plugin.UploadBlog.Properties.Resources.UploadBlog; }
        }

        public UserControl SidePanel
        {
            get { return null; }
        }

        public void GetUtility(IVVUtility u)
        {
            UploadBlog.util = u;
        }

    }
}
