/*
 * Reads and writes rows of the E_ZKZBINFO table through the IDataAccess held in the data field,
 * keyed by the pair INHOSID and CURRENTINHOSMARK. The two FindByPrimaryKey overloads fill a new
 * EZkzbinfoData with one SELECT of all 57 columns. deleteEntity removes the record keyed by the
 * first row of the given set, and insertEntity inserts every row of the set. updateEntity walks
 * only the changed rows and picks INSERT, DELETE or UPDATE from each row's RowState; its Modified
 * branch calls FindByPrimaryKey(ArrayList) first and may hand the whole set to insertEntity. Every
 * method wraps any exception in a LogonException, including the ones it throws itself.
 */
using System;
using System.Data;
using System.Collections;

using Sylatro.Data;
using Sylatro.ExceptionManagement;
using  Sylatro.Framework;


namespace  EntityDAO.His.Common
{
	/// <summary>
	/// The column list is written out inline in several places. Adding a column to the table means
	/// changing the SELECT in both finders, the INSERT text and ParamField array in insertEntity
	/// and in updateEntity, and the UPDATE text and its array.
	/// </summary>
	public class EZkzbinfoDAO :IEntityDAO
	{

             /// <summary>
             /// Every method uses this one data access object, and none of them checks it for null.
             /// </summary>
             private IDataAccess data;

		/// <summary>
		/// Leaves data null, so any later call fails with a NullReferenceException, which the
		/// method wraps in a LogonException.
		/// </summary>
		public  EZkzbinfoDAO()
		{
		}

		/// <summary>
		/// Stores the reference it is given, so every method of this instance works through that
		/// same IDataAccess object.
		/// </summary>
		public  EZkzbinfoDAO(IDataAccess data)
		{
			this.data=data;
		}

