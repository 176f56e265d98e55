/**************************************************************
* 类 名 称：CPPatientsdoctorDAO
* 说    明：表「CP_PATIENTSDOCTOR」的「 数据库访问层类 」，实现「临床路径患者开医嘱信息表 CP_PATIENTSDOCTOR 的数据访问接口」。
* ****************************************************************/
using System;
using System.Data;
using SystemFramework.NewCommon;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.ClinicalPathway;

namespace EntityDAO.His.ClinicalPathway
{
/// <summary>
/// 「CPPatientsdoctorDAO.cs」　数据库访问层
/// <para>
/// 说　　明：该类主要作用是：实现「临床路径患者开医嘱信息表 CP_PATIENTSDOCTOR 的数据访问接口」。
/// </para>
/// </summary>
    public class CPPatientsdoctorDAO
    {
        #region 1. 初始化
		#region 数据库访问处理器
        /// <summary>
        /// Data-access handler given to the constructor; every query and command in this class runs
        /// through it.
        /// </summary>
        private IDataAccess data = null;

        public CPPatientsdoctorDAO(IDataAccess data)
        {
            this.data = data;
        }
        #endregion
		#endregion

        #region 2. 公共方法
        /// <summary>
        /// 公共方法:【从DataReader中将数据读出】组合成【「临床路径患者开医嘱信息表CPPatientsdoctor」的「CPPatientsdoctorEntity」数据实体集合】。
        /// </summary>
        /// <param name="reader">数据读取器。</param>
        /// <returns>获取的实体。</returns>
        private CPPatientsdoctorData GetData(IDataReader reader)
        {
            // Passes no callback, so only the sixteen standard columns are filled.
            return this.GetData(reader, null);
        }
		/// <summary>
        /// 公共方法:【从DataReader中将数据读出】组合成【「临床路径患者开医嘱信息表CPPatientsdoctor」的「CPPatientsdoctorEntity」数据实体集合】。
        /// </summary>
        /// <param name="reader">数据读取器。</param>
        /// <param name="action">操作者。</param>
        /// <returns>获取的实体。</returns>
        private CPPatientsdoctorData GetData(IDataReader reader, Action<IDataReader, CPPatientsdoctorData> action)
        {
            // The reader must be positioned on a row and expose every column named below, since
            // each is looked up by name. A column holding DBNull leaves that property at the value
            // a new entity starts with.
            CPPatientsdoctorData entity = new CPPatientsdoctorData();
			#region 字段赋值 
			if (reader[CPPatientsdoctorTable.DOSE_FIELD] != System.DBNull.Value)
			{
			    entity.Dose = reader[CPPatientsdoctorTable.DOSE_FIELD].ToString();
			}
			
			if (reader[CPPatientsdoctorTable.EXPENTION_FIELD] != System.DBNull.Value)
			{
			    entity.Expention = reader[CPPatientsdoctorTable.EXPENTION_FIELD].ToString();
			}
			
			if (reader[CPPatientsdoctorTable.FREQID_FIELD] != System.DBNull.Value)
			{
			    entity.Freqid = reader[CPPatientsdoctorTable.FREQID_FIELD].ToString();
			}
			
			if (reader[CPPatientsdoctorTable.ISGENERATE_FIELD] != System.DBNull.Value)
			{
			    // ISGENERATE is converted with Convert.ToInt32 and UNITPRICE with
			    // Convert.ToDecimal; every other column is stored as its ToString text.
			    entity.Isgenerate = Convert.ToInt32(reader[CPPatientsdoctorTable.ISGENERATE_FIELD]);
			}
			
			if (reader[CPPatientsdoctorTable.MEDORDGROUP_FIELD] != System.DBNull.Value)
			{
			    entity.Medordgroup = reader[CPPatientsdoctorTable.MEDORDGROUP_FIELD].ToString();
			}
			
			if (reader[CPPatientsdoctorTable.MEDORDID_FIELD] != System.DBNull.Value)
			{
			    entity.Medordid = reader[CPPatientsdoctorTable.MEDORDID_FIELD].ToString();
			}
			
			if (reader[CPPatientsdoctorTable.MEDORDTYPE_FIELD] != System.DBNull.Value)
			{
			    entity.Medordtype = reader[CPPatientsdoctorTable.MEDORDTYPE_FIELD].ToString();
			}
			
			if (reader[CPPatientsdoctorTable.OFFICEID_FIELD] != System.DBNull.Value)
			{
			    entity.Officeid = reader[CPPatientsdoctorTable.OFFICEID_FIELD].ToString();
			}
			
			if (reader[CPPatientsdoctorTable.OFFICENAME_FIELD] != System.DBNull.Value)
			{
			    entity.Officename = reader[CPPatientsdoctorTable.OFFICENAME_FIELD].ToString();
			}
			
			if (reader[CPPatientsdoctorTable.PATIENTSCLINICALID_FIELD] != System.DBNull.Value)
			{
			    entity.Patientsclinicalid = reader[CPPatientsdoctorTable.PATIENTSCLINICALID_FIELD].ToString();
			}
			
			if (reader[CPPatientsdoctorTable.PATIENTSDOCTORID_FIELD] != System.DBNull.Value)
			{
			    entity.Patientsdoctorid = reader[CPPatientsdoctorTable.PATIENTSDOCTORID_FIELD].ToString();
			}
			
			if (reader[CPPatientsdoctorTable.PATIENTSFORMCONTENTSID_FIELD] != System.DBNull.Value)
			{
			    entity.Patientsformcontentsid = reader[CPPatientsdoctorTable.PATIENTSFORMCONTENTSID_FIELD].ToString();
			}
			
			if (reader[CPPatientsdoctorTable.REMARK_FIELD] != System.DBNull.Value)
			{
			    entity.Remark = reader[CPPatientsdoctorTable.REMARK_FIELD].ToString();
			}
			
			if (reader[CPPatientsdoctorTable.UNIT_FIELD] != System.DBNull.Value)
			{
			    entity.Unit = reader[CPPatientsdoctorTable.UNIT_FIELD].ToString();
			}
			
			if (reader[CPPatientsdoctorTable.UNITPRICE_FIELD] != System.DBNull.Value)
			{
			    entity.Unitprice = Convert.ToDecimal(reader[CPPatientsdoctorTable.UNITPRICE_FIELD]);
			}
			
			if (reader[CPPatientsdoctorTable.USAGEID_FIELD] != System.DBNull.Value)
			{
			    entity.Usageid = reader[CPPatientsdoctorTable.USAGEID_FIELD].ToString();
			}
			
			#endregion
            // The callback runs after the standard columns, so it can read extra columns from the
            // same row or overwrite any property just set.
            if (action != null) action(reader, entity);
			
            // Called last, after both the standard assignments and the callback, so it covers
            // every value placed on the entity.
            entity.AcceptChange();
            return entity;
        }
		#endregion

