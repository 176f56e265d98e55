/*
 * Reads and writes rows of table M_MOBILE_EMR through an injected IDataAccess. The three write
 * methods take a DataSet, walk every row of its M_MOBILE_EMR table, and run one parameterized
 * statement per row. Each ParamField pairs a SQL parameter with the row column of the same name.
 * The finders build a new MMobileEmrData and fill its M_MOBILE_EMR table, either by MPADID or by
 * the INHOSID, INHOSTIMES and PADRECORDNO triple that updateEntity matches on. Every failure is
 * rethrown as LogonException with the original message and the original exception as inner
 * exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;

namespace EntityDAO.His.ErpPad
{
	/// <summary>
	/// 对 表:M_MOBILE_EMR 上的数据进行操作。
	/// </summary> 
	public class MMobileEmrDAO : IEntityDAO
	{
		#region 成员

		/// <summary>
		/// Used by every method and set only by the one-argument constructor.
		/// </summary>
		private IDataAccess data;

		#endregion

		#region 构造方法

        /// <summary>
        /// Leaves data unassigned, and nothing else sets it, so any method called on an instance
        /// built this way fails with a NullReferenceException that its catch block wraps in
        /// LogonException.
        /// </summary>
        public MMobileEmrDAO()
        { 
        
        }

		/// <summary>
		/// 初始化DAO。
		/// </summary>
		/// <param name="data">IDataAccess</param>
		public MMobileEmrDAO(IDataAccess data)
		{
			this.data = data;
		}

		#endregion

		#region IEntityDAO 成员

		/// <summary>
		/// 插入对应于表结构的实体(即表 M_MOBILE_EMR 的记录)。
		/// </summary>
		/// <param name="entityData">对应于一个表结构的DataSet</param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				// One SqlStruct is built per call and reused for every row; only the row values
				// change between executions.
				SqlStruct sqlStruct= new SqlStruct();

				sqlStruct.SqlString = "INSERT INTO M_MOBILE_EMR (INHOSID,INHOSTIMES,OPERAOTRID,OPERATORTIME,PADCONTENT,PADCREATETIME,PADNAMEID,PADPATH,PADRECORDNO,PADTYPE) values (@INHOSID,@INHOSTIMES,@OPERAOTRID,@OPERATORTIME,@PADCONTENT,@PADCREATETIME,@PADNAMEID,@PADPATH,@PADRECORDNO,@PADTYPE)";

				sqlStruct.ParamFields = new ParamField[] { 
						new ParamField("@INHOSID", "INHOSID"),
						new ParamField("@INHOSTIMES", "INHOSTIMES"),
						new ParamField("@MPADID", "MPADID"),
						new ParamField("@OPERAOTRID", "OPERAOTRID"),
						new ParamField("@OPERATORTIME", "OPERATORTIME"),
						new ParamField("@PADCONTENT", "PADCONTENT"),
						new ParamField("@PADCREATETIME", "PADCREATETIME"),
						new ParamField("@PADNAMEID", "PADNAMEID"),
						new ParamField("@PADPATH", "PADPATH"),
						new ParamField("@PADRECORDNO", "PADRECORDNO"),
						new ParamField("@PADTYPE", "PADTYPE")
				} ;

				// Tables["M_MOBILE_EMR"] returns null when the DataSet has no table of that name,
				// so the loop throws and the call ends in LogonException. An empty table runs no
				// statement. Rows go to the database one at a time in table order.
				foreach (DataRow row in entityData.Tables["M_MOBILE_EMR"].Rows)
				{
				this.data.ExecuteNonQuery(row, sqlStruct);
				}
				

			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据主键更新对应于表结构的实体(即表 M_MOBILE_EMR 的记录)。
		/// </summary>
		/// <param name="entityData">对应于一个表结构的DataSet</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct= new SqlStruct();

				// Rows are matched on INHOSID, INHOSTIMES and PADRECORDNO together, and only
				// OPERAOTRID, OPERATORTIME and PADCONTENT are rewritten. PADPATH, PADTYPE and the
				// other columns keep their stored values.
				sqlStruct.SqlString = "UPDATE M_MOBILE_EMR SET OPERAOTRID=@OPERAOTRID,OPERATORTIME=@OPERATORTIME,PADCONTENT=@PADCONTENT WHERE INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES AND PADRECORDNO=@PADRECORDNO";

				sqlStruct.ParamFields = new ParamField[] { 
						new ParamField("@OPERAOTRID", "OPERAOTRID"),
						new ParamField("@OPERATORTIME", "OPERATORTIME"),
						new ParamField("@PADCONTENT", "PADCONTENT"),
						new ParamField("@INHOSID", "INHOSID"),
						new ParamField("@INHOSTIMES", "INHOSTIMES"),
						new ParamField("@PADRECORDNO", "PADRECORDNO")
				} ;

				foreach (DataRow row in entityData.Tables["M_MOBILE_EMR"].Rows)
				{
				this.data.ExecuteNonQuery(row, sqlStruct);
				}

			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 根据主键删除对应于表结构的实体(即表 M_MOBILE_EMR 的记录)。
		/// </summary>
		/// <param name="entityData">对应于一个表结构的DataSet</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct= new SqlStruct();

				// Deletion is keyed on MPADID alone, unlike updateEntity, so each row in the
				// DataSet must carry its MPADID value.
				sqlStruct.SqlString = "DELETE M_MOBILE_EMR WHERE MPADID=@MPADID";

				sqlStruct.ParamFields = new ParamField[] { 
						new ParamField("@MPADID", "MPADID")
				} ;

				foreach (DataRow row in entityData.Tables["M_MOBILE_EMR"].Rows)
				{
				this.data.ExecuteNonQuery(row, sqlStruct);
				}


			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}   

		/// <summary>
		/// 根据主键取得对应于表结构的实体(即表 M_MOBILE_EMR 的一行记录)。
		/// </summary>
		/// <param name="strKeyValue">MPADID</param>
		/// <returns>对应于一个表结构的 DataSet。</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct sqlStruct= new SqlStruct();

				string strSql = "";

				// The typed MMobileEmrData is the DataSet that gets returned. ExecuteDataset fills
				// its M_MOBILE_EMR table, which stays empty when no row has this MPADID.
				EntityData.His.ErpPad.MMobileEmrData entityData = new EntityData.His.ErpPad.MMobileEmrData();

				strSql = "SELECT M_MOBILE_EMR.INHOSID,M_MOBILE_EMR.INHOSTIMES,M_MOBILE_EMR.MPADID,M_MOBILE_EMR.OPERAOTRID," +
						"M_MOBILE_EMR.OPERATORTIME,M_MOBILE_EMR.PADCONTENT,M_MOBILE_EMR.PADCREATETIME,M_MOBILE_EMR.PADNAMEID," +
						"M_MOBILE_EMR.PADPATH,M_MOBILE_EMR.PADRECORDNO,M_MOBILE_EMR.PADTYPE" +
						" from M_MOBILE_EMR" +
						"" +
						" WHERE MPADID=@MPADID";

				QueryParameterCollection paras = new QueryParameterCollection(1);
				paras.Add("@MPADID", strKeyValue);

				this.data.ExecuteDataset(strSql, paras, entityData, "M_MOBILE_EMR");

				return entityData;
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Looks up by the same three columns that updateEntity matches on, for callers that hold
		/// those values but not MPADID. For example, ("A1", 2, "R7") yields the rows whose INHOSID
		/// is A1, INHOSTIMES is 2 and PADRECORDNO is R7, placed in the M_MOBILE_EMR table of a new
		/// MMobileEmrData.
		/// </summary>
		public DataSet FindByPrimaryKey(string inhosid,int inhostimes,string padrecondno)
		{ 
		    try
			{
				SqlStruct sqlStruct= new SqlStruct();

				string strSql = "";

				EntityData.His.ErpPad.MMobileEmrData entityData = new EntityData.His.ErpPad.MMobileEmrData();

				strSql = "SELECT M_MOBILE_EMR.INHOSID,M_MOBILE_EMR.INHOSTIMES,M_MOBILE_EMR.MPADID, "+
						 " M_MOBILE_EMR.OPERAOTRID,M_MOBILE_EMR.OPERATORTIME,M_MOBILE_EMR.PADCONTENT,"+
						 " M_MOBILE_EMR.PADCREATETIME,M_MOBILE_EMR.PADNAMEID,M_MOBILE_EMR.PADPATH,"+
						 " M_MOBILE_EMR.PADRECORDNO,M_MOBILE_EMR.PADTYPE"+
						 " from M_MOBILE_EMR "+		
						 " WHERE INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES AND PADRECORDNO=@PADRECORDNO";
                QueryParameterCollection paras = new QueryParameterCollection(1);

                paras.Add("@INHOSID", inhosid);
                paras.Add("@INHOSTIMES", inhostimes);
                paras.Add("@PADRECORDNO", padrecondno);

				this.data.ExecuteDataset(strSql, paras, entityData, "M_MOBILE_EMR");

				return entityData;
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据主键取得对应于表结构的实体(即表 M_MOBILE_EMR 的一行记录)。
		/// </summary>
		/// <param name="KeyValue">key=col1 value=MPADID</param>
		/// <returns>对应于一个表结构的 DataSet。</returns>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				SqlStruct sqlStruct= new SqlStruct();

				string strSql = "";

				EntityData.His.ErpPad.MMobileEmrData entityData = new EntityData.His.ErpPad.MMobileEmrData();

				strSql = "SELECT M_MOBILE_EMR.INHOSID,M_MOBILE_EMR.INHOSTIMES,M_MOBILE_EMR.MPADID,M_MOBILE_EMR.OPERAOTRID," +
						"M_MOBILE_EMR.OPERATORTIME,M_MOBILE_EMR.PADCONTENT,M_MOBILE_EMR.PADCREATETIME,M_MOBILE_EMR.PADNAMEID," +
						"M_MOBILE_EMR.PADPATH,M_MOBILE_EMR.PADRECORDNO,M_MOBILE_EMR.PADTYPE" +
						" from M_MOBILE_EMR" +
						"" +
						" WHERE MPADID=@MPADID";

				QueryParameterCollection paras = new QueryParameterCollection(1);
				// Only the first element of KeyValue is used. An empty list makes the indexer
				// throw ArgumentOutOfRangeException, which is wrapped in LogonException.
				paras.Add("@MPADID", KeyValue[0]);

				this.data.ExecuteDataset(strSql, paras, entityData, "M_MOBILE_EMR");

				return entityData;
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		#endregion
	}//end of class

}//end of namespace
