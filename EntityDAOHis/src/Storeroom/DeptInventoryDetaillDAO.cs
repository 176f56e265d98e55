/*
 * Moves rows of T_DEPT_INVENTORY_DETAIL to and from DeptInventoryDetaillData entities, running all
 * SQL through the IDataAccess given to the constructor. Write methods fill a
 * QueryParameterCollection from entity properties and pass it, with fixed SQL, to ExecuteNonQuery.
 * Read methods build or accept SQL text, run ExecuteReader, and turn each row into an entity
 * through the private GetData mapper. Updates, deletes and key lookup match rows on four columns:
 * BATCHSERIAL, ID, INVENTORYDATE and INVENTORYDEPTID. Each public method that reaches the database
 * rethrows any exception as LogonException with the original as inner exception, and the list
 * methods open no transaction of their own.
 */
using System;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using System.Data;
using System.Data.SqlClient;
using EntityData.His.Storeroom;
using SystemFramework.NewCommon;
using SystemFramework;

namespace EntityDAO.His.Storeroom
{
    public class DeptInventoryDetaillDAO
    {
        /// <summary>
        /// Shared by every method and never replaced after construction.
        /// </summary>
        private IDataAccess data;
        /// <summary>
        /// There is no null check here. A null argument only shows up when a method runs, as a
        /// NullReferenceException wrapped in LogonException.
        /// </summary>
        public DeptInventoryDetaillDAO(IDataAccess data)
        {
            this.data = data;
        }
        #region GetData列名映射属性

        /// <summary>
        /// This is the mapper every read method uses; it passes no extra per-row callback.
        /// </summary>
        private DeptInventoryDetaillData GetData(IDataReader reader)
        {
            return GetData(reader, null);
        }

        /// <summary>
        /// Reads the reader's current row by column name, so any custom SQL given to GetAll, Get or
        /// GetByPrimaryKey must return all fifteen columns under these names, or the lookup fails.
        /// A column that is NULL leaves its property at the entity's default. The optional callback
        /// runs after the standard columns and before AcceptChange, so it can read extra columns or
        /// override values, and AcceptChange then covers those assignments too.
        /// </summary>
        private DeptInventoryDetaillData GetData(IDataReader reader, Action<IDataReader, DeptInventoryDetaillData> action)
        {
            DeptInventoryDetaillData entity = new DeptInventoryDetaillData();
            // The DBNull test comes first because Convert.ToInt32 and the other Convert calls
            // cannot turn DBNull into a number or date.
            if (reader["ADJUSTMARK"] != DBNull.Value)
            {
                entity.Adjustmark = Convert.ToInt32(reader["ADJUSTMARK"]);
            }
            if (reader["BATCHSERIAL"] != DBNull.Value)
            {
                entity.Batchserial = reader["BATCHSERIAL"].ToString();
            }
            if (reader["BUYPRICE"] != DBNull.Value)
            {
                entity.Buyprice = Convert.ToDecimal(reader["BUYPRICE"]);
            }
            if (reader["EXISTINGSTORAGE"] != DBNull.Value)
            {
                entity.Existingstorage = Convert.ToDecimal(reader["EXISTINGSTORAGE"]);
            }
            if (reader["FACTSTORAGE"] != DBNull.Value)
            {
                entity.Factstorage = Convert.ToDecimal(reader["FACTSTORAGE"]);
            }
            if (reader["ID"] != DBNull.Value)
            {
                entity.Id = reader["ID"].ToString();
            }
            if (reader["INVENTORYDATE"] != DBNull.Value)
            {
                // The loaded date keeps its time part, and that time part must be sent back
                // unchanged for the key match in Update, Delete and GetByPrimaryKey to find this
                // row.
                entity.Inventorydate = Convert.ToDateTime(reader["INVENTORYDATE"]);
            }
            if (reader["INVENTORYDEPTID"] != DBNull.Value)
            {
                entity.Inventorydeptid = reader["INVENTORYDEPTID"].ToString();
            }
            if (reader["LEECHDOMNO"] != DBNull.Value)
            {
                entity.Leechdomno = reader["LEECHDOMNO"].ToString();
            }
            if (reader["MINUSVALUE"] != DBNull.Value)
            {
                entity.Minusvalue = Convert.ToDecimal(reader["MINUSVALUE"]);
            }
            if (reader["PUTPLACE"] != DBNull.Value)
            {
                entity.Putplace = reader["PUTPLACE"].ToString();
            }
            if (reader["REMARK"] != DBNull.Value)
            {
                entity.Remark = reader["REMARK"].ToString();
            }
            if (reader["RETAILPRICE"] != DBNull.Value)
            {
                entity.Retailprice = Convert.ToDecimal(reader["RETAILPRICE"]);
            }
            if (reader["SUMMARK"] != DBNull.Value)
            {
                entity.Summark = Convert.ToInt32(reader["SUMMARK"]);
            }
            if (reader["WHOLESALEPRICE"] != DBNull.Value)
            {
                entity.Wholesaleprice = Convert.ToDecimal(reader["WHOLESALEPRICE"]);
            }
            // Runs only when a callback was passed; the one-argument overload passes null.
            if (action != null) action(reader, entity);
            entity.AcceptChange();
            return entity;

        }

