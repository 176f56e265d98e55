/*
 * Stores bar-code records in table H_BAR_CODE (CODEID key, creation date, operator name, print
 * date) through the IDataAccess given to the constructor, and implements IEntityDAO. insertEntity
 * and deleteEntity run one statement for every row of the DataSet's H_BAR_CODE table. updateEntity
 * takes only the changed rows and picks INSERT, DELETE or UPDATE from each row's RowState. The
 * finders fill a typed BarCodeData, and insertData writes one record from plain strings. All
 * exceptions are rethrown as LogonException with the original inside.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Inpatient
{
	public class BarCodeDAO:Sylatro.Framework.IEntityDAO
	{

		/// <summary>
		/// Left null by the parameterless constructor; only the second constructor sets it.
		/// </summary>
		private Sylatro.Data.IDataAccess data;
		public BarCodeDAO()
		{}

		public BarCodeDAO(Sylatro.Data.IDataAccess data) 
		{this.data = data;}
		#region IEntityDAO 成员
			/// <summary>
			/// 增加一行 
			/// </summary>
			/// <param name="entityData">EntityData</param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				// SQL 语句
				Sylatro.Data.SqlStruct sqlstr = new Sylatro.Data.SqlStruct();
				sqlstr.SqlString = "INSERT INTO H_BAR_CODE (CODEID,CREATEDATE,OPERATORNAME,PRINTDATE) values (@CODEID,@CREATEDATE,@OPERATORNAME,@PRINTDATE)";
				sqlstr.ParamFields = new Sylatro.Data.ParamField[] {new Sylatro.Data.ParamField("@CODEID","CODEID"),new Sylatro.Data.ParamField("@CREATEDATE","CREATEDATE"),new Sylatro.Data.ParamField("@OPERATORNAME","OPERATORNAME"),new Sylatro.Data.ParamField("@PRINTDATE","PRINTDATE")};

				// Every row is inserted whatever its RowState; an empty table inserts nothing.
				foreach (DataRow dr in entityData.Tables["H_BAR_CODE"].Rows)
				{
					data.ExecuteNonQuery(dr, sqlstr);
				}
			}
			catch(Exception err)
			{
				throw new LogonException(err.Message, err);
			}
		}

			/// <summary>
			/// 更新数据
			/// </summary>
			/// <param name="entityData">EntityData</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				// SQL 语句
				Sylatro.Data.SqlStruct sqlstr = new Sylatro.Data.SqlStruct();

				// GetChanges returns a copy holding only Added, Deleted and Modified rows, or null
				// when nothing changed, which ends the method with no database call.
				DataSet changes = entityData.GetChanges();
				if (changes == null)
					return;

				// The copy must contain an H_BAR_CODE table. sqlstr is shared across rows, so each
				// case sets both SqlString and ParamFields before executing.
				foreach (DataRow dr in changes.Tables["H_BAR_CODE"].Rows)
				{
					switch(dr.RowState)
					{
						case DataRowState.Added:
							sqlstr.SqlString = "INSERT INTO H_BAR_CODE (CODEID,CREATEDATE,OPERATORNAME,PRINTDATE) values (@CODEID,@CREATEDATE,@OPERATORNAME,@PRINTDATE)";
							sqlstr.ParamFields = new Sylatro.Data.ParamField[] {new Sylatro.Data.ParamField("@CODEID","CODEID"),new Sylatro.Data.ParamField("@CREATEDATE","CREATEDATE"),new Sylatro.Data.ParamField("@OPERATORNAME","OPERATORNAME"),new Sylatro.Data.ParamField("@PRINTDATE","PRINTDATE")};
							data.ExecuteNonQuery(dr, sqlstr);
							break;
						case DataRowState.Deleted:
							sqlstr.SqlString = "DELETE H_BAR_CODE WHERE CODEID=@CODEID";
							sqlstr.ParamFields = new Sylatro.Data.ParamField[] {new Sylatro.Data.ParamField("@CODEID","CODEID")};
							// A Deleted row's current values cannot be read, so RejectChanges
							// restores them in the GetChanges copy to let CODEID be bound; the
							// caller's DataSet is not touched by this.
							dr.RejectChanges();
							data.ExecuteNonQuery(dr, sqlstr);
							break;
						case DataRowState.Modified:
							// CODEID only locates the row; it is not changed by this update.
							sqlstr.SqlString = "UPDATE H_BAR_CODE SET CREATEDATE=@CREATEDATE,OPERATORNAME=@OPERATORNAME,PRINTDATE=@PRINTDATE WHERE CODEID=@CODEID";
							sqlstr.ParamFields = new Sylatro.Data.ParamField[] {new Sylatro.Data.ParamField("@CREATEDATE","CREATEDATE"),new Sylatro.Data.ParamField("@OPERATORNAME","OPERATORNAME"),new Sylatro.Data.ParamField("@PRINTDATE","PRINTDATE"),new Sylatro.Data.ParamField("@CODEID","CODEID")};
							data.ExecuteNonQuery(dr, sqlstr);
							break;
					}
				}
			}
			catch(Exception err)
			{
				throw new LogonException(err.Message, err);
			}
		}

			/// <summary>
			/// 根据“主键字段”删除数据
			/// </summary>
			/// <param name="entityData">EntityData</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				// SQL 语句
				Sylatro.Data.SqlStruct sqlstr = new Sylatro.Data.SqlStruct();
				sqlstr.SqlString = "DELETE H_BAR_CODE WHERE CODEID=@CODEID";
				sqlstr.ParamFields = new Sylatro.Data.ParamField[] {new Sylatro.Data.ParamField("@CODEID","CODEID")};

				// Deletes by CODEID for every row whatever its RowState; an empty table deletes
				// nothing.
				foreach (DataRow dr in entityData.Tables["H_BAR_CODE"].Rows)
				{
					data.ExecuteNonQuery(dr, sqlstr);
				}

			}
			catch(Exception err)
			{
				throw new LogonException(err.Message, err);
			}
		}

			/// <summary>
			/// 根据“主键字段” 得到一个BarCodeData 实体
			/// </summary>
			/// <param name="strKeyValue"></param>
			/// <returns></returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				string strSql = "";
				strSql = "SELECT H_BAR_CODE.CODEID,H_BAR_CODE.CREATEDATE,H_BAR_CODE.OPERATORNAME,H_BAR_CODE.PRINTDATE from H_BAR_CODE WHERE CODEID=@CODEID";
				Sylatro.Data.QueryParameterCollection ps = new Sylatro.Data.QueryParameterCollection(1);
				ps.Add("@CODEID",strKeyValue);
				// The typed BarCodeData receives the H_BAR_CODE table; a key with no match yields
				// no rows.
				EntityData.His.Inpatient.BarCodeData DS = new EntityData.His.Inpatient.BarCodeData();
				data.ExecuteDataset(strSql,ps,DS,"H_BAR_CODE");            
				return DS;
			}
			catch (Exception err)
			{
				throw new LogonException(err.Message, err);
			}

		}
			/// <summary>
			/// 根据“主键字段” 得到一个BarCodeData 实体
			/// </summary>
			/// <param name="KeyValue"></param>
			/// <returns></returns>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				string strSql = "";
				strSql = "SELECT H_BAR_CODE.CODEID,H_BAR_CODE.CREATEDATE,H_BAR_CODE.OPERATORNAME,H_BAR_CODE.PRINTDATE from H_BAR_CODE WHERE CODEID=@CODEID";
				Sylatro.Data.QueryParameterCollection ps = new Sylatro.Data.QueryParameterCollection(1);
				// Only KeyValue[0] is used; an empty list throws ArgumentOutOfRangeException,
				// wrapped below.
				ps.Add("@CODEID",KeyValue[0]);
				EntityData.His.Inpatient.BarCodeData DS = new EntityData.His.Inpatient.BarCodeData();
				data.ExecuteDataset(strSql,ps,DS,"H_BAR_CODE");            
				return DS;
			}
			catch (Exception err)
			{
				throw new LogonException(err.Message, err);
			}
		}

		#endregion 

		/// <summary>
		/// 数据插入
		/// </summary>
		/// <param name="txm"></param>
		/// <param name="sct"></param>
		/// <param name="czy"></param>
		/// <param name="dyt"></param>
		public void insertData(string txm, string sct,string czy, string dyt)
		{
			try
			{
				string strsql = "insert into H_Bar_Code(codeid,createdate,operatorname,printdate)   "+
					            "values(@txm,@sct,@czy,@dyt)";
				// Parameters are added in the order of the VALUES list: code, creation time,
				// operator, print time.
				Sylatro.Data.QueryParameterCollection ps = new Sylatro.Data.QueryParameterCollection(4);
				ps.Add("@txm",txm);
				// Both date strings are parsed by Convert.ToDateTime under the current culture; a
				// null string gives DateTime.MinValue and non-date text throws FormatException,
				// which is wrapped below.
				ps.Add("@sct",Convert.ToDateTime(sct));
				ps.Add("@czy",czy);
				ps.Add("@dyt",Convert.ToDateTime(dyt));

				data.ExecuteNonQuery(strsql,ps);
			}
			catch (Exception err)
			{
				throw new LogonException(err.Message, err);
			}
		}

	}
}
