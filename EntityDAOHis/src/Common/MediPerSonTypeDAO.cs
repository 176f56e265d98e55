/*
 * Reads and writes T_MEDIPERSON_TYPE rows through the IDataAccess given to the constructor. Each
 * write builds a SqlStruct whose ParamFields tie each colon placeholder to a DataRow column, then
 * runs it once per row, turning a zero affected-row count into a LogonException. updateEntity
 * picks INSERT, DELETE or UPDATE from each changed row's RowState. insertEntity and deleteEntity
 * apply one statement to every row of the table. The readers return either the typed
 * MediPersonTypeData or a plain DataSet.
 */
using System;
using System.Data;
using Sylatro.Data;
using EntityData.His.Common;
namespace EntityDAO.His.Common
{
	public class MediPersonTypeDAO
	{
		#region 公共构造函数
		/// <summary>
		/// Used by every method below. It stays null with the parameterless constructor, so each
		/// call then fails inside its try block and ends as that method's wrapped exception, or as
		/// false from UpdateTrans.
		/// </summary>
		private IDataAccess data;
		public MediPersonTypeDAO(){}

		public MediPersonTypeDAO(IDataAccess data)
		{
			this.data = data;
		}
		#endregion
		
		#region 接口实现
		/// <summary>
		/// 添加单条记录
		/// </summary>
		/// <param name="entityData">包含单条记录的DataSet</param>
		public void insertEntity(DataSet entityData)
		{
			try
			{	
				SqlStruct  struPara = new SqlStruct();
				#region sql语句
				// This writes the same columns as the Added case in updateEntity.
				struPara.SqlString = @"INSERT INTO T_MEDIPERSON_TYPE (CODENO,CUSTOMNO,PERSONTYPE,PERSONTYPEID,REBATEID,SPELLNO) values (:CODENO,:CUSTOMNO,:PERSONTYPE,:PERSONTYPEID,:REBATEID,:SPELLNO)";
				#endregion 
				#region 参数说明
				// Each pair binds a SQL placeholder to the DataRow column of the same name, and
				// the one SqlStruct serves every row of the loop.
				ParamField[] fields = new ParamField[6];
				fields[0]=new ParamField(":CODENO","CODENO");
                fields[1] = new ParamField(":CUSTOMNO", "CUSTOMNO");
                fields[2] = new ParamField(":PERSONTYPE", "PERSONTYPE");
				fields[3]=new ParamField(":PERSONTYPEID","PERSONTYPEID");
				fields[4]=new ParamField(":REBATEID","REBATEID");
				fields[5]=new ParamField(":SPELLNO","SPELLNO");		
				#endregion
				struPara.ParamFields=fields;
				int row=0;
				// Rows are inserted whatever their RowState. A row that affects nothing throws,
				// and rows inserted earlier in the loop are not undone here.
				foreach(DataRow r in entityData.Tables["T_MEDIPERSON_TYPE"].Rows)
				{
					row=data.ExecuteNonQuery(r,struPara);
					if(row==0)
						throw new Sylatro.ExceptionManagement.LogonException("记录没有新增成功！");				}
			}
			catch(Exception e)
			{
				// Any failure leaves as a LogonException carrying the original message and inner
				// exception, such as a missing T_MEDIPERSON_TYPE table or the zero-row throw
				// above, which gets wrapped a second time.
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}		
		}
		
