/*
 * Maps rows of T_MANUFACTURER to ManufacturerData objects and back through the IDataAccess passed
 * to the constructor, with MANUFACTURERNO as the key. Insert writes all fourteen columns. Update
 * rewrites the thirteen non-key columns of the matching row, and Delete removes it. The GetAll,
 * Get and GetByPrimaryKey overloads each delegate to one worker that assembles SELECT text and
 * converts every reader row with GetData. FindAll and GetByProductionEndDate return raw rows in a
 * DataSet instead of entities. Each worker rethrows any failure as a LogonException that wraps the
 * original exception and copies its message.
 */
using System;
using Sylatro.Data;
using EntityData.His.MedicalMaterialFull;
using System.Data;
using Sylatro.ExceptionManagement;
namespace EntityDAO.His.MedicalMaterialFull
{
    public class ManufacturerDAO
    {
        /// <summary>
        /// This is the single collaborator, assigned once in the constructor. Every method runs its
        /// SQL through it.
        /// </summary>
        private IDataAccess data;
        public ManufacturerDAO(IDataAccess data)
        {
            this.data = data;
        }
        #region private methods

        private ManufacturerData GetData(System.Data.IDataReader reader)
        {
            return GetData(reader, null);
        }
        /// <summary>
        /// Reads the reader's current row by column name, so the caller must have advanced the
        /// reader first. Any query passed through here must return all fourteen columns. A NULL
        /// column is skipped and leaves the property at the default of a new ManufacturerData,
        /// rather than the empty string DBNull.ToString would give.
        /// </summary>
        private ManufacturerData GetData(System.Data.IDataReader reader, Action<System.Data.IDataReader, ManufacturerData> action)
        {
            ManufacturerData entity = new ManufacturerData();

            if (reader["FACTORYNAME"] != DBNull.Value)
                entity.Factoryname = reader["FACTORYNAME"].ToString();
            // The only non-string column. Convert.ToDateTime returns a DateTime value unchanged
            // and parses a string one with the current culture. A value it cannot convert throws,
            // and the caller sees that as a LogonException.
            if (reader["PROLICENSEENDDATE"] != DBNull.Value)
                entity.Prolicenseenddate = Convert.ToDateTime(reader["PROLICENSEENDDATE"]);
            if (reader["MEDICALDEVICESREGNO"] != DBNull.Value)
                entity.Medicaldevicesregno = reader["MEDICALDEVICESREGNO"].ToString();
            if (reader["MEDICALDEVPROREGNO"] != DBNull.Value)
                entity.Medicaldevproregno = reader["MEDICALDEVPROREGNO"].ToString();
            if (reader["MANUFACTURERNO"] != DBNull.Value)
                entity.Manufacturerno = reader["MANUFACTURERNO"].ToString();
            if (reader["TEL"] != DBNull.Value)
                entity.Tel = reader["TEL"].ToString();
            if (reader["ADDRESS"] != DBNull.Value)
                entity.Address = reader["ADDRESS"].ToString();
            if (reader["FAX"] != DBNull.Value)
                entity.Fax = reader["FAX"].ToString();
            if (reader["CONTACTPERSON"] != DBNull.Value)
                entity.Contactperson = reader["CONTACTPERSON"].ToString();
            if (reader["EMAIL"] != DBNull.Value)
                entity.Email = reader["EMAIL"].ToString();
            if (reader["PRODUCTIONLICENSENO"] != DBNull.Value)
                entity.Productionlicenseno = reader["PRODUCTIONLICENSENO"].ToString();
            if (reader["REMARKS"] != DBNull.Value)
                entity.Remarks = reader["REMARKS"].ToString();
            if (reader["SPELLCODE"] != DBNull.Value)
                entity.Spellcode = reader["SPELLCODE"].ToString();
            if (reader["DEFINECODE"] != DBNull.Value)
                entity.Definecode = reader["DEFINECODE"].ToString();
            // The callback runs after the fourteen standard columns are set and before
            // AcceptChange. It can read further columns from the same row or overwrite fields
            // before AcceptChange is called.
            if (action != null) action(reader, entity);
            entity.AcceptChange();

            return entity;
        }

        #endregion

        #region operater methods

