/*
 * Reads and writes rows of the T_PRODUCTAREA table for a DataSet-based entity layer. The three
 * DataSet write methods find the set's T_PRODUCTAREA table and run one statement per row through
 * the shared IDataAccess field. Each placeholder is paired with the row column of the same name.
 * deleteProductarea instead binds a single key string directly. The find methods fill a new
 * ProductareaData under the same table name the write methods read, and every method rethrows any
 * failure as a LogonException that carries the original message and inner exception.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{
	/// <summary>
	///	ProductareaDAO 的摘要说明。
	/// </summary>
	public class ProductareaDAO : IEntityDAO 
	{
		/// <summary>
		/// Runs every statement in this class. The parameterless constructor leaves it null, so
		/// only an instance built with the IDataAccess constructor can reach the database; on any
		/// other instance each method fails and rethrows as LogonException.
		/// </summary>
		private IDataAccess data;

		public ProductareaDAO()
		{}

		/// <summary>
		/// 实体序列化赋值
		/// </summary>
		/// <param name="data">数据访问接口</param>
		public ProductareaDAO(IDataAccess data)
		{
			this.data = data;
		}
        #region  增加一行数据
		/// <summary>
		/// 增加一行数据
		/// </summary>
		/// <param name="entityData">包含要增加行的数据集</param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct struSql = new SqlStruct();
				struSql.SqlString = "INSERT INTO T_PRODUCTAREA (PRODUCTAREAID,PRODUCTAREA,"
					+ "CODENO,SPEELNO,CUSTOMNO,STROKENO) "
					+ "values (@PRODUCTAREAID,@PRODUCTAREA,@CODENO,@SPEELNO,@CUSTOMNO,"
					+ "@STROKENO)";

				ParamField[] prmField = new ParamField[6];
				prmField[0]  = new ParamField ("@PRODUCTAREAID",	"PRODUCTAREAID"  );
				prmField[1]  = new ParamField ("@PRODUCTAREA",	    "PRODUCTAREA"     );
				prmField[2]  = new ParamField ("@CODENO",	        "CODENO" );
				prmField[3]  = new ParamField ("@SPEELNO",	        "SPEELNO"    );
				prmField[4]  = new ParamField ("@CUSTOMNO",	        "CUSTOMNO"    );
				prmField[5]  = new ParamField ("@STROKENO",	        "STROKENO"    );
				struSql.ParamFields=prmField;

				// RowState is not checked, so each row in the table is sent as an INSERT with the
				// one shared SqlStruct. The loop stops at the first row whose statement throws.
				foreach(DataRow drRow in entityData.Tables["T_PRODUCTAREA"].Rows) 
				{
					data.ExecuteNonQuery(drRow,struSql);
				}

			}
			catch(Exception exc)
			{
				throw new LogonException(exc.Message,exc);
			}
		}
        #endregion

        #region 更新数据
		/// <summary>
		/// 更新数据
		/// </summary>
		/// <param name="entityData">包含更新数据的实体集对象</param>
		public void updateEntity(DataSet entityData) 
		{
			try
			{
				SqlStruct struSql = new SqlStruct();

				// GetChanges returns a copy holding only added, deleted and modified rows, so
				// unchanged rows are skipped. The RejectChanges below therefore acts on that copy,
				// and nothing here accepts the caller's rows, so they keep their states.
				foreach(DataRow drRow in entityData.GetChanges().Tables["T_PRODUCTAREA"].Rows) 
				{
					switch(drRow.RowState) 
					{
						// struSql is shared across iterations, and each case sets both SqlString
						// and ParamFields before executing, so a row never runs with the previous
						// row's statement or parameters.
						case DataRowState.Added :
							struSql.SqlString = "INSERT INTO T_PRODUCTAREA (PRODUCTAREAID,PRODUCTAREA,"
								+ "CODENO,SPEELNO,CUSTOMNO,STROKENO) "
								+ "values (@PRODUCTAREAID,@PRODUCTAREA,@CODENO,@SPEELNO,@CUSTOMNO,"
								+ "@STROKENO)";

							ParamField[] prmFieldI = new ParamField[6];
							prmFieldI[0] = new ParamField ("@PRODUCTAREAID",     "PRODUCTAREAID"   );
							prmFieldI[1] = new ParamField ("@PRODUCTAREA",		 "PRODUCTAREA"   );
							prmFieldI[2] = new ParamField ("@CODENO",	         "CODENO"     );
							prmFieldI[3] = new ParamField ("@SPEELNO",	         "SPEELNO"     );
							prmFieldI[4] = new ParamField ("@CUSTOMNO",	         "CUSTOMNO"   );
							prmFieldI[5] = new ParamField ("@STROKENO",	         "STROKENO"   );
							struSql.ParamFields=prmFieldI;

							data.ExecuteNonQuery(drRow,struSql);
							break;
						case DataRowState.Deleted :
							struSql.SqlString = "DELETE from T_PRODUCTAREA WHERE PRODUCTAREAID="
								+ "@PRODUCTAREAID";

							ParamField[] prmFieldD = new ParamField[1];
							prmFieldD[0] = new ParamField ("@PRODUCTAREAID",   "PRODUCTAREAID");
							struSql.ParamFields=prmFieldD;
							// A Deleted row's current values cannot be read. RejectChanges
							// restores the original values and the Unchanged state so that
							// PRODUCTAREAID can be bound for the DELETE.
							drRow.RejectChanges();

							data.ExecuteNonQuery(drRow,struSql);
							break;
						case DataRowState.Modified :
							struSql.SqlString = "UPDATE T_PRODUCTAREA SET "
								+ "PRODUCTAREA=@PRODUCTAREA,CODENO=@CODENO,SPEELNO=@SPEELNO,CUSTOMNO=@CUSTOMNO,"
								+ "STROKENO=@STROKENO WHERE PRODUCTAREAID=@PRODUCTAREAID";

							// The placeholders are listed in the order they appear in the
							// statement, with the key last because it is used only in the WHERE
							// clause and is never itself updated.
							ParamField[] prmFieldU = new ParamField[6];
							prmFieldU[0] = new ParamField ("@PRODUCTAREA",     "PRODUCTAREA"   );
							prmFieldU[1] = new ParamField ("@CODENO",		   "CODENO"   );
							prmFieldU[2] = new ParamField ("@SPEELNO",		   "SPEELNO"   );
							prmFieldU[3] = new ParamField ("@CUSTOMNO",		   "CUSTOMNO"   );
							prmFieldU[4] = new ParamField ("@STROKENO",	       "STROKENO"     );
							prmFieldU[5] = new ParamField ("@PRODUCTAREAID",   "PRODUCTAREAID"  );
							struSql.ParamFields=prmFieldU;

							data.ExecuteNonQuery(drRow,struSql);
							break;
					}
				}

			}
			catch(Exception exc)
			{
				throw new LogonException(exc.Message,exc);
			}
		}
        #endregion

        #region 删除数据库中与数据集相应的行
		/// <summary>
		/// 删除数据库中与数据集相应的行
		/// </summary>
		/// <param name="entityData">包含删除数据的实体集对象</param>
		public void deleteEntity(DataSet entityData) 
		{
			try
			{
				SqlStruct struSql = new SqlStruct();

				struSql.SqlString = "DELETE from T_PRODUCTAREA WHERE PRODUCTAREAID=@PRODUCTAREAID";

				ParamField[] prmFieldD = new ParamField[1];
				prmFieldD[0] = new ParamField ("@PRODUCTAREAID",   "PRODUCTAREAID");
				struSql.ParamFields=prmFieldD;

				// Every row in the table is deleted by its PRODUCTAREAID, whatever its RowState.
				// The affected count is not examined, so a key with no matching record raises no
				// error.
				foreach(DataRow drRow in entityData.Tables["T_PRODUCTAREA"].Rows) 
				{
					data.ExecuteNonQuery(drRow,struSql);
				}
			}
			catch(Exception exc)
			{
				throw new LogonException(exc.Message,exc);
			}
		}
        #endregion

        #region 删除数据
        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="productareaid">主键</param>
        public void deleteProductarea(string productareaid)
		{
			try
			{
				string strSQL  = string.Empty;
				QueryParameterCollection prmColl= new QueryParameterCollection(1);
				strSQL = "DELETE from T_PRODUCTAREA WHERE PRODUCTAREAID=@PRODUCTAREAID";
                prmColl.Add("@PRODUCTAREAID",productareaid);
				// The key value is bound directly through a QueryParameterCollection, so no
				// DataSet or row is needed, unlike deleteEntity.
				data.ExecuteNonQuery(strSQL, prmColl);
			}
			catch(Exception exc)
			{
				throw new LogonException(exc.Message,exc);
			}
		}

		#endregion

        #region 按键值查记录
		/// <summary>
		/// 按键值查记录
	    /// </summary>
	    /// <param name="strKeyValue">键值</param>
		/// <returns>包含查询出数据的实体集对象</returns>
		public DataSet FindByPrimaryKey(object strKeyValue) 
		{
			try
			{
				SqlStruct struSql = new SqlStruct();
				string strFindTmp="";
                strFindTmp = "SELECT T_PRODUCTAREA.PRODUCTAREAID,T_PRODUCTAREA.PRODUCTAREA,T_PRODUCTAREA.CODENO,"
					+ "T_PRODUCTAREA.SPEELNO,T_PRODUCTAREA.CUSTOMNO,T_PRODUCTAREA.STROKENO"
					+ " from T_PRODUCTAREA WHERE PRODUCTAREAID=@PRODUCTAREAID";
				QueryParameterCollection prmFind=new QueryParameterCollection(1);
                prmFind.Add("@PRODUCTAREAID", strKeyValue);
				ProductareaData myEntity =new ProductareaData();
				// Fills the table named T_PRODUCTAREA inside the new ProductareaData and returns
				// that set as a DataSet.
				data.ExecuteDataset(strFindTmp,prmFind,myEntity,"T_PRODUCTAREA");
				return myEntity;
			}
			catch(Exception exc)
			{
				throw new LogonException(exc.Message,exc);
			}
		}
		#endregion

        #region 按键值查记录
		/// <summary>
		/// 按键值查记录
	    /// </summary>
	    /// <param name="KeyValue">键值群</param>
		/// <returns>包含查询出数据的实体集对象</returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue) 
		{
			try
			{
				SqlStruct struSql = new SqlStruct();
				string strFindTmp="";
				strFindTmp="SELECT T_PRODUCTAREA.PRODUCTAREAID,T_PRODUCTAREA.PRODUCTAREA,T_PRODUCTAREA.CODENO,"
					+ "T_PRODUCTAREA.SPEELNO,T_PRODUCTAREA.CUSTOMNO,T_PRODUCTAREA.STROKENO"
					+ " from T_PRODUCTAREA WHERE PRODUCTAREAID=@PRODUCTAREAID";
				QueryParameterCollection prmFind=new QueryParameterCollection(1);
				// Only the first element is used and any others are ignored. An empty list throws
				// on the index, and that is rethrown as LogonException.
				prmFind.Add("@PRODUCTAREAID",KeyValue[0]);
				ProductareaData myEntity =new ProductareaData();
				data.ExecuteDataset(strFindTmp,prmFind,myEntity,"T_PRODUCTAREA");
				return myEntity;
			}
			catch(Exception exc)
			{
				throw new LogonException(exc.Message,exc);
			}		
		}
        #endregion

        #region 查询所有流程
		/// <summary>
		/// 查询所有流程
		/// </summary>
		/// <returns>包含查询出数据的实体集对象</returns>
		public DataSet FindAll()
		{
			try
			{
				//正常及急诊药房
				string strFindTmp = "SELECT * FROM T_PRODUCTAREA "
					+"WHERE STROKENO<>'04' ORDER BY PRODUCTAREAID";
				// The STROKENO<>'04' filter here and FindMaterialAll's STROKENO='04' filter split
				// the table between them, except rows whose STROKENO is NULL, which neither
				// returns. Both sort by PRODUCTAREAID.
				ProductareaData myEntity =new ProductareaData();
				data.ExecuteDataset(strFindTmp,myEntity,"T_PRODUCTAREA");
				return myEntity;
			}
			catch(Exception exc)
			{
				throw new LogonException(exc.Message,exc);
			}		
		}
		#endregion
        #region 查询物资系统所有能去的流程
		/// <summary>
		/// 查询物资系统所有能去的流程
		/// </summary>
		/// <returns>包含查询出数据的实体集对象</returns>
		public DataSet FindMaterialAll()
		{
			try
			{
				// Returns only the STROKENO='04' rows that FindAll excludes.
				string strFindTmp = "SELECT * FROM T_PRODUCTAREA "
					+"WHERE STROKENO='04' ORDER BY PRODUCTAREAID";
				ProductareaData myEntity =new ProductareaData();
				data.ExecuteDataset(strFindTmp,myEntity,"T_PRODUCTAREA");
				return myEntity;
			}
			catch(Exception exc)
			{
				throw new LogonException(exc.Message,exc);
			}		
		}
		#endregion
	}
}
