/*
 * Reads and writes S_MEDORD_OFFICE, whose rows pair a MEDORDID with an EXECOFFICEID, through the
 * IDataAccess given to the constructor. Writes run one statement per DataRow, filling @
 * placeholders from the row's same-named columns. updateEntity chooses the statement by row state
 * and turns a modification into a delete of the old pair followed by an insert of the new one.
 * Most lookups join S_MEDORD_OFFICE with T_OFFICE, and two of them also join S_MEDORD_MAIN. Each
 * lookup returns a DataSet whose result table is named S_MEDORD_OFFICE, and every failure is
 * rethrown as a LogonException with the original message.
 */
using System;
using Sylatro.Data;
using EntityData.His.Common;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
namespace EntityDAO.His.Common 
{ 
	/// <summary>
	 /// 数据库访问变量
	 /// </summary>
	public class MedordOfficeDAO : IEntityDAO 
	{ 
		/// <summary>
		/// Only the constructor that takes IDataAccess sets this, and every method goes through it.
		/// </summary>
		private IDataAccess data;

		/// <summary>
		/// 类的构造函数，使用的默认的数据库配置文件
		/// </summary>
		public MedordOfficeDAO() 
		{ 
		}

		/// <summary>
		/// DAO类的构造函数，使用DataAccess类进行数据库访问时需传入此参数
		/// </summary>
		/// <param name="data">DataAccess对象</param>
		public MedordOfficeDAO(IDataAccess data) 
		{ 
			this.data = data;
		}

