/*
 * Reads and writes rows of the H_CHARGE_TYPE table through an injected IDataAccess, using
 * ChargeTypeData datasets whose H_CHARGE_TYPE table carries the seven columns named in the
 * statements. The write methods walk the rows of that table and run one parameterized statement
 * per row. The query methods fill a new ChargeTypeData and return it. Updates and deletes locate
 * rows by CHARGETYPEID. Every method catches any exception, including its own zero-rows-affected
 * checks, and rethrows it as a LogonException that keeps the message and the inner exception.
 */
using System;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using System.Data;
using EntityData.His.Common;
using System.Collections;

namespace EntityDAO.His.Common
{
	/// <summary>
	/// ChargeTypeDAO 的摘要说明。
	/// </summary>
	public class ChargeTypeDAO : IEntityDAO
	{
		/// <summary>
		/// Leaves the data field null, so any method called on an instance built this way fails
		/// inside its try block and reaches the caller as a LogonException.
		/// </summary>
		public ChargeTypeDAO()
		{
		}

		public ChargeTypeDAO(IDataAccess data)
		{
			this.data=data;
		}

		/// <summary>
		/// Shared by every method and set only by the constructor that takes it.
		/// </summary>
		private IDataAccess data;

		public void insertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlst=new SqlStruct();
				sqlst.SqlString="INSERT INTO H_CHARGE_TYPE (CHARGETYPEID,CODENO,SPELLNO,CUSTOMNO,STROKENO,CHARGETYPE,MARK) values (@CHARGETYPEID,@CODENO,@SPELLNO,@CUSTOMNO,@STROKENO,@CHARGETYPE,@MARK)";
				// Each ParamField pairs a SQL parameter name with a column name of the row passed
				// alongside it. The statement is built once and reused for every row.
				sqlst.ParamFields=new ParamField[]{new ParamField("@CHARGETYPEID","CHARGETYPEID"),new ParamField("@CODENO","CODENO"),new ParamField("@SPELLNO","SPELLNO"),new ParamField("@CUSTOMNO","CUSTOMNO"),new ParamField("@STROKENO","STROKENO"),new ParamField("@CHARGETYPE","CHARGETYPE"),new ParamField("@MARK","MARK")};

