/*
 * Keeps one process-wide SQLite connection and one command that every table object shares. OpenDB
 * is the entry point: it first creates the database file and all listed tables when the file is
 * absent, then opens the connection. Failures in either step are written to the error file instead
 * of being thrown.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using WpfApp1.ui;

namespace WpfApp1
{
    public class DbManager
    {
        public const string DBNAME = "zarbaha_version2.db";

        /// <summary>
        /// Static fields initialize in textual order, so the connection and command exist before
        /// the table objects below receive the command.
        /// </summary>
        static SQLiteConnection sqliteConnection = new SQLiteConnection("data source=" + DBNAME);
		static SQLiteCommand sqliteCommand = new SQLiteCommand(sqliteConnection);

        public DbManager()
        {
        }

        public static PriceTable priceTable = new PriceTable(sqliteCommand);
        public static SettingTable settingTable = new SettingTable(sqliteCommand);
        public static TextTable textTable = new TextTable(sqliteCommand);
        public static OjratTable ojratTable = new OjratTable(sqliteCommand);
        public static rowTitleTable rowTitleTableObj = new rowTitleTable(sqliteCommand);
        public static threePriceTable threePriceTableObj = new threePriceTable(sqliteCommand);
        public static Table.NewsTable  newsTbl = new Table.NewsTable(sqliteCommand);
        public static Table.slideshowTable slideshowTbl = new Table.slideshowTable(sqliteCommand);


        /// <summary>
        /// Declared after the table fields so that, with textual initialization order, every entry
        /// is already constructed; a table left out of this array gets no CreateTable call on a new
        /// file.
        /// </summary>
        static BaseDbTable[] tableList = { priceTable, settingTable, textTable, ojratTable, rowTitleTableObj, threePriceTableObj, newsTbl, slideshowTbl };

        public static void OpenDB()
        {
            try
            {
				// Runs before Open because CreateDB opens and closes this same connection itself;
				// when the file already exists it returns without touching the connection.
				CreateDB();

                sqliteConnection.Open();
			}
            catch (Exception excError)
            {
                ErrorHandling.WriteError2File(excError.TargetSite.ReflectedType.FullName + "## 1 " + excError.Message.ToString() + " Class : " + MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        private static void CreateDB()
        {
            try
            {
                // The connection opens DBNAME in the working folder, so the file is looked for there.
                string dbFullName = Path.GetFullPath(DBNAME);

                // An existing file is used as it is, even if some tables are missing from it.
                if (File.Exists(dbFullName))
                    return;

                SQLiteConnection.CreateFile(DBNAME);

                // Opened because each CreateTable runs through the shared command bound to this
                // connection.
                sqliteConnection.Open();

                for (short i = 0; i < tableList.Length; i++)
                {
                    tableList[i].CreateTable();
                }

                // Closed so that the Open in OpenDB starts from a closed connection.
                sqliteConnection.Close();
            }
            catch (Exception excError)
            {
                ErrorHandling.WriteError2File(excError.TargetSite.ReflectedType.FullName + "## 2 " + excError.Message.ToString() + " Class : " + MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
		}

	}
}
