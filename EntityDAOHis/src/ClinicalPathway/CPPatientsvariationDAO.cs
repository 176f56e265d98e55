/*
 * Maps rows of the CP_PATIENTSVARIATION table to CPPatientsvariationData entities and back,
 * through the IDataAccess given at construction. Insert, Update and Delete each build a
 * parameterized statement and return what data.ExecuteNonQuery returns. Every read path runs its
 * SQL through data.ExecuteReader and turns each row into an entity with GetData, so any custom
 * SELECT must return all seven columns that GetData reads. Overloads taking a bool and a string
 * only decide whether that string is an ORDER BY list or a replacement SQL text. Any exception is
 * rethrown as LogonException with the original kept as the inner exception.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OracleClient;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using EntityData.His.ClinicalPathway;

namespace EntityDAO.His.ClinicalPathway {
			public class CPPatientsvariationDAO { 
				private IDataAccess data;
				public CPPatientsvariationDAO(IDataAccess data) { 
					this.data = data;
				}

        private CPPatientsvariationData GetData(IDataReader reader) {
          return GetData(reader, null);
        }
				//根据record获取相应的实体
				private CPPatientsvariationData GetData(IDataReader reader, Action<IDataReader, CPPatientsvariationData> action) {
					CPPatientsvariationData entity = new CPPatientsvariationData();
          if (reader["CONDITIONTYPE"] != DBNull.Value) {entity.Conditiontype= reader["CONDITIONTYPE"].ToString();} 
          if (reader["OPERATIME"] != DBNull.Value) {entity.Operatime= Convert.ToDateTime(reader["OPERATIME"]);} 
          if (reader["OPERATIONUSER"] != DBNull.Value) {entity.Operationuser= reader["OPERATIONUSER"].ToString();} 
          if (reader["PATIENTSCLINICALID"] != DBNull.Value) {entity.Patientsclinicalid= reader["PATIENTSCLINICALID"].ToString();} 
          if (reader["PATIENTSVARIATIONID"] != DBNull.Value) {entity.Patientsvariationid= reader["PATIENTSVARIATIONID"].ToString();} 
          if (reader["VARIAITONSTATUS"] != DBNull.Value) {entity.Variaitonstatus= Convert.ToInt32(reader["VARIAITONSTATUS"]);} 
          if (reader["VARIATIONREASON"] != DBNull.Value) {entity.Variationreason= reader["VARIATIONREASON"].ToString();} 
					if (action != null) {
						action(reader, entity);
					}
					entity.AcceptChange();
					return entity;
				}
							
				#region 基本增删改查
				//增加
				public int Insert(CPPatientsvariationData entity) { 
					try { 
						string sqlText = "INSERT INTO CP_PATIENTSVARIATION (CONDITIONTYPE,OPERATIME,OPERATIONUSER,PATIENTSCLINICALID,PATIENTSVARIATIONID,VARIAITONSTATUS,VARIATIONREASON) VALUES (@CONDITIONTYPE,@OPERATIME,@OPERATIONUSER,@PATIENTSCLINICALID,@PATIENTSVARIATIONID,@VARIAITONSTATUS,@VARIATIONREASON)";
						
						QueryParameterCollection parameters = new QueryParameterCollection();
            parameters.Add("@CONDITIONTYPE",entity.Conditiontype);
            parameters.Add("@OPERATIME",entity.Operatime);
            parameters.Add("@OPERATIONUSER",entity.Operationuser);
            parameters.Add("@PATIENTSCLINICALID",entity.Patientsclinicalid);
            parameters.Add("@PATIENTSVARIATIONID",entity.Patientsvariationid);
            parameters.Add("@VARIAITONSTATUS",entity.Variaitonstatus);
            parameters.Add("@VARIATIONREASON",entity.Variationreason);			

						return data.ExecuteNonQuery(sqlText, parameters); 
					} catch (Exception e) { 
						throw new LogonException(e.Message,e);
					} 
				} 
				//修改
				public int Update(CPPatientsvariationData entity) {
					try {
						// PATIENTSVARIATIONID appears only in the WHERE clause, so the key itself
						// is never changed by this update, and a key matching no row updates
						// nothing.
						string sqlText = "UPDATE CP_PATIENTSVARIATION SET CONDITIONTYPE=@CONDITIONTYPE,OPERATIME=@OPERATIME,OPERATIONUSER=@OPERATIONUSER,PATIENTSCLINICALID=@PATIENTSCLINICALID,VARIAITONSTATUS=@VARIAITONSTATUS,VARIATIONREASON=@VARIATIONREASON WHERE PATIENTSVARIATIONID=@PATIENTSVARIATIONID";
						
						QueryParameterCollection parameters = new QueryParameterCollection();
            parameters.Add("@CONDITIONTYPE",entity.Conditiontype);
            parameters.Add("@OPERATIME",entity.Operatime);
            parameters.Add("@OPERATIONUSER",entity.Operationuser);
            parameters.Add("@PATIENTSCLINICALID",entity.Patientsclinicalid);
            parameters.Add("@VARIAITONSTATUS",entity.Variaitonstatus);
            parameters.Add("@VARIATIONREASON",entity.Variationreason);
            parameters.Add("@PATIENTSVARIATIONID",entity.Patientsvariationid);			

						return data.ExecuteNonQuery(sqlText, parameters); 
					} catch(Exception e) { 
						throw new LogonException(e.Message,e);
					}
				}
				//删除
				public int Delete(string patientsvariationid) {
					try {
						string sqlText = "DELETE FROM CP_PATIENTSVARIATION WHERE PATIENTSVARIATIONID=@PATIENTSVARIATIONID";
						
						QueryParameterCollection parameters = new QueryParameterCollection();
            parameters.Add("@PATIENTSVARIATIONID",patientsvariationid);			

						return data.ExecuteNonQuery(sqlText, parameters);
					} catch(Exception e) { 
						throw new LogonException(e.Message,e);
					}
				}
				#endregion
				
				#region 获取多个对象
				//获取全部
				public EntityList<CPPatientsvariationData> GetAll() {
					return GetAll(null, null);
				}
				//获取全部，并排序
				public EntityList<CPPatientsvariationData> GetAll(bool isOrderBy, string context) {
					if (isOrderBy) {
						return GetAll(context, null);
					} else {
						return GetAll(null, context);
					}
				}
				//获取全部，并排序，自己在sqlText中添加SQL文本
				public EntityList<CPPatientsvariationData> GetAll(string orderBy, string sqlText) {
					try {
						EntityList<CPPatientsvariationData> entityList = new EntityList<CPPatientsvariationData>();
						// The ORDER BY keyword is added here, so orderBy holds only the column
						// list; null or empty adds nothing.
						orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
						// A caller's sqlText is used as given with only the ORDER BY suffix
						// appended, so it must not already end in its own ORDER BY.
						sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CONDITIONTYPE,OPERATIME,OPERATIONUSER,PATIENTSCLINICALID,PATIENTSVARIATIONID,VARIAITONSTATUS,VARIATIONREASON FROM CP_PATIENTSVARIATION" + orderBy : sqlText + orderBy;;
						using(IDataReader reader = data.ExecuteReader(sqlText)) {
							while(reader.Read()) {
								CPPatientsvariationData dataEntity= GetData(reader); 
								entityList.Add(dataEntity);
							}
						}
						return entityList;
					} catch(Exception e) { 
						throw new LogonException(e.Message,e);
					} 
				}
				//条件查询
				public EntityList<CPPatientsvariationData> Get(string whereClause) {
					return Get(whereClause, null, null);
				}
				//条件查询，并排序
				public EntityList<CPPatientsvariationData> Get(string whereClause, bool isOrderBy, string context) {
					if (isOrderBy) {
						return Get(whereClause, context, null);
					} else {
						return Get(whereClause, null, context);
					}
				}
				//条件查询，并排序，自己在sqlText中添加SQL文本
				public EntityList<CPPatientsvariationData> Get(string whereClause, string orderBy, string sqlText) {
					try {
						EntityList<CPPatientsvariationData> entityList = new EntityList<CPPatientsvariationData>();
						// The WHERE keyword is added here, so whereClause holds only the
						// condition; null or empty returns every row.
						whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
						orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
						// With a custom sqlText the WHERE and ORDER BY parts are appended after it
						// in that order, so that text must end where a WHERE can follow.
						sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CONDITIONTYPE,OPERATIME,OPERATIONUSER,PATIENTSCLINICALID,PATIENTSVARIATIONID,VARIAITONSTATUS,VARIATIONREASON FROM CP_PATIENTSVARIATION" + whereClause + orderBy : sqlText + whereClause + orderBy; 
						using(IDataReader reader = data.ExecuteReader(sqlText)) {
							while(reader.Read()) {
								CPPatientsvariationData dataEntity= GetData(reader); 
								entityList.Add(dataEntity);
							}
						}
						return entityList;
					} catch(Exception e) { 
						throw new LogonException(e.Message,e);
					}
				}
				#endregion
				
				#region 获取单个对象
				//通过主键获取
				public CPPatientsvariationData GetByPrimaryKey(string patientsvariationid) {
					return GetByPrimaryKey(patientsvariationid, null);
				}
				//通过主键获取，自己在sqlText中添加SQL文本
				public CPPatientsvariationData GetByPrimaryKey(string patientsvariationid, string sqlText) {
					try {
            CPPatientsvariationData entity = null;
						// The @PATIENTSVARIATIONID parameter is always added, so a custom sqlText
						// should use that name.
						sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CONDITIONTYPE,OPERATIME,OPERATIONUSER,PATIENTSCLINICALID,PATIENTSVARIATIONID,VARIAITONSTATUS,VARIATIONREASON FROM CP_PATIENTSVARIATION WHERE PATIENTSVARIATIONID=@PATIENTSVARIATIONID" : sqlText;
						QueryParameterCollection parameters = new QueryParameterCollection();
            parameters.Add("@PATIENTSVARIATIONID",patientsvariationid);			
						using(IDataReader reader = data.ExecuteReader(sqlText, parameters)) {
							// Each row read overwrites entity, so the result is null when no row
							// matches and the last row read when several do.
							while(reader.Read()) {
                entity = GetData(reader);
							}
						}
						return entity;
					} catch(Exception e) { 
						throw new LogonException(e.Message,e);
					}
				}
				#endregion
				
				/// <summary>
				/// Returns variations whose OPERATIME is in a day range; a null start returns the
				/// whole table, ignoring end, and a null end leaves the range open at the top.
				/// </summary>
				public EntityList<CPPatientsvariationData> GetVariationData(DateTime? start, DateTime? end) {
				    if (start == null)
				        return GetAll();
				    
				    string strsql = "select * from CP_PATIENTSVARIATION where OPERATIME >= @STARTTIME" + (end == null ? string.Empty : " AND OPERATIME <= @ENDTIME");
				    
				    try {
				        EntityList<CPPatientsvariationData> entityList = new EntityList<CPPatientsvariationData>();
				        QueryParameterCollection parameters = new QueryParameterCollection();
				        // Truncating start to its date includes the whole first day: a start at
				        // 14:30 still matches rows from midnight that day.
				        parameters.Add("@STARTTIME", start.Value.Date);
				        // The end is widened to 23:59:59 of its own day by formatting the date and
				        // parsing it back, so an end at 09:00 still includes rows later that day.
				        if (end != null) parameters.Add("@ENDTIME", DateTime.Parse(end.Value.ToString("yyyy-MM-dd") + " 23:59:59"));
	    				using(IDataReader reader = data.ExecuteReader(strsql, parameters)) {
		    						while(reader.Read()) {
				    						CPPatientsvariationData dataEntity = GetData(reader); 
						    				entityList.Add(dataEntity);
    						}
    					}
	    				
	    			    return entityList;   
				    }
	   			    catch (Exception e) {
	   			        throw new LogonException(e.Message, e);
	   				}
				}
				
			}
}