		/// <summary>
		/// 更改单条记录
		/// </summary>
		/// <param name="entityData">包含单条记录的DataSet</param>
		public void updateEntity(DataSet entityData)
		{

			try
			{
				
				SqlStruct struPara = new SqlStruct();
				#region 参数说明
				ParamField[] fields;
				#endregion
				int row=0;
				// GetChanges returns a copy holding only added, deleted and modified rows, so
				// unchanged rows send no SQL and the caller's row states are untouched. With no
				// pending changes it returns null, and the resulting error is rewrapped by the
				// catch.
				foreach(DataRow r in entityData.GetChanges().Tables["T_MEDIPERSON_TYPE"].Rows)
				{
					switch(r.RowState)
					{
						case DataRowState.Added:
							struPara.SqlString="INSERT INTO T_MEDIPERSON_TYPE (CODENO,CUSTOMNO,PERSONTYPE,PERSONTYPEID,REBATEID,SPELLNO) values (:CODENO,:CUSTOMNO,:PERSONTYPE,:PERSONTYPEID,:REBATEID,:SPELLNO)";
							#region 生成sql语句
							fields = new ParamField[6];						
							fields[0]=new ParamField(":CODENO","CODENO");
							fields[1]=new ParamField(":CUSTOMNO","CUSTOMNO");
							fields[2]=new ParamField(":PERSONTYPE","PERSONTYPE");
							fields[3]=new ParamField(":PERSONTYPEID","PERSONTYPEID");
							fields[4]=new ParamField(":REBATEID","REBATEID");
							fields[5]=new ParamField(":SPELLNO","SPELLNO");
							struPara.ParamFields=fields;
							row=data.ExecuteNonQuery(r,struPara);
							if(row==0)
								throw new Sylatro.ExceptionManagement.LogonException("记录没有新增成功！");						
							break;
							#endregion
						case DataRowState.Deleted:
							struPara.SqlString ="DELETE FROM T_MEDIPERSON_TYPE WHERE PERSONTYPEID=:PERSONTYPEID";
							#region 生成sql语句
							fields = new ParamField[1];						
							fields[0]=new ParamField(":PERSONTYPEID","PERSONTYPEID");
							struPara.ParamFields=fields;
							// A Deleted row's values can't be read, so its original values are
							// restored on the copy first, letting PERSONTYPEID be read for the
							// WHERE clause.
							r.RejectChanges();
							row=data.ExecuteNonQuery(r,struPara);
							if(row==0)
								throw new Sylatro.ExceptionManagement.LogonException("记录没有删除成功！");						
							break;
							#endregion
						case DataRowState.Modified:
							// PERSONTYPEID serves only as the WHERE key, so an update never
							// changes it.
							struPara.SqlString="UPDATE T_MEDIPERSON_TYPE SET CODENO=:CODENO,CUSTOMNO=:CUSTOMNO,PERSONTYPE=:PERSONTYPE,SPELLNO=:SPELLNO,REBATEID=:REBATEID WHERE PERSONTYPEID=:PERSONTYPEID";
							#region 生成sql语句
							fields = new ParamField[6];						
							fields[0]=new ParamField(":CODENO","CODENO");
							fields[1]=new ParamField(":CUSTOMNO","CUSTOMNO");
							fields[2]=new ParamField(":PERSONTYPE","PERSONTYPE");
							fields[3]=new ParamField(":SPELLNO","SPELLNO");
							fields[4]=new ParamField(":REBATEID","REBATEID");
							fields[5]=new ParamField(":PERSONTYPEID","PERSONTYPEID");
							struPara.ParamFields=fields;
							row=data.ExecuteNonQuery(r,struPara);
							if(row==0)
								throw new Sylatro.ExceptionManagement.LogonException("记录没有更新成功！");						
							break;
							#endregion
					}
				}
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}		

		}
		
		/// <summary>
		/// 删除单条记录
		/// </summary>
		/// <param name="entityData">包含单条记录的DataSet</param>
		public void deleteEntity(DataSet entityData)
		{
			
			try
			{
				SqlStruct struPara = new SqlStruct();
				#region sql语句
				struPara.SqlString = @"DELETE FROM T_MEDIPERSON_TYPE WHERE PERSONTYPEID=:PERSONTYPEID";
				#endregion 

				#region 参数说明
				ParamField[] fields = new ParamField[1];
				fields[0]=new ParamField(":PERSONTYPEID","PERSONTYPEID");
				#endregion
				struPara.ParamFields=fields;
				int row=0;
				// Every row's PERSONTYPEID drives one DELETE whatever its RowState. The first row
				// that removes nothing stops the loop with a LogonException.
				foreach(DataRow r in entityData.Tables["T_MEDIPERSON_TYPE"].Rows)
				{
					row=data.ExecuteNonQuery(r,struPara);
					if(row==0)
						throw new Sylatro.ExceptionManagement.LogonException("记录没有删除成功！");
				}
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}		

		}		

