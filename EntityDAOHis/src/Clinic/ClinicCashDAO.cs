/*
 * Reads and writes clinic cash rows held in ClinicCashData datasets, through an injected
 * IDataAccess. Each write method builds one SqlStruct that holds SQL text and parameter-to-column
 * pairings, then runs it once per DataRow. updateEntity chooses INSERT, DELETE or UPDATE from each
 * changed row's RowState. Rows are identified by the pair OPERATORID and OPERATETIME. The lookup
 * methods bind values into a QueryParameterCollection and fill a dataset through ExecuteDataset.
 * Every method rethrows any failure as a LogonException that keeps the original message and inner
 * exception.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Clinic;
namespace EntityDAO.His.Clinic
{
	/// <summary>
	/// Implements IEntityDAO; its only state is the data-access object handed to the constructor.
	/// </summary>
	public  class ClinicCashDAO : IEntityDAO
	{
		/// <summary>
		/// Set once by the constructor and used by every method. A null argument is not checked
		/// here; because each use sits inside a try block, it would surface as a LogonException on
		/// first use.
		/// </summary>
		private IDataAccess data = null;
	    public ClinicCashDAO(IDataAccess data)
	    {
	        this.data = data;
	    }
        /// <summary>
        /// 把实体数据插入数据库
        /// </summary>
        /// <param name="entityData">实体数据集</param>
        public void insertEntity(DataSet entityData)
        {
            try
            {		 
				// One SqlStruct is built before the loop and shared by all rows, since the text
				// and pairings are the same for every insert.
				SqlStruct sql =new  SqlStruct();
				// Seven columns are inserted. Each @name in the values list has a matching
				// ParamField below that pairs it with a ClinicCashData column constant.
				sql.SqlString =@"INSERT INTO " + ClinicCashData.TableName  + @" (OPERATEDATE,BALANCEMONEY,OPERATETIME,CHECKTIME,ISBALANCE,OPERATORID,OFFICETYPE) values (@OPERATEDATE,@BALANCEMONEY,@OPERATETIME,@CHECKTIME,@ISBALANCE,@OPERATORID,@OFFICETYPE)";
				sql.ParamFields=new ParamField[]{
													new ParamField("@OPERATEDATE",EntityData.His.Clinic.ClinicCashData.OPERATEDATE_FIELD),
													new ParamField("@BALANCEMONEY",EntityData.His.Clinic.ClinicCashData.BALANCEMONEY_FIELD),
													new ParamField("@OPERATETIME",EntityData.His.Clinic.ClinicCashData.OPERATETIME_FIELD),
													new ParamField("@CHECKTIME",EntityData.His.Clinic.ClinicCashData.CHECKTIME_FIELD),
													new ParamField("@ISBALANCE",EntityData.His.Clinic.ClinicCashData.ISBALANCE_FIELD),
													new ParamField("@OPERATORID",EntityData.His.Clinic.ClinicCashData.OPERATORID_FIELD),
													new ParamField("@OFFICETYPE",EntityData.His.Clinic.ClinicCashData.OFFICETYPE_FIELD)};
				
				// Every row of the ClinicCashData table is inserted whatever its RowState, so a
				// dataset with three rows issues three INSERT statements. A dataset without that
				// table gives a null lookup, and the resulting error ends as a LogonException.
				foreach(DataRow row in entityData.Tables[ClinicCashData.TableName].Rows)
				{
					data.ExecuteNonQuery(row,sql);
				}
		

            }
            catch (System.Exception error)
            {                
				// A failure partway through the loop is rethrown as LogonException, and rows
				// inserted before it are not rolled back here.
				throw new LogonException(error.Message,error);
            }
        }
		
		//修改数据
		/// <summary>
		/// 把实体数据更新到数据库中
		/// </summary>
		/// <param name="entityData">实体数据集</param>
        public void updateEntity(DataSet entityData)
		{	
				try
				{	           
					SqlStruct sql=new SqlStruct();
					// GetChanges returns a copy holding only added, deleted and modified rows, or
					// null when nothing changed; null ends the method without touching the
					// database.
					DataSet dirty=entityData.GetChanges();
					if (dirty == null) return;
					foreach(DataRow row in dirty.Tables[ClinicCashData.TableName].Rows)
					{	
						// The shared SqlStruct is overwritten in each case before it runs, so rows
						// of different states can follow one another in any order. Other row
						// states match no case and issue no statement. Example: one added row and
						// two modified rows give one INSERT, then two UPDATEs, in row order.
						switch(row.RowState)
						{
							case System.Data.DataRowState.Added:
								sql.SqlString =@"INSERT INTO " + ClinicCashData.TableName  + @" (OPERATEDATE,BALANCEMONEY,OPERATETIME,CHECKTIME,ISBALANCE,OPERATORID,OFFICETYPE) values (@OPERATEDATE,@BALANCEMONEY,@OPERATETIME,@CHECKTIME,@ISBALANCE,@OPERATORID,@OFFICETYPE)";
								sql.ParamFields=new ParamField[]{
																		new ParamField("@OPERATEDATE",EntityData.His.Clinic.ClinicCashData.OPERATEDATE_FIELD),
																		new ParamField("@BALANCEMONEY",EntityData.His.Clinic.ClinicCashData.BALANCEMONEY_FIELD),
																		new ParamField("@OPERATETIME",EntityData.His.Clinic.ClinicCashData.OPERATETIME_FIELD),
																		new ParamField("@CHECKTIME",EntityData.His.Clinic.ClinicCashData.CHECKTIME_FIELD),
																		new ParamField("@ISBALANCE",EntityData.His.Clinic.ClinicCashData.ISBALANCE_FIELD),
																		new ParamField("@OPERATORID",EntityData.His.Clinic.ClinicCashData.OPERATORID_FIELD),
																		new ParamField("@OFFICETYPE",EntityData.His.Clinic.ClinicCashData.OFFICETYPE_FIELD)};
				
								data.ExecuteNonQuery(row,sql);		
								break;

							case System.Data.DataRowState.Deleted:

								sql.SqlString = @"DELETE from " + ClinicCashData.TableName + @" WHERE OPERATORID=@OPERATORID AND OPERATETIME=@OPERATETIME";
								sql.ParamFields = new ParamField[]{new ParamField("@OPERATORID",EntityData.His.Clinic.ClinicCashData.OPERATORID_FIELD),
                                                                        new ParamField("@OPERATETIME",EntityData.His.Clinic.ClinicCashData.OPERATETIME_FIELD)};
								// A deleted row's current values cannot be read, so RejectChanges
								// restores its original values, including the key pair, before the
								// DELETE runs. This acts on the copy from GetChanges, not on the
								// caller's dataset.
								row.RejectChanges();
								data.ExecuteNonQuery(row,sql );
								break;

						case System.Data.DataRowState.Modified:
	
								// OPERATORID and OPERATETIME appear only in the WHERE clause, so
								// this update never rewrites a row's key columns.
								sql.SqlString=@"UPDATE "+ClinicCashData.TableName +" SET OFFICETYPE=@OFFICETYPE,OPERATEDATE=@OPERATEDATE,BALANCEMONEY=@BALANCEMONEY,CHECKTIME=@CHECKTIME,ISBALANCE=@ISBALANCE WHERE OPERATORID=@OPERATORID AND OPERATETIME=@OPERATETIME";
								sql.ParamFields= new ParamField[]{
																	 new ParamField("@OPERATEDATE",EntityData.His.Clinic.ClinicCashData.OPERATEDATE_FIELD),
																	 new ParamField("@BALANCEMONEY",EntityData.His.Clinic.ClinicCashData.BALANCEMONEY_FIELD),
																	 new ParamField("@CHECKTIME",EntityData.His.Clinic.ClinicCashData.CHECKTIME_FIELD),
																	 new ParamField("@ISBALANCE",EntityData.His.Clinic.ClinicCashData.ISBALANCE_FIELD),
																	 new ParamField("@OPERATORID",EntityData.His.Clinic.ClinicCashData.OPERATORID_FIELD),
																	 new ParamField("@OPERATETIME",EntityData.His.Clinic.ClinicCashData.OPERATETIME_FIELD),
                                                                     new ParamField("@OFFICETYPE",EntityData.His.Clinic.ClinicCashData.OFFICETYPE_FIELD)};
								data.ExecuteNonQuery(row,sql);
								break;

						}

					}			
			
				}
				catch (System.Exception error)
				{
					// Rows handled before a failure stay written. The method opens no transaction
					// of its own and does not call AcceptChanges on the caller's dataset.
					throw new LogonException(error.Message,error);
				}

					
		}
		 
		//删除数据
		/// <summary>
		/// 从数据库中删除实体数据
		/// </summary>
		/// <param name="entityData">实体数据集</param>
		public void deleteEntity(DataSet entityData)
		{	

				try
				{			
					SqlStruct sql = new SqlStruct();
					// Every row present in the table is deleted by its OPERATORID and OPERATETIME
					// pair, whatever its RowState, using one shared SqlStruct.
					sql.SqlString = @"DELETE from " + ClinicCashData.TableName + @" WHERE OPERATORID=@OPERATORID AND OPERATETIME=@OPERATETIME";
									sql.ParamFields = new 	ParamField[]{
											new ParamField("@OPERATORID",EntityData.His.Clinic.ClinicCashData.OPERATORID_FIELD),
											new ParamField("@OPERATETIME",EntityData.His.Clinic.ClinicCashData.OPERATETIME_FIELD)};

					foreach(DataRow row in entityData.Tables[ClinicCashData.TableName].Rows)
					{
						data.ExecuteNonQuery(row,sql);	
					}
			
					
				}
				catch (System.Exception error)
				{
					throw new LogonException(error.Message,error);
				}	

				
		}
	
		/// <summary>
		/// 通用数据集查询
		/// </summary>
		/// <param name="strKeyValue">主键值</param>
		/// <returns>数据集</returns>
		public DataSet FindByPrimaryKey(Object strKeyValue)
		{
			try
			{		
				SqlStruct sql = new SqlStruct();
				string    strSql="";
				QueryParameterCollection queryParams;
				// Results are loaded into a new typed ClinicCashData set under its table name.
				// When nothing matches, the set comes back with no matching rows rather than null.
				ClinicCashData  dataset = new EntityData.His.Clinic.ClinicCashData();
	
				strSql = "SELECT D_CLINICCASH.OFFICETYPE,D_CLINICCASH.OPERATEDATE,D_CLINICCASH.BALANCEMONEY,D_CLINICCASH.OPERATETIME,D_CLINICCASH.CHECKTIME,D_CLINICCASH.ISBALANCE,D_CLINICCASH.OPERATORID"
						+" from D_CLINICCASH WHERE OPERATORID=@OPERATORID AND OPERATETIME=@OPERATETIME";
				queryParams = new QueryParameterCollection(2);
					queryParams.Add("@OPERATORID",strKeyValue); 
					queryParams.Add("@OPERATETIME",strKeyValue);
				data.ExecuteDataset(strSql, queryParams, dataset, EntityData.His.Clinic.ClinicCashData.TableName);		
				
				return dataset; 		
			}
			catch (System.Exception error)
			{
				throw new LogonException(error.Message,error);
			}
		}

		/// <summary>
		/// KeyValue[0] is the operator ID and KeyValue[1] the operate time. A list with fewer than
		/// two items throws ArgumentOutOfRangeException, which is rewrapped as LogonException, and
		/// any items after the second are ignored.
		/// </summary>
		public DataSet  FindByPrimaryKey(System.Collections.ArrayList KeyValue )
		{
			try
			{		
				SqlStruct sql = new SqlStruct();
				string    strSql="";
				QueryParameterCollection queryParams;
				ClinicCashData  dataset = new   EntityData.His.Clinic.ClinicCashData();
	
				strSql = "SELECT D_CLINICCASH.OFFICETYPE,D_CLINICCASH.OPERATEDATE,D_CLINICCASH.BALANCEMONEY,D_CLINICCASH.OPERATETIME,D_CLINICCASH.CHECKTIME,D_CLINICCASH.ISBALANCE,D_CLINICCASH.OPERATORID"
						+" from D_CLINICCASH WHERE OPERATORID=@OPERATORID AND OPERATETIME=@OPERATETIME";
				queryParams = new QueryParameterCollection(2);
					queryParams.Add("@OPERATORID",KeyValue[0]); 
					queryParams.Add("@OPERATETIME",KeyValue[1]);
				data.ExecuteDataset(strSql, queryParams,dataset, ClinicCashData.TableName);		
				
				return dataset; 		
			}
			catch (System.Exception error)
			{
				throw new LogonException(error.Message,error);
			}
		}
		/// <summary>
		/// 通用数据集查询 通过操作员ID查询日记帐数据
		/// </summary>
		/// <param name="Operatorid">操作员ID</param>
		/// <returns>操作员日记帐数据集</returns>
		public DataSet FindByOperatoridAndType(string Operatorid, string OfficeType, DateTime StarTime, DateTime EndTime)
        {
            string strSql;
            // A plain untyped DataSet is returned, so callers read OPERATORNAME and the other
            // columns by name from the table named ClinicCashData.TableName.
            DataSet dataset = new DataSet();

            try
            {
                // Joins D_CLINICCASH with T_OPERATOR to add OPERATORNAME, keeps only rows with
                // ISBALANCE = 0 for the given operator and office type, and sorts newest
                // OPERATETIME first. The window includes both ends, so with StarTime 08:00 and
                // EndTime 17:00 a row stamped exactly 17:00 is returned.
                strSql = @"SELECT D_CLINICCASH.*,T_OPERATOR.OPERATORNAME FROM D_CLINICCASH,T_OPERATOR where D_CLINICCASH.OPERATORID =@OPERATORID and OFFICETYPE =@OFFICETYPE and D_CLINICCASH.OPERATORID = T_OPERATOR.OPERATORID and D_CLINICCASH.ISBALANCE = 0 and OPERATETIME>=:STARTTIME and OPERATETIME<=:ENDTIME ORDER BY OPERATETIME DESC";
                QueryParameterCollection queryParams = new QueryParameterCollection(4);
                queryParams.Add("@OPERATORID", Operatorid);
                queryParams.Add("@OFFICETYPE", OfficeType);
                queryParams.Add("@STARTTIME", StarTime);
                queryParams.Add("@ENDTIME", EndTime);
                data.ExecuteDataset(strSql, queryParams, dataset, ClinicCashData.TableName);
                return dataset;
            }
            catch (System.Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        public DataSet FindByOperatoridAndType(string Operatorid, string OfficeType)
        {
            string strSql;
            DataSet dataset = new DataSet();

            try
            {
                // Same join, filter and order as the four-argument overload, without the time
                // window, so all unbalanced rows of that operator and office type come back.
                strSql = @"SELECT D_CLINICCASH.*,T_OPERATOR.OPERATORNAME FROM D_CLINICCASH,T_OPERATOR where D_CLINICCASH.OPERATORID =@OPERATORID and OFFICETYPE =@OFFICETYPE and D_CLINICCASH.OPERATORID = T_OPERATOR.OPERATORID and D_CLINICCASH.ISBALANCE = 0 ORDER BY OPERATETIME DESC";
                QueryParameterCollection queryParams = new QueryParameterCollection(2);
                queryParams.Add("@OPERATORID", Operatorid);
                queryParams.Add("@OFFICETYPE", OfficeType);
                data.ExecuteDataset(strSql, queryParams, dataset, ClinicCashData.TableName);
                return dataset;
            }
            catch (System.Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        public DataSet FindByOperatoridAndTypeTime(string Operatorid, string OfficeType, string OperateTime)
        {
            string strSql;
            DataSet dataset = new DataSet();

            try
            {
                // Only a lower bound applies here: rows whose OPERATETIME is at or after the given
                // value are returned, newest first.
                strSql = @"SELECT D_CLINICCASH.*,T_OPERATOR.OPERATORNAME FROM D_CLINICCASH,T_OPERATOR where D_CLINICCASH.OPERATORID =@OPERATORID and OFFICETYPE =@OFFICETYPE and D_CLINICCASH.OPERATORID = T_OPERATOR.OPERATORID and D_CLINICCASH.ISBALANCE = 0 and D_CLINICCASH.OPERATETIME>=:OPERATETIME ORDER BY OPERATETIME DESC";            
                QueryParameterCollection queryParams = new QueryParameterCollection(3);
                queryParams.Add("@OPERATORID", Operatorid);
                queryParams.Add("@OFFICETYPE", OfficeType);
                queryParams.Add("@OPERATETIME", OperateTime);
                data.ExecuteDataset(strSql, queryParams, dataset, ClinicCashData.TableName);
                return dataset;
            }
            catch (System.Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
	}
		
}
