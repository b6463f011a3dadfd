// Stand-in for the host program's card database (a Firebird database there), over a SQLite file
// through Mono.Data.Sqlite: only what the plug-in calls, and what the stand-in host lists.
namespace Host
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using EvreMex.Plugin;
    using Mono.Data.Sqlite;

    public class CardDatabase : IFirebird
    {
        private SqliteConnection connection;

        public CardDatabase(string file)
        {
            this.EditPath = Path.GetDirectoryName(Path.GetFullPath(file));
            this.connection = new SqliteConnection("Data Source=" + file);
            this.connection.Open();
        }

        /// <summary>
        /// The database file's folder
        /// </summary>
        public string EditPath { get; private set; }

        public bool ExistTable(string name)
        {
            return Convert.ToInt32(this.Command("SELECT COUNT(*) FROM sqlite_master WHERE type='table' AND name=@p0", name).ExecuteScalar()) > 0;
        }

        public IFirebirdTable CreateIFirebirdTable(string name)
        {
            return new CardTable(this, name);
        }

        public object ExecScalar(string sql)
        {
            return this.Command(sql).ExecuteScalar();
        }

        internal SqliteCommand Command(string sql, params object[] values)
        {
            SqliteCommand command = this.connection.CreateCommand();
            command.CommandText = sql;
            for (int i = 0; i < values.Length; i++)
            {
                command.Parameters.AddWithValue("@p" + i, values[i]);
            }

            return command;
        }
    }

    public class CardTable : IFirebirdTable
    {
        private CardDatabase database;

        public CardTable(CardDatabase database, string name)
        {
            this.database = database;
            this.TableName = name;
        }

        public string TableName { get; private set; }

        public IFirebird IFirebird
        {
            get { return this.database; }
        }

        /// <summary>
        /// ID and title of every card
        /// </summary>
        public List<KeyValuePair<int, string>> ReadTitles()
        {
            List<KeyValuePair<int, string>> titles = new List<KeyValuePair<int, string>>();
            using (SqliteDataReader r = this.database.Command("SELECT ID, TITLE FROM \"" + this.TableName + "\" ORDER BY ID").ExecuteReader())
            {
                while (r.Read())
                {
                    titles.Add(new KeyValuePair<int, string>(r.GetInt32(0), Text(r, 1)));
                }
            }

            return titles;
        }

        public Dictionary<DBAttrType, string> GetAttributedParts(DBAttrType type)
        {
            Dictionary<DBAttrType, string> parts = new Dictionary<DBAttrType, string>();
            using (SqliteDataReader r = this.database.Command("PRAGMA table_info(\"" + this.TableName + "\")").ExecuteReader())
            {
                while (r.Read())
                {
                    if ((type & DBAttrType.DBA_MainAttr) != 0 && (string)r["name"] == "MAIN")
                    {
                        parts.Add(DBAttrType.DBA_MainAttr, "MAIN");
                    }
                }
            }

            return parts;
        }

        public DBAttributedData GetAttributedValue(DBAttrType type, int id)
        {
            DBAttributedData data = new DBAttributedData();
            using (SqliteDataReader r = this.database.Command("SELECT TITLE, MAIN, CATEGORY, DATE1, IMGPATH FROM \"" + this.TableName + "\" WHERE ID=@p0", id).ExecuteReader())
            {
                if (!r.Read())
                {
                    return null;
                }

                string date = Text(r, 3);
                data.date1 = date == null ? DateTime.MinValue : DateTime.Parse(date, CultureInfo.InvariantCulture);
                if ((type & DBAttrType.Title) != 0)
                {
                    data.title = Text(r, 0);
                }

                if ((type & DBAttrType.Text) != 0)
                {
                    data.main = Text(r, 1);
                }

                if ((type & DBAttrType.Category) != 0)
                {
                    data.category = Text(r, 2);
                }

                if ((type & DBAttrType.Image) != 0 && Text(r, 4) != null)
                {
                    data.imgpath = Text(r, 4);
                    data.image = new Bitmap(Path.Combine(this.database.EditPath, data.imgpath));
                }
            }

            return data;
        }

        private static string Text(SqliteDataReader r, int i)
        {
            return r.IsDBNull(i) || r.GetString(i) == string.Empty ? null : r.GetString(i);
        }
    }
}
