/*
 * Reads and writes rows of T_GOODSBARCODE through the injected IDataAccess, turning each row into
 * a GoodsBarcodeData and back, and runs three read-only DataSet lookups that join barcode records
 * to goods, manufacturer, supplier and operator tables. The list readers build their SQL by
 * joining strings, GetData turns each reader row into an entity, and the bool overloads decide
 * whether a caller string is an ORDER BY or a whole replacement query. Every public method that
 * touches the database rethrows any exception as a LogonException that keeps the original message
 * and wraps the original as its inner exception. BARCODERECORDID is the key for update, delete and
 * single-row lookup.
 */
namespace EntityDAO.His.MedicalMaterialFull
{
    using System;
    using System.Data;
    using SystemFramework.NewCommon;
    using EntityData.His.MedicalMaterialFull;
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;

    public class GoodsBarcodeDAO
    {
        /// <summary>
        /// Database access shared by every query in the class; the constructor sets it once and
        /// nothing reassigns it.
        /// </summary>
        private IDataAccess data;

        public GoodsBarcodeDAO(IDataAccess data)
        {
            this.data = data;
        }

        private GoodsBarcodeData GetData(IDataReader reader)
        {
            return GetData(reader, null);
        }

        /// <summary>
        /// Copies the nine columns of the current reader row into a new entity and leaves a
        /// property at its default when its column is DBNull. Each column is looked up by name, so
        /// any query whose reader reaches here must return all nine. The optional callback then
        /// gets the same row and entity, so a caller can fill more properties from extra columns.
        /// AcceptChange runs after the callback.
        /// </summary>
        private GoodsBarcodeData GetData(IDataReader reader, Action<IDataReader, GoodsBarcodeData> action)
        {
            GoodsBarcodeData entity = new GoodsBarcodeData();

            if (reader["GOODSNO"] != DBNull.Value)
            {
                entity.Goodsno = reader["GOODSNO"].ToString();
            }

            if (reader["BARCODE"] != DBNull.Value)
            {
                entity.Barcode = reader["BARCODE"].ToString();
            }

            if (reader["BARCODENUM"] != DBNull.Value)
            {
                entity.Barcodenum = Convert.ToInt32(reader["BARCODENUM"]);
            }

            if (reader["PRINTOPERATOR"] != DBNull.Value)
            {
                entity.Printoperator = reader["PRINTOPERATOR"].ToString();
            }

            if (reader["PRINTTIME"] != DBNull.Value)
            {
                entity.Printtime = Convert.ToDateTime(reader["PRINTTIME"]);
            }

            if (reader["ISINVALID"] != DBNull.Value)
            {
                entity.Isinvalid = Convert.ToInt32(reader["ISINVALID"]);
            }

            if (reader["INVALIDTIME"] != DBNull.Value)
            {
                entity.Invalidtime = Convert.ToDateTime(reader["INVALIDTIME"]);
            }

            if (reader["BARCODERECORDID"] != DBNull.Value)
            {
                entity.Barcoderecordid = reader["BARCODERECORDID"].ToString();
            }

            if (reader["SUPPLIERNO"] != DBNull.Value)
            {
                entity.SupplierNO = reader["SUPPLIERNO"].ToString();
            }

            if (action != null)
            {
                action(reader, entity);
            }

            entity.AcceptChange();

            return entity;
        }