        #endregion
        /// <summary>
        /// Writes all fifteen columns, including the four key columns, and returns the affected-row
        /// count from ExecuteNonQuery.
        /// </summary>
        public int Insert(DeptInventoryDetaillData entity)
        {
            try
            {
                const string sqlText = "INSERT INTO T_DEPT_INVENTORY_DETAIL (ADJUSTMARK,BATCHSERIAL,BUYPRICE,EXISTINGSTORAGE,FACTSTORAGE,ID,INVENTORYDATE,INVENTORYDEPTID,LEECHDOMNO,MINUSVALUE,PUTPLACE,REMARK,RETAILPRICE,SUMMARK,WHOLESALEPRICE) VALUES (@ADJUSTMARK,@BATCHSERIAL,@BUYPRICE,@EXISTINGSTORAGE,@FACTSTORAGE,@ID,@INVENTORYDATE,@INVENTORYDEPTID,@LEECHDOMNO,@MINUSVALUE,@PUTPLACE,@REMARK,@RETAILPRICE,@SUMMARK,@WHOLESALEPRICE)";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@ADJUSTMARK", entity.Adjustmark);
                parameters.Add("@BATCHSERIAL", entity.Batchserial);
                parameters.Add("@BUYPRICE", entity.Buyprice);
                parameters.Add("@EXISTINGSTORAGE", entity.Existingstorage);
                parameters.Add("@FACTSTORAGE", entity.Factstorage);
                parameters.Add("@ID", entity.Id);
                parameters.Add("@INVENTORYDATE", entity.Inventorydate);
                parameters.Add("@INVENTORYDEPTID", entity.Inventorydeptid);
                parameters.Add("@LEECHDOMNO", entity.Leechdomno);
                parameters.Add("@MINUSVALUE", entity.Minusvalue);
                parameters.Add("@PUTPLACE", entity.Putplace);
                parameters.Add("@REMARK", entity.Remark);
                parameters.Add("@RETAILPRICE", entity.Retailprice);
                parameters.Add("@SUMMARK", entity.Summark);
                parameters.Add("@WHOLESALEPRICE", entity.Wholesaleprice);
                return data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// Runs one INSERT per entity and returns the summed row counts. For example, three
        /// entities each inserting one row return 3, and an empty list returns 0 without touching
        /// the database. If a later insert fails, rows already inserted are not undone here; the
        /// failure arrives as LogonException.
        /// </summary>
        public int Insert(EntityList<DeptInventoryDetaillData> entitys)
        {
            try
            {
                const string sqlText = "INSERT INTO T_DEPT_INVENTORY_DETAIL (ADJUSTMARK,BATCHSERIAL,BUYPRICE,EXISTINGSTORAGE,FACTSTORAGE,ID,INVENTORYDATE,INVENTORYDEPTID,LEECHDOMNO,MINUSVALUE,PUTPLACE,REMARK,RETAILPRICE,SUMMARK,WHOLESALEPRICE) VALUES (@ADJUSTMARK,@BATCHSERIAL,@BUYPRICE,@EXISTINGSTORAGE,@FACTSTORAGE,@ID,@INVENTORYDATE,@INVENTORYDEPTID,@LEECHDOMNO,@MINUSVALUE,@PUTPLACE,@REMARK,@RETAILPRICE,@SUMMARK,@WHOLESALEPRICE)";
                int count = 0;
                foreach (DeptInventoryDetaillData entity in entitys)
                {
                    QueryParameterCollection parameters = new QueryParameterCollection();
                    parameters.Add("@ADJUSTMARK", entity.Adjustmark);
                    parameters.Add("@BATCHSERIAL", entity.Batchserial);
                    parameters.Add("@BUYPRICE", entity.Buyprice);
                    parameters.Add("@EXISTINGSTORAGE", entity.Existingstorage);
                    parameters.Add("@FACTSTORAGE", entity.Factstorage);
                    parameters.Add("@ID", entity.Id);
                    parameters.Add("@INVENTORYDATE", entity.Inventorydate);
                    parameters.Add("@INVENTORYDEPTID", entity.Inventorydeptid);
                    parameters.Add("@LEECHDOMNO", entity.Leechdomno);
                    parameters.Add("@MINUSVALUE", entity.Minusvalue);
                    parameters.Add("@PUTPLACE", entity.Putplace);
                    parameters.Add("@REMARK", entity.Remark);
                    parameters.Add("@RETAILPRICE", entity.Retailprice);
                    parameters.Add("@SUMMARK", entity.Summark);
                    parameters.Add("@WHOLESALEPRICE", entity.Wholesaleprice);
                    count += data.ExecuteNonQuery(sqlText, parameters);
                }
                return count;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// Only the eleven non-key columns are set. The entity's current key values pick the row,
        /// so changing a key property makes this match a different row or none, and it then returns
        /// 0.
        /// </summary>
        public int Update(DeptInventoryDetaillData entity)
        {
            try
            {
                const string sqlText = "UPDATE T_DEPT_INVENTORY_DETAIL SET ADJUSTMARK=@ADJUSTMARK,BUYPRICE=@BUYPRICE,EXISTINGSTORAGE=@EXISTINGSTORAGE,FACTSTORAGE=@FACTSTORAGE,LEECHDOMNO=@LEECHDOMNO,MINUSVALUE=@MINUSVALUE,PUTPLACE=@PUTPLACE,REMARK=@REMARK,RETAILPRICE=@RETAILPRICE,SUMMARK=@SUMMARK,WHOLESALEPRICE=@WHOLESALEPRICE WHERE BATCHSERIAL=@BATCHSERIAL AND ID=@ID AND INVENTORYDATE=@INVENTORYDATE AND INVENTORYDEPTID=@INVENTORYDEPTID";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@ADJUSTMARK", entity.Adjustmark);
                parameters.Add("@BUYPRICE", entity.Buyprice);
                parameters.Add("@EXISTINGSTORAGE", entity.Existingstorage);
                parameters.Add("@FACTSTORAGE", entity.Factstorage);
                parameters.Add("@LEECHDOMNO", entity.Leechdomno);
                parameters.Add("@MINUSVALUE", entity.Minusvalue);
                parameters.Add("@PUTPLACE", entity.Putplace);
                parameters.Add("@REMARK", entity.Remark);
                parameters.Add("@RETAILPRICE", entity.Retailprice);
                parameters.Add("@SUMMARK", entity.Summark);
                parameters.Add("@WHOLESALEPRICE", entity.Wholesaleprice);
                parameters.Add("@BATCHSERIAL", entity.Batchserial);
                parameters.Add("@ID", entity.Id);
                parameters.Add("@INVENTORYDATE", entity.Inventorydate);
                parameters.Add("@INVENTORYDEPTID", entity.Inventorydeptid);
                return data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// Uses the same statement as Update, but only for entities whose EditState is Modified.
        /// For example, a list of five where two are Modified runs two statements and returns their
        /// summed counts, so the result can be lower than the list size.
        /// </summary>
        public int UpdateByInventory(EntityList<DeptInventoryDetaillData> entitys)
        {
            try
            {
                const string sqlText = "UPDATE T_DEPT_INVENTORY_DETAIL SET ADJUSTMARK=@ADJUSTMARK,BUYPRICE=@BUYPRICE,EXISTINGSTORAGE=@EXISTINGSTORAGE,FACTSTORAGE=@FACTSTORAGE,LEECHDOMNO=@LEECHDOMNO,MINUSVALUE=@MINUSVALUE,PUTPLACE=@PUTPLACE,REMARK=@REMARK,RETAILPRICE=@RETAILPRICE,SUMMARK=@SUMMARK,WHOLESALEPRICE=@WHOLESALEPRICE WHERE BATCHSERIAL=@BATCHSERIAL AND ID=@ID AND INVENTORYDATE=@INVENTORYDATE AND INVENTORYDEPTID=@INVENTORYDEPTID";
                int count = 0;
                foreach (DeptInventoryDetaillData entity in entitys)
                {
                    // Entities in any other state are skipped entirely; this method never inserts
                    // or deletes them.
                    if (entity.EditState != EntityState.Modified) continue;
                    QueryParameterCollection parameters = new QueryParameterCollection();
                    parameters.Add("@ADJUSTMARK", entity.Adjustmark);
                    parameters.Add("@BUYPRICE", entity.Buyprice);
                    parameters.Add("@EXISTINGSTORAGE", entity.Existingstorage);
                    parameters.Add("@FACTSTORAGE", entity.Factstorage);
                    parameters.Add("@LEECHDOMNO", entity.Leechdomno);
                    parameters.Add("@MINUSVALUE", entity.Minusvalue);
                    parameters.Add("@PUTPLACE", entity.Putplace);
                    parameters.Add("@REMARK", entity.Remark);
                    parameters.Add("@RETAILPRICE", entity.Retailprice);
                    parameters.Add("@SUMMARK", entity.Summark);
                    parameters.Add("@WHOLESALEPRICE", entity.Wholesaleprice);
                    parameters.Add("@BATCHSERIAL", entity.Batchserial);
                    parameters.Add("@ID", entity.Id);
                    parameters.Add("@INVENTORYDATE", entity.Inventorydate);
                    parameters.Add("@INVENTORYDEPTID", entity.Inventorydeptid);
                    count += data.ExecuteNonQuery(sqlText, parameters);
                }
                return count;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// Removes the row whose four key columns all equal the arguments and returns the
        /// affected-row count, which is 0 when nothing matches.
        /// </summary>
        public int Delete(string batchserial, string id, DateTime inventorydate, string inventorydeptid)
        {
            try
            {
                const string sqlText = "DELETE FROM T_DEPT_INVENTORY_DETAIL WHERE BATCHSERIAL=@BATCHSERIAL AND ID=@ID AND INVENTORYDATE=@INVENTORYDATE AND INVENTORYDEPTID=@INVENTORYDEPTID";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@BATCHSERIAL", batchserial);
                parameters.Add("@ID", id);
                parameters.Add("@INVENTORYDATE", inventorydate);
                parameters.Add("@INVENTORYDEPTID", inventorydeptid);
                return data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Deletes every detail row for one department and one inventory date; the affected-row
        /// count is discarded. The date string is parsed with Convert.ToDateTime under the current
        /// culture, so a string that will not parse becomes a LogonException. Because the
        /// comparison is exact equality, the parsed value, time included, must equal the stored
        /// INVENTORYDATE.
        /// </summary>
        public void DeleteInvertoryDetail(string InventoryDeptID, string InventoryDate)
        {
            try
            {
                const string sqlText = "DELETE FROM T_DEPT_INVENTORY_DETAIL WHERE INVENTORYDEPTID=@INVENTORYDEPTID AND INVENTORYDATE=@INVENTORYDATE ";
                QueryParameterCollection parameters = new QueryParameterCollection(2);
                parameters.Add("@INVENTORYDEPTID", InventoryDeptID);
                parameters.Add("@INVENTORYDATE", Convert.ToDateTime(InventoryDate));
                data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Reads every row in database order, with no WHERE or ORDER BY.
        /// </summary>
        public EntityList<DeptInventoryDetaillData> GetAll()
        {
            return GetAll(null, null);
        }
        /// <summary>
        /// The flag decides what context means. With true it is an ORDER BY list, so GetAll(true,
        /// "ID") runs the default SELECT ending in " ORDER BY ID". With false it is the complete
        /// SELECT text and is run as given.
        /// </summary>
        public EntityList<DeptInventoryDetaillData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return GetAll(context, null);
            }
            else
            {
                return GetAll(null, context);
            }
        }
        public EntityList<DeptInventoryDetaillData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<DeptInventoryDetaillData> entitys = new EntityList<DeptInventoryDetaillData>();

                // The ORDER BY text starts with a space so it can follow the table name or the
                // caller's SQL directly. It is pasted in as written, with no parameters.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // When sqlText is supplied, the ORDER BY is appended to it, so that text must not
                // already end in its own ORDER BY.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT ADJUSTMARK,BATCHSERIAL,BUYPRICE,EXISTINGSTORAGE,FACTSTORAGE,ID,INVENTORYDATE,INVENTORYDEPTID,LEECHDOMNO,MINUSVALUE,PUTPLACE,REMARK,RETAILPRICE,SUMMARK,WHOLESALEPRICE FROM T_DEPT_INVENTORY_DETAIL" + orderBy : sqlText + orderBy;
                // The using block disposes the reader even when mapping a row throws.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        DeptInventoryDetaillData entity = GetData(reader);
                        entitys.Add(entity);
                    }
                }
                return entitys;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }

        }
        /// <summary>
        /// With a null or empty whereClause this returns every row, the same as GetAll().
        /// </summary>
        public EntityList<DeptInventoryDetaillData> Get(string whereClause)
        {
            return Get(whereClause, null, null);
        }
        /// <summary>
        /// Same switch as GetAll(bool, string): true treats context as the ORDER BY list, false as
        /// a full SELECT that gets the WHERE clause appended.
        /// </summary>
        public EntityList<DeptInventoryDetaillData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return Get(whereClause, context, null);
            }
            else
            {
                return Get(whereClause, null, context);
            }
        }
        /// <summary>
        /// The result is assembled as select, then WHERE, then ORDER BY. For example,
        /// Get("INVENTORYDEPTID='D1'", "ID", null) runs the default column list FROM
        /// T_DEPT_INVENTORY_DETAIL followed by " WHERE INVENTORYDEPTID='D1' ORDER BY ID". The
        /// clause text goes into the SQL verbatim.
        /// </summary>
        public EntityList<DeptInventoryDetaillData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<DeptInventoryDetaillData> entitys = new EntityList<DeptInventoryDetaillData>();

                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // A supplied sqlText gets " WHERE " appended after it, so it must end where a
                // WHERE clause can start and must not contain one already.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT ADJUSTMARK,BATCHSERIAL,BUYPRICE,EXISTINGSTORAGE,FACTSTORAGE,ID,INVENTORYDATE,INVENTORYDEPTID,LEECHDOMNO,MINUSVALUE,PUTPLACE,REMARK,RETAILPRICE,SUMMARK,WHOLESALEPRICE FROM T_DEPT_INVENTORY_DETAIL" + whereClause + orderBy : sqlText + whereClause + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        DeptInventoryDetaillData entity = GetData(reader);
                        entitys.Add(entity);
                    }
                }
                return entitys;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// Looks up one row using the built-in key query.
        /// </summary>
        public DeptInventoryDetaillData GetByPrimaryKey(string batchserial, string id, DateTime inventorydate, string inventorydeptid)
        {
            return GetByPrimaryKey(batchserial, id, inventorydate, inventorydeptid, null);
        }
        public DeptInventoryDetaillData GetByPrimaryKey(string batchserial, string id, DateTime inventorydate, string inventorydeptid, string sqlText)
        {
            try
            {
                DeptInventoryDetaillData entity = null;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT ADJUSTMARK,BATCHSERIAL,BUYPRICE,EXISTINGSTORAGE,FACTSTORAGE,ID,INVENTORYDATE,INVENTORYDEPTID,LEECHDOMNO,MINUSVALUE,PUTPLACE,REMARK,RETAILPRICE,SUMMARK,WHOLESALEPRICE FROM T_DEPT_INVENTORY_DETAIL WHERE BATCHSERIAL=@BATCHSERIAL AND ID=@ID AND INVENTORYDATE=@INVENTORYDATE AND INVENTORYDEPTID=@INVENTORYDEPTID" : sqlText;
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@BATCHSERIAL", batchserial);
                parameters.Add("@ID", id);
                parameters.Add("@INVENTORYDATE", inventorydate);
                parameters.Add("@INVENTORYDEPTID", inventorydeptid);
                using (IDataReader reader = data.ExecuteReader(sqlText, parameters))
                {
                    // Each row read overwrites entity, so if the query returns several rows the
                    // last one wins.
                    while (reader.Read())
                    {
                        entity = GetData(reader);
                    }
                }
                // Stays null when no row matched, so callers must check for null before using the
                // result.
                return entity;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
    }
}