        #region 3. 执行基本操作
		
		/// <summary>
		/// 插入（Insert）
		/// </summary>
        public int Insert(CPPatientsdoctorData entity)
        {
            try
            {
                // Binds all sixteen columns, including PATIENTSDOCTORID, so the key comes from the
                // entity and is not generated here. The result of ExecuteNonQuery is returned
                // unchanged.
                string strSql = "INSERT INTO CP_PATIENTSDOCTOR (DOSE,EXPENTION,FREQID,ISGENERATE,MEDORDGROUP,MEDORDID,MEDORDTYPE,OFFICEID,OFFICENAME,PATIENTSCLINICALID,PATIENTSDOCTORID,PATIENTSFORMCONTENTSID,REMARK,UNIT,UNITPRICE,USAGEID) VALUES (@DOSE,@EXPENTION,@FREQID,@ISGENERATE,@MEDORDGROUP,@MEDORDID,@MEDORDTYPE,@OFFICEID,@OFFICENAME,@PATIENTSCLINICALID,@PATIENTSDOCTORID,@PATIENTSFORMCONTENTSID,@REMARK,@UNIT,@UNITPRICE,@USAGEID)";
				QueryParameterCollection param = new QueryParameterCollection();
                                            param.Add("@DOSE", entity.Dose);
                                            param.Add("@EXPENTION", entity.Expention);
                                            param.Add("@FREQID", entity.Freqid);
                                            param.Add("@ISGENERATE", entity.Isgenerate);
                                            param.Add("@MEDORDGROUP", entity.Medordgroup);
                                            param.Add("@MEDORDID", entity.Medordid);
                                            param.Add("@MEDORDTYPE", entity.Medordtype);
                                            param.Add("@OFFICEID", entity.Officeid);
                                            param.Add("@OFFICENAME", entity.Officename);
                                            param.Add("@PATIENTSCLINICALID", entity.Patientsclinicalid);
                                            param.Add("@PATIENTSDOCTORID", entity.Patientsdoctorid);
                                            param.Add("@PATIENTSFORMCONTENTSID", entity.Patientsformcontentsid);
                                            param.Add("@REMARK", entity.Remark);
                                            param.Add("@UNIT", entity.Unit);
                                            param.Add("@UNITPRICE", entity.Unitprice);
                                            param.Add("@USAGEID", entity.Usageid);
	
				return data.ExecuteNonQuery(strSql, param);
            }
            catch (System.Exception error)
            {                
				// Any failure is rethrown as LogonException with the original message and inner
				// exception, as in every method of this class.
				throw new LogonException(error.Message,error);
            }
        }
		/// <summary>
		/// 更新（Update）
		/// </summary>
        public int Update(CPPatientsdoctorData entity)
        {	
				try
				{	
					// PATIENTSDOCTORID is left out of SET and used only in WHERE, so an update
					// never changes the key. If no row has that key, nothing is written, and the
					// method returns whatever ExecuteNonQuery reports.
					string strSql = "UPDATE CP_PATIENTSDOCTOR SET DOSE=@DOSE,EXPENTION=@EXPENTION,FREQID=@FREQID,ISGENERATE=@ISGENERATE,MEDORDGROUP=@MEDORDGROUP,MEDORDID=@MEDORDID,MEDORDTYPE=@MEDORDTYPE,OFFICEID=@OFFICEID,OFFICENAME=@OFFICENAME,PATIENTSCLINICALID=@PATIENTSCLINICALID,PATIENTSFORMCONTENTSID=@PATIENTSFORMCONTENTSID,REMARK=@REMARK,UNIT=@UNIT,UNITPRICE=@UNITPRICE,USAGEID=@USAGEID WHERE PATIENTSDOCTORID=@PATIENTSDOCTORID";
				    QueryParameterCollection param = new QueryParameterCollection();
                                                param.Add("@DOSE", entity.Dose);
                                                param.Add("@EXPENTION", entity.Expention);
                                                param.Add("@FREQID", entity.Freqid);
                                                param.Add("@ISGENERATE", entity.Isgenerate);
                                                param.Add("@MEDORDGROUP", entity.Medordgroup);
                                                param.Add("@MEDORDID", entity.Medordid);
                                                param.Add("@MEDORDTYPE", entity.Medordtype);
                                                param.Add("@OFFICEID", entity.Officeid);
                                                param.Add("@OFFICENAME", entity.Officename);
                                                param.Add("@PATIENTSCLINICALID", entity.Patientsclinicalid);
                                                param.Add("@PATIENTSFORMCONTENTSID", entity.Patientsformcontentsid);
                                                param.Add("@REMARK", entity.Remark);
                                                param.Add("@UNIT", entity.Unit);
                                                param.Add("@UNITPRICE", entity.Unitprice);
                                                param.Add("@USAGEID", entity.Usageid);
                                                param.Add("@PATIENTSDOCTORID", entity.Patientsdoctorid);
					
					return data.ExecuteNonQuery(strSql, param);
				}
				catch (System.Exception error)
				{
					throw new LogonException(error.Message,error);
				}	
		}
		/// <summary>
		/// 删除（Delete）
		/// </summary>
		public int Delete(string patientsdoctorid)
		{	
				try
				{	
					// Removes the rows whose PATIENTSDOCTORID equals the argument and returns
					// ExecuteNonQuery's result.
					string strSql = "DELETE FROM CP_PATIENTSDOCTOR WHERE PATIENTSDOCTORID=@PATIENTSDOCTORID";
				    QueryParameterCollection param = new QueryParameterCollection();
                                                param.Add("@PATIENTSDOCTORID", patientsdoctorid);
                    return data.ExecuteNonQuery(strSql, param);
				}
				catch (System.Exception error)
				{
					throw new LogonException(error.Message,error);
				}	
		}

