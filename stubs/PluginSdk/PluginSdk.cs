// Stand-in for the host program's plug-in SDK, which cannot be had here: only the types and
// members that the plug-in uses, so that it builds and runs in the stand-in host and the tests.
namespace EvreMex.Plugin
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    public interface IVVPlugin
    {
        Image PluginIcon { get; }

        string PluginName { get; }

        UserControl SidePanel { get; }

        void GetUtility(IVVUtility u);
    }

    public interface IVVCardPlugin
    {
        void Exec(Form parent, int[] indexes, IFirebirdTable table);
    }

    public interface IVVUtility
    {
        /// <summary>
        /// Configuration folder, ending with a directory separator
        /// </summary>
        string ConfigDir { get; }

        Form MainForm { get; }

        Size GetThumbnailSize(Size size, Size max);

        string ToAbsolutePath(string basepath, string path);
    }

    public interface IFirebird
    {
        string EditPath { get; }

        bool ExistTable(string name);

        IFirebirdTable CreateIFirebirdTable(string name);

        object ExecScalar(string sql);
    }

    public interface IFirebirdTable
    {
        string TableName { get; }

        IFirebird IFirebird { get; }

        Dictionary<DBAttrType, string> GetAttributedParts(DBAttrType type);

        DBAttributedData GetAttributedValue(DBAttrType type, int id);
    }

    [Flags]
    public enum DBAttrType
    {
        DBA_MainAttr = 1,
        Title = 2,
        Text = 4,
        Category = 8,
        Image = 16,
    }

    public class DBAttributedData
    {
        public string title;
        public string main;
        public string category;
        public string imgpath;
        public Image image;
        public DateTime date1;
    }
}

namespace EvreMex.Plugin.Properties
{
    using System.Drawing;

    public class Resources
    {
        public static string str_Information
        {
            get { return "情報"; }
        }

        public static Bitmap img_Information
        {
            get { return new Bitmap(16, 16); }
        }

        public static Bitmap img_Warning
        {
            get { return new Bitmap(16, 16); }
        }

        public static Bitmap img_Error
        {
            get { return new Bitmap(16, 16); }
        }
    }
}