		/// <summary>
		///  通过主键查找对象
		/// </summary>
		/// <param name="strKeyValue">主键值</param>
		/// <returns>查询到的数据集</returns>         
		public  DataSet FindByPrimaryKey(Object strKeyValue)
		{
			try
			{
                        SqlStruct sqlStruct = new SqlStruct();
				string strSql="";
				QueryParameterCollection  paramsCollection;
				// Each call builds a fresh EZkzbinfoData. ExecuteDataset fills it under the table
				// name E_ZKZBINFO, the same name the other methods use to look up the table.
				EntityData.His.Common.EZkzbinfoData ds = new  EntityData.His.Common.EZkzbinfoData(); 
				strSql="SELECT INHOSID,CURRENTINHOSMARK,ISYYXQX,ISYYQXYWCCSHSLS,ISYNZCHDD,SSBDYSLBLZDQK,SHYZCD,SPACEDAYS,WEIGHTLEVEL, OPSDRAGELEVEL_0,OPSDRAGELEVEL_1,OPSDRAGELEVEL_2,OPSDRAGELEVEL_3,OPSDRAGELEVEL_4,OPSDRAGELEVEL_5, ISRETURNOPS_0,ISRETURNOPS_1,ISRETURNOPS_2,ISRETURNOPS_3,ISRETURNOPS_4,ISRETURNOPS_5, ISWSSQ_0,ISWSSQ_1,ISWSSQ_2,ISWSSQ_3,ISWSSQ_4,ISWSSQ_5, ISZQ_0,ISZQ_1,ISZQ_2,ISZQ_3,ISZQ_4,ISZQ_5, ISYWYL_0,ISYWYL_1,ISYWYL_2,ISYWYL_3,ISYWYL_4,ISYWYL_5, ISUSEKJYW_0,ISUSEKJYW_1,ISUSEKJYW_2,ISUSEKJYW_3,ISUSEKJYW_4,ISUSEKJYW_5, KJYWUSEDAYS_0,KJYWUSEDAYS_1,KJYWUSEDAYS_2,KJYWUSEDAYS_3,KJYWUSEDAYS_4,KJYWUSEDAYS_5, ISSQGY_0,ISSQGY_1,ISSQGY_2,ISSQGY_3,ISSQGY_4,ISSQGY_5 FROM E_ZKZBINFO WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK";                
				// The capacity of 2 matches the two key parameters in the WHERE clause.
				paramsCollection=new QueryParameterCollection(2);
				paramsCollection.Add("@INHOSID",strKeyValue);                
				paramsCollection.Add("@CURRENTINHOSMARK",strKeyValue);
				data.ExecuteDataset(strSql,paramsCollection,ds,"E_ZKZBINFO");
				return ds;
			}
			catch(Exception e)
			{
				// The original exception becomes the inner exception and its message is copied, so
				// callers only ever see LogonException from this method.
				throw new LogonException(e.Message,e);
			}        
		}
		/// <summary>
		///  通过主键查找对象
		/// </summary>
		/// <param name="KeyValue">主键数组，顺序与表中主键字段顺序相同</param>
		/// <returns>查询到的数据集</returns>         
		public  DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
                        SqlStruct sqlStruct = new SqlStruct();
				string strSql="";
				QueryParameterCollection  paramsCollection;
				// updateEntity calls this overload to check whether a modified row's record still
				// exists before it updates it.
				EntityData.His.Common.EZkzbinfoData ds = new  EntityData.His.Common.EZkzbinfoData(); 
				strSql="SELECT INHOSID,CURRENTINHOSMARK,ISYYXQX,ISYYQXYWCCSHSLS,ISYNZCHDD,SSBDYSLBLZDQK,SHYZCD,SPACEDAYS,WEIGHTLEVEL, OPSDRAGELEVEL_0,OPSDRAGELEVEL_1,OPSDRAGELEVEL_2,OPSDRAGELEVEL_3,OPSDRAGELEVEL_4,OPSDRAGELEVEL_5, ISRETURNOPS_0,ISRETURNOPS_1,ISRETURNOPS_2,ISRETURNOPS_3,ISRETURNOPS_4,ISRETURNOPS_5, ISWSSQ_0,ISWSSQ_1,ISWSSQ_2,ISWSSQ_3,ISWSSQ_4,ISWSSQ_5, ISZQ_0,ISZQ_1,ISZQ_2,ISZQ_3,ISZQ_4,ISZQ_5, ISYWYL_0,ISYWYL_1,ISYWYL_2,ISYWYL_3,ISYWYL_4,ISYWYL_5, ISUSEKJYW_0,ISUSEKJYW_1,ISUSEKJYW_2,ISUSEKJYW_3,ISUSEKJYW_4,ISUSEKJYW_5, KJYWUSEDAYS_0,KJYWUSEDAYS_1,KJYWUSEDAYS_2,KJYWUSEDAYS_3,KJYWUSEDAYS_4,KJYWUSEDAYS_5, ISSQGY_0,ISSQGY_1,ISSQGY_2,ISSQGY_3,ISSQGY_4,ISSQGY_5 FROM E_ZKZBINFO WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK";
				paramsCollection=new QueryParameterCollection(2);
				// KeyValue must hold at least two items in key order: index 0 is INHOSID and index
				// 1 is CURRENTINHOSMARK. Any further items are ignored. A shorter list makes the
				// ArrayList indexer throw ArgumentOutOfRangeException, which the catch wraps.
				paramsCollection.Add("@INHOSID",KeyValue[0]);                
				paramsCollection.Add("@CURRENTINHOSMARK",KeyValue[1]);
				data.ExecuteDataset(strSql,paramsCollection,ds,"E_ZKZBINFO");
				return ds;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}       
		}

		/// <summary>
		///  删除数据到持久存储
		/// </summary>
		/// <param name="entityData">要删除的数据集</param>   
		public void deleteEntity(DataSet entityData)
		{

			try
			{

				// Only the first row of the E_ZKZBINFO table is read, and any further rows are
				// ignored, so removing several records takes one call each or goes through
				// updateEntity. An empty table throws IndexOutOfRangeException, and a missing
				// table gives a null table and so a NullReferenceException; the catch below wraps
				// both.
				string strINHOSID=entityData.Tables["E_ZKZBINFO"].Rows[0]["INHOSID"].ToString();
				// The mark is converted to Int32 before any SQL runs. For example, a value of "2"
				// becomes 2, "2a" throws FormatException, and DBNull throws InvalidCastException.
				int    strCURRENTINHOSMARK=Convert.ToInt32(entityData.Tables["E_ZKZBINFO"].Rows[0]["CURRENTINHOSMARK"]);

				SqlStruct SqlStruct=new SqlStruct();
				SqlStruct.SqlString="DELETE FROM E_ZKZBINFO WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK";
				QueryParameterCollection queryParameterCollection=new QueryParameterCollection(2); 

				queryParameterCollection.Add("@INHOSID",strINHOSID);
				queryParameterCollection.Add("@CURRENTINHOSMARK",strCURRENTINHOSMARK);	
				// ExecuteNonQuery returns the affected row count. A count of zero means no record
				// had that key.
				int rownum=data.ExecuteNonQuery(SqlStruct.SqlString,queryParameterCollection);
				if(rownum==0)
				{
					// This LogonException is raised inside the try, so the catch below wraps it in
					// a second LogonException that carries the same message.
					throw new LogonException("记录删除失败！");
				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}

		}
 
		/// <summary>
		///  新增数据到持久层
		/// </summary>
		/// <param name="entityData">要新增的数据集</param>  
		public void insertEntity(DataSet entityData)
		{
			try
			{ 

				SqlStruct SqlStruct=new SqlStruct();
				SqlStruct.SqlString="INSERT INTO E_ZKZBINFO(INHOSID,CURRENTINHOSMARK,ISYYXQX,ISYYQXYWCCSHSLS,ISYNZCHDD,SSBDYSLBLZDQK,SHYZCD,SPACEDAYS,WEIGHTLEVEL, OPSDRAGELEVEL_0,OPSDRAGELEVEL_1,OPSDRAGELEVEL_2,OPSDRAGELEVEL_3,OPSDRAGELEVEL_4,OPSDRAGELEVEL_5, ISRETURNOPS_0,ISRETURNOPS_1,ISRETURNOPS_2,ISRETURNOPS_3,ISRETURNOPS_4,ISRETURNOPS_5, ISWSSQ_0,ISWSSQ_1,ISWSSQ_2,ISWSSQ_3,ISWSSQ_4,ISWSSQ_5, ISZQ_0,ISZQ_1,ISZQ_2,ISZQ_3,ISZQ_4,ISZQ_5, ISYWYL_0,ISYWYL_1,ISYWYL_2,ISYWYL_3,ISYWYL_4,ISYWYL_5, ISUSEKJYW_0,ISUSEKJYW_1,ISUSEKJYW_2,ISUSEKJYW_3,ISUSEKJYW_4,ISUSEKJYW_5, KJYWUSEDAYS_0,KJYWUSEDAYS_1,KJYWUSEDAYS_2,KJYWUSEDAYS_3,KJYWUSEDAYS_4,KJYWUSEDAYS_5, ISSQGY_0,ISSQGY_1,ISSQGY_2,ISSQGY_3,ISSQGY_4,ISSQGY_5) VALUES(@INHOSID,@CURRENTINHOSMARK,@ISYYXQX,@ISYYQXYWCCSHSLS,@ISYNZCHDD,@SSBDYSLBLZDQK,@SHYZCD,@SPACEDAYS,@WEIGHTLEVEL, @OPSDRAGELEVEL_0,@OPSDRAGELEVEL_1,@OPSDRAGELEVEL_2,@OPSDRAGELEVEL_3,@OPSDRAGELEVEL_4,@OPSDRAGELEVEL_5, @ISRETURNOPS_0,@ISRETURNOPS_1,@ISRETURNOPS_2,@ISRETURNOPS_3,@ISRETURNOPS_4,@ISRETURNOPS_5, @ISWSSQ_0,@ISWSSQ_1,@ISWSSQ_2,@ISWSSQ_3,@ISWSSQ_4,@ISWSSQ_5, @ISZQ_0,@ISZQ_1,@ISZQ_2,@ISZQ_3,@ISZQ_4,@ISZQ_5, @ISYWYL_0,@ISYWYL_1,@ISYWYL_2,@ISYWYL_3,@ISYWYL_4,@ISYWYL_5, @ISUSEKJYW_0,@ISUSEKJYW_1,@ISUSEKJYW_2,@ISUSEKJYW_3,@ISUSEKJYW_4,@ISUSEKJYW_5, @KJYWUSEDAYS_0,@KJYWUSEDAYS_1,@KJYWUSEDAYS_2,@KJYWUSEDAYS_3,@KJYWUSEDAYS_4,@KJYWUSEDAYS_5, @ISSQGY_0,@ISSQGY_1,@ISSQGY_2,@ISSQGY_3,@ISSQGY_4,@ISSQGY_5)";
				// Each ParamField names a parameter and the column of the same name. The declared
				// length 57 must equal the number of initializers or the code does not compile: 9
				// single columns plus 8 groups suffixed _0 to _5, and 9 + 48 = 57.
				SqlStruct.ParamFields=new ParamField[57]{
															new ParamField("@INHOSID","INHOSID"),
															new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),
															new ParamField("@ISYYXQX","ISYYXQX"),
															new ParamField("@ISYYQXYWCCSHSLS","ISYYQXYWCCSHSLS"),
															new ParamField("@ISYNZCHDD","ISYNZCHDD"),
															new ParamField("@SSBDYSLBLZDQK","SSBDYSLBLZDQK"),
															new ParamField("@SHYZCD","SHYZCD"),
															new ParamField("@SPACEDAYS","SPACEDAYS"),
															new ParamField("@WEIGHTLEVEL","WEIGHTLEVEL"),
															new ParamField("@OPSDRAGELEVEL_0","OPSDRAGELEVEL_0"),
															new ParamField("@OPSDRAGELEVEL_1","OPSDRAGELEVEL_1"),
															new ParamField("@OPSDRAGELEVEL_2","OPSDRAGELEVEL_2"),
															new ParamField("@OPSDRAGELEVEL_3","OPSDRAGELEVEL_3"),
															new ParamField("@OPSDRAGELEVEL_4","OPSDRAGELEVEL_4"),
															new ParamField("@OPSDRAGELEVEL_5","OPSDRAGELEVEL_5"),
															new ParamField("@ISRETURNOPS_0","ISRETURNOPS_0"),
															new ParamField("@ISRETURNOPS_1","ISRETURNOPS_1"),
															new ParamField("@ISRETURNOPS_2","ISRETURNOPS_2"),
															new ParamField("@ISRETURNOPS_3","ISRETURNOPS_3"),
															new ParamField("@ISRETURNOPS_4","ISRETURNOPS_4"),
															new ParamField("@ISRETURNOPS_5","ISRETURNOPS_5"),
															new ParamField("@ISWSSQ_0","ISWSSQ_0"),
															new ParamField("@ISWSSQ_1","ISWSSQ_1"),
															new ParamField("@ISWSSQ_2","ISWSSQ_2"),
															new ParamField("@ISWSSQ_3","ISWSSQ_3"),
															new ParamField("@ISWSSQ_4","ISWSSQ_4"),
															new ParamField("@ISWSSQ_5","ISWSSQ_5"),
															new ParamField("@ISZQ_0","ISZQ_0"),
															new ParamField("@ISZQ_1","ISZQ_1"),
															new ParamField("@ISZQ_2","ISZQ_2"),
															new ParamField("@ISZQ_3","ISZQ_3"),
															new ParamField("@ISZQ_4","ISZQ_4"),
															new ParamField("@ISZQ_5","ISZQ_5"),
															new ParamField("@ISYWYL_0","ISYWYL_0"),
															new ParamField("@ISYWYL_1","ISYWYL_1"),
															new ParamField("@ISYWYL_2","ISYWYL_2"),
															new ParamField("@ISYWYL_3","ISYWYL_3"),
															new ParamField("@ISYWYL_4","ISYWYL_4"),
															new ParamField("@ISYWYL_5","ISYWYL_5"),
															new ParamField("@ISUSEKJYW_0","ISUSEKJYW_0"),
															new ParamField("@ISUSEKJYW_1","ISUSEKJYW_1"),
															new ParamField("@ISUSEKJYW_2","ISUSEKJYW_2"),
															new ParamField("@ISUSEKJYW_3","ISUSEKJYW_3"),
															new ParamField("@ISUSEKJYW_4","ISUSEKJYW_4"),
															new ParamField("@ISUSEKJYW_5","ISUSEKJYW_5"),
															new ParamField("@KJYWUSEDAYS_0","KJYWUSEDAYS_0"),
															new ParamField("@KJYWUSEDAYS_1","KJYWUSEDAYS_1"),
															new ParamField("@KJYWUSEDAYS_2","KJYWUSEDAYS_2"),
															new ParamField("@KJYWUSEDAYS_3","KJYWUSEDAYS_3"),
															new ParamField("@KJYWUSEDAYS_4","KJYWUSEDAYS_4"),
															new ParamField("@KJYWUSEDAYS_5","KJYWUSEDAYS_5"),
															new ParamField("@ISSQGY_0","ISSQGY_0"),
															new ParamField("@ISSQGY_1","ISSQGY_1"),
															new ParamField("@ISSQGY_2","ISSQGY_2"),
															new ParamField("@ISSQGY_3","ISSQGY_3"),
															new ParamField("@ISSQGY_4","ISSQGY_4"),
															new ParamField("@ISSQGY_5","ISSQGY_5")
														}; 
	 
				int rownum=0; 

				// Every row in the table is sent as an INSERT whatever its RowState, so Unchanged
				// or Modified rows of an already stored record are inserted again too.
				foreach (DataRow dr in entityData.Tables["E_ZKZBINFO"].Rows)
				{							 
					// The row and the SqlStruct go to the data layer together, one statement per
					// row. The loop stops at the first row that reports zero affected rows, and
					// this method issues no rollback for rows inserted before it.
					rownum=data.ExecuteNonQuery(dr,SqlStruct);
					if(rownum==0)
					{
						throw new LogonException("记录没有新增成功！");
					}
				}

			}
			catch(Exception e)
			{
				// A zero-count failure from the loop arrives here as a LogonException and leaves
				// wrapped once more.
				throw new LogonException(e.Message,e);
			}
		}
		
		/// <summary>
		///  更新数据到持久层
		/// </summary>
		/// <param name="entityData">包含新增、删除、修改记录的数据集</param>  
		public void updateEntity(DataSet entityData)
		{
			try
			{
                        // One SqlStruct is reused for every row. Each branch sets both SqlString
                        // and ParamFields before it executes; a new branch must do the same, or it
                        // would run the statement left over from the previous row.
                        SqlStruct SqlStruct=new SqlStruct();
                        // GetChanges returns a copy that holds only Added, Deleted and Modified
                        // rows, so Unchanged rows are skipped and the row states in entityData
                        // itself are not touched here. With no pending changes GetChanges returns
                        // null, and the loop then throws NullReferenceException, which the catch
                        // wraps.
                        foreach (DataRow dr in entityData.GetChanges().Tables["E_ZKZBINFO"].Rows)
				{
					// Rows are handled in table order, one statement each. A failure ends the loop
					// with earlier rows already written.
					switch (dr.RowState) 
					{
						case DataRowState.Added:
                                                // Uses the same statement and 57 parameters as
                                                // insertEntity, but sends only this one row.
                                                SqlStruct.SqlString="INSERT INTO E_ZKZBINFO(INHOSID,CURRENTINHOSMARK,ISYYXQX,ISYYQXYWCCSHSLS,ISYNZCHDD,SSBDYSLBLZDQK,SHYZCD,SPACEDAYS,WEIGHTLEVEL, OPSDRAGELEVEL_0,OPSDRAGELEVEL_1,OPSDRAGELEVEL_2,OPSDRAGELEVEL_3,OPSDRAGELEVEL_4,OPSDRAGELEVEL_5, ISRETURNOPS_0,ISRETURNOPS_1,ISRETURNOPS_2,ISRETURNOPS_3,ISRETURNOPS_4,ISRETURNOPS_5, ISWSSQ_0,ISWSSQ_1,ISWSSQ_2,ISWSSQ_3,ISWSSQ_4,ISWSSQ_5, ISZQ_0,ISZQ_1,ISZQ_2,ISZQ_3,ISZQ_4,ISZQ_5, ISYWYL_0,ISYWYL_1,ISYWYL_2,ISYWYL_3,ISYWYL_4,ISYWYL_5, ISUSEKJYW_0,ISUSEKJYW_1,ISUSEKJYW_2,ISUSEKJYW_3,ISUSEKJYW_4,ISUSEKJYW_5, KJYWUSEDAYS_0,KJYWUSEDAYS_1,KJYWUSEDAYS_2,KJYWUSEDAYS_3,KJYWUSEDAYS_4,KJYWUSEDAYS_5, ISSQGY_0,ISSQGY_1,ISSQGY_2,ISSQGY_3,ISSQGY_4,ISSQGY_5) VALUES(@INHOSID,@CURRENTINHOSMARK,@ISYYXQX,@ISYYQXYWCCSHSLS,@ISYNZCHDD,@SSBDYSLBLZDQK,@SHYZCD,@SPACEDAYS,@WEIGHTLEVEL, @OPSDRAGELEVEL_0,@OPSDRAGELEVEL_1,@OPSDRAGELEVEL_2,@OPSDRAGELEVEL_3,@OPSDRAGELEVEL_4,@OPSDRAGELEVEL_5, @ISRETURNOPS_0,@ISRETURNOPS_1,@ISRETURNOPS_2,@ISRETURNOPS_3,@ISRETURNOPS_4,@ISRETURNOPS_5, @ISWSSQ_0,@ISWSSQ_1,@ISWSSQ_2,@ISWSSQ_3,@ISWSSQ_4,@ISWSSQ_5, @ISZQ_0,@ISZQ_1,@ISZQ_2,@ISZQ_3,@ISZQ_4,@ISZQ_5, @ISYWYL_0,@ISYWYL_1,@ISYWYL_2,@ISYWYL_3,@ISYWYL_4,@ISYWYL_5, @ISUSEKJYW_0,@ISUSEKJYW_1,@ISUSEKJYW_2,@ISUSEKJYW_3,@ISUSEKJYW_4,@ISUSEKJYW_5, @KJYWUSEDAYS_0,@KJYWUSEDAYS_1,@KJYWUSEDAYS_2,@KJYWUSEDAYS_3,@KJYWUSEDAYS_4,@KJYWUSEDAYS_5, @ISSQGY_0,@ISSQGY_1,@ISSQGY_2,@ISSQGY_3,@ISSQGY_4,@ISSQGY_5)";
													SqlStruct.ParamFields=new ParamField[57]{ 															
															new ParamField("@INHOSID","INHOSID"),
															new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),															
															new ParamField("@ISYYXQX","ISYYXQX"),
															new ParamField("@ISYYQXYWCCSHSLS","ISYYQXYWCCSHSLS"),
															new ParamField("@ISYNZCHDD","ISYNZCHDD"),
															new ParamField("@SSBDYSLBLZDQK","SSBDYSLBLZDQK"),
															new ParamField("@SHYZCD","SHYZCD"),
															new ParamField("@SPACEDAYS","SPACEDAYS"),
															new ParamField("@WEIGHTLEVEL","WEIGHTLEVEL"),
															new ParamField("@OPSDRAGELEVEL_0","OPSDRAGELEVEL_0"),
															new ParamField("@OPSDRAGELEVEL_1","OPSDRAGELEVEL_1"),
															new ParamField("@OPSDRAGELEVEL_2","OPSDRAGELEVEL_2"),
															new ParamField("@OPSDRAGELEVEL_3","OPSDRAGELEVEL_3"),
															new ParamField("@OPSDRAGELEVEL_4","OPSDRAGELEVEL_4"),
															new ParamField("@OPSDRAGELEVEL_5","OPSDRAGELEVEL_5"),
															new ParamField("@ISRETURNOPS_0","ISRETURNOPS_0"),
															new ParamField("@ISRETURNOPS_1","ISRETURNOPS_1"),
															new ParamField("@ISRETURNOPS_2","ISRETURNOPS_2"),
															new ParamField("@ISRETURNOPS_3","ISRETURNOPS_3"),
															new ParamField("@ISRETURNOPS_4","ISRETURNOPS_4"),
															new ParamField("@ISRETURNOPS_5","ISRETURNOPS_5"),
															new ParamField("@ISWSSQ_0","ISWSSQ_0"),
															new ParamField("@ISWSSQ_1","ISWSSQ_1"),
															new ParamField("@ISWSSQ_2","ISWSSQ_2"),
															new ParamField("@ISWSSQ_3","ISWSSQ_3"),
															new ParamField("@ISWSSQ_4","ISWSSQ_4"),
															new ParamField("@ISWSSQ_5","ISWSSQ_5"),
															new ParamField("@ISZQ_0","ISZQ_0"),
															new ParamField("@ISZQ_1","ISZQ_1"),
															new ParamField("@ISZQ_2","ISZQ_2"),
															new ParamField("@ISZQ_3","ISZQ_3"),
															new ParamField("@ISZQ_4","ISZQ_4"),
															new ParamField("@ISZQ_5","ISZQ_5"),
															new ParamField("@ISYWYL_0","ISYWYL_0"),
															new ParamField("@ISYWYL_1","ISYWYL_1"),
															new ParamField("@ISYWYL_2","ISYWYL_2"),
															new ParamField("@ISYWYL_3","ISYWYL_3"),
															new ParamField("@ISYWYL_4","ISYWYL_4"),
															new ParamField("@ISYWYL_5","ISYWYL_5"),
															new ParamField("@ISUSEKJYW_0","ISUSEKJYW_0"),
															new ParamField("@ISUSEKJYW_1","ISUSEKJYW_1"),
															new ParamField("@ISUSEKJYW_2","ISUSEKJYW_2"),
															new ParamField("@ISUSEKJYW_3","ISUSEKJYW_3"),
															new ParamField("@ISUSEKJYW_4","ISUSEKJYW_4"),
															new ParamField("@ISUSEKJYW_5","ISUSEKJYW_5"),
															new ParamField("@KJYWUSEDAYS_0","KJYWUSEDAYS_0"),
															new ParamField("@KJYWUSEDAYS_1","KJYWUSEDAYS_1"),
															new ParamField("@KJYWUSEDAYS_2","KJYWUSEDAYS_2"),
															new ParamField("@KJYWUSEDAYS_3","KJYWUSEDAYS_3"),
															new ParamField("@KJYWUSEDAYS_4","KJYWUSEDAYS_4"),
															new ParamField("@KJYWUSEDAYS_5","KJYWUSEDAYS_5"),
															new ParamField("@ISSQGY_0","ISSQGY_0"),
															new ParamField("@ISSQGY_1","ISSQGY_1"),
															new ParamField("@ISSQGY_2","ISSQGY_2"),
															new ParamField("@ISSQGY_3","ISSQGY_3"),
															new ParamField("@ISSQGY_4","ISSQGY_4"),
															new ParamField("@ISSQGY_5","ISSQGY_5")
														};                                                                 
														// A row that is not inserted aborts the whole update
														// with the rows before it already applied.
														int nCnt=data.ExecuteNonQuery(dr,SqlStruct);
														if (nCnt==0)
														{
																 throw new LogonException("记录没有新增成功！");
														}    
														break;
						case DataRowState.Deleted:
                                                SqlStruct.SqlString="DELETE FROM E_ZKZBINFO WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK"; 
														// Only the two key columns are bound, matching the
														// WHERE clause of the DELETE.
														SqlStruct.ParamFields=new ParamField[2]{ 
                                                                                                 new ParamField("@INHOSID","INHOSID"), 
                                                                                                 new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK")                                                                                                                                                                
                                                                                                };
														//原来的状态已经被修改而以前的信息存储状态需要改变
														dr.RejectChanges();
														// The default version of a Deleted row cannot be
														// read, so RejectChanges first returns the row to
														// its original values and the Unchanged state. The
														// key bound here is therefore the key as last loaded
														// or accepted. This acts on the copy from
														// GetChanges, not on entityData.
														int nCnt2=data.ExecuteNonQuery(dr,SqlStruct);
														if (nCnt2==0)
														{
																 throw new LogonException("记录没有删除成功！");
														}    
														break;
						case DataRowState.Modified:
								 // The lookup key is built from the row's current INHOSID and
								 // CURRENTINHOSMARK values.
								 ArrayList vs=new ArrayList();                                 
                                                                 vs.Add(dr["INHOSID"]);
                                                                 vs.Add(dr["CURRENTINHOSMARK"]);
								 // The record is re-read through the ArrayList overload. Tables[0]
								 // below is the first table of the returned EZkzbinfoData.
								 DataSet ds=FindByPrimaryKey(vs);
								 // When no record has that key, the whole entityData goes to
								 // insertEntity, which inserts every row of its table whatever its
								 // state. The method then returns at once. For example, with row A
								 // Modified and missing from the database followed by row B Added,
								 // both are sent as inserts by insertEntity, and B's own Added
								 // branch is never reached.
								 if(ds==null || ds.Tables[0].Rows.Count==0)
								 {
									 this.insertEntity(entityData);
									 return;
								 }                                                              
                                                                 // The SET list leaves out INHOSID and
                                                                 // CURRENTINHOSMARK, which appear only in the WHERE
                                                                 // clause, so this branch never changes a record's
                                                                 // key.
                                                                 SqlStruct.SqlString="UPDATE E_ZKZBINFO SET ISYYXQX=@ISYYXQX,ISYYQXYWCCSHSLS=@ISYYQXYWCCSHSLS,ISYNZCHDD=@ISYNZCHDD,SSBDYSLBLZDQK=@SSBDYSLBLZDQK,SHYZCD=@SHYZCD,SPACEDAYS=@SPACEDAYS,WEIGHTLEVEL=@WEIGHTLEVEL, OPSDRAGELEVEL_0=@OPSDRAGELEVEL_0,OPSDRAGELEVEL_1=@OPSDRAGELEVEL_1,OPSDRAGELEVEL_2=@OPSDRAGELEVEL_2,OPSDRAGELEVEL_3=@OPSDRAGELEVEL_3,OPSDRAGELEVEL_4=@OPSDRAGELEVEL_4,OPSDRAGELEVEL_5=@OPSDRAGELEVEL_5, ISRETURNOPS_0=@ISRETURNOPS_0,ISRETURNOPS_1=@ISRETURNOPS_1,ISRETURNOPS_2=@ISRETURNOPS_2,ISRETURNOPS_3=@ISRETURNOPS_3,ISRETURNOPS_4=@ISRETURNOPS_4,ISRETURNOPS_5=@ISRETURNOPS_5, ISWSSQ_0=@ISWSSQ_0,ISWSSQ_1=@ISWSSQ_1,ISWSSQ_2=@ISWSSQ_2,ISWSSQ_3=@ISWSSQ_3,ISWSSQ_5=@ISWSSQ_5, ISZQ_0=@ISZQ_0,ISWSSQ_4=@ISWSSQ_4,ISZQ_1=@ISZQ_1,ISZQ_2=@ISZQ_2,ISZQ_3=@ISZQ_3,ISZQ_4=@ISZQ_4,ISZQ_5=@ISZQ_5, ISYWYL_0=@ISYWYL_0,ISYWYL_1=@ISYWYL_1,ISYWYL_2=@ISYWYL_2,ISYWYL_3=@ISYWYL_3,ISYWYL_4=@ISYWYL_4,ISYWYL_5=@ISYWYL_5, ISUSEKJYW_0=@ISUSEKJYW_0,ISUSEKJYW_1=@ISUSEKJYW_1,ISUSEKJYW_2=@ISUSEKJYW_2,ISUSEKJYW_3=@ISUSEKJYW_3,ISUSEKJYW_4=@ISUSEKJYW_4,ISUSEKJYW_5=@ISUSEKJYW_5, KJYWUSEDAYS_0=@KJYWUSEDAYS_0,KJYWUSEDAYS_1=@KJYWUSEDAYS_1,KJYWUSEDAYS_2=@KJYWUSEDAYS_2,KJYWUSEDAYS_3=@KJYWUSEDAYS_3,KJYWUSEDAYS_4=@KJYWUSEDAYS_4,KJYWUSEDAYS_5=@KJYWUSEDAYS_5, ISSQGY_0=@ISSQGY_0,ISSQGY_1=@ISSQGY_1,ISSQGY_2=@ISSQGY_2,ISSQGY_3=@ISSQGY_3,ISSQGY_4=@ISSQGY_4,ISSQGY_5=@ISSQGY_5  WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK";
														// The array still lists all 57 fields, because the
														// WHERE clause needs the two key parameters as well
														// as the 55 SET values.
														SqlStruct.ParamFields=new ParamField[57]{ 															
															new ParamField("@INHOSID","INHOSID"),
															new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),															
															new ParamField("@ISYYXQX","ISYYXQX"),
															new ParamField("@ISYYQXYWCCSHSLS","ISYYQXYWCCSHSLS"),
															new ParamField("@ISYNZCHDD","ISYNZCHDD"),
															new ParamField("@SSBDYSLBLZDQK","SSBDYSLBLZDQK"),
															new ParamField("@SHYZCD","SHYZCD"),
															new ParamField("@SPACEDAYS","SPACEDAYS"),
															new ParamField("@WEIGHTLEVEL","WEIGHTLEVEL"),
															new ParamField("@OPSDRAGELEVEL_0","OPSDRAGELEVEL_0"),
															new ParamField("@OPSDRAGELEVEL_1","OPSDRAGELEVEL_1"),
															new ParamField("@OPSDRAGELEVEL_2","OPSDRAGELEVEL_2"),
															new ParamField("@OPSDRAGELEVEL_3","OPSDRAGELEVEL_3"),
															new ParamField("@OPSDRAGELEVEL_4","OPSDRAGELEVEL_4"),
															new ParamField("@OPSDRAGELEVEL_5","OPSDRAGELEVEL_5"),
															new ParamField("@ISRETURNOPS_0","ISRETURNOPS_0"),
															new ParamField("@ISRETURNOPS_1","ISRETURNOPS_1"),
															new ParamField("@ISRETURNOPS_2","ISRETURNOPS_2"),
															new ParamField("@ISRETURNOPS_3","ISRETURNOPS_3"),
															new ParamField("@ISRETURNOPS_4","ISRETURNOPS_4"),
															new ParamField("@ISRETURNOPS_5","ISRETURNOPS_5"),
															new ParamField("@ISWSSQ_0","ISWSSQ_0"),
															new ParamField("@ISWSSQ_1","ISWSSQ_1"),
															new ParamField("@ISWSSQ_2","ISWSSQ_2"),
															new ParamField("@ISWSSQ_3","ISWSSQ_3"),
															new ParamField("@ISWSSQ_4","ISWSSQ_4"),
															new ParamField("@ISWSSQ_5","ISWSSQ_5"),
															new ParamField("@ISZQ_0","ISZQ_0"),
															new ParamField("@ISZQ_1","ISZQ_1"),
															new ParamField("@ISZQ_2","ISZQ_2"),
															new ParamField("@ISZQ_3","ISZQ_3"),
															new ParamField("@ISZQ_4","ISZQ_4"),
															new ParamField("@ISZQ_5","ISZQ_5"),
															new ParamField("@ISYWYL_0","ISYWYL_0"),
															new ParamField("@ISYWYL_1","ISYWYL_1"),
															new ParamField("@ISYWYL_2","ISYWYL_2"),
															new ParamField("@ISYWYL_3","ISYWYL_3"),
															new ParamField("@ISYWYL_4","ISYWYL_4"),
															new ParamField("@ISYWYL_5","ISYWYL_5"),
															new ParamField("@ISUSEKJYW_0","ISUSEKJYW_0"),
															new ParamField("@ISUSEKJYW_1","ISUSEKJYW_1"),
															new ParamField("@ISUSEKJYW_2","ISUSEKJYW_2"),
															new ParamField("@ISUSEKJYW_3","ISUSEKJYW_3"),
															new ParamField("@ISUSEKJYW_4","ISUSEKJYW_4"),
															new ParamField("@ISUSEKJYW_5","ISUSEKJYW_5"),
															new ParamField("@KJYWUSEDAYS_0","KJYWUSEDAYS_0"),
															new ParamField("@KJYWUSEDAYS_1","KJYWUSEDAYS_1"),
															new ParamField("@KJYWUSEDAYS_2","KJYWUSEDAYS_2"),
															new ParamField("@KJYWUSEDAYS_3","KJYWUSEDAYS_3"),
															new ParamField("@KJYWUSEDAYS_4","KJYWUSEDAYS_4"),
															new ParamField("@KJYWUSEDAYS_5","KJYWUSEDAYS_5"),
															new ParamField("@ISSQGY_0","ISSQGY_0"),
															new ParamField("@ISSQGY_1","ISSQGY_1"),
															new ParamField("@ISSQGY_2","ISSQGY_2"),
															new ParamField("@ISSQGY_3","ISSQGY_3"),
															new ParamField("@ISSQGY_4","ISSQGY_4"),
															new ParamField("@ISSQGY_5","ISSQGY_5")
														}; 
														// Zero affected rows throws, for example when the
														// record was removed between the lookup above and
														// this statement.
														int nCnt3=data.ExecuteNonQuery(dr,SqlStruct);
														if (nCnt3==0)
														{
																 throw new LogonException("记录没有更新成功！");
														}    
														break;
					}	   
				}   
			}
			catch(Exception e)
			{
				// Every error is wrapped here, including the LogonExceptions thrown by the
				// branches above and by insertEntity. An insert failure reached through the
				// Modified branch therefore arrives wrapped three times.
				throw new LogonException(e.Message,e);
			}
		}
	}
}