        /// <summary>
        /// 插入一行
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int Insert(ManufacturerData entity)
        {
            try
            {
                // The column list and the VALUES list are in the same order, and each placeholder
                // gets one paramCol entry. Adding a column means extending all three places.
                string sqlText = "INSERT INTO T_MANUFACTURER " +
                                        "(FACTORYNAME,PROLICENSEENDDATE,MEDICALDEVICESREGNO,MEDICALDEVPROREGNO,MANUFACTURERNO,TEL,ADDRESS,FAX,CONTACTPERSON,EMAIL,PRODUCTIONLICENSENO,REMARKS,SPELLCODE,DEFINECODE) " +
                                        "VALUES (@FACTORYNAME,@PROLICENSEENDDATE,@MEDICALDEVICESREGNO,@MEDICALDEVPROREGNO,@MANUFACTURERNO,@TEL,@ADDRESS,@FAX,@CONTACTPERSON,@EMAIL,@PRODUCTIONLICENSENO,@REMARKS,@SPELLCODE,@DEFINECODE)";

                QueryParameterCollection paramCol = new QueryParameterCollection();
                paramCol.Add("@FACTORYNAME", entity.Factoryname);
                // The date is passed as the entity holds it, so the stored value depends on what
                // the caller put in Prolicenseenddate.
                paramCol.Add("@PROLICENSEENDDATE", entity.Prolicenseenddate);
                paramCol.Add("@MEDICALDEVICESREGNO", entity.Medicaldevicesregno);
                paramCol.Add("@MEDICALDEVPROREGNO", entity.Medicaldevproregno);
                paramCol.Add("@MANUFACTURERNO", entity.Manufacturerno);
                paramCol.Add("@TEL", entity.Tel);
                paramCol.Add("@ADDRESS", entity.Address);
                paramCol.Add("@FAX", entity.Fax);
                paramCol.Add("@CONTACTPERSON", entity.Contactperson);
                paramCol.Add("@EMAIL", entity.Email);
                paramCol.Add("@PRODUCTIONLICENSENO", entity.Productionlicenseno);
                paramCol.Add("@REMARKS", entity.Remarks);
                paramCol.Add("@SPELLCODE", entity.Spellcode);
                paramCol.Add("@DEFINECODE", entity.Definecode);
                return data.ExecuteNonQuery(sqlText, paramCol);
            }
            catch (Exception ex)
            {
                // Keeps the original exception as InnerException so the provider's error is not
                // lost.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 修改一行
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int Update(ManufacturerData entity)
        {
            try
            {
                // MANUFACTURERNO appears only in the WHERE clause, so Update cannot rename a
                // manufacturer's key. It overwrites all thirteen other columns with the entity's
                // values. A field left unset on the entity is written as whatever that property
                // holds, not skipped.
                string sqlText = "UPDATE T_MANUFACTURER " +
                                        "SET FACTORYNAME=@FACTORYNAME,PROLICENSEENDDATE=@PROLICENSEENDDATE,MEDICALDEVICESREGNO=@MEDICALDEVICESREGNO,MEDICALDEVPROREGNO=@MEDICALDEVPROREGNO,TEL=@TEL,ADDRESS=@ADDRESS,FAX=@FAX,CONTACTPERSON=@CONTACTPERSON,EMAIL=@EMAIL,PRODUCTIONLICENSENO=@PRODUCTIONLICENSENO,REMARKS=@REMARKS,SPELLCODE=@SPELLCODE,DEFINECODE=@DEFINECODE " +
                                        "WHERE MANUFACTURERNO=@MANUFACTURERNO";

                QueryParameterCollection paramCol = new QueryParameterCollection();
                paramCol.Add("@FACTORYNAME", entity.Factoryname);
                paramCol.Add("@PROLICENSEENDDATE", entity.Prolicenseenddate);
                paramCol.Add("@MEDICALDEVICESREGNO", entity.Medicaldevicesregno);
                paramCol.Add("@MEDICALDEVPROREGNO", entity.Medicaldevproregno);
                paramCol.Add("@TEL", entity.Tel);
                paramCol.Add("@ADDRESS", entity.Address);
                paramCol.Add("@FAX", entity.Fax);
                paramCol.Add("@CONTACTPERSON", entity.Contactperson);
                paramCol.Add("@EMAIL", entity.Email);
                paramCol.Add("@PRODUCTIONLICENSENO", entity.Productionlicenseno);
                paramCol.Add("@REMARKS", entity.Remarks);
                paramCol.Add("@SPELLCODE", entity.Spellcode);
                paramCol.Add("@DEFINECODE", entity.Definecode);
                // The key parameter supplies the WHERE match. A value that matches no row leaves
                // the table unchanged.
                paramCol.Add("@MANUFACTURERNO", entity.Manufacturerno);
                return data.ExecuteNonQuery(sqlText, paramCol);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据主键删除一行

        /// </summary>

        public int Delete(string manufacturerno )
        {
            try
            {
                // Deletes by exact match on MANUFACTURERNO through a bound parameter.
                string sqlText = "DELETE FROM T_MANUFACTURER WHERE MANUFACTURERNO=@MANUFACTURERNO";

                QueryParameterCollection paramCol = new QueryParameterCollection();
                paramCol.Add("@MANUFACTURERNO", manufacturerno);

                return data.ExecuteNonQuery(sqlText, paramCol);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public SystemFramework.NewCommon.EntityList<ManufacturerData> GetAll()
        {
            return GetAll(null, null);
        }

        /// <summary>
        /// With isOrderBy true, context becomes the ORDER BY expression. Otherwise it replaces the
        /// whole SELECT. For example, GetAll(true, "FACTORYNAME") runs the default fourteen-column
        /// query followed by " ORDER BY FACTORYNAME".
        /// </summary>
        public SystemFramework.NewCommon.EntityList<ManufacturerData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
                return GetAll(context, null);
            else
                return GetAll(null, context);
        }

        public SystemFramework.NewCommon.EntityList<ManufacturerData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                SystemFramework.NewCommon.EntityList<ManufacturerData> EntityList = new SystemFramework.NewCommon.EntityList<ManufacturerData>();

                // Both strings are optional and appended verbatim. With both empty, the default
                // query selects exactly the columns GetData reads. A custom sqlText must still
                // return all of them and must not end with its own ORDER BY.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT FACTORYNAME,PROLICENSEENDDATE,MEDICALDEVICESREGNO,MEDICALDEVPROREGNO,MANUFACTURERNO,TEL,ADDRESS,FAX,CONTACTPERSON,EMAIL,PRODUCTIONLICENSENO,REMARKS,SPELLCODE,DEFINECODE FROM T_MANUFACTURER" + orderBy : sqlText + orderBy;
                // The query runs without parameters. The using block closes the reader even when a
                // row fails to convert.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        ManufacturerData entity = GetData(reader);
                        EntityList.Add(entity);
                    }
                }
                // An empty table gives an empty list, never null.
                return EntityList;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public SystemFramework.NewCommon.EntityList<ManufacturerData> Get(string whereClause)
        {
            return Get(whereClause, null, null);
        }

        /// <summary>
        /// Routes context the same way as GetAll(bool, string), while whereClause is applied in
        /// both branches.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<ManufacturerData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
                return Get(whereClause, context, null);
            else
                return Get(whereClause, null, context);
        }

        public SystemFramework.NewCommon.EntityList<ManufacturerData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                SystemFramework.NewCommon.EntityList<ManufacturerData> EntityList = new SystemFramework.NewCommon.EntityList<ManufacturerData>();

                // Empty pieces are dropped, and the rest are joined as SELECT, then " WHERE " plus
                // the condition, then " ORDER BY " plus the ordering. For example, Get("SPELLCODE
                // LIKE 'A%'", "FACTORYNAME", null) runs the default SELECT followed by " WHERE
                // SPELLCODE LIKE 'A%' ORDER BY FACTORYNAME". A custom sqlText combined with a
                // condition must not contain its own WHERE.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT FACTORYNAME,PROLICENSEENDDATE,MEDICALDEVICESREGNO,MEDICALDEVPROREGNO,MANUFACTURERNO,TEL,ADDRESS,FAX,CONTACTPERSON,EMAIL,PRODUCTIONLICENSENO,REMARKS,SPELLCODE,DEFINECODE FROM T_MANUFACTURER" + whereClause + orderBy : sqlText + whereClause + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        ManufacturerData entity = GetData(reader);
                        EntityList.Add(entity);
                    }
                }
                return EntityList;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public ManufacturerData GetByPrimaryKey(string	 manufacturerno)
        {
            return GetByPrimaryKey(manufacturerno, null);
        }