				int rtnValue=0;
				// Every row of the table is inserted whatever its RowState, so callers pass a
				// dataset holding only new rows. Rows handled before a failing one are not undone
				// here.
				foreach(DataRow activerow in entityData.Tables["H_CHARGE_TYPE"].Rows)
				{
					rtnValue=data.ExecuteNonQuery(activerow,sqlst);
					// A zero affected-row count counts as failure. The exception thrown here is
					// caught below and wrapped again with the same message.
					if(rtnValue==0) 
						throw new LogonException("医疗付款方式没有新增成功！");
				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		public void updateEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlst=new SqlStruct();
				// GetChanges returns a copy holding only added, deleted and modified rows, so
				// unchanged rows are skipped and the caller's dataset keeps its row states. When
				// nothing has changed it returns null, and reading Tables on it throws.
				foreach(DataRow activerow in entityData.GetChanges().Tables["H_CHARGE_TYPE"].Rows)
				{
					// One SqlStruct is reused, so each case must set both its text and its
					// parameters.
					switch(activerow.RowState)
					{
						case DataRowState.Added:
							sqlst.SqlString = "INSERT INTO H_CHARGE_TYPE (CHARGETYPEID,CODENO,SPELLNO,CUSTOMNO,STROKENO,CHARGETYPE,MARK) values (@CHARGETYPEID,@CODENO,@SPELLNO,@CUSTOMNO,@STROKENO,@CHARGETYPE,@MARK)" ;
							sqlst.ParamFields =new ParamField[]{new ParamField("@CHARGETYPEID","CHARGETYPEID"),new ParamField("@CODENO","CODENO"),new ParamField("@SPELLNO","SPELLNO"),new ParamField("@CUSTOMNO","CUSTOMNO"),new ParamField("@STROKENO","STROKENO"),new ParamField("@CHARGETYPE","CHARGETYPE"),new ParamField("@MARK","MARK")} ;
							
							int rtnValuea=data.ExecuteNonQuery(activerow,sqlst);
							if(rtnValuea==0) 
								throw new LogonException("医疗付款方式没有新增成功！");
							break;
						case DataRowState.Deleted:
							sqlst.SqlString = "DELETE H_CHARGE_TYPE WHERE CHARGETYPEID=@CHARGETYPEID" ;
							sqlst.ParamFields =new ParamField[]{new ParamField("@CHARGETYPEID","CHARGETYPEID")} ;

							// The current values of a Deleted row cannot be read. RejectChanges
							// restores the original values in this copy so that CHARGETYPEID can
							// be bound; the caller's dataset is not touched.
							activerow.RejectChanges();
							
							int rtnValueb=data.ExecuteNonQuery(activerow,sqlst);
							if(rtnValueb==0) 
								throw new LogonException("医疗付款方式没有删除成功！");
							break;
						case DataRowState.Modified:
							sqlst.SqlString = "UPDATE H_CHARGE_TYPE SET CODENO=@CODENO,SPELLNO=@SPELLNO,CUSTOMNO=@CUSTOMNO,STROKENO=@STROKENO,CHARGETYPE=@CHARGETYPE,MARK=@MARK WHERE CHARGETYPEID=@CHARGETYPEID" ;
							sqlst.ParamFields =new ParamField[]{new ParamField("@CODENO","CODENO"),new ParamField("@SPELLNO","SPELLNO"),new ParamField("@CUSTOMNO","CUSTOMNO"),new ParamField("@STROKENO","STROKENO"),new ParamField("@CHARGETYPE","CHARGETYPE"),new ParamField("@MARK","MARK"),new ParamField("@CHARGETYPEID","CHARGETYPEID")} ;
							
							int rtnValuec=data.ExecuteNonQuery(activerow,sqlst);
							if(rtnValuec==0) 
								throw new LogonException("医疗付款方式没有更新成功！");
							break;
					}
				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlst=new SqlStruct();
				sqlst.SqlString="DELETE H_CHARGE_TYPE WHERE CHARGETYPEID=@CHARGETYPEID";
				sqlst.ParamFields=new ParamField[]{new ParamField("@CHARGETYPEID","CHARGETYPEID")};

				int rtnValue=0;
				// Deletes by CHARGETYPEID for every row in the table, whatever its RowState.
				foreach(DataRow activerow in entityData.Tables["H_CHARGE_TYPE"].Rows)
				{
					rtnValue=data.ExecuteNonQuery(activerow,sqlst);
					if(rtnValue==0) 
						throw new LogonException("医疗付款方式没有删除成功！");
				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		
		/// <summary>
		/// 通过关键字查询
		/// </summary>
		/// <param name="strKeyValue"></param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct sqlst=new SqlStruct() ;
				string str="";
				QueryParameterCollection parameters;
				ChargeTypeData dataset=new ChargeTypeData();

				str="SELECT H_CHARGE_TYPE.CHARGETYPEID,H_CHARGE_TYPE.CODENO,H_CHARGE_TYPE.SPELLNO,H_CHARGE_TYPE.CUSTOMNO,H_CHARGE_TYPE.STROKENO,H_CHARGE_TYPE.CHARGETYPE"
					+",H_CHARGE_TYPE.MARK from H_CHARGE_TYPE"
					+" WHERE CHARGETYPEID=@CHARGETYPEID";

				// The key is bound exactly as given. A key that matches nothing yields an empty
				// table rather than an exception.
				parameters=new QueryParameterCollection(1);
				parameters.Add("@CHARGETYPEID",strKeyValue);
				data.ExecuteDataset(str,parameters,dataset,"H_CHARGE_TYPE");
				return dataset;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				SqlStruct sqlst=new SqlStruct() ;
				string str="";
				QueryParameterCollection parameters;
				ChargeTypeData dataset=new ChargeTypeData();

				str="SELECT H_CHARGE_TYPE.CHARGETYPEID,H_CHARGE_TYPE.CODENO,H_CHARGE_TYPE.SPELLNO,H_CHARGE_TYPE.CUSTOMNO,H_CHARGE_TYPE.STROKENO,H_CHARGE_TYPE.CHARGETYPE"
					+",H_CHARGE_TYPE.MARK from H_CHARGE_TYPE"
					+" WHERE CHARGETYPEID=@CHARGETYPEID";

				parameters=new QueryParameterCollection(1);
				// Only the first element is used. An empty list throws
				// ArgumentOutOfRangeException, which reaches the caller as a LogonException.
				parameters.Add("@CHARGETYPEID",KeyValue[0]);
				data.ExecuteDataset(str,parameters,dataset,"H_CHARGE_TYPE");
				return dataset;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public DataSet FindAll()
		{
			try
			{
				SqlStruct sqlst=new SqlStruct() ;
				string str="";
				ChargeTypeData dataset=new ChargeTypeData();

				str="SELECT H_CHARGE_TYPE.CHARGETYPEID,H_CHARGE_TYPE.CODENO,H_CHARGE_TYPE.SPELLNO,H_CHARGE_TYPE.CUSTOMNO,H_CHARGE_TYPE.STROKENO,H_CHARGE_TYPE.CHARGETYPE"
					+",H_CHARGE_TYPE.MARK from H_CHARGE_TYPE" ;
				
				// Loads the whole table with no filter or ordering.
				data.ExecuteDataset(str,dataset,"H_CHARGE_TYPE");
				return dataset;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public string FindIDByName(string ChargeType)
		{
			try
			{
				SqlStruct sqlst=new SqlStruct() ;
				string str="";
				QueryParameterCollection parameters;
				ChargeTypeData dataset=new ChargeTypeData();

				str="SELECT H_CHARGE_TYPE.CHARGETYPEID from H_CHARGE_TYPE where CHARGETYPE=@CHARGETYPE";

				parameters=new QueryParameterCollection(1);
				parameters.Add("@CHARGETYPE",(object)ChargeType);
				data.ExecuteDataset(str,parameters,dataset,"H_CHARGE_TYPE");
				// Returns the id only when exactly one row has this CHARGETYPE. No match, or a
				// duplicate name such as two rows with the same CHARGETYPE, gives an empty string.
				if(dataset.Tables[0].Rows.Count==1)
				{return dataset.Tables[0].Rows[0]["CHARGETYPEID"].ToString();}
				else
				{return "";}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
	}
}
