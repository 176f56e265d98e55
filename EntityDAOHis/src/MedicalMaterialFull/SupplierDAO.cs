/*
 * Maps rows of T_SUPPLIER to SupplierData entities and back through the injected IDataAccess, with
 * the same structure as MMGoodssortDAO. Insert, Update and Delete are parameterized and keyed on
 * SUPPLIERNO. The read overloads each reach one worker method per query shape, and that method
 * converts every row with GetData. The two methods at the end skip the entity mapping and instead
 * return DataSets filled by SELECT *. Every public path rethrows any exception as LogonException,
 * keeping the message and the original exception as its inner exception.
 */
using System;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;

using SystemFramework.NewCommon;
using EntityData.His.MedicalMaterialFull;

namespace EntityDAO.His.MedicalMaterialFull
{
    public class SupplierDAO
    {
        /// <summary>
        /// Set once by the constructor and shared by every query and command; nothing else is kept
        /// between calls.
        /// </summary>
        private IDataAccess data;

        public SupplierDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// Every read method in this class calls this overload, which maps the current row with no
        /// extra hook.
        /// </summary>
        private SupplierData GetData(IDataReader reader)
        {
            return GetData(reader, null);
        }

        /// <summary>
        /// Fills a new entity from 27 named columns of the reader's current row. Six date columns
        /// go through Convert.ToDateTime, SUPPLIERLEVEL is parsed as an int, and the other twenty
        /// are stored as strings. A DBNull column is skipped, so that property keeps the value a
        /// new entity starts with. Columns are read by name, so any custom query given to the read
        /// methods must return all 27. The reader must already be on a row.
        /// </summary>
        private SupplierData GetData(IDataReader reader, Action<IDataReader, SupplierData> action)
        {

            SupplierData entity = new SupplierData();

            if (!System.DBNull.Value.Equals(reader["SUPPLIERNO"]))
            {
                entity.Supplierno = reader["SUPPLIERNO"].ToString();
            }

            if (!System.DBNull.Value.Equals(reader["SUPPLIERNAME"]))
            {
                entity.Suppliername = reader["SUPPLIERNAME"].ToString();
            }

            if (!System.DBNull.Value.Equals(reader["TEL"]))
            {
                entity.Tel = reader["TEL"].ToString();
            }

            if (!System.DBNull.Value.Equals(reader["ADDRESS"]))
            {
                entity.Address = reader["ADDRESS"].ToString();
            }

            if (!System.DBNull.Value.Equals(reader["CORPORATION"]))
            {
                entity.Corporation = reader["CORPORATION"].ToString();
            }

            if (!System.DBNull.Value.Equals(reader["EMAIL"]))
            {
                entity.Email = reader["EMAIL"].ToString();
            }

            if (!System.DBNull.Value.Equals(reader["POSTCODE"]))
            {
                entity.Postcode = reader["POSTCODE"].ToString();
            }

            if (!System.DBNull.Value.Equals(reader["REMARKS"]))
            {
                entity.Remarks = reader["REMARKS"].ToString();
            }

            if (!System.DBNull.Value.Equals(reader["PERMITNO"]))
            {
                entity.Permitno = reader["PERMITNO"].ToString();
            }

            if (!System.DBNull.Value.Equals(reader["PERMITENDDATE"]))
            {
                // Convert.ToDateTime takes a DateTime value as it is and parses a string value, so
                // this line also loads a date held as text if the text is in a format it can
                // parse.
                entity.Permitenddate = Convert.ToDateTime(reader["PERMITENDDATE"]);
            }

            if (!System.DBNull.Value.Equals(reader["LICENSENO"]))
            {
                entity.Licenseno = reader["LICENSENO"].ToString();
            }

            if (!System.DBNull.Value.Equals(reader["LICENSEENDDATE"]))
            {
                entity.Licenseenddate = Convert.ToDateTime(reader["LICENSEENDDATE"]);
            }

            if (!System.DBNull.Value.Equals(reader["TAXREGNO"]))
            {
                entity.Taxregno = reader["TAXREGNO"].ToString();
            }

            if (!System.DBNull.Value.Equals(reader["ORGANIZATIONCODE"]))
            {
                entity.Organizationcode = reader["ORGANIZATIONCODE"].ToString();
            }

            if (!System.DBNull.Value.Equals(reader["FAX"]))
            {
                entity.Fax = reader["FAX"].ToString();
            }

            if (!System.DBNull.Value.Equals(reader["IDENTITYID"]))
            {
                entity.Identityid = reader["IDENTITYID"].ToString();
            }

            if (!System.DBNull.Value.Equals(reader["TORIGHTNO"]))
            {
                entity.Torightno = reader["TORIGHTNO"].ToString();
            }

            if (!System.DBNull.Value.Equals(reader["TORIGHTENDDATE"]))
            {
                entity.Torightenddate = Convert.ToDateTime(reader["TORIGHTENDDATE"]);
            }

            if (!System.DBNull.Value.Equals(reader["QANO"]))
            {
                entity.Qano = reader["QANO"].ToString();
            }

            if (!System.DBNull.Value.Equals(reader["QAENDDATE"]))
            {
                entity.Qaenddate = Convert.ToDateTime(reader["QAENDDATE"]);
            }

            if (!System.DBNull.Value.Equals(reader["HIGHERSUPPLIERNO"]))
            {
                entity.Highersupplierno = reader["HIGHERSUPPLIERNO"].ToString();
            }

            if (!System.DBNull.Value.Equals(reader["SPELLCODE"]))
            {
                entity.Spellcode = reader["SPELLCODE"].ToString();
            }

            if (!System.DBNull.Value.Equals(reader["ORGANIENDDATE"]))
            {
                entity.Organienddate = Convert.ToDateTime(reader["ORGANIENDDATE"]);
            }

            if (!System.DBNull.Value.Equals(reader["ATTORNEYNO"]))
            {
                entity.Attorneyno = reader["ATTORNEYNO"].ToString();
            }

            if (!System.DBNull.Value.Equals(reader["ATTORNEYENDDATE"]))
            {
                entity.Attorneyenddate = Convert.ToDateTime(reader["ATTORNEYENDDATE"]);
            }

            if (!System.DBNull.Value.Equals(reader["DEFINECODE"]))
            {
                entity.Definecode = reader["DEFINECODE"].ToString();
            }

            if (!System.DBNull.Value.Equals(reader["SUPPLIERLEVEL"]))
            {
                // The value is parsed from its string form, so text that is not a plain integer,
                // such as "3.0", makes int.Parse throw a FormatException, which the calling read
                // method rewraps as LogonException.
                entity.Supplierlevel = int.Parse(reader["SUPPLIERLEVEL"].ToString());
            }



            /// 根据需要可以添加自定义处理方法
            if (action != null)
            {
                action(reader, entity);
            }

            // Runs after every assignment, including any made by the action, so it sees the
            // complete entity that is returned.
            entity.AcceptChange();
            return entity;
        }

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="entity">数据实体对象</param>
        public int Insert(SupplierData entity)
        {
            // Sends all 27 columns, including the SUPPLIERNO key, which the caller must set. The
            // parameter names match the VALUES placeholders one for one. Returns the value from
            // data.ExecuteNonQuery unchanged.
            try
            {
                string sqlText = @"INSERT INTO T_SUPPLIER (SUPPLIERNO,SUPPLIERNAME,TEL,ADDRESS,CORPORATION,EMAIL,POSTCODE,REMARKS,PERMITNO,PERMITENDDATE,LICENSENO,LICENSEENDDATE,TAXREGNO,ORGANIZATIONCODE,FAX,IDENTITYID,TORIGHTNO,TORIGHTENDDATE,QANO,QAENDDATE,HIGHERSUPPLIERNO,SPELLCODE,ORGANIENDDATE,ATTORNEYNO,ATTORNEYENDDATE,DEFINECODE,SUPPLIERLEVEL) VALUES (@SUPPLIERNO,@SUPPLIERNAME,@TEL,@ADDRESS,@CORPORATION,@EMAIL,@POSTCODE,@REMARKS,@PERMITNO,@PERMITENDDATE,@LICENSENO,@LICENSEENDDATE,@TAXREGNO,@ORGANIZATIONCODE,@FAX,@IDENTITYID,@TORIGHTNO,@TORIGHTENDDATE,@QANO,@QAENDDATE,@HIGHERSUPPLIERNO,@SPELLCODE,@ORGANIENDDATE,@ATTORNEYNO,@ATTORNEYENDDATE,@DEFINECODE,@SUPPLIERLEVEL)";
                QueryParameterCollection collection = new QueryParameterCollection();
                collection.Add("@SUPPLIERNO", entity.Supplierno);
                collection.Add("@SUPPLIERNAME", entity.Suppliername);
                collection.Add("@TEL", entity.Tel);
                collection.Add("@ADDRESS", entity.Address);
                collection.Add("@CORPORATION", entity.Corporation);
                collection.Add("@EMAIL", entity.Email);
                collection.Add("@POSTCODE", entity.Postcode);
                collection.Add("@REMARKS", entity.Remarks);
                collection.Add("@PERMITNO", entity.Permitno);
                collection.Add("@PERMITENDDATE", entity.Permitenddate);
                collection.Add("@LICENSENO", entity.Licenseno);
                collection.Add("@LICENSEENDDATE", entity.Licenseenddate);
                collection.Add("@TAXREGNO", entity.Taxregno);
                collection.Add("@ORGANIZATIONCODE", entity.Organizationcode);
                collection.Add("@FAX", entity.Fax);
                collection.Add("@IDENTITYID", entity.Identityid);
                collection.Add("@TORIGHTNO", entity.Torightno);
                collection.Add("@TORIGHTENDDATE", entity.Torightenddate);
                collection.Add("@QANO", entity.Qano);
                collection.Add("@QAENDDATE", entity.Qaenddate);
                collection.Add("@HIGHERSUPPLIERNO", entity.Highersupplierno);
                collection.Add("@SPELLCODE", entity.Spellcode);
                collection.Add("@ORGANIENDDATE", entity.Organienddate);
                collection.Add("@ATTORNEYNO", entity.Attorneyno);
                collection.Add("@ATTORNEYENDDATE", entity.Attorneyenddate);
                collection.Add("@DEFINECODE", entity.Definecode);
                collection.Add("@SUPPLIERLEVEL", entity.Supplierlevel);
                return data.ExecuteNonQuery(sqlText, collection);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }

        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="entity">数据实体对象</param>
        public int Update(SupplierData entity)
        {
            // Rewrites all 26 non-key columns of the row whose SUPPLIERNO equals
            // entity.Supplierno, so every property must hold its intended value, not only the
            // changed ones. The key is added last to follow the WHERE placeholder.
            try
            {
                string sqlText = @"UPDATE T_SUPPLIER SET SUPPLIERNAME=@SUPPLIERNAME,TEL=@TEL,ADDRESS=@ADDRESS,CORPORATION=@CORPORATION,EMAIL=@EMAIL,POSTCODE=@POSTCODE,REMARKS=@REMARKS,PERMITNO=@PERMITNO,PERMITENDDATE=@PERMITENDDATE,LICENSENO=@LICENSENO,LICENSEENDDATE=@LICENSEENDDATE,TAXREGNO=@TAXREGNO,ORGANIZATIONCODE=@ORGANIZATIONCODE,FAX=@FAX,IDENTITYID=@IDENTITYID,TORIGHTNO=@TORIGHTNO,TORIGHTENDDATE=@TORIGHTENDDATE,QANO=@QANO,QAENDDATE=@QAENDDATE,HIGHERSUPPLIERNO=@HIGHERSUPPLIERNO,SPELLCODE=@SPELLCODE,ORGANIENDDATE=@ORGANIENDDATE,ATTORNEYNO=@ATTORNEYNO,ATTORNEYENDDATE=@ATTORNEYENDDATE,DEFINECODE=@DEFINECODE,SUPPLIERLEVEL=@SUPPLIERLEVEL WHERE SUPPLIERNO=@SUPPLIERNO";
                QueryParameterCollection collection = new QueryParameterCollection();
                collection.Add("@SUPPLIERNAME", entity.Suppliername);
                collection.Add("@TEL", entity.Tel);
                collection.Add("@ADDRESS", entity.Address);
                collection.Add("@CORPORATION", entity.Corporation);
                collection.Add("@EMAIL", entity.Email);
                collection.Add("@POSTCODE", entity.Postcode);
                collection.Add("@REMARKS", entity.Remarks);
                collection.Add("@PERMITNO", entity.Permitno);
                collection.Add("@PERMITENDDATE", entity.Permitenddate);
                collection.Add("@LICENSENO", entity.Licenseno);
                collection.Add("@LICENSEENDDATE", entity.Licenseenddate);
                collection.Add("@TAXREGNO", entity.Taxregno);
                collection.Add("@ORGANIZATIONCODE", entity.Organizationcode);
                collection.Add("@FAX", entity.Fax);
                collection.Add("@IDENTITYID", entity.Identityid);
                collection.Add("@TORIGHTNO", entity.Torightno);
                collection.Add("@TORIGHTENDDATE", entity.Torightenddate);
                collection.Add("@QANO", entity.Qano);
                collection.Add("@QAENDDATE", entity.Qaenddate);
                collection.Add("@HIGHERSUPPLIERNO", entity.Highersupplierno);
                collection.Add("@SPELLCODE", entity.Spellcode);
                collection.Add("@ORGANIENDDATE", entity.Organienddate);
                collection.Add("@ATTORNEYNO", entity.Attorneyno);
                collection.Add("@ATTORNEYENDDATE", entity.Attorneyenddate);
                collection.Add("@DEFINECODE", entity.Definecode);
                collection.Add("@SUPPLIERLEVEL", entity.Supplierlevel);
                collection.Add("@SUPPLIERNO", entity.Supplierno);
                return data.ExecuteNonQuery(sqlText, collection);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }

        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="supplierno">供应商id</param>
        public int Delete(string supplierno)
        {
            // An unknown supplier number matches no row, so nothing is deleted and no error is
            // raised here.
            try
            {
                string sqlText = @"DELETE FROM T_SUPPLIER WHERE SUPPLIERNO=@SUPPLIERNO";
                QueryParameterCollection collection = new QueryParameterCollection();
                collection.Add("@SUPPLIERNO", supplierno);
                return data.ExecuteNonQuery(sqlText, collection);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }

        }

        /// <summary>
        /// 查询数据集
        /// </summary>
        public EntityList<SupplierData> GetAll()
        {
            // Uses the built-in column list with no ORDER BY, so rows come back in whatever order
            // the database returns them.
            return GetAll(null, null);
        }

        /// <summary>
        /// Sends context to orderBy when isOrderBy is true and to sqlText otherwise. For example,
        /// GetAll(true, "SUPPLIERNAME") runs the built-in SELECT with " ORDER BY SUPPLIERNAME",
        /// while GetAll(false, q) runs q unchanged.
        /// </summary>
        public EntityList<SupplierData> GetAll(bool isOrderBy, string context)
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

        /// <summary>
        /// Appends " ORDER BY " plus orderBy only when orderBy is non-empty, either to the built-in
        /// SELECT or to the caller's sqlText. Both strings are used as written, not as parameters.
        /// The method always returns a list, which is empty when no rows come back.
        /// </summary>
        public EntityList<SupplierData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<SupplierData> entityList = new EntityList<SupplierData>();

                // 排序
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;

                // 查询语句
                sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT SUPPLIERNO,SUPPLIERNAME,TEL,ADDRESS,CORPORATION,EMAIL,POSTCODE,REMARKS,PERMITNO,PERMITENDDATE,LICENSENO,LICENSEENDDATE,TAXREGNO,ORGANIZATIONCODE,FAX,IDENTITYID,TORIGHTNO,TORIGHTENDDATE,QANO,QAENDDATE,HIGHERSUPPLIERNO,SPELLCODE,ORGANIENDDATE,ATTORNEYNO,ATTORNEYENDDATE,DEFINECODE,SUPPLIERLEVEL FROM T_SUPPLIER" + orderBy
                : sqlText + orderBy;
                // The using block closes the reader even if GetData throws partway through the
                // rows, before the exception is wrapped below.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        SupplierData entity = GetData(reader);
                        entityList.Add(entity);
                    }
                }
                return entityList;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }

        }


        /// <summary>
        /// Filters the built-in SELECT with the caller's condition and adds no ordering.
        /// </summary>
        public EntityList<SupplierData> Get(string whereClause)
        {
            return Get(whereClause, null, null);
        }

        /// <summary>
        /// Routes context like GetAll(bool, string) does and passes whereClause through unchanged.
        /// </summary>
        public EntityList<SupplierData> Get(string whereClause, bool isOrderBy, string context)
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
        /// Joins base text, " WHERE " + whereClause and " ORDER BY " + orderBy, leaving out any
        /// part that is null or empty. Example: Get("SUPPLIERLEVEL=1", "SUPPLIERNAME", null) runs
        /// the built-in SELECT ending in " WHERE SUPPLIERLEVEL=1 ORDER BY SUPPLIERNAME". A custom
        /// sqlText must not already have its own WHERE when whereClause is given, because " WHERE "
        /// is appended after it.
        /// </summary>
        public EntityList<SupplierData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<SupplierData> entityList = new EntityList<SupplierData>();

                // 查询条件
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;

                // 排序
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;

                // 查询语句
                sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT SUPPLIERNO,SUPPLIERNAME,TEL,ADDRESS,CORPORATION,EMAIL,POSTCODE,REMARKS,PERMITNO,PERMITENDDATE,LICENSENO,LICENSEENDDATE,TAXREGNO,ORGANIZATIONCODE,FAX,IDENTITYID,TORIGHTNO,TORIGHTENDDATE,QANO,QAENDDATE,HIGHERSUPPLIERNO,SPELLCODE,ORGANIENDDATE,ATTORNEYNO,ATTORNEYENDDATE,DEFINECODE,SUPPLIERLEVEL FROM T_SUPPLIER" + whereClause + orderBy
                : sqlText + whereClause + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        SupplierData entity = GetData(reader);
                        entityList.Add(entity);
                    }
                }
                return entityList;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }

        }

        /// <summary>
        /// Looks up one supplier using the built-in SELECT.
        /// </summary>
        public SupplierData GetByPrimaryKey(string supplierno)
        {
            return GetByPrimaryKey(supplierno, null);
        }

        public SupplierData GetByPrimaryKey(string supplierno, string sqlText)
        {
            try
            {
                SupplierData entity = null;

                // 查询语句
                sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT SUPPLIERNO,SUPPLIERNAME,TEL,ADDRESS,CORPORATION,EMAIL,POSTCODE,REMARKS,PERMITNO,PERMITENDDATE,LICENSENO,LICENSEENDDATE,TAXREGNO,ORGANIZATIONCODE,FAX,IDENTITYID,TORIGHTNO,TORIGHTENDDATE,QANO,QAENDDATE,HIGHERSUPPLIERNO,SPELLCODE,ORGANIENDDATE,ATTORNEYNO,ATTORNEYENDDATE,DEFINECODE,SUPPLIERLEVEL FROM T_SUPPLIER WHERE SUPPLIERNO=@SUPPLIERNO"
                : sqlText;

                QueryParameterCollection collection = new QueryParameterCollection();

                collection.Add("@SUPPLIERNO", supplierno);
                using (IDataReader reader = data.ExecuteReader(sqlText, collection))
                {
                    while (reader.Read())
                    {
                        entity = GetData(reader);
                    }
                }
                return entity;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }

        }

        #region 自定义方法

        /// <summary>
        /// 获取所有数据，并加载到DataSet中
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet FindAll()
        {
            // Unlike GetAll, this returns plain DataSet rows instead of entities, so every table
            // column appears, including any outside the 27 that GetData maps, and null values stay
            // DBNull. The rows go into a table named T_SUPPLIER inside the returned DataSet.
            try
            {
                DataSet dataSet = new DataSet();
                string sql = @"SELECT * FROM T_SUPPLIER";
                data.ExecuteDataset(sql, dataSet, "T_SUPPLIER");
                return dataSet;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 获取dataset
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet GetByPermitEndDate(DateTime permitEndDate)
        {
            // Compares PERMITENDDATE for equality with the full DateTime argument, time of day
            // included. A stored value with a time part is therefore found only when the argument
            // carries the same time, and a midnight argument matches only midnight entries. The
            // result has the same DataSet and table shape as FindAll.
            try
            {
                DataSet dataSet = new DataSet();
                string sql = @"SELECT * FROM T_SUPPLIER where PERMITENDDATE=@PERMITENDDATE";
                QueryParameterCollection collection = new QueryParameterCollection();
                collection.Add("@PERMITENDDATE", permitEndDate);
                data.ExecuteDataset(sql, collection, dataSet, "T_SUPPLIER");
                return dataSet;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }


        #endregion
    }
}
