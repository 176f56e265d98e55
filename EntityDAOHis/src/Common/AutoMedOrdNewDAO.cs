/*
 * Maintains rows of C_AUTOMEDORD_NEW through the injected IDataAccess, using @-prefixed named
 * parameters and treating EXECOFFICE, USAGEID and ITEMNO together as the row key for updates and
 * deletes. The write methods take a DataSet with a table of that name and issue one statement per
 * row. updateEntity picks the statement from each changed row's state, while
 * updateEntityAutoMedord rewrites every column, key included, and finds rows by their original key
 * values. The lookups return a new AutoMedOrdNewData filled under the same table name. Failures
 * are rethrown as LogonException with the original exception as the inner exception.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;
using EntityData.His.Common;


namespace EntityDAO.His.Common
{
	public class AutoMedOrdNewDAO: IEntityDAO
	{
		///<summary>
		///Data access instance
		///</summary>
		IDataAccess data;

		/// <summary>
		/// Constructor
		/// </summary>
		public AutoMedOrdNewDAO()
		{
		}

		/// <summary>
		/// Sets the data access object that every method uses. An instance built with the
		/// parameterless constructor has none, so its methods fail and surface as LogonException.
		/// </summary>
		public AutoMedOrdNewDAO(IDataAccess data)
		{
			this.data = data;
		}
		#region insert update delete Method
		/// <summary>
		/// insert data into C_AUTOMEDORD_NEW
		/// </summary>
		/// <param name="entityData"></param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct strSql=new SqlStruct();				
				strSql.SqlString ="INSERT INTO C_AUTOMEDORD_NEW (EXECOFFICE,USAGEID,ITEMNO,MEDORDTYPE,MEDORD,UNIT,AMOUNT,OPERATORID,ISEXEOFFICE) values (@EXECOFFICE,@USAGEID,@ITEMNO,@MEDORDTYPE,@MEDORD,@UNIT,@AMOUNT,@OPERATORID,@ISEXEOFFICE)";
				strSql.ParamFields=new ParamField[]{new ParamField("@EXECOFFICE","EXECOFFICE"),new ParamField("@USAGEID","USAGEID"),new ParamField("@ITEMNO","ITEMNO"),new ParamField("@MEDORDTYPE","MEDORDTYPE"),new ParamField("@MEDORD","MEDORD"),new ParamField("@UNIT","UNIT"),new ParamField("@AMOUNT","AMOUNT"),new ParamField("@OPERATORID","OPERATORID"),new ParamField("@ISEXEOFFICE","ISEXEOFFICE")};
                
				// Inserts every row of the table, whatever its RowState. One SqlStruct is reused
				// for all rows, since the statement is the same for each.
				foreach(DataRow dr in entityData.Tables["C_AUTOMEDORD_NEW"].Rows)
				{
					data.ExecuteNonQuery(dr,strSql);
				}	
                
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// update data into C_AUTOMEDORD_NEW
		/// </summary>
		/// <param name="entityData"></param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				SqlStruct strSql=new SqlStruct();
                
				// GetChanges returns a copy holding only Added, Deleted and Modified rows. When
				// nothing has changed it returns null, and the dereference then throws, which is
				// wrapped as LogonException.
				foreach(DataRow dr in entityData.GetChanges().Tables["C_AUTOMEDORD_NEW"].Rows)
				{
					switch(dr.RowState)
					{
						case DataRowState.Added:
							strSql.SqlString = "INSERT INTO C_AUTOMEDORD_NEW (EXECOFFICE,USAGEID,ITEMNO,MEDORDTYPE,MEDORD,UNIT,AMOUNT,OPERATORID,ISEXEOFFICE) values (@EXECOFFICE,@USAGEID,@ITEMNO,@MEDORDTYPE,@MEDORD,@UNIT,@AMOUNT,@OPERATORID,@ISEXEOFFICE)";
							strSql.ParamFields= new ParamField[]{new ParamField("@EXECOFFICE","EXECOFFICE"),new ParamField("@USAGEID","USAGEID"),new ParamField("@ITEMNO","ITEMNO"),new ParamField("@MEDORDTYPE","MEDORDTYPE"),new ParamField("@MEDORD","MEDORD"),new ParamField("@UNIT","UNIT"),new ParamField("@AMOUNT","AMOUNT"),new ParamField("@OPERATORID","OPERATORID"),new ParamField("@ISEXEOFFICE","ISEXEOFFICE")};
							data.ExecuteNonQuery(dr,strSql);

							break;

						case DataRowState.Deleted:
							strSql.SqlString ="DELETE from C_AUTOMEDORD_NEW WHERE EXECOFFICE=@EXECOFFICE AND USAGEID=@USAGEID AND ITEMNO=@ITEMNO";
							strSql.ParamFields=new ParamField[]{new ParamField("@EXECOFFICE","EXECOFFICE"),new ParamField("@USAGEID","USAGEID"),new ParamField("@ITEMNO","ITEMNO")};
							// A deleted row hides its current values, so RejectChanges brings back
							// the original key columns for binding. This affects only the copy,
							// and the caller's row stays marked as deleted.
							dr.RejectChanges();	
							data.ExecuteNonQuery(dr,strSql);
							break;

						case DataRowState.Modified:
							// The key columns appear only in WHERE and never in SET, so this
							// statement cannot change a row's key. updateEntityAutoMedord sets
							// them and matches on their original values.
							strSql.SqlString ="UPDATE C_AUTOMEDORD_NEW SET MEDORDTYPE=@MEDORDTYPE,MEDORD=@MEDORD,UNIT=@UNIT,AMOUNT=@AMOUNT,OPERATORID=@OPERATORID,ISEXEOFFICE=@ISEXEOFFICE WHERE EXECOFFICE=@EXECOFFICE AND USAGEID=@USAGEID and ITEMNO=@ITEMNO";
							strSql.ParamFields=new ParamField[]{new ParamField("@MEDORDTYPE","MEDORDTYPE"),new ParamField("@MEDORD","MEDORD"),new ParamField("@UNIT","UNIT"),new ParamField("@AMOUNT","AMOUNT"),new ParamField("@OPERATORID","OPERATORID"),new ParamField("@ISEXEOFFICE","ISEXEOFFICE"),new ParamField("@EXECOFFICE","EXECOFFICE"),new ParamField("@USAGEID","USAGEID"),new ParamField("@ITEMNO","ITEMNO")};
							data.ExecuteNonQuery(dr,strSql);
							break;
					}

				}	
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// Writes every column of each changed row, key columns included, and finds the stored row
		/// by the original values of its key. This lets an edit to EXECOFFICE, USAGEID or ITEMNO
		/// move the row to a new key. For example, changing ITEMNO from 1 to 2 on a row keyed
		/// A/U1/1 runs SET ITEMNO=2 … WHERE EXECOFFICE=A AND USAGEID=U1 AND ITEMNO=1.
		/// </summary>
		public void updateEntityAutoMedord(DataSet entityData)
		{
			try
			{
				// Every changed row gets this UPDATE, whatever its state, but only Modified rows
				// have both a readable current version and an Original version. An Added row has
				// no Original version and a Deleted row has no readable current value, so either
				// one throws.
				foreach(DataRow dr in entityData.GetChanges().Tables["C_AUTOMEDORD_NEW"].Rows)
				{
					string sqlStr =  "UPDATE C_AUTOMEDORD_NEW SET ITEMNO=@ITEMNO,EXECOFFICE=@EXECOFFICE,USAGEID=@USAGEID,MEDORDTYPE=@MEDORDTYPE,MEDORD=@MEDORD,UNIT=@UNIT,AMOUNT=@AMOUNT,OPERATORID=@OPERATORID,ISEXEOFFICE=@ISEXEOFFICE WHERE EXECOFFICE=@OLDEXECOFFICE AND USAGEID=@OLDUSAGEID and ITEMNO=@OLDITEMNO";
					// Twelve parameters: nine new column values plus three original key values.
					QueryParameterCollection paras = new QueryParameterCollection(12);
					paras.Add("@ITEMNO", dr["ITEMNO"]);
					paras.Add("@EXECOFFICE", dr["EXECOFFICE"]);
					paras.Add("@USAGEID", dr["USAGEID"]);
					paras.Add("@MEDORDTYPE", dr["MEDORDTYPE"]);
					paras.Add("@MEDORD", dr["MEDORD"]);
					paras.Add("@UNIT", dr["UNIT"]);
					paras.Add("@AMOUNT", dr["AMOUNT"]);
					paras.Add("@OPERATORID", dr["OPERATORID"]);
					paras.Add("@ISEXEOFFICE", dr["ISEXEOFFICE"]);
					// DataRowVersion.Original gives each key column's value as it was when the row
					// was loaded or last accepted, before the edit.
					paras.Add("@OLDEXECOFFICE", dr["EXECOFFICE",DataRowVersion.Original]);
					paras.Add("@OLDUSAGEID", dr["USAGEID",DataRowVersion.Original]);
					paras.Add("@OLDITEMNO", dr["ITEMNO",DataRowVersion.Original]);
					data.ExecuteNonQuery(sqlStr,paras);
				}	
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// delete data into C_AUTOMEDORD_NEW
		/// </summary>
		/// <param name="entityData"></param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct strSql=new SqlStruct();
				strSql.SqlString ="DELETE C_AUTOMEDORD_NEW WHERE EXECOFFICE=@EXECOFFICE AND USAGEID=@USAGEID and ITEMNO=@ITEMNO ";
				strSql.ParamFields=new ParamField[]{new ParamField("@EXECOFFICE","EXECOFFICE"),new ParamField("@USAGEID","USAGEID"),new ParamField("@ITEMNO","ITEMNO")};

				// Deletes by the three key columns for every row in the table, whatever its
				// RowState. The DataSet itself is left unchanged.
				foreach(DataRow dr in entityData.Tables["C_AUTOMEDORD_NEW"].Rows)
				{
					data.ExecuteNonQuery(dr,strSql);
				}	
                
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		#endregion insert update delete Method
		#region Find Method
		/// <summary>
		/// FindByPrimaryKey	
		/// </summary>
		/// <param name="strKeyValue"></param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct strSql=new SqlStruct();
				String strSQL="";
				QueryParameterCollection param;
				AutoMedOrdNewData autoOrdData = new AutoMedOrdNewData();

				strSQL = "SELECT C_AUTOMEDORD_NEW.EXECOFFICE,C_AUTOMEDORD_NEW.USAGEID,C_AUTOMEDORD_NEW.ITEMNO,C_AUTOMEDORD_NEW.MEDORDTYPE,C_AUTOMEDORD_NEW.MEDORD,C_AUTOMEDORD_NEW.UNIT,C_AUTOMEDORD_NEW.AMOUNT,C_AUTOMEDORD_NEW.OPERATORID,C_AUTOMEDORD_NEW.ISEXEOFFICE from C_AUTOMEDORD_NEW WHERE EXECOFFICE=@EXECOFFICE AND USAGEID=@USAGEID";
				
				param = new QueryParameterCollection(2);
				// The one key value is bound to both placeholders, so only rows whose EXECOFFICE
				// and USAGEID both equal it are returned. ITEMNO is not filtered, so several rows
				// can come back.
				param.Add("@EXECOFFICE",strKeyValue); 
				param.Add("@USAGEID",strKeyValue); 

				data.ExecuteDataset(strSQL,param,autoOrdData,"C_AUTOMEDORD_NEW");

				return autoOrdData;
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// FindByPrimaryKey
		/// </summary>
		/// <param name="KeyValue"></param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				SqlStruct strSql=new SqlStruct();
				String strSQL="";
				QueryParameterCollection param;
				AutoMedOrdNewData autoOrdData = new AutoMedOrdNewData();

				strSQL = "SELECT C_AUTOMEDORD_NEW.EXECOFFICE,C_AUTOMEDORD_NEW.USAGEID,C_AUTOMEDORD_NEW.ITEMNO,C_AUTOMEDORD_NEW.MEDORDTYPE,C_AUTOMEDORD_NEW.MEDORD,C_AUTOMEDORD_NEW.UNIT,C_AUTOMEDORD_NEW.AMOUNT,C_AUTOMEDORD_NEW.OPERATORID ,C_AUTOMEDORD_NEW.ISEXEOFFICE  from C_AUTOMEDORD_NEW WHERE EXECOFFICE=@EXECOFFICE AND USAGEID=@USAGEID";
				
				param = new QueryParameterCollection(2);
				// Element 0 supplies the execution office and element 1 the usage ID. A list
				// shorter than two throws ArgumentOutOfRangeException. ITEMNO is not filtered, so
				// every item under that pair is returned.
				param.Add("@EXECOFFICE",KeyValue[0]); 
				param.Add("@USAGEID",KeyValue[1]); 

				data.ExecuteDataset(strSQL,param,autoOrdData,"C_AUTOMEDORD_NEW");

				return autoOrdData;
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// FindAll
		/// </summary>
		/// <returns></returns>
		public DataSet FindAll()
		{
			try
			{
				String strSQL="";
				AutoMedOrdNewData autoOrdData = new AutoMedOrdNewData();

				// The inner join with C_MEDUSAGE adds the MEDUSAGE column. Rows whose USAGEID has
				// no match there are left out, so the result can have fewer rows than the table.
				strSQL = "SELECT C_AUTOMEDORD_NEW.EXECOFFICE,C_AUTOMEDORD_NEW.USAGEID,C_MEDUSAGE.MEDUSAGE,C_AUTOMEDORD_NEW.ITEMNO,C_AUTOMEDORD_NEW.MEDORDTYPE,C_AUTOMEDORD_NEW.MEDORD,C_AUTOMEDORD_NEW.UNIT,C_AUTOMEDORD_NEW.AMOUNT,C_AUTOMEDORD_NEW.OPERATORID ,C_AUTOMEDORD_NEW.ISEXEOFFICE from C_AUTOMEDORD_NEW,C_MEDUSAGE  where C_AUTOMEDORD_NEW.USAGEID=C_MEDUSAGE.USAGEID";
				
				data.ExecuteDataset(strSQL,autoOrdData,"C_AUTOMEDORD_NEW");

				return autoOrdData;
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
        }

        public DataSet FindAll(string ExecOffice, string UsageID, string ItemNO)
        {
            try
            {
                
                String strSQL = "";
                QueryParameterCollection param = new QueryParameterCollection(3);
                AutoMedOrdNewData autoOrdData = new AutoMedOrdNewData();

                // Filters on all three key columns, the same set that update and delete match on.
                strSQL = "SELECT * from C_AUTOMEDORD_NEW  where  EXECOFFICE=@EXECOFFICE and USAGEID=@USAGEID and ITEMNO=@ITEMNO";

                param.Add("@EXECOFFICE", ExecOffice);
                param.Add("@USAGEID", UsageID);
                param.Add("@ITEMNO", ItemNO);

                data.ExecuteDataset(strSQL, param, autoOrdData, "C_AUTOMEDORD_NEW");

                return autoOrdData;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// FindAll
        /// </summary>
        /// <param name="ExecOffice"></param>
        /// <param name="UsageID"></param>
        /// <returns></returns>
        public DataSet FindAll(string ExecOffice, string UsageID)
        {
            try
            {
                string strSQL = "";
                QueryParameterCollection param = new QueryParameterCollection(2);
                AutoMedOrdNewData autoOrdData = new AutoMedOrdNewData();

                // Returns rows for the given office and also rows whose EXECOFFICE is the fixed
                // value '全院', whatever office is passed, both limited to the given usage ID.
                strSQL = "SELECT * from C_AUTOMEDORD_NEW  where (EXECOFFICE=@EXECOFFICE or EXECOFFICE ='全院') and USAGEID=@USAGEID ";

                param.Add("@EXECOFFICE", ExecOffice);
                param.Add("@USAGEID", UsageID);

                data.ExecuteDataset(strSQL, param, autoOrdData, "C_AUTOMEDORD_NEW");

                return autoOrdData;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// FindAll
        /// </summary>
        /// <param name="UsageID"></param>
        /// <returns></returns>
        public DataSet FindAll(string UsageID)
        {
            try
            {
                string strSQL = "";
                QueryParameterCollection param = new QueryParameterCollection(1);
                AutoMedOrdNewData autoOrdData = new AutoMedOrdNewData();

                // Filters by usage ID only, so rows from every execution office come back, '全院'
                // included.
                strSQL = "SELECT * from C_AUTOMEDORD_NEW  where USAGEID=@USAGEID ";

                param.Add("@USAGEID", UsageID);

                data.ExecuteDataset(strSQL, param, autoOrdData, "C_AUTOMEDORD_NEW");

                return autoOrdData;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion Find Method
	}
}
