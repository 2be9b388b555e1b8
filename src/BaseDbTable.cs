/*
 * Base class for SQLite table wrappers. A subclass passes in the table name, the column count and
 * a shared SQLiteCommand, fills the column name and type arrays, and then calls CreateTable. The
 * generic methods build SQL text from tableName plus caller-supplied fragments such as a where
 * clause or an order, run it on the shared command, and return a DataTable, an open
 * SQLiteDataReader or nothing. Insert() and Update() take their column/value pairs from the
 * protected dic, which the caller fills first. Other methods use fixed queries against
 * tRowTitleTable and tThreePriceTable, or insert news and slideshow items. Every method catches
 * its exceptions and logs them through ErrorHandling.WriteError2File with a numbered "## n" tag
 * instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using WpfApp1.ui;

namespace WpfApp1
{
   public class BaseDbTable
    {
        // VARIABLES TO REPRESENT SOME GENERIC TYPES OF THE DATABASE.

        protected const string INT_TYPE = " INTEGER";
        /// <summary>
        /// Each type and constraint string starts with a space, so they can be chained after a
        /// column name. For example, "id" + INT_TYPE + PRIM_KEY + AUTO_INC gives "id INTEGER
        /// PRIMARY KEY AUTOINCREMENT".
        /// </summary>
        protected const string REAL_TYPE = " REAL";
        protected const string TEXT_TYPE = " TEXT";
        protected const string NUM_TYPE = " NUMERIC";
        protected const string PRIM_KEY = " PRIMARY KEY";
        protected const string AUTO_INC = " AUTOINCREMENT";
        protected const string NOT_NULL = " NOT NULL";

        /// <summary>
        /// Inserted verbatim, without quoting, into every statement built from it, so it must be a
        /// plain SQLite identifier.
        /// </summary>
        protected string tableName;
        /// <summary>
        /// Parallel arrays of length filedNumber: entry i of culomnFiledsType is the type text for
        /// column i of culomnFiledsName. A subclass must fill both before calling CreateTable.
        /// </summary>
        protected string[] culomnFiledsName;
        protected string[] culomnFiledsType;
        /// <summary>
        /// Used only to size the two column arrays.
        /// </summary>
        protected int filedNumber;
        /// <summary>
        /// One command object serves every method. Each call overwrites CommandText, and some calls
        /// clear Parameters, so calls on this instance must not interleave.
        /// </summary>
        protected SQLiteCommand command;
        /// <summary>
        /// Staging map for Insert() and Update(). Keys are column names and values are bound as
        /// parameters, in the dictionary's enumeration order. It must hold at least one entry.
        /// Insert() and Update() leave it filled; only InsertMultipleColToTbl clears it.
        /// </summary>
        protected System.Collections.Generic.Dictionary<string, string> dic = new Dictionary<string, string>();

        /// <summary>
        /// The arrays are allocated with null entries. A negative fnumber makes the allocation
        /// throw OverflowException, which is logged, and both arrays stay null.
        /// </summary>
        public BaseDbTable(string tabelname, int fnumber, SQLiteCommand com)   // CONSTRUCTOR TO BASE DB CLASS
        {
            try
            {
                tableName = tabelname;
                filedNumber = fnumber;
                command = com;
                culomnFiledsName = new string[filedNumber];
                culomnFiledsType = new string[filedNumber];
            }
            catch (Exception ex)
            {
                // Construction errors are only logged, so the object still exists even when its
                // fields were not all set.
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 1 " + ex.Message.ToString() + " Class :" + GetType().Name);
            }

        }

        // CREATE TABLE(S) OF ELECTRONIC BOARD APP
        public void CreateTable()
        {
            try
            {
                // Example: names {"id","name"} with types {INT_TYPE + PRIM_KEY, TEXT_TYPE} produce
                // "Create Table IF NOT EXISTS T ( id  INTEGER PRIMARY KEY , name  TEXT ); ". IF
                // NOT EXISTS makes repeated calls harmless.
                string sqlCom = "Create Table IF NOT EXISTS " + tableName + " ( ";
                // Requires at least one column. With filedNumber 0, index 0 throws
                // IndexOutOfRangeException, which is logged, and no table is created.
                sqlCom += culomnFiledsName[0];
                if (culomnFiledsType != null)
                {
                    sqlCom += " " + culomnFiledsType[0];
                }

                // The first column is written before the loop, so every later column is prefixed
                // with " , " and the list has no trailing comma.
                for (int i = 1; i < culomnFiledsName.Length; i++)
                {
                    sqlCom += " , " + culomnFiledsName[i];
                    if (culomnFiledsType != null)
                    {
                        sqlCom += " " + culomnFiledsType[i];
                    }
                }
                sqlCom += " ); ";
                command.CommandText = sqlCom;
                // A TypeInitializationException is swallowed here without logging. Any other
                // failure, such as an SQLiteException, reaches the outer catch and is logged.
                try
                {
                    command.ExecuteNonQuery();
                }
                catch (TypeInitializationException)
                {

                }
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 2 " + ex.Message.ToString() + " Class :" + GetType().Name);
            }

        }

        // IF NEED TO DROP SOME TABLE(S)
        public void DropTable()
        {
            try
            {
                // The statement has no IF EXISTS, so dropping a table that is absent raises an
                // SQLite error, which the outer catch logs.
                string sqlCom = "Drop Table " + tableName;
                command.CommandText = sqlCom;
                try
                {
                    command.ExecuteNonQuery();
                }
                catch (TypeInitializationException)
                {

                }
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 3 " + ex.Message.ToString() + " Class :" + GetType().Name);
            }
        }

        // IF NEED TO DELETE SOME ROWS OF THE TABLE CONSIDERING A CONDITION
        public void Delete(string where)
        {
            try
            {
                // where is raw SQL text: "id = 3" gives "Delete FROM T Where id = 3". A null where
                // leaves a bare "Where " at the end, and the resulting syntax error is logged.
                string sqlCom = "Delete FROM " + tableName + " Where " + where;
                command.CommandText = sqlCom;
                try
                {
                    command.ExecuteNonQuery();
                }
                catch (TypeInitializationException)
                {

                }
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 4 " + ex.Message.ToString() + " Class :" + GetType().Name);
            }
        }

        // IF NEED TO DELETE ALL ROWS OF A TABLE
        public void DeleteAllRows()
        {
            try
            {
                // Has no WHERE, so every row is removed while the table itself stays.
                string sqlCom = "Delete FROM " + tableName;
                command.CommandText = sqlCom;
                try
                {
                    command.ExecuteNonQuery();
                }
                catch (TypeInitializationException)
                {

                }
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 5 " + ex.Message.ToString() + " Class :" + GetType().Name);
            }
        }

        // IF NEED TO RETURN INFORMATION ABOUT A TABLE OR SOME TABLES
        public DataTable getSomeRecords(string whereClause, string order)
        {

            // dt is created before the try, so the caller always gets a DataTable; it is empty
            // when the query fails.
            DataTable dt = new DataTable();
            try
            {


                string sqlCom = "SELECT  *  FROM " + tableName;
                // Only null skips a clause. Example: ("id > 2", "id DESC") gives "SELECT  *  FROM
                // T WHERE id > 2 ORDER BY id DESC".
                if (whereClause != null)        // WHERE CLAUSE IS RESULTED VARIABLE TO DETERMINE A CONDITION  WHEN RETURNING VALUES
                {
                    sqlCom += " WHERE " + whereClause;
                }
                if (order != null)               // ORDER VARIABLE TO DETERMINE THE RETURNED VALUES IN ASC OR DSC
                {
                    sqlCom += " ORDER BY " + order;
                }
                command.CommandText = sqlCom;
                SQLiteDataAdapter adpter = new SQLiteDataAdapter(command);
                // The adapter opens the command's connection if it is closed and restores its
                // state after filling.
                adpter.Fill(dt);


            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 6 " + ex.Message.ToString() + " Class :" + GetType().Name);
            }

            return dt;
        }

        // RETURN THE FIRST ROW OF RESULTED TABLE
        public SQLiteDataReader getFirstRecord(string whereClause, string order)
        {
            // On success, returns an open reader positioned before the first row. The caller must
            // call Read() before reading columns, and must then close the reader.
            SQLiteDataReader dr;

            try
            {


                string sqlCom = "SELECT * FROM " + tableName;
                if (whereClause != null)         // WHERE CLAUSE IS RESULTED VARIABLE TO DETERMINE A CONDITION  WHEN RETURNING VALUES
                {
                    sqlCom += " WHERE " + whereClause;
                }
                if (order != null)               // ORDER VARIABLE TO DETERMINE THE RETURNED VALUES IN ASC OR DSC
                {
                    sqlCom += " ORDER BY " + order;
                }
                command.CommandText = sqlCom;

                dr = command.ExecuteReader();
                // When there are no rows, the reader is closed and null is returned, as it is
                // after an error. Null therefore means either "no rows" or "failure".
                if (dr.HasRows)
                {
                    return dr;
                }
                dr.Close();

            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 7 " + ex.Message.ToString() + " Class :" + GetType().Name);
            }

            return null;
        }

        // RETURN THE LAST ROW OF RESULTED TABLE
        public SQLiteDataReader getLastRecord(string whereClause, string order)
        {
            try
            {
                string sqlCom = "SELECT * FROM " + tableName;
                if (whereClause != null)          // WHERE CLAUSE IS RESULTED VARIABLE TO DETERMINE A CONDITION  WHEN RETURNING VALUES
                {
                    sqlCom += " WHERE " + whereClause;
                }
                if (order != null)                // ORDER VARIABLE TO DETERMINE THE RETURNED VALUES IN ASC OR DSC
                {
                    // DESC is appended only when an order is given. Order "id" becomes "ORDER BY
                    // id DESC", so the highest id comes first. Without an order, the first row in
                    // the table's natural order is returned.
                    sqlCom += " ORDER BY " + order + " DESC";
                }

                command.CommandText = sqlCom;


                SQLiteDataReader dr = command.ExecuteReader();
                if (dr != null && dr.HasRows)
                {
                    // Read() is already called here, so the caller reads the current row directly.
                    // This differs from getFirstRecord.
                    dr.Read();

                    return dr;

                }
                dr.Close();

            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 8 " + ex.Message.ToString() + " Class :" + GetType().Name);
            }

            return null;
        }

        protected void Insert()                           // BLANK INSERT TO TABLES
        {
            try
            {
                // The shared command may still carry parameters from an earlier call, so they are
                // cleared before new ones are added.
                command.Parameters.Clear();
                string sqlCom = "Insert into " + tableName + " ( ";

                short i = 0;
                // The loop stops before the last entry, which is written after it to close the
                // list. With an empty dic, ElementAt(0) throws, the error is logged and nothing is
                // inserted.
                for (i = 0; i < dic.Count - 1; i++)
                {
                    sqlCom += dic.ElementAt(i).Key + " , ";
                }
                sqlCom += dic.ElementAt(i).Key + " ) Values ( ";

                for (i = 0; i < dic.Count - 1; i++)
                {
                    sqlCom += "@v" + i + ",";
                    command.Parameters.AddWithValue("@v" + i, dic.ElementAt(i).Value);
                }
                sqlCom += "@v" + i + ")";
                command.Parameters.AddWithValue("@v" + i, dic.ElementAt(i).Value);

                command.CommandText = sqlCom;
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 9 " + ex.Message.ToString() + " Class :" + GetType().Name);
            }
        }

        protected void Insert(Dictionary<string, int> dicInt, Dictionary<string, string> dicStr)   //  INSET WITH STRING AND INT DICTIONARYS
        {
            try
            {
                command.Parameters.Clear();
                string sqlCom = "Insert into " + tableName + " ( ";

                short i = 0;
                for (i = 0; i < dicStr.Count - 1; i++)
                {
                    sqlCom += dicStr.ElementAt(i).Key + " , ";
                }
                sqlCom += dicStr.ElementAt(i).Key + " ,";
                for (i = 0; i < dicInt.Count - 1; i++)
                {
                    sqlCom += dicInt.ElementAt(i).Key + " , ";
                }
                sqlCom += dicInt.ElementAt(i).Key + " ) Values ( ";

                for (i = 0; i < dicStr.Count - 1; i++)
                {
                    sqlCom += "@s" + i + ",";
                    command.Parameters.AddWithValue("@s" + i, dicStr.ElementAt(i).Value);
                }
                sqlCom += "@s" + i + ", ";
                command.Parameters.AddWithValue("@s" + i, dicStr.ElementAt(i).Value);

                // Int values are written straight into the SQL text as literals, not bound as
                // parameters.
                for (i = 0; i < dicInt.Count - 1; i++)
                {
                    sqlCom += dicInt.ElementAt(i).Value + ",";
                }
                sqlCom += dicInt.ElementAt(i).Value + ")";

                command.CommandText = sqlCom;
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 10 " + ex.Message.ToString() + " Class :" + GetType().Name);
            }
        }

        protected void Update(string Condition, string ConditionValue)  //  UPDATE SOME ROWS
        {
            try
            {
                command.Parameters.Clear();
                string sqlCom = "Update " + tableName + " set ";

                int i;
                for (i = 0; i < dic.Count - 1; i++)
                {
                    sqlCom += dic.ElementAt(i).Key + " = @v" + i + ",";
                    command.Parameters.AddWithValue("@v" + i, dic.ElementAt(i).Value);
                }
                sqlCom += dic.ElementAt(i).Key + " = @v" + i + " where " + Condition + " = @condition";
                command.Parameters.AddWithValue("@v" + i, dic.ElementAt(i).Value);
                command.Parameters.AddWithValue("@condition", ConditionValue);
                command.CommandText = sqlCom;
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 11 " + ex.Message.ToString() + " Class :" + GetType().Name);
            }
        }

        /// <summary>
        /// Reads the table named by the argument, not tableName. It returns every row of that
        /// table, or an empty DataTable if the query fails.
        /// </summary>
        public DataTable CheckHasData(string tabelname)
        {
            DataTable dt = new DataTable();
            try
            {

                string sql = "select * from " + tabelname;

                command.CommandText = sql;
                SQLiteDataAdapter adp = new SQLiteDataAdapter(command);
                adp.Fill(dt);
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 12 " + ex.Message.ToString() + " Class :" + GetType().Name);
            }

            return dt;
        }

        public void InsertDefaultDataToSettingTbl(String nameCol1, String nameCol2, IDictionary<String, String> defaultParamValue)   // DEFAULT INSERT TO DATABASE
        {
            try
            {
                command.Parameters.Clear();
                string sql = "Insert into " + tableName + " ( " + nameCol1 + " , " + nameCol2 + " ) Values (";
                short i = 0;
                for (i = 0; i < defaultParamValue.Count() - 1; i++)
                {
                    sql += "@k" + i + ",@v" + i + " ),(";
                    command.Parameters.AddWithValue("@k" + i, defaultParamValue.ElementAt(i).Key);
                    command.Parameters.AddWithValue("@v" + i, defaultParamValue.ElementAt(i).Value);
                }
                sql += "@k" + i + ",@v" + i + ");";
                command.Parameters.AddWithValue("@k" + i, defaultParamValue.ElementAt(i).Key);
                command.Parameters.AddWithValue("@v" + i, defaultParamValue.ElementAt(i).Value);

                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 13 " + ex.Message.ToString() + " Class :" + GetType().Name);
            }
        }

        public void InsertToThreePriceOneValue(String nameEng, String p)
        {
            try
            {

                // An empty price is stored as "0". A null p throws NullReferenceException here,
                // which is logged, and nothing is inserted.
                if (p.Equals(""))
                {
                    p = "0";
                }
                command.Parameters.Clear();
                // idPhysicalRow comes from the tRowTitleTable row whose NameEng matches. If no row
                // matches, the subquery yields NULL.
                string sql = "Insert into " + tableName + " (idPhysicalRow,threePrice) Values ((select id from tRowTitleTable where NameEng=@nameEng),@price)";
                command.Parameters.AddWithValue("@nameEng", nameEng);
                command.Parameters.AddWithValue("@price", p);

                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 14 " + ex.Message.ToString() + " Class :" + GetType().Name);
            }
        }

        public void InsertToThreePriceMultipleValue(String nameEngPhysical, String nameEngValue)
        {
            try
            {
                command.Parameters.Clear();
                // The price is copied from the tThreePriceTable row whose idPhysicalRow is the
                // value name's id. If several rows match, SQLite's scalar subquery uses the first
                // one.
                string sql = "Insert into " + tableName + "(idPhysicalRow,idContentRow,threePrice) Values ((select id from tRowTitleTable where NameEng=@physical),(select id from tRowTitleTable where NameEng=@value),(select threePrice from tThreePriceTable where idPhysicalRow=(select id from tRowTitleTable where NameEng=@value)))";
                command.Parameters.AddWithValue("@physical", nameEngPhysical);
                command.Parameters.AddWithValue("@value", nameEngValue);

                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 15 " + ex.Message.ToString() + " Class :" + GetType().Name);
            }
        }

        public void InsertToThreePriceVValue(String nameEngPhysical, String nameEngValue)
        {
            try
            {
                command.Parameters.Clear();
                // Same lookups as InsertToThreePriceMultipleValue, but only the physical row and
                // the copied price are stored; idContentRow is left out.
                string sql = "Insert into " + tableName + " (idPhysicalRow,threePrice) Values ((select id from tRowTitleTable where NameEng=@physical),(select threePrice from tThreePriceTable where idPhysicalRow=(select id from tRowTitleTable where NameEng=@value)))";
                command.Parameters.AddWithValue("@physical", nameEngPhysical);
                command.Parameters.AddWithValue("@value", nameEngValue);

                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 16 " + ex.Message.ToString() + " Class :" + GetType().Name);
            }
        }

        public void InsertToNews(List<News> lst)
        {
            try
            {
                // Each item is a separate INSERT, and no transaction is opened here. An exception
                // stops the loop, so rows inserted before it remain and later items are skipped.
                for (int i = 0; i < lst.Count; i++)
                {
                    News temp = lst.ElementAt(i);

                    // The parameter names repeat on every pass, so the old set is cleared before
                    // the new one is added.
                    command.Parameters.Clear();
                    string sql = "Insert into " + tableName + " ( titleNews , contentNews , expdate , idServer , yearExpdate , monthExpdate , dayExpdate )";
                    sql += " VALUES ( ";
                    sql += "@title,@content,@expdate,@idServer,@year,@month,@day)";
                    command.Parameters.AddWithValue("@title", temp.titleNews);
                    command.Parameters.AddWithValue("@content", temp.contentNews);
                    command.Parameters.AddWithValue("@expdate", temp.expdateNews);
                    command.Parameters.AddWithValue("@idServer", temp.idServer);
                    command.Parameters.AddWithValue("@year", temp.yearNews);
                    command.Parameters.AddWithValue("@month", temp.monthNews);
                    command.Parameters.AddWithValue("@day", temp.dayNews);
                    command.CommandText = sql;
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 17 " + ex.Message.ToString() + " Class :" + GetType().Name);
            }
        }

        public void InsertToSlideshow(List<SlideshowObject> lst)
        {
            try
            {
                // Same one-INSERT-per-item pattern as InsertToNews, with the same effect when an
                // item fails partway through.
                for (int i = 0; i < lst.Count; i++)
                {
                    SlideshowObject temp = lst.ElementAt(i);

                    command.Parameters.Clear();
                    string sql = "Insert into " + tableName + " ( nameImg , expdate , idServer , linkImg )";
                    sql += " VALUES ( ";
                    sql += "@nameImg,@expdate,@idServer,@link)";
                    command.Parameters.AddWithValue("@nameImg", temp.nameImg);
                    command.Parameters.AddWithValue("@expdate", temp.expDate);
                    command.Parameters.AddWithValue("@idServer", temp.idServer);
                    command.Parameters.AddWithValue("@link", temp.link);
                    command.CommandText = sql;
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 18 " + ex.Message.ToString() + " Class :" + GetType().Name);
            }
        }

        public DataTable GetAllPrice()
        {
            DataTable dt = new DataTable();
            try
            {
                // The first branch takes price rows that have a content row and names them after
                // it. The second takes rows without a content row whose physical row's NameEng
                // starts with R. UNION drops duplicates, and the result is sorted by
                // idPhysicalRow.
                string sql = "select p.threePrice, p.idPhysicalRow,r.NamePer from tThreePriceTable p inner join tRowTitleTable r on r.id = p.idContentRow where p.idContentRow is not null UNION select threePrice,idPhysicalRow,r.NamePer from tThreePriceTable p inner join tRowTitleTable r on r.id = p.idPhysicalRow where idPhysicalRow is not NULL and r.NameEng like'R%' and p.idContentRow is null order by idPhysicalRow";
                command.CommandText = sql;
                SQLiteDataAdapter adp = new SQLiteDataAdapter(command);
                adp.Fill(dt);
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 19 " + ex.Message.ToString() + " Class :" + GetType().Name);
            }

            return dt;
        }

        public void InsertMultipleColToTbl(String nameEng, String namePer, String p)
        {
            try
            {
                // dic must be empty on entry. A key that is already present makes Add throw, which
                // is logged, and dic is then left uncleared. Insert() catches its own errors, so
                // Clear is still reached after a failed insert.
                dic.Add("NameEng", nameEng);
                dic.Add("NamePer", namePer);
                dic.Add("priotity", p);
                Insert();
                dic.Clear();
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 20 " + ex.Message.ToString() + " Class :" + GetType().Name);
            }

        }

        public DataTable countRowsTable(string where)
        {
            DataTable dt = new DataTable();
            try
            {
                // Returns a one-row DataTable with a single column named "counter". A null where
                // counts every row.
                string sqlCom = "select count(*) as counter from " + tableName;
                if (where != null)              // WHERE CLAUSE IS RESULTED VARIABLE TO DETERMINE A CONDITION  WHEN RETURNING VALUES
                {
                    sqlCom += " where " + where;
                }
                command.CommandText = sqlCom;
                SQLiteDataAdapter adpter = new SQLiteDataAdapter(command);
                adpter.Fill(dt);

            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 21 " + ex.Message.ToString() + " Class :" + GetType().Name);
            }

            return dt;
        }

        public DataTable getHighlightPrice()
        {
            DataTable dt = new DataTable();
            try
            {
                // The inner join drops title rows that have no price row. nameRow is the content
                // row's NamePer when idContentRow is set; otherwise ifnull falls back to the outer
                // row's NamePer.
                string sql = "select r.id as rid,NameEng,NamePer,priotity,p.id as pid,idPhysicalRow,idContentRow,threePrice,ifnull((SELECT NamePer from tRowTitleTable where id = p.idContentRow) , NamePer ) as nameRow from tRowTitleTable r inner join tThreePriceTable p on p.idPhysicalRow = r.id where priotity = 1 order by idPhysicalRow ASC";
                command.CommandText = sql;
                SQLiteDataAdapter adp = new SQLiteDataAdapter(command);
                adp.Fill(dt);
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 22 " + ex.Message.ToString() + " Class :" + GetType().Name);
            }

            return dt;
        }

        public DataTable getLessImportantPrice()
        {
            DataTable dt = new DataTable();
            try
            {
                // Same as getHighlightPrice except that it selects priotity = 2.
                string sql = "select r.id as rid,NameEng,NamePer,priotity,p.id as pid,idPhysicalRow,idContentRow,threePrice,ifnull((SELECT NamePer from tRowTitleTable where id = p.idContentRow) , NamePer ) as nameRow from tRowTitleTable r inner join tThreePriceTable p on p.idPhysicalRow = r.id where priotity = 2 order by idPhysicalRow asc";
                command.CommandText = sql;
                SQLiteDataAdapter adp = new SQLiteDataAdapter(command);
                adp.Fill(dt);
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 23 " + ex.Message.ToString() + " Class :" + GetType().Name);
            }

            return dt;
        }

        public DataTable getSubtitlePrice()
        {
            DataTable dt = new DataTable();
            try
            {
                // Picks price rows whose physical title's NameEng starts with N. SQLite's default
                // LIKE ignores ASCII case, so names starting with n also match.
                string sql = "select r.NamePer,p.threePrice,p.id as pid from tRowTitleTable as r inner join tThreePriceTable p on p.idPhysicalRow = r.id where r.NameEng like('N%') ";
                command.CommandText = sql;
                SQLiteDataAdapter adp = new SQLiteDataAdapter(command);
                adp.Fill(dt);
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 24 " + ex.Message.ToString() + " Class :" + GetType().Name);
            }

            return dt;
        }

        public DataTable getRecord(string whereClause, string order)
        {

            DataTable dt = new DataTable();
            try
            {

                // Builds the same query as getSomeRecords, using lowercase keywords, and returns
                // an empty DataTable on failure.
                string sqlCom = "select * from " + tableName;
                if (whereClause != null)    // WHERE CLAUSE IS RESULTED VARIABLE TO DETERMINE A CONDITION  WHEN RETURNING VALUES
                {
                    sqlCom += " where " + whereClause;
                }
                if (order != null)          // ORDER VARIABLE TO DETERMINE THE RETURNED VALUES IN ASC OR DSC
                {
                    sqlCom += " order by " + order;
                }
                command.CommandText = sqlCom;
                SQLiteDataAdapter adpter = new SQLiteDataAdapter(command);
                adpter.Fill(dt);


            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 25 " + ex.Message.ToString() + " Class :" + GetType().Name);
            }

            return dt;
        }
    }
}