		/// <summary>
		/// 新增MedordOfficeData至数据库
		/// </summary>
		/// <param name="entityData">新增的MedordOfficeData</param>
		public void insertEntity(System.Data.DataSet entityData)
		{
			try
			{
				SqlStruct sqlstMedordOffice= new SqlStruct();
				sqlstMedordOffice.SqlString="INSERT INTO S_MEDORD_OFFICE (MEDORDID,EXECOFFICEID) values (@MEDORDID,@EXECOFFICEID)";
				
				sqlstMedordOffice.ParamFields= new ParamField[]{
				new ParamField("@MEDORDID","MEDORDID"),new ParamField("@EXECOFFICEID","EXECOFFICEID")};
				
				// Inserts every row of the table whatever its state, and ignores the affected-row
				// count each call returns.
				foreach(System.Data.DataRow dtRow in entityData.Tables["S_MEDORD_OFFICE"].Rows)
				{
					data.ExecuteNonQuery(dtRow, sqlstMedordOffice);
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 更改MedordOfficeData至数据库
		/// </summary>
		/// <param name="entityData">更改的MedordOfficeData</param>
		public void updateEntity(System.Data.DataSet entityData)
		{
			try
			{
				SqlStruct sqlstMedordOffice= new SqlStruct();
				// GetChanges returns a copy holding only the changed rows, so the RejectChanges
				// calls below alter that copy and leave the caller's DataSet as it was.
				foreach(System.Data.DataRow dtRow in entityData.GetChanges().Tables["S_MEDORD_OFFICE"].Rows)
				{
					switch(dtRow.RowState)
					{
						case System.Data.DataRowState.Added:
							sqlstMedordOffice.SqlString="INSERT INTO S_MEDORD_OFFICE (MEDORDID,EXECOFFICEID) values (@MEDORDID,@EXECOFFICEID)";
							sqlstMedordOffice.ParamFields= new ParamField[]{
							new ParamField("@MEDORDID","MEDORDID"),new ParamField("@EXECOFFICEID","EXECOFFICEID")};
							data.ExecuteNonQuery(dtRow,sqlstMedordOffice);
							break;
						case System.Data.DataRowState.Deleted:
							sqlstMedordOffice.SqlString="DELETE from S_MEDORD_OFFICE WHERE MEDORDID=@MEDORDID AND EXECOFFICEID=@EXECOFFICEID";
							sqlstMedordOffice.ParamFields= new ParamField[]{
							new ParamField("@MEDORDID","MEDORDID"),new ParamField("@EXECOFFICEID","EXECOFFICEID")};
							// Restores the deleted row to its original values so both key columns
							// can be read and bound into the DELETE.
							dtRow.RejectChanges();
							data.ExecuteNonQuery(dtRow,sqlstMedordOffice);
							break;
						case System.Data.DataRowState.Modified:
							// Both columns form the key, so the old pair is deleted and the new pair inserted.
							object newMedordId=dtRow["MEDORDID"];
							object newExecOfficeId=dtRow["EXECOFFICEID"];
							sqlstMedordOffice.SqlString="DELETE from S_MEDORD_OFFICE WHERE MEDORDID=@MEDORDID AND EXECOFFICEID=@EXECOFFICEID";
							sqlstMedordOffice.ParamFields= new ParamField[]{
							new ParamField("@MEDORDID","MEDORDID"),new ParamField("@EXECOFFICEID","EXECOFFICEID")};
							// After RejectChanges the row carries its original pair, so the DELETE
							// removes the stored pair; a row edited from (M1, O1) to (M1, O2)
							// first deletes (M1, O1).
							dtRow.RejectChanges();
							data.ExecuteNonQuery(dtRow,sqlstMedordOffice);
							// Writing the saved values back puts the new pair into the row, and
							// the INSERT, which reuses the same ParamFields, then stores (M1, O2)
							// in that example.
							dtRow["MEDORDID"]=newMedordId;
							dtRow["EXECOFFICEID"]=newExecOfficeId;
							sqlstMedordOffice.SqlString="INSERT INTO S_MEDORD_OFFICE (MEDORDID,EXECOFFICEID) values (@MEDORDID,@EXECOFFICEID)";
							data.ExecuteNonQuery(dtRow,sqlstMedordOffice);
							break;
					}
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 删除MedordOfficeData至数据库
		/// </summary>
		/// <param name="entityData">删除的MedordOfficeData</param>
		public void deleteEntity(System.Data.DataSet entityData)
		{
			try
			{
				SqlStruct sqlstMedordOffice= new SqlStruct();
				sqlstMedordOffice.SqlString="DELETE from S_MEDORD_OFFICE WHERE MEDORDID=@MEDORDID AND EXECOFFICEID=@EXECOFFICEID";
				
				sqlstMedordOffice.ParamFields= new ParamField[]{
				new ParamField("@MEDORDID","MEDORDID"),new ParamField("@EXECOFFICEID","EXECOFFICEID")};
				// Deletes each row by both columns whatever its state; a row that matches nothing
				// goes unreported because the count is discarded.
				foreach(System.Data.DataRow dtRow in entityData.Tables["S_MEDORD_OFFICE"].Rows)
				{
					data.ExecuteNonQuery(dtRow, sqlstMedordOffice);
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 根据主键值查找MedordOfficeData
		/// </summary>
		/// <param name="strKeyValue">主键值</param>
		/// <returns>MedordOfficeData</returns>
		public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct sqlstMedordOffice= new SqlStruct();
				string strSelSql="";
				QueryParameterCollection prams;
				MedordOfficeData dsMedordOffice= new MedordOfficeData();
				strSelSql="SELECT S_MEDORD_OFFICE.MEDORDID,S_MEDORD_OFFICE.EXECOFFICEID from S_MEDORD_OFFICE WHERE MEDORDID=@MEDORDID AND EXECOFFICEID=@EXECOFFICEID";
				prams = new QueryParameterCollection(2);
				prams.Add("@MEDORDID", strKeyValue);
				prams.Add("@EXECOFFICEID", strKeyValue);				
				data.ExecuteDataset(strSelSql,prams,dsMedordOffice,"S_MEDORD_OFFICE");
				return dsMedordOffice;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 通过查询主键查找数据集
		/// </summary>
		/// <param name="KeyValue">主键值的ArrayList</param>
		/// <returns>数据集</returns>
		public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				SqlStruct sqlstMedordOffice= new SqlStruct();
				string strSelSql="";
				QueryParameterCollection prams;
				MedordOfficeData dsMedordOffice= new MedordOfficeData();
				strSelSql="SELECT S_MEDORD_OFFICE.MEDORDID,S_MEDORD_OFFICE.EXECOFFICEID from S_MEDORD_OFFICE WHERE MEDORDID=@MEDORDID AND EXECOFFICEID=@EXECOFFICEID";
				prams = new QueryParameterCollection(2);
				// KeyValue must hold MEDORDID at index 0 and EXECOFFICEID at index 1; with fewer
				// than two items the indexer throws, and the error comes back as a LogonException.
				prams.Add("@MEDORDID", KeyValue[0]);
				prams.Add("@EXECOFFICEID", KeyValue[1]);				
				data.ExecuteDataset(strSelSql,prams,dsMedordOffice,"S_MEDORD_OFFICE");
				return dsMedordOffice;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 根据科室ID查找
		/// </summary>
		/// <param name="EXECOFFICEID">科室ID</param>
		/// <returns></returns>
		
		public System.Data.DataSet FindAllByOfficeID(string EXECOFFICEID)
		{
			try
			{
				string strSelSql="";
				QueryParameterCollection prams;
				MedordOfficeData dsMedordOffice= new MedordOfficeData();
				// The inner query joins each pairing for the office with its S_MEDORD_MAIN row and
				// the office's T_OFFICE name and adds an empty CHECKITEM column; DISTINCT over the
				// derived table then drops duplicate result rows.
				strSelSql="select distinct * from (SELECT C.OFFICE as EXECOFFICE,A.EXECOFFICEID,B.*,'' AS CHECKITEM  FROM S_MEDORD_OFFICE A,S_MEDORD_MAIN B, T_OFFICE C   WHERE A.EXECOFFICEID=@EXECOFFICEID AND  A.MEDORDID = B.MEDORDID AND A.EXECOFFICEID=C.OFFICEID   ) T ";

				prams = new QueryParameterCollection(1);
				prams.Add("@EXECOFFICEID",EXECOFFICEID);
				data.ExecuteDataset(strSelSql,prams,dsMedordOffice,"S_MEDORD_OFFICE");
				return dsMedordOffice;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}


		/// <summary>
		/// 查找医嘱执行科室
		/// </summary>
		/// <param name="medOrdID">医嘱号</param>
		/// <param name="contion">查询条件</param>
		/// <returns></returns>
		public System.Data.DataSet FindMedOrdExeOffice(string medOrdID,string contion)
		{
			try
			{
				string strSelSql="";
				System.Data.DataSet ds=new System.Data.DataSet();
				QueryParameterCollection prams;
				// Only the empty string selects the unfiltered query; any other text runs the
				// filtered one.
				if(contion!="")
				{
					strSelSql="SELECT T_OFFICE.OFFICEID,T_OFFICE.OFFICE,T_OFFICE.SPELLNO,T_OFFICE.STROKENO,T_OFFICE.CUSTOMNO,T_OFFICE.CODENO FROM S_MEDORD_OFFICE,T_OFFICE where S_MEDORD_OFFICE.EXECOFFICEID = T_OFFICE.OFFICEID AND S_MEDORD_OFFICE.MEDORDID=:MEDORDID AND (  T_OFFICE.OFFICE LIKE :CON1 OR T_OFFICE.OFFICE LIKE :CON2  OR T_OFFICE.OFFICEID LIKE :CON1 OR T_OFFICE.OFFICEID LIKE :CON2  OR T_OFFICE.CODENO LIKE :CON1 OR T_OFFICE.CODENO LIKE :CON2  OR T_OFFICE.SPELLNO LIKE :CON1 OR T_OFFICE.SPELLNO LIKE :CON2  OR T_OFFICE.CUSTOMNO LIKE :CON1 OR T_OFFICE.CUSTOMNO LIKE :CON2  OR T_OFFICE.STROKENO LIKE :CON1 OR T_OFFICE.STROKENO LIKE :CON2 )";
					prams=new QueryParameterCollection(3);
					prams.Add(":MEDORDID",medOrdID);
					// Upper and lower prefixes are both bound, so "xk" becomes "XK%" and "xk%",
					// and an office matches when its name, ID, CODENO, SPELLNO, CUSTOMNO or
					// STROKENO starts with either.
					prams.Add(":CON1",contion.ToUpper()+"%");
					prams.Add(":CON2",contion.ToLower()+"%");
					data.ExecuteDataset(strSelSql,prams,ds,"S_MEDORD_OFFICE");
				}
				else
				{
					// Without a filter, every office paired with the order is returned.
					strSelSql="SELECT T_OFFICE.OFFICEID,T_OFFICE.OFFICE,T_OFFICE.SPELLNO,T_OFFICE.STROKENO,T_OFFICE.CUSTOMNO,T_OFFICE.CODENO FROM S_MEDORD_OFFICE,T_OFFICE where S_MEDORD_OFFICE.EXECOFFICEID = T_OFFICE.OFFICEID AND S_MEDORD_OFFICE.MEDORDID=:MEDORDID ";
					prams=new QueryParameterCollection(1);
					prams.Add(":MEDORDID",medOrdID);
					data.ExecuteDataset(strSelSql,prams,ds,"S_MEDORD_OFFICE");
				}
				return ds;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 按类型查找医嘱执行科室
		/// </summary>
		/// <param name="Subcategory">医嘱子类型</param>
		/// <returns></returns>
		public System.Data.DataSet FindOfficeBySubcategory(string Subcategory)
		{
			try
			{
				string strSelSql="";
				System.Data.DataSet ds=new System.Data.DataSet();
				QueryParameterCollection prams;
				// DISTINCT keeps an office once even when several orders of the subcategory map to
				// it; only orders with the fixed INSPECTTYPE value in the query are counted.
				strSelSql=@"select distinct c.OFFICEID,c.OFFICE,c.SPELLNO,c.STROKENO,c.CUSTOMNO,c.CODENO from S_MEDORD_MAIN a,S_MEDORD_OFFICE b,t_Office c
                           where a.MEDORDID = b.MEDORDID and b.EXECOFFICEID = c.OFFICEID and a.INSPECTTYPE='检查' and a.SUBCATEGORY=@SUBCATEGORY";
				prams=new QueryParameterCollection(1);
				prams.Add("@SUBCATEGORY",Subcategory);
				data.ExecuteDataset(strSelSql,prams,ds,"S_MEDORD_OFFICE");
				return ds;

			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 查找医嘱执行科室
		/// </summary>
		/// <param name="MEDORDID">医嘱号</param>
		/// <returns></returns>
		public System.Data.DataSet FindMedordOffice(string MEDORDID)
		{
			try
			{
				System.Data.DataSet ds=new System.Data.DataSet();
				// This works like the unfiltered query above but also returns the pairing columns
				// and OFFICEADDRESS; DISTINCT removes duplicate result rows.
				string sql="SELECT DISTINCT S_MEDORD_OFFICE.EXECOFFICEID,S_MEDORD_OFFICE.MEDORDID,  T_OFFICE.OFFICEID,T_OFFICE.OFFICE,T_OFFICE.CODENO,T_OFFICE.SPELLNO,  T_OFFICE.CUSTOMNO,T_OFFICE.STROKENO,T_OFFICE.OFFICEADDRESS FROM S_MEDORD_OFFICE,T_OFFICE   WHERE S_MEDORD_OFFICE.EXECOFFICEID=T_OFFICE.OFFICEID AND MEDORDID=:MEDORDID";
				
				QueryParameterCollection parm=new QueryParameterCollection(1);
				parm.Add(":MEDORDID",MEDORDID);
				data.ExecuteDataset(sql,parm,ds,"S_MEDORD_OFFICE");
				return ds;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
	}
} 