        /// <summary>
        /// Writes all nine properties as one new row, including the BARCODERECORDID the caller
        /// supplies, and returns the affected-row count from ExecuteNonQuery.
        /// </summary>
        public int Insert(GoodsBarcodeData entity)
        {
            try
            {
                string insertSql = "INSERT INTO T_GOODSBARCODE (GOODSNO,BARCODE,BARCODENUM,PRINTOPERATOR,PRINTTIME,ISINVALID,INVALIDTIME,BARCODERECORDID,SUPPLIERNO) VALUES (@GOODSNO,@BARCODE,@BARCODENUM,@PRINTOPERATOR,@PRINTTIME,@ISINVALID,@INVALIDTIME,@BARCODERECORDID,@SUPPLIERNO)";
                QueryParameterCollection ps = new QueryParameterCollection();
                ps.Add("@GOODSNO", entity.Goodsno);
                ps.Add("@BARCODE", entity.Barcode);
                ps.Add("@BARCODENUM", entity.Barcodenum);
                ps.Add("@PRINTOPERATOR", entity.Printoperator);
                ps.Add("@PRINTTIME", entity.Printtime);
                ps.Add("@ISINVALID", entity.Isinvalid);
                ps.Add("@INVALIDTIME", entity.Invalidtime);
                ps.Add("@BARCODERECORDID", entity.Barcoderecordid);
                ps.Add("@SUPPLIERNO", entity.SupplierNO);
                return data.ExecuteNonQuery(insertSql, ps);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Overwrites the eight non-key columns of the row whose BARCODERECORDID matches the
        /// entity's. The return is the number of rows changed, so 0 means no row had that key.
        /// </summary>
        public int Update(GoodsBarcodeData entity)
        {
            try
            {
                string updateSql = "UPDATE T_GOODSBARCODE SET GOODSNO=@GOODSNO,BARCODE=@BARCODE,BARCODENUM=@BARCODENUM,PRINTOPERATOR=@PRINTOPERATOR,PRINTTIME=@PRINTTIME,ISINVALID=@ISINVALID,INVALIDTIME=@INVALIDTIME,SUPPLIERNO=@SUPPLIERNO WHERE BARCODERECORDID=@BARCODERECORDID";
                QueryParameterCollection ps = new QueryParameterCollection();
                ps.Add("@GOODSNO", entity.Goodsno);
                ps.Add("@BARCODE", entity.Barcode);
                ps.Add("@BARCODENUM", entity.Barcodenum);
                ps.Add("@PRINTOPERATOR", entity.Printoperator);
                ps.Add("@PRINTTIME", entity.Printtime);
                ps.Add("@ISINVALID", entity.Isinvalid);
                ps.Add("@INVALIDTIME", entity.Invalidtime);
                ps.Add("@BARCODERECORDID", entity.Barcoderecordid);
                ps.Add("@SUPPLIERNO", entity.SupplierNO);
                return data.ExecuteNonQuery(updateSql, ps);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Removes the row with the given key and returns how many rows were deleted, which is 0
        /// when none matched.
        /// </summary>
        public int Delete(string barcoderecordid)
        {
            try
            {
                string deleteSql = "DELETE FROM T_GOODSBARCODE WHERE BARCODERECORDID=@BARCODERECORDID";
                QueryParameterCollection ps = new QueryParameterCollection();
                ps.Add("@BARCODERECORDID", barcoderecordid);
                return data.ExecuteNonQuery(deleteSql, ps);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<GoodsBarcodeData> GetAll()
        {
            return GetAll(null, null);
        }

        /// <summary>
        /// Routes context by the flag: true makes it the ORDER BY text, and false makes it the
        /// whole SELECT. For example, GetAll(true, "PRINTTIME DESC") runs the built-in SELECT
        /// ending in " ORDER BY PRINTTIME DESC".
        /// </summary>
        public EntityList<GoodsBarcodeData> GetAll(bool isOrderBy, string context)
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

        public EntityList<GoodsBarcodeData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<GoodsBarcodeData> col = new EntityList<GoodsBarcodeData>();
                // ORDER BY is added only when sort text is given, so null or empty leaves the
                // query unsorted.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // A caller query replaces the built-in SELECT but still gets the ORDER BY
                // appended, and it must return the columns GetData reads.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT GOODSNO,BARCODE,BARCODENUM,PRINTOPERATOR,PRINTTIME,ISINVALID,INVALIDTIME,BARCODERECORDID,SUPPLIERNO FROM T_GOODSBARCODE" + orderBy : sqlText + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        GoodsBarcodeData entity = GetData(reader);
                        col.Add(entity);
                    }
                }
                return col;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<GoodsBarcodeData> Get(string whereClause)
        {
            return Get(whereClause, null, null);
        }

        /// <summary>
        /// Routes context the same way as the GetAll flag overload and passes the filter through
        /// unchanged.
        /// </summary>
        public EntityList<GoodsBarcodeData> Get(string whereClause, bool isOrderBy, string context)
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

        public EntityList<GoodsBarcodeData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<GoodsBarcodeData> col = new EntityList<GoodsBarcodeData>();
                // The caller supplies only the condition, without the WHERE keyword:
                // "GOODSNO='A1'" becomes " WHERE GOODSNO='A1'". It is appended even when a caller
                // query is given, after that query's text.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT GOODSNO,BARCODE,BARCODENUM,PRINTOPERATOR,PRINTTIME,ISINVALID,INVALIDTIME,BARCODERECORDID,SUPPLIERNO FROM T_GOODSBARCODE" + whereClause + orderBy : sqlText + whereClause + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        GoodsBarcodeData entity = GetData(reader);
                        col.Add(entity);
                    }
                }
                return col;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public GoodsBarcodeData GetByPrimaryKey(string barcoderecordid)
        {
            return GetByPrimaryKey(barcoderecordid, null);
        }

        public GoodsBarcodeData GetByPrimaryKey(string barcoderecordid, string sqlText)
        {
            try
            {
                GoodsBarcodeData entity = null;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT GOODSNO,BARCODE,BARCODENUM,PRINTOPERATOR,PRINTTIME,ISINVALID,INVALIDTIME,BARCODERECORDID,SUPPLIERNO FROM T_GOODSBARCODE WHERE BARCODERECORDID=@BARCODERECORDID" : sqlText;
                QueryParameterCollection ps = new QueryParameterCollection();
                ps.Add("@BARCODERECORDID", barcoderecordid);
                using (IDataReader reader = data.ExecuteReader(sqlText, ps))
                {
                    // Each row read overwrites entity, so with several matches the last one is
                    // returned, and with none the result stays null.
                    while (reader.Read())
                    {
                        entity = GetData(reader);
                    }
                }
                return entity;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Given a barcode, finds its goods number in T_GOODSBARCODE and maps it through GSID to a
        /// goodsid, taking the first row only. It then returns every goods-and-tender row with that
        /// goodsid, together with its manufacturer name, in a DataSet table named
        /// t_goodsinformation.
        /// </summary>
        public DataSet FindAll(string barcode)
        {
            try
            {
                QueryParameterCollection param = new QueryParameterCollection();
                param.Clear();
                DataSet ds = new DataSet();
                // The DISTINCT subquery is compared with =, so the barcode must resolve to a
                // single goods number. An unknown barcode gives an empty table rather than an
                // error.
                var strsql = "select GOODSNAME,ITEMSPECIFICATION,UNIT,RETAILPRICE,MANUFACTURERNAME                                 from MM_GOODSANDTENDERINFO ti, MM_MANUFACTURER m where ti.goodsid=(select goodsid from MM_GOODSANDTENDERINFO where GSID=(select distinct goodsno from t_goodsbarcode where BARCODE=@barcode)  fetch first 1 row only) and ti.MANUFACTURERID=m.MANUFACTURERID";
                param.Add("@barcode", barcode);
                data.ExecuteDataset(strsql, param, ds, "t_goodsinformation");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Lists every barcode record for every GSID under the given goodsid in table
        /// t_goodsbarinfo. Each row carries the goods name, specification, manufacturer, supplier
        /// end date and the name of the operator who printed it.
        /// </summary>
        public DataSet FindByGoodsID(string goodsid)
        {
            try
            {
                QueryParameterCollection param = new QueryParameterCollection();
                param.Clear();
                DataSet ds = new DataSet();
                // All joins are inner, so a barcode row is dropped when its supplier, manufacturer
                // or print operator has no matching row.
                var strsql = @"select gi.GSID,goodsname,ITEMSPECIFICATION,MANUFACTURERNAME,SUPPLYENDDATE,OPERATORNAME,barcode,
isinvalid,invalidtime,ISWHOLETRACE
                               from MM_GOODSANDTENDERINFO gi,MM_MANUFACTURER m,MM_SUPPLIER s,t_goodsbarcode gb,
T_OPERATOR o
                               where gi.goodsid=@goodsid 
                               and s.SUPPLIERID=gi.SUPPLIERID 
                               and gi.MANUFACTURERID=m.MANUFACTURERID
                               and gi.GSID=gb.goodsno
                               and gb.printoperator=o.OPERATORID  ";
                param.Add("@goodsid", goodsid);
                data.ExecuteDataset(strsql, param, ds, "t_goodsbarinfo");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns every column of the goods-and-tender rows that pass the three fixed filters,
        /// with no parameters, in table t_goodsinfo.
        /// </summary>
        public DataSet FindAllGoods()
        {
            try
            {
                DataSet ds = new DataSet();
                var strsql = @"select * from MM_GOODSANDTENDERINFO
                         where 
                         ISACCOUNTING=1
                         and CHARGESTATE=2 and verify=1 ";
                data.ExecuteDataset(strsql, ds, "t_goodsinfo");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
