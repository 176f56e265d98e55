/*
 * Converts rows of the T_FIELD_DICTIONARY table into FieldDictionaryData entities and writes
 * entities back as parameterized INSERT, UPDATE and DELETE statements. A row is identified by the
 * pair TABLENAME and FIELDNAME, which Update, Delete and GetByPrimaryKey all use as their key.
 * Every query method reads rows through GetData, and every method that runs SQL wraps any
 * exception in a LogonException that keeps the original message and inner exception. The single
 * IDataAccess passed to the constructor carries every statement this class issues.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using EntityData.His.Common;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;

namespace EntityDAO.His.Common
{
    public class FieldDictionaryDAO
    {
        /// <summary>
        /// Set only by the constructor; every insert, update, delete and query in this class runs
        /// through this object.
        /// </summary>
        private IDataAccess data;
        public FieldDictionaryDAO(IDataAccess data)
        {
            // The value is stored without a null check, so a null here first shows up as a
            // LogonException wrapping a NullReferenceException from the first database call.
            this.data = data;
        } 
        /// <summary>
        /// 数据转化为实体
        /// </summary>
        private FieldDictionaryData GetData(IDataReader reader)
        {
            // Passes a null action, so only the sixteen table columns are mapped and no extra step
            // runs.
            return this.GetData(reader, null);
        }


        /// <summary>
        /// 数据转化为实体
        /// </summary>
        private FieldDictionaryData GetData(IDataReader reader, Action<IDataReader, FieldDictionaryData> action)
        {
             // Each column is looked up by name, so any reader passed here, including one from a
             // caller-supplied sqlText, must expose all sixteen column names.
             FieldDictionaryData entity = new FieldDictionaryData();
         
            // A DBNull column is skipped, which leaves the matching property at whatever value a
            // new FieldDictionaryData gives it.
            if(reader["DICTIONARYID"] !=DBNull.Value )
            {
                entity.Dictionaryid = reader["DICTIONARYID"].ToString();
            }
            if(reader["TABLENAME"] !=DBNull.Value )
            {
                entity.Tablename = reader["TABLENAME"].ToString();
            }
            if(reader["CHINESETABLENAME"] !=DBNull.Value )
            {
                entity.Chinesetablename = reader["CHINESETABLENAME"].ToString();
            }
            if(reader["FIELDNAME"] !=DBNull.Value )
            {
                entity.Fieldname = reader["FIELDNAME"].ToString();
            }
            if(reader["CHINESENAME"] !=DBNull.Value )
            {
                entity.Chinesename = reader["CHINESENAME"].ToString();
            }
            if(reader["FIELDTYPE"] !=DBNull.Value )
            {
                entity.Fieldtype = reader["FIELDTYPE"].ToString();
            }
            if(reader["FIELDLENGTH"] !=DBNull.Value )
            {
                // Convert.ToInt32 rounds non-integer numeric values to the nearest even integer,
                // so a decimal column holding 10.5 becomes 10 and 11.5 becomes 12.
                entity.Fieldlength = Convert.ToInt32(reader["FIELDLENGTH"]);
            }
            if(reader["FIELDPRECISION"] !=DBNull.Value )
            {
                entity.Fieldprecision = Convert.ToInt32(reader["FIELDPRECISION"]);
            }
            if(reader["ISPRIMARY"] !=DBNull.Value )
            {
                entity.Isprimary = reader["ISPRIMARY"].ToString();
            }
            if(reader["ISFORERGNKEY"] !=DBNull.Value )
            {
                entity.Isforergnkey = reader["ISFORERGNKEY"].ToString();
            }
            if(reader["SHOW"] !=DBNull.Value )
            {
                entity.Show = reader["SHOW"].ToString();
            }
            if(reader["SHOWORDER"] !=DBNull.Value )
            {
                entity.Showorder = Convert.ToInt32(reader["SHOWORDER"]);
            }
            if(reader["SHOWWIDTH"] !=DBNull.Value )
            {
                entity.Showwidth = Convert.ToInt32(reader["SHOWWIDTH"]);
            }
            if(reader["COMPUTEFIELD"] !=DBNull.Value )
            {
                entity.Computefield = reader["COMPUTEFIELD"].ToString();
            }
            if(reader["COMPUTEFORMULA"] !=DBNull.Value )
            {
                entity.Computeformula = reader["COMPUTEFORMULA"].ToString();
            }
            if(reader["COMMENTARY"] !=DBNull.Value )
            {
                entity.Commentary = reader["COMMENTARY"].ToString();
            }

            // The optional callback runs after every column is mapped, so it can read further
            // columns from the same row or overwrite values already set.
            if (action != null)
            {
                action(reader, entity);
            }

            // AcceptChange is called last so that it also covers values assigned by the callback.
            entity.AcceptChange();
            return entity;
        }
          
            #region 增加,更新,删除
        /// <summary>
        /// 增加
        /// </summary>
        public Int32 Insert(FieldDictionaryData entity)
        {
           try
            {
            StringBuilder sb = new StringBuilder();
            //增加SQL语句
            sb.Append("INSERT INTO T_FIELD_DICTIONARY (");
            // The column list and the VALUES list below must keep the same order and count
            // (sixteen each), or values land in the wrong columns.
            sb.Append("DICTIONARYID");//1
            sb.Append(",TABLENAME");//2
            sb.Append(",CHINESETABLENAME");//3
            sb.Append(",FIELDNAME");//4
            sb.Append(",CHINESENAME");//5
            sb.Append(",FIELDTYPE");//6
            sb.Append(",FIELDLENGTH");//7
            sb.Append(",FIELDPRECISION");//8
            sb.Append(",ISPRIMARY");//9
            sb.Append(",ISFORERGNKEY");//10
            sb.Append(",SHOW");//11
            sb.Append(",SHOWORDER");//12
            sb.Append(",SHOWWIDTH");//13
            sb.Append(",COMPUTEFIELD");//14
            sb.Append(",COMPUTEFORMULA");//15
            sb.Append(",COMMENTARY");//16
            
            sb.Append(") VALUES (");
            sb.Append("@DICTIONARYID");//1
            sb.Append(",@TABLENAME");//2
            sb.Append(",@CHINESETABLENAME");//3
            sb.Append(",@FIELDNAME");//4
            sb.Append(",@CHINESENAME");//5
            sb.Append(",@FIELDTYPE");//6
            sb.Append(",@FIELDLENGTH");//7
            sb.Append(",@FIELDPRECISION");//8
            sb.Append(",@ISPRIMARY");//9
            sb.Append(",@ISFORERGNKEY");//10
            sb.Append(",@SHOW");//11
            sb.Append(",@SHOWORDER");//12
            sb.Append(",@SHOWWIDTH");//13
            sb.Append(",@COMPUTEFIELD");//14
            sb.Append(",@COMPUTEFORMULA");//15
            sb.Append(",@COMMENTARY");//16
            sb.Append(")");

            // Each parameter name must match a placeholder in the VALUES list exactly, including
            // the @ prefix.
            QueryParameterCollection parms = new QueryParameterCollection();
            //增加参数
            
            parms.Add("@DICTIONARYID", entity.Dictionaryid);//1	
            parms.Add("@TABLENAME", entity.Tablename);//2	
            parms.Add("@CHINESETABLENAME", entity.Chinesetablename);//3	
            parms.Add("@FIELDNAME", entity.Fieldname);//4	
            parms.Add("@CHINESENAME", entity.Chinesename);//5	
            parms.Add("@FIELDTYPE", entity.Fieldtype);//6	
            parms.Add("@FIELDLENGTH", entity.Fieldlength);//7	
            parms.Add("@FIELDPRECISION", entity.Fieldprecision);//8	
            parms.Add("@ISPRIMARY", entity.Isprimary);//9	
            parms.Add("@ISFORERGNKEY", entity.Isforergnkey);//10	
            parms.Add("@SHOW", entity.Show);//11	
            parms.Add("@SHOWORDER", entity.Showorder);//12	
            parms.Add("@SHOWWIDTH", entity.Showwidth);//13	
            parms.Add("@COMPUTEFIELD", entity.Computefield);//14	
            parms.Add("@COMPUTEFORMULA", entity.Computeformula);//15	
            parms.Add("@COMMENTARY", entity.Commentary);//16	
            
            // Returns the count reported by ExecuteNonQuery rather than an entity.
            return data.ExecuteNonQuery(sb.ToString(), parms);
            }
            catch(Exception exp)
            {
               // Any failure, including a duplicate key or a bad value from the database, reaches
               // callers only as a LogonException carrying the original exception as its inner
               // exception.
               throw new LogonException(exp.Message, exp);  
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        public Int32 Update(FieldDictionaryData entity)
        {
            try
            {
            StringBuilder sb = new StringBuilder();
            //更新SQL语句
            sb.Append("UPDATE T_FIELD_DICTIONARY SET ");
            // Every column except TABLENAME and FIELDNAME is overwritten, and that includes
            // DICTIONARYID; the two key columns only select the row, so renaming a key takes a
            // Delete followed by an Insert.
            sb.Append("DICTIONARYID=@DICTIONARYID");//1
            sb.Append(",CHINESETABLENAME=@CHINESETABLENAME");//2
            sb.Append(",CHINESENAME=@CHINESENAME");//3
            sb.Append(",FIELDTYPE=@FIELDTYPE");//4
            sb.Append(",FIELDLENGTH=@FIELDLENGTH");//5
            sb.Append(",FIELDPRECISION=@FIELDPRECISION");//6
            sb.Append(",ISPRIMARY=@ISPRIMARY");//7
            sb.Append(",ISFORERGNKEY=@ISFORERGNKEY");//8
            sb.Append(",SHOW=@SHOW");//9
            sb.Append(",SHOWORDER=@SHOWORDER");//10
            sb.Append(",SHOWWIDTH=@SHOWWIDTH");//11
            sb.Append(",COMPUTEFIELD=@COMPUTEFIELD");//12
            sb.Append(",COMPUTEFORMULA=@COMPUTEFORMULA");//13
            sb.Append(",COMMENTARY=@COMMENTARY");//14
            
            sb.Append(" WHERE ");
            // When no row matches the key pair, nothing is changed and this method raises no
            // exception; the caller sees only the count that ExecuteNonQuery returns.
            sb.Append(" TABLENAME=@TABLENAME ");
            sb.Append(" AND FIELDNAME=@FIELDNAME");

            QueryParameterCollection parms = new QueryParameterCollection();
            //更新参数
            parms.Add("@DICTIONARYID", entity.Dictionaryid);//1	
            parms.Add("@CHINESETABLENAME", entity.Chinesetablename);//2	
            parms.Add("@CHINESENAME", entity.Chinesename);//3	
            parms.Add("@FIELDTYPE", entity.Fieldtype);//4	
            parms.Add("@FIELDLENGTH", entity.Fieldlength);//5	
            parms.Add("@FIELDPRECISION", entity.Fieldprecision);//6	
            parms.Add("@ISPRIMARY", entity.Isprimary);//7	
            parms.Add("@ISFORERGNKEY", entity.Isforergnkey);//8	
            parms.Add("@SHOW", entity.Show);//9	
            parms.Add("@SHOWORDER", entity.Showorder);//10	
            parms.Add("@SHOWWIDTH", entity.Showwidth);//11	
            parms.Add("@COMPUTEFIELD", entity.Computefield);//12	
            parms.Add("@COMPUTEFORMULA", entity.Computeformula);//13	
            parms.Add("@COMMENTARY", entity.Commentary);//14	
            
            // The key parameters are added after the SET parameters and are bound to the WHERE
            // placeholders by name.
            parms.Add("@TABLENAME", entity.Tablename);
            parms.Add("@FIELDNAME", entity.Fieldname);
            return data.ExecuteNonQuery(sb.ToString(), parms);

            }
            catch(Exception exp)
            {
               throw new LogonException(exp.Message, exp);  
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        public Int32 Delete(String tablename,String fieldname)
        {
            try
            {

            //执行sql语句
            String sqlText = "DELETE FROM T_FIELD_DICTIONARY WHERE TABLENAME=@TABLENAME AND FIELDNAME=@FIELDNAME";
            QueryParameterCollection parms = new QueryParameterCollection();
            parms.Add("@TABLENAME", tablename);
            parms.Add("@FIELDNAME", fieldname);
            
            return data.ExecuteNonQuery(sqlText, parms);

            }
            catch(Exception exp)
            {
               throw new LogonException(exp.Message, exp);  
            }
        }
        #endregion
      
       
        #region 查询不带条件
        /// <summary>
        /// 得到全部FieldDictionary列表
        /// </summary>
        public EntityList<FieldDictionaryData> GetAll()
        {
            // Null for both arguments selects the built-in SELECT of all columns, with no ORDER
            // BY.
            return this.GetAll(null, null);
        } 
        /// <summary>
        /// 得到全部FieldDictionary列表
        /// </summary>
        public EntityList<FieldDictionaryData> GetAll(Boolean isOrderBy, String context)
        {
            // The flag decides what context means: true treats it as ORDER BY text, false treats
            // it as replacement SQL. For example, GetAll(true, "SHOWORDER") yields the default
            // SELECT followed by " ORDER BY SHOWORDER".
            string orderBy = null;
            string sqlText = null;
            if (isOrderBy)
            {
                orderBy = context; 
            }
            else
            {
                sqlText = context;
            }
            return this.GetAll(orderBy, sqlText);
        }

        /// <summary>
        /// 得到全部FieldDictionary列表
        /// </summary>
        public EntityList<FieldDictionaryData> GetAll(String orderBy, String sqlText)
        {
            
            try
            {
                EntityList<FieldDictionaryData> entities = new EntityList<FieldDictionaryData>();
                
                // A null or empty orderBy adds nothing, so rows come back in whatever order the
                // database returns them.
                orderBy = String.IsNullOrEmpty(orderBy) ? String.Empty : " ORDER BY " + orderBy;
                // A caller-supplied sqlText is used as written, with the ORDER BY appended and no
                // parameters bound, so its select list must include the sixteen columns GetData
                // reads.
                sqlText = String.IsNullOrEmpty(sqlText) ? "SELECT DICTIONARYID,TABLENAME,CHINESETABLENAME,FIELDNAME,CHINESENAME,FIELDTYPE,FIELDLENGTH,FIELDPRECISION,ISPRIMARY,ISFORERGNKEY,SHOW,SHOWORDER,SHOWWIDTH,COMPUTEFIELD,COMPUTEFORMULA,COMMENTARY FROM T_FIELD_DICTIONARY" + orderBy : sqlText + orderBy;
                
                // The using block disposes the reader even when reading or mapping throws partway
                // through.
                using(IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        // Each row becomes its own entity; a query that matches nothing returns an
                        // empty list, not null.
                        FieldDictionaryData entity = this.GetData(reader);
                        entities.Add(entity);
                    }
                }
                
                return entities;
            }
            catch(Exception exp)
            {
               throw new LogonException(exp.Message, exp);  
            }
        }
        #endregion
        
        #region 按条件查询
        /// <summary>
        /// 按条件查询
        /// </summary>
        public EntityList<FieldDictionaryData> Get(String whereClause)
        {
            // Passing nulls for orderBy and sqlText runs the default SELECT filtered only by
            // whereClause.
            return this.Get(whereClause, null, null);
        } 
        /// <summary>
        /// 按条件查询
        /// </summary>
        public EntityList<FieldDictionaryData> Get(String whereClause, Boolean isOrderBy, String context)
        {
            string orderBy = null;
            string sqlText = null;
            // This works the same way as the GetAll overload: true makes context the ORDER BY
            // text, false makes it the SQL that replaces the default SELECT.
            if (isOrderBy)
            {
                orderBy = context;
            }
            else
            {
                sqlText = context;
            }
            return this.Get(whereClause, orderBy, sqlText);
        }
        /// <summary>
        /// 按条件查询
        /// </summary>
        public EntityList<FieldDictionaryData> Get(String whereClause, String orderBy, String sqlText)
        {

            try
            {
                EntityList<FieldDictionaryData> entities = new EntityList<FieldDictionaryData>();
                
                // The clause is inserted as raw text after " WHERE ". For example, Get("SHOW='1'",
                // "SHOWORDER", null) builds the default SELECT followed by " WHERE SHOW='1' ORDER
                // BY SHOWORDER".
                whereClause = String.IsNullOrEmpty(whereClause) ? String.Empty : " WHERE " + whereClause;
                orderBy = String.IsNullOrEmpty(orderBy) ? String.Empty : " ORDER BY " + orderBy;
                // With a custom sqlText, the WHERE and ORDER BY parts are appended to its end, so
                // that text must not already end in its own WHERE or ORDER BY.
                sqlText = String.IsNullOrEmpty(sqlText) ? "SELECT DICTIONARYID,TABLENAME,CHINESETABLENAME,FIELDNAME,CHINESENAME,FIELDTYPE,FIELDLENGTH,FIELDPRECISION,ISPRIMARY,ISFORERGNKEY,SHOW,SHOWORDER,SHOWWIDTH,COMPUTEFIELD,COMPUTEFORMULA,COMMENTARY FROM T_FIELD_DICTIONARY" + whereClause + orderBy : sqlText + whereClause + orderBy;
                
                // No parameters are passed here, so any values in whereClause must already be
                // written into the text.
                using(IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        FieldDictionaryData entity = this.GetData(reader);
                        entities.Add(entity);
                    }
                }
                return entities;
            }
            catch(Exception exp)
            {
               throw new LogonException(exp.Message, exp);  
            }
        }
         
        #endregion
        
        #region 按主键查询
        /// <summary>
        /// 按主键查询
        /// </summary>
        public FieldDictionaryData GetByPrimaryKey(String tablename,String fieldname)
        {
            // A null sqlText selects the built-in statement that filters by both key columns.
            return this.GetByPrimaryKey(tablename,fieldname, null);
        }
        /// <summary>
        /// 按主键查询
        /// </summary>
        public FieldDictionaryData GetByPrimaryKey(String tablename, String fieldname, String sqlText)
        {

            try
            {
                FieldDictionaryData entity = null;

                //执行sql语句
                sqlText = String.IsNullOrEmpty(sqlText) ? "SELECT DICTIONARYID,TABLENAME,CHINESETABLENAME,FIELDNAME,CHINESENAME,FIELDTYPE,FIELDLENGTH,FIELDPRECISION,ISPRIMARY,ISFORERGNKEY,SHOW,SHOWORDER,SHOWWIDTH,COMPUTEFIELD,COMPUTEFORMULA,COMMENTARY FROM T_FIELD_DICTIONARY WHERE TABLENAME=@TABLENAME AND FIELDNAME=@FIELDNAME" : sqlText;
                // Both key parameters are always added, so a custom sqlText can refer to
                // @TABLENAME and @FIELDNAME; the built-in statement needs both of them.
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@TABLENAME", tablename);
                parms.Add("@FIELDNAME", fieldname);
                using(IDataReader reader = data.ExecuteReader(sqlText, parms))
                {
                    // Each row read replaces entity, so with no match the method returns null, and
                    // with several matches from a custom query the last row wins.
                    while (reader.Read())
                    {
                        entity = this.GetData(reader);
                    }
                }
                return entity;
            }
            catch(Exception exp)
            {
               // As elsewhere in this class, a failure to open, read or map the result reaches
               // callers as a LogonException carrying the original exception.
               throw new LogonException(exp.Message, exp);  
            }
        }
          
        #endregion
        
    }
}