        public ManufacturerData GetByPrimaryKey(string	 manufacturerno, string sqlText)
        {
            try
            {
                ManufacturerData entity = null;
                // A custom sqlText is still bound to @MANUFACTURERNO and must return the fourteen
                // columns GetData reads.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT FACTORYNAME,PROLICENSEENDDATE,MEDICALDEVICESREGNO,MEDICALDEVPROREGNO,MANUFACTURERNO,TEL,ADDRESS,FAX,CONTACTPERSON,EMAIL,PRODUCTIONLICENSENO,REMARKS,SPELLCODE,DEFINECODE FROM T_MANUFACTURER WHERE MANUFACTURERNO=@MANUFACTURERNO" : sqlText;
                QueryParameterCollection paramCol = new QueryParameterCollection();
                paramCol.Add("@MANUFACTURERNO", manufacturerno);
                using (IDataReader reader = data.ExecuteReader(sqlText, paramCol))
                {
                    // Every returned row replaces entity, so the last row wins when several match.
                    // The method returns null when none do.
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

        #endregion

        /// <summary>
        /// 查询所有厂家数据
        /// </summary>
        /// <returns>厂家集</returns>
        public DataSet FindAll()
        {
            try
            {
                DataSet ds = new DataSet();
                // Selects every column with * and returns untyped rows in a DataSet table named
                // T_MANUFACTURER. Columns beyond the fourteen the entity maps come back too.
                string sqlText = "SELECT * FROM T_MANUFACTURER";
                data.ExecuteDataset(sqlText, ds, "T_MANUFACTURER");
                
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据通用效期查询厂家数据
        /// </summary>
        /// <returns>厂家集</returns>
        public DataSet GetByProductionEndDate(DateTime productionEndDate)
        {
            try
            {
                DataSet ds = new DataSet();
                // Matches by equality on the full DateTime value, so a stored date with a
                // different time of day is not returned. Results go into a DataSet table named
                // T_MANUFACTURER.
                string sqlText = "SELECT * FROM T_MANUFACTURER where PROLICENSEENDDATE=@PROLICENSEENDDATE";
                QueryParameterCollection paramCol = new QueryParameterCollection();
                paramCol.Add("@PROLICENSEENDDATE", productionEndDate);
                data.ExecuteDataset(sqlText, paramCol, ds, "T_MANUFACTURER");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }


        }
    }
}