		#endregion
        #region 一般方法
		/// <summary>
		/// 查找所有记录
		/// </summary>
		/// <returns>包含所有记录的DataSet</returns>
		public DataSet GetAll()
		{
			
			try
			{
				string strSql="";
				MediPersonTypeData objDataSet = new MediPersonTypeData();

                // The join adds REBATENAME and drops person types whose REBATEID has no
                // T_REBATETYPE row.
                strSql = @"SELECT T_MEDIPERSON_TYPE.*,T_REBATETYPE.REBATENAME FROM T_MEDIPERSON_TYPE,T_REBATETYPE where T_MEDIPERSON_TYPE.REBATEID = T_REBATETYPE.REBATEID";
				data.ExecuteDataset(strSql,objDataSet,"T_MEDIPERSON_TYPE");
				return objDataSet;
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}		
		}
        public DataSet getPersonType(string rebateID)
        {
            string strSql;
            DataSet ds1 = new DataSet();
            strSql = "SELECT * FROM T_MEDIPERSON_TYPE WHERE REBATEID=:REBATEID";
            QueryParameterCollection parameters = new QueryParameterCollection(1);
            parameters.Add(":REBATEID", rebateID);
            try
            {
                data.ExecuteDataset(strSql, parameters, ds1);
                return ds1;
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
		/// <summary>
		/// Affected-row counts are not checked, so a row matching no PERSONTYPEID still counts as
		/// success. Any exception ends the loop and yields false, and rows already sent are not
		/// undone here.
		/// </summary>
		public bool UpdateTrans(DataSet ds2)
		{
			SqlStruct struPara = new SqlStruct();
			ParamField[] fields=new ParamField[6];
			try
			{
				foreach(DataRow r in ds2.Tables[0].Rows)
				{
					fields[0]=new ParamField(":P1","PERSONTYPEID");
					fields[1]=new ParamField(":P2","REBATEID");
					fields[2]=new ParamField(":P3","CODENO");
					fields[3]=new ParamField(":P4","SPELLNO");
					fields[4]=new ParamField(":P5","CUSTOMNO");
					fields[5]=new ParamField(":P6","PERSONTYPE");
					struPara.SqlString="UPDATE T_MEDIPERSON_TYPE SET REBATEID = :P2,CODENO = :P3,SPELLNO = :P4,CUSTOMNO = :P5,PERSONTYPE = :P6 WHERE PERSONTYPEID = :P1";
					struPara.ParamFields = fields;
					data.ExecuteNonQuery(r,struPara);
				}
			}
			catch
			{
				return false;
			}
			return true;
		}			
		public DataSet GetMediPersonTypeByName(string persontype)
		{
			try
			{
				string strSql		= string.Empty;
				DataSet	sourDS		= new DataSet();
				QueryParameterCollection parameters = new QueryParameterCollection(1);

                // The argument is bound as given, so the caller must add wildcards such as % for a
                // partial match. Without them LIKE compares the whole value.
                strSql = @" SELECT * FROM T_MEDIPERSON_TYPE WHERE PERSONTYPE LIKE :PERSONTYPE ";
				parameters.Add(":PERSONTYPE",persontype);
				data.ExecuteDataset(strSql,parameters,sourDS);
				return sourDS;
			}
			catch(Exception ex)
			{
				// This method rewraps failures in a plain Exception, so handlers catching only
				// LogonException miss it.
				throw new Exception (ex.Message,ex);
			}
		}
		#endregion
	}
}