		/// <summary>
		/// 查询（GetAll）
		/// </summary>
		public EntityList<CPPatientsdoctorData> GetAll()
        {
			// Null for both arguments selects the default column list with no ORDER BY.
			return this.GetAll(null, null);
		}
		/// <summary>
        /// 查询（GetAll）
		/// </summary>
		public EntityList<CPPatientsdoctorData> GetAll(bool isOrderBy, string context)
        {
            // isOrderBy decides how context is used: true treats it as ORDER BY text, false as a
            // full SELECT statement. Example: GetAll(true, "UNIT") runs the default select
            // followed by " ORDER BY UNIT".
            if (isOrderBy)
				return this.GetAll(context, null);
			else
				return this.GetAll(null, context);
		}
		/// <summary>
        /// 查询（GetAll）【注：sqlText是【select * from TABLE】格式的SQL语句】（为了实现灵活性）
		/// </summary>
        public EntityList<CPPatientsdoctorData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<CPPatientsdoctorData> returnList = new EntityList<CPPatientsdoctorData>();
                
				// A null or empty orderBy becomes an empty suffix, so no ORDER BY is added.
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
				
                // A supplied sqlText replaces the default select, and the ORDER BY suffix is
                // appended to it as given. Example: sqlText "SELECT * FROM CP_PATIENTSDOCTOR" with
                // orderBy "DOSE" runs "SELECT * FROM CP_PATIENTSDOCTOR ORDER BY DOSE". Custom text
                // has to return all sixteen columns that GetData reads by name.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT DOSE,EXPENTION,FREQID,ISGENERATE,MEDORDGROUP,MEDORDID,MEDORDTYPE,OFFICEID,OFFICENAME,PATIENTSCLINICALID,PATIENTSDOCTORID,PATIENTSFORMCONTENTSID,REMARK,UNIT,UNITPRICE,USAGEID FROM CP_PATIENTSDOCTOR" + orderBy : sqlText + orderBy;
				
                // The using block disposes the reader even when GetData throws partway through.
                // The text runs without parameters, exactly as built above.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        CPPatientsdoctorData entity = this.GetData(reader);
						returnList.Add(entity);
                    }
                }
                // The list is created before the query, so an empty list, not null, is returned
                // when nothing matches.
                return returnList;
            }
            catch (System.Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
		/// <summary>
		/// 查询（Get）
		/// </summary>
		public EntityList<CPPatientsdoctorData> Get(string whereClause)
        {
			// Null orderBy and sqlText select the default columns, filtered by whereClause.
			return this.Get(whereClause, null, null);
		}
		/// <summary>
        /// 查询（Get）
		/// </summary>
		public EntityList<CPPatientsdoctorData> Get(string whereClause, bool isOrderBy, string context)
        {
            // As with GetAll, true places context in ORDER BY, while false uses it as the SELECT
            // text placed in front of the WHERE clause.
            if (isOrderBy)
				return this.Get(whereClause, context, null);
			else
				return this.Get(whereClause, null, context);
		}
        /// <summary>
        /// 查询（Get）【注：sqlText是【select * from TABLE where】格式的SQL语句】（为了实现灵活性）
        /// </summary>
        public EntityList<CPPatientsdoctorData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<CPPatientsdoctorData> returnList = new EntityList<CPPatientsdoctorData>();

				// whereClause is given without the WHERE keyword, which is added here; an empty
				// one adds no filter, so Get(null) returns every row.
				whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;

				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
				
                // Pieces are joined as select, then WHERE, then ORDER BY. Example:
                // Get("OFFICEID='3'", "DOSE", null) runs the default select followed by " WHERE
                // OFFICEID='3' ORDER BY DOSE". A custom sqlText gets the same suffixes, so text
                // that already has a WHERE would end up with a second one.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT DOSE,EXPENTION,FREQID,ISGENERATE,MEDORDGROUP,MEDORDID,MEDORDTYPE,OFFICEID,OFFICENAME,PATIENTSCLINICALID,PATIENTSDOCTORID,PATIENTSFORMCONTENTSID,REMARK,UNIT,UNITPRICE,USAGEID FROM CP_PATIENTSDOCTOR" + whereClause + orderBy : sqlText + whereClause + orderBy;
				
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        CPPatientsdoctorData entity = this.GetData(reader);
						returnList.Add(entity);
                    }
                }
                return returnList;
            }
            catch (System.Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

		/// <summary>
		/// 根据主键查询（GetByPrimaryKey）
		/// </summary>
		public CPPatientsdoctorData GetByPrimaryKey(string patientsdoctorid)
        {
			// Uses the default select keyed on PATIENTSDOCTORID.
			return this.GetByPrimaryKey(patientsdoctorid, null);
		}
		/// <summary>
		/// 根据主键查询（GetByPrimaryKey）
		/// </summary>
		public CPPatientsdoctorData GetByPrimaryKey(string patientsdoctorid, string sqlText)
        {
            try
            {			
				// Stays null when no row matches, so an unknown key returns null.
				CPPatientsdoctorData returnEntity = null;
				
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT DOSE,EXPENTION,FREQID,ISGENERATE,MEDORDGROUP,MEDORDID,MEDORDTYPE,OFFICEID,OFFICENAME,PATIENTSCLINICALID,PATIENTSDOCTORID,PATIENTSFORMCONTENTSID,REMARK,UNIT,UNITPRICE,USAGEID FROM CP_PATIENTSDOCTOR WHERE PATIENTSDOCTORID=@PATIENTSDOCTORID" : sqlText;
				
				// @PATIENTSDOCTORID is always bound, so a custom sqlText can filter on it the same
				// way as the default one.
				QueryParameterCollection param = new QueryParameterCollection();
                                            param.Add("@PATIENTSDOCTORID", patientsdoctorid);
							
				using (IDataReader reader = data.ExecuteReader(sqlText, param))
				{   
					// Each row read replaces the previous entity, so if the text returns several
					// rows, the last one is returned.
					while (reader.Read())
					{
						returnEntity = this.GetData(reader);
					}
				}
				return returnEntity;
			}
			catch (System.Exception error)
			{
				throw new LogonException(error.Message,error);
			} 
		}
		#endregion
    }
}
