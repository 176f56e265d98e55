/*
 * Reads and writes PRS_DESINFECTION, whose rows are keyed by a record number
 * (DESINFECTIONRECORDNO) plus a sub-number (DESINFECTIONRECORDSMALLNO). The three entity methods
 * map each row of a DataSet's PRS_DESINFECTION table onto a parameterised INSERT, UPDATE or DELETE
 * and run them one row at a time. The other methods act on a whole record number at once: they
 * list records by storeroom and audit state, load the sub-rows of one record joined to package,
 * office and operator names, delete or audit a record, and expand one sub-row into per-item
 * amounts. All database work goes through the IDataAccess held in the data field, and each method
 * rethrows failures as LogonException.
 */
using System;
using System.Data;
using System.Data.SqlTypes;

using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;

using EntityData.His.ProvideService;

namespace EntityDAO.His.ProvideService
{
	/// <summary>
    /// DesinfectionDAO 的摘要说明。
    /// 消毒品供应
	/// </summary>
	public class DesinfectionDAO : IEntityDAO
	{
		/// <summary>
		/// Shared by every method. It is null when the parameterless constructor was used, and each
		/// method then fails with a NullReferenceException that the catch blocks rethrow as a
		/// LogonException.
		/// </summary>
		private IDataAccess data;
		public DesinfectionDAO()
		{
		}
		public DesinfectionDAO( IDataAccess data)
		{
			this.data = data;
		}
		/// <summary>
		/// 新增一条数据记录记录
		/// </summary>
		/// <param name="entityData">Entity DataSet</param>		
		public void insertEntity(System.Data.DataSet entityData)
		{
			try  
			{
				SqlStruct sql = new SqlStruct();
				
				// Twenty-four columns are written, including both parts of the key, so the caller
				// must fill DESINFECTIONRECORDNO and DESINFECTIONRECORDSMALLNO in each row.
				sql.SqlString = "INSERT INTO PRS_DESINFECTION (AMOUNT,AUDITINGOPERATORID,AUDITINGSTATE,AUDITINGTIME,BELONGOFFICEID,BOILERNO,BOILERTIME,DESINFECTIONEFFECT,DESINFECTIONMODE,DESINFECTIONNO,DESINFECTIONPRICE,DESINFECTIONRECORDNO,DESINFECTIONRECORDSMALLNO,DESINFECTIONSMALLNO,DESINFECTIONTIME,ENDTIME,MARK,MONEY,OPERATETIME,OPERATORID,PACKAGEID,PROVIDEPRICE,STARTTIME,STOREROOMID) values (@AMOUNT,@AUDITINGOPERATORID,@AUDITINGSTATE,@AUDITINGTIME,@BELONGOFFICEID,@BOILERNO,@BOILERTIME,@DESINFECTIONEFFECT,@DESINFECTIONMODE,@DESINFECTIONNO,@DESINFECTIONPRICE,@DESINFECTIONRECORDNO,@DESINFECTIONRECORDSMALLNO,@DESINFECTIONSMALLNO,@DESINFECTIONTIME,@ENDTIME,@MARK,@MONEY,@OPERATETIME,@OPERATORID,@PACKAGEID,@PROVIDEPRICE,@STARTTIME,@STOREROOMID)";
					
				// One ParamField is needed for each placeholder in the statement. Each one names
				// the same column in the DataRow that supplies the value.
				ParamField[] paras = new ParamField[24];
				paras[0] = new ParamField( "@AMOUNT", "AMOUNT");
				paras[1] = new ParamField( "@AUDITINGOPERATORID", "AUDITINGOPERATORID");
				paras[2] = new ParamField( "@AUDITINGSTATE", "AUDITINGSTATE");
				paras[3] = new ParamField( "@AUDITINGTIME", "AUDITINGTIME");
				paras[4] = new ParamField( "@BELONGOFFICEID", "BELONGOFFICEID");
				paras[5] = new ParamField( "@BOILERNO", "BOILERNO");
				paras[6] = new ParamField( "@BOILERTIME", "BOILERTIME");
				paras[7] = new ParamField( "@DESINFECTIONEFFECT", "DESINFECTIONEFFECT");
				paras[8] = new ParamField( "@DESINFECTIONMODE", "DESINFECTIONMODE");
				paras[9] = new ParamField( "@DESINFECTIONNO", "DESINFECTIONNO");
				paras[10] = new ParamField( "@DESINFECTIONPRICE", "DESINFECTIONPRICE");
				paras[11] = new ParamField( "@DESINFECTIONRECORDNO", "DESINFECTIONRECORDNO");
				paras[12] = new ParamField( "@DESINFECTIONRECORDSMALLNO", "DESINFECTIONRECORDSMALLNO");
				paras[13] = new ParamField( "@DESINFECTIONSMALLNO", "DESINFECTIONSMALLNO");
				paras[14] = new ParamField( "@DESINFECTIONTIME", "DESINFECTIONTIME");
				paras[15] = new ParamField( "@ENDTIME", "ENDTIME");
				paras[16] = new ParamField( "@MARK", "MARK");
				paras[17] = new ParamField( "@MONEY", "MONEY");
				paras[18] = new ParamField( "@OPERATETIME", "OPERATETIME");
				paras[19] = new ParamField( "@OPERATORID", "OPERATORID");
				paras[20] = new ParamField( "@PACKAGEID", "PACKAGEID");
				paras[21] = new ParamField( "@PROVIDEPRICE", "PROVIDEPRICE");
				paras[22] = new ParamField( "@STARTTIME", "STARTTIME");
				paras[23] = new ParamField( "@STOREROOMID", "STOREROOMID");

				sql.ParamFields = paras;
				// If the DataSet has no table named PRS_DESINFECTION, the indexer returns null and
				// the loop throws. An empty table runs nothing. Otherwise each row is sent as its
				// own statement, and the first failure stops the loop.
				foreach (DataRow dr in entityData.Tables["PRS_DESINFECTION"].Rows)
				{
					data.ExecuteNonQuery(dr,sql);
				}				
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
	
		/// <summary>
		/// 更新一条数据记录记录
		/// </summary>
		/// <param name="entityData">Entity DataSet</param>	
		public void updateEntity(System.Data.DataSet entityData)
		{
			try  
			{
				SqlStruct sql = new SqlStruct();

				// The two key columns appear only in the WHERE clause, so an update can never move
				// a row to another record or sub-number. A key that matches nothing updates zero
				// rows, and the count is not checked.
				sql.SqlString = "UPDATE PRS_DESINFECTION SET AMOUNT=@AMOUNT,AUDITINGOPERATORID=@AUDITINGOPERATORID,AUDITINGSTATE=@AUDITINGSTATE,AUDITINGTIME=@AUDITINGTIME,BELONGOFFICEID=@BELONGOFFICEID,BOILERNO=@BOILERNO,BOILERTIME=@BOILERTIME,DESINFECTIONEFFECT=@DESINFECTIONEFFECT,DESINFECTIONMODE=@DESINFECTIONMODE,DESINFECTIONNO=@DESINFECTIONNO,DESINFECTIONPRICE=@DESINFECTIONPRICE,DESINFECTIONSMALLNO=@DESINFECTIONSMALLNO,DESINFECTIONTIME=@DESINFECTIONTIME,ENDTIME=@ENDTIME,MARK=@MARK,MONEY=@MONEY,OPERATETIME=@OPERATETIME,OPERATORID=@OPERATORID,PACKAGEID=@PACKAGEID,PROVIDEPRICE=@PROVIDEPRICE,STARTTIME=@STARTTIME,STOREROOMID=@STOREROOMID WHERE DESINFECTIONRECORDNO=@DESINFECTIONRECORDNO AND DESINFECTIONRECORDSMALLNO=@DESINFECTIONRECORDSMALLNO";
				
				ParamField[] paras = new ParamField[24];
				paras[0] = new ParamField( "@AMOUNT", "AMOUNT");
				paras[1] = new ParamField( "@AUDITINGOPERATORID", "AUDITINGOPERATORID");
				paras[2] = new ParamField( "@AUDITINGSTATE", "AUDITINGSTATE");
				paras[3] = new ParamField( "@AUDITINGTIME", "AUDITINGTIME");
				paras[4] = new ParamField( "@BELONGOFFICEID", "BELONGOFFICEID");
				paras[5] = new ParamField( "@BOILERNO", "BOILERNO");
				paras[6] = new ParamField( "@BOILERTIME", "BOILERTIME");
				paras[7] = new ParamField( "@DESINFECTIONEFFECT", "DESINFECTIONEFFECT");
				paras[8] = new ParamField( "@DESINFECTIONMODE", "DESINFECTIONMODE");
				paras[9] = new ParamField( "@DESINFECTIONNO", "DESINFECTIONNO");
				paras[10] = new ParamField( "@DESINFECTIONPRICE", "DESINFECTIONPRICE");
				paras[11] = new ParamField( "@DESINFECTIONSMALLNO", "DESINFECTIONSMALLNO");
				paras[12] = new ParamField( "@DESINFECTIONTIME", "DESINFECTIONTIME");
				paras[13] = new ParamField( "@ENDTIME", "ENDTIME");
				paras[14] = new ParamField( "@MARK", "MARK");
				paras[15] = new ParamField( "@MONEY", "MONEY");
				paras[16] = new ParamField( "@OPERATETIME", "OPERATETIME");
				paras[17] = new ParamField( "@OPERATORID", "OPERATORID");
				paras[18] = new ParamField( "@PACKAGEID", "PACKAGEID");
				paras[19] = new ParamField( "@PROVIDEPRICE", "PROVIDEPRICE");
				paras[20] = new ParamField( "@STARTTIME", "STARTTIME");
				paras[21] = new ParamField( "@STOREROOMID", "STOREROOMID");
				// The key parameters are listed last, after the 22 SET parameters, in the same
				// order as their placeholders in the statement.
				paras[22] = new ParamField( "@DESINFECTIONRECORDNO", "DESINFECTIONRECORDNO");
				paras[23] = new ParamField( "@DESINFECTIONRECORDSMALLNO", "DESINFECTIONRECORDSMALLNO");

				sql.ParamFields = paras;
				foreach (DataRow dr in entityData.Tables["PRS_DESINFECTION"].Rows)
				{
					data.ExecuteNonQuery(dr,sql);
				}				
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}		
		}

		/// <summary>
		/// 删除一条数据记录记录
		/// </summary>
		/// <param name="entityData">Entity DataSet</param>	
		public void deleteEntity(System.Data.DataSet entityData)
		{
			try  
			{
				SqlStruct sql = new SqlStruct();

				// Each DataRow removes at most the one stored row that matches both parts of the
				// key.
				sql.SqlString = "DELETE PRS_DESINFECTION WHERE DESINFECTIONRECORDNO=@DESINFECTIONRECORDNO AND DESINFECTIONRECORDSMALLNO=@DESINFECTIONRECORDSMALLNO";
					
				ParamField[] paras = new ParamField[2];
				paras[0] = new ParamField( "@DESINFECTIONRECORDNO", "DESINFECTIONRECORDNO");
				paras[1] = new ParamField( "@DESINFECTIONRECORDSMALLNO", "DESINFECTIONRECORDSMALLNO");

				sql.ParamFields = paras;
				foreach(DataRow dr in entityData.Tables["PRS_DESINFECTION"].Rows)
				{
					data.ExecuteNonQuery(dr,sql);
				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}		
		}

		/// <summary>
		/// 通过主键查询数据
		/// </summary>
		/// <param name="strKeyValue">主键值</param>
		/// <returns>PRS_DESINFECTION DataSet</returns>
		public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
			try  
			{
				SqlStruct sql = new SqlStruct();
				
				string selectSql = "";
				QueryParameterCollection collection;
			
				DesinfectionData res = new DesinfectionData();

				// Only the record number is matched, so every sub-row of that record comes back,
				// in the result's PRS_DESINFECTION table.
				selectSql = "SELECT PRS_DESINFECTION.AMOUNT,PRS_DESINFECTION.AUDITINGOPERATORID,PRS_DESINFECTION.AUDITINGSTATE,PRS_DESINFECTION.AUDITINGTIME,PRS_DESINFECTION.BELONGOFFICEID,PRS_DESINFECTION.BOILERNO,PRS_DESINFECTION.BOILERTIME,PRS_DESINFECTION.DESINFECTIONEFFECT,PRS_DESINFECTION.DESINFECTIONMODE,PRS_DESINFECTION.DESINFECTIONNO,PRS_DESINFECTION.DESINFECTIONPRICE,PRS_DESINFECTION.DESINFECTIONRECORDNO,PRS_DESINFECTION.DESINFECTIONRECORDSMALLNO,PRS_DESINFECTION.DESINFECTIONSMALLNO,PRS_DESINFECTION.DESINFECTIONTIME,PRS_DESINFECTION.ENDTIME,PRS_DESINFECTION.MARK,PRS_DESINFECTION.MONEY,PRS_DESINFECTION.OPERATETIME,PRS_DESINFECTION.OPERATORID,PRS_DESINFECTION.PACKAGEID,PRS_DESINFECTION.PROVIDEPRICE,PRS_DESINFECTION.STARTTIME,PRS_DESINFECTION.STOREROOMID from PRS_DESINFECTION WHERE DESINFECTIONRECORDNO=@DESINFECTIONRECORDNO";
														
				collection = new QueryParameterCollection(1);
				collection.Add("@DESINFECTIONRECORDNO",strKeyValue);
				
				data.ExecuteDataset(selectSql,collection,res,"PRS_DESINFECTION");

				return res;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// This overload expects a list whose element 0 is the record number and element 1 the
		/// sub-number, and it returns at most the one matching sub-row. A list with fewer than two
		/// elements throws ArgumentOutOfRangeException, which is rethrown as a LogonException.
		/// </summary>
		public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try  
			{
				SqlStruct sql = new SqlStruct();
				
				string selectSql = "";
				QueryParameterCollection collection;
				
				DesinfectionData res = new DesinfectionData();

				selectSql = "SELECT PRS_DESINFECTION.AMOUNT,PRS_DESINFECTION.AUDITINGOPERATORID,PRS_DESINFECTION.AUDITINGSTATE,PRS_DESINFECTION.AUDITINGTIME,PRS_DESINFECTION.BELONGOFFICEID,PRS_DESINFECTION.BOILERNO,PRS_DESINFECTION.BOILERTIME,PRS_DESINFECTION.DESINFECTIONEFFECT,PRS_DESINFECTION.DESINFECTIONMODE,PRS_DESINFECTION.DESINFECTIONNO,PRS_DESINFECTION.DESINFECTIONPRICE,PRS_DESINFECTION.DESINFECTIONRECORDNO,PRS_DESINFECTION.DESINFECTIONRECORDSMALLNO,PRS_DESINFECTION.DESINFECTIONSMALLNO,PRS_DESINFECTION.DESINFECTIONTIME,PRS_DESINFECTION.ENDTIME,PRS_DESINFECTION.MARK,PRS_DESINFECTION.MONEY,PRS_DESINFECTION.OPERATETIME,PRS_DESINFECTION.OPERATORID,PRS_DESINFECTION.PACKAGEID,PRS_DESINFECTION.PROVIDEPRICE,PRS_DESINFECTION.STARTTIME,PRS_DESINFECTION.STOREROOMID from PRS_DESINFECTION WHERE DESINFECTIONRECORDNO=@DESINFECTIONRECORDNO AND DESINFECTIONRECORDSMALLNO=@DESINFECTIONRECORDSMALLNO";

				collection = new QueryParameterCollection(2);
				collection.Add("@DESINFECTIONRECORDNO",KeyValue[0]);
				collection.Add("@DESINFECTIONRECORDSMALLNO",KeyValue[1]);	

				data.ExecuteDataset(selectSql,collection,res,"PRS_DESINFECTION");

				return res;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		//根据库房Id及消毒品包审核状态查询消毒记录
		/// <summary>
		/// 根据库房Id及消毒品包审核状态查询消毒记录
		/// </summary>
		/// <param name="officeId">库房Id</param>
		/// <param name="state">消毒品包的审核状态</param>
		/// <returns>DataSet</returns>
		public System.Data.DataSet FindDesinfectionInfo(string officeId,int state)
		{
			try 
			{
				string selectSql = "";
				DataSet result = new DataSet();
				QueryParameterCollection collection = new QueryParameterCollection();
				// The SELECT keeps only the record number and the storeroom name, and storeroomid
				// is fixed by the filter, so DISTINCT collapses each record's sub-rows to one
				// line. The highest record number comes first.
				selectSql = "SELECT DISTINCT P.DESINFECTIONRECORDNO,A.OFFICE  STOREROOM "+
							"FROM PRS_DESINFECTION P,T_OFFICE A "+
							"WHERE P.STOREROOMID = A.OFFICEID AND P.STOREROOMID = :OFFICEID "+
							"AND P.AUDITINGSTATE = :STATE ORDER BY P.DESINFECTIONRECORDNO DESC";
				collection.Add(":OFFICEID",officeId);
				collection.Add(":STATE",state);
				data.ExecuteDataset(selectSql,collection,result);
				return result;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		//根据消毒单号查询消毒记录信息
		/// <summary>
		/// 根据消毒单号查询消毒记录信息
		/// </summary>
		/// <param name="desinfectionNo">消毒单号</param>
		/// <returns>DataSet</returns>
		public System.Data.DataSet FindDesinfectionInfo(string desinfectionNo)
		{
			try
			{
				string selectSql = "";
				DesinfectionData result = new DesinfectionData();
				QueryParameterCollection collection = new QueryParameterCollection();
				// All joins are inner joins, so a sub-row is left out if it lacks a package entry,
				// a PRS_DESINFECTION_MANAGE row with the same DESINFECTIONNO and
				// DESINFECTIONSMALLNO, a storeroom office, an operator or a belonging office.
				// T_OFFICE is joined twice, as A for the storeroom and B for the owning office.
				// M.AMOUNT is renamed STORAGEAMOUNT so it does not clash with P.AMOUNT.
				selectSql =	"SELECT P.*,D.*,M.AMOUNT  STORAGEAMOUNT,A.OFFICE  STOREROOM,TP.OPERATORNAME,B.OFFICE  BELONGOFFICE "+
							"FROM PRS_DESINFECTION P,PRS_PACKAGEDICTIONARY_RECORD D,PRS_DESINFECTION_MANAGE M,T_OFFICE A,T_OFFICE  B,T_OPERATOR  TP "+
							"WHERE P.PACKAGEID = D.PACKAGEID AND P.DESINFECTIONRECORDNO = @DESINFECTIONNO "+
							"AND P.STOREROOMID = A.OFFICEID AND P.OPERATORID = TP.OPERATORID AND P.DESINFECTIONNO = M.DESINFECTIONNO "+
							"AND P.DESINFECTIONSMALLNO = M.DESINFECTIONSMALLNO AND P.BELONGOFFICEID = B.OFFICEID "+
							"ORDER BY P.DESINFECTIONRECORDSMALLNO";
				collection.Add(":DESINFECTIONNO",desinfectionNo);
				data.ExecuteDataset(selectSql,collection,result,"PRS_DESINFECTION");
				return result;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		//根据消毒单号查询消毒记录信息
		/// <summary>
		/// 根据消毒单号查询消毒记录信息
		/// </summary>
		/// <param name="desinfectionNo">消毒单号</param>
		/// <returns>DataSet</returns> 
		public System.Data.DataSet FindDesInfoByDesNo(string desinfectionNo)
		{
			try
			{
				string selectSql = "";
				DesinfectionData result = new DesinfectionData();
				QueryParameterCollection collection = new QueryParameterCollection();
				// This is the same join as in FindDesinfectionInfo(string) without
				// PRS_DESINFECTION_MANAGE. So there is no STORAGEAMOUNT column, and sub-rows are
				// not dropped for lacking a management row.
				selectSql = " SELECT P.*,D.*,A.OFFICE  STOREROOM,TP.OPERATORNAME,B.OFFICE  BELONGOFFICE  "+
							"FROM PRS_DESINFECTION P,PRS_PACKAGEDICTIONARY_RECORD D,T_OFFICE A,T_OFFICE  B,T_OPERATOR  TP  "+
							"WHERE P.PACKAGEID = D.PACKAGEID AND P.DESINFECTIONRECORDNO = :DESINFECTIONNO "+
							"AND P.STOREROOMID = A.OFFICEID AND P.OPERATORID = TP.OPERATORID  AND P.BELONGOFFICEID = B.OFFICEID  "+
							"ORDER BY P.DESINFECTIONRECORDSMALLNO ";
				collection.Add(":DESINFECTIONNO",desinfectionNo);

				data.ExecuteDataset(selectSql,collection,result,"PRS_DESINFECTION");

				return result;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		//根据消毒单号删除消毒信息
		/// <summary>
		/// 根据消毒单号删除消毒信息
		/// </summary>
		/// <param name="desinfectionNo">消毒单号</param>
		public void DeleteDesinfectionInfo(string desinfectionNo)
		{
			try
			{
				int rs = 0;
				string deleteSql = "";
				QueryParameterCollection collection = new QueryParameterCollection();
				// Every sub-row of the record is removed in one statement. If no row matches, the
				// count is zero and an exception is thrown.
				deleteSql = "DELETE FROM PRS_DESINFECTION WHERE DESINFECTIONRECORDNO = @DESINFECTIONNO  ";
				collection.Add("@DESINFECTIONNO",desinfectionNo);

				rs = data.ExecuteNonQuery(deleteSql,collection);
				if(rs==0)
				{
					// The try block catches this and wraps it again, so callers see a
					// LogonException whose inner exception holds this message.
					throw new Sylatro.ExceptionManagement.LogonException("删除没有成功");
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		//查询审核标志状态
		/// <summary>
		/// 查询审核标志状态
		/// </summary>
		/// <param name="desinfectionNo">消毒包单号</param>
		/// <returns>String</returns>
		public string FindAuditStateMark(string desinfectionNo)
		{
			try
			{
				string selectSql = "";
				string result = "";
				QueryParameterCollection collection = new QueryParameterCollection();
				// A record with several sub-rows matches several rows, and with no ORDER BY the
				// SQL does not fix which sub-row's state is returned.
				selectSql = "SELECT AUDITINGSTATE FROM PRS_DESINFECTION WHERE DESINFECTIONRECORDNO = @DESINFECTIONRECORDNO";
				collection.Add("@DESINFECTIONRECORDNO",desinfectionNo);
				result = data.ExecuteScalar(selectSql,collection).ToString();
				return result;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		//由操作员审核消毒包
		/// <summary>
		/// 由操作员审核消毒包
		/// </summary>
		/// <param name="desinfectionNo">消毒单号</param>
		/// <param name="auditingPersonId">操作员Id</param>
		public void desinfectionAuditing(string desinfectionNo,string auditingPersonId)
		{
			try
			{
				string updateSql = "";
				// The state is set to 1 on every sub-row of the record at once. The WHERE clause
				// does not check the current state, so auditing an already audited record succeeds
				// again and overwrites the operator and time.
				updateSql = "UPDATE PRS_DESINFECTION" +
							" SET AUDITINGSTATE=1,"+
							"AUDITINGOPERATORID=@AUDITINGOPERATORID,"+
							"AUDITINGTIME=@AUDITINGTIME"+
							" WHERE DESINFECTIONRECORDNO=@DESINFECTIONRECORDNO";
				QueryParameterCollection collection = new QueryParameterCollection();
				collection.Add("@AUDITINGOPERATORID",auditingPersonId);
				// The time comes from DateTime.Now, which is the local clock of the machine
				// running this code, not the database server.
				collection.Add("@AUDITINGTIME",DateTime.Now);
				collection.Add("@DESINFECTIONRECORDNO",desinfectionNo);
				int i = data.ExecuteNonQuery(updateSql,collection);
				// Zero rows updated means no sub-row has this record number. The exception thrown
				// here is caught below and wrapped a second time.
				if(i==0)
				{
					throw new LogonException("更新没有成功");
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		//查询揭药盅信息
		/// <summary>
		/// 查询揭药盅信息
		/// </summary>
		/// <param name="desinfectionNo">消毒消毒单号</param>
		/// <param name="desinfectionSmallNo">子单号</param>
		/// <returns>DataSet</returns>
		public System.Data.DataSet GetPackageLeechdomInfo(string desinfectionNo,int desinfectionSmallNo)
		{
			try
			{
				// There is one output row per detail item of the package. AMOUNT is the number of
				// packages in the sub-row times the item's quantity per package. For example, 3
				// packages whose detail lists 2 of an item give AMOUNT 6 for that LEECHDOMNO.
				string selectSql = "SELECT A.STOREROOMID,A.PACKAGEID,"+
							"A.AMOUNT*C.AMOUNT  AMOUNT,"+
							"C.LEECHDOMNO "+
							"FROM PRS_DESINFECTION A,"+
							"PRS_PACKAGEDICTIONARY_RECORD B,"+
							"PRS_PACKAGEDICTIONARY_DETAIL C "+
							"WHERE A.PACKAGEID = B.PACKAGEID "+
							"AND B.PACKAGEID = C.PACKAGEID "+
							"AND A.DESINFECTIONRECORDNO = @DESINFECTIONRECORDNO "+
							"AND A.DESINFECTIONRECORDSMALLNO = @DESINFECTIONRECORDSMALLNO;";
				QueryParameterCollection collection = new QueryParameterCollection();
				collection.Add("@DESINFECTIONRECORDNO",desinfectionNo);
				collection.Add("@DESINFECTIONRECORDSMALLNO",desinfectionSmallNo);
				DataSet res = new DataSet();
				data.ExecuteDataset(selectSql,collection,res);
				return res;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		//根据库房Id及消毒品包审核状态查询消毒记录
		/// <summary>
		/// 根据库房Id及消毒品包审核状态查询消毒记录
		/// </summary>
		/// <param name="officeId">库房Id</param>
		/// <param name="state">消毒品包的审核状态</param>
		/// <returns>DataSet</returns>
		public System.Data.DataSet FindDesinfectionBelongOfficeInfo(string officeId,int state)
		{
			try 
			{
				string selectSql = "";
				DataSet result = new DataSet();
				QueryParameterCollection collection = new QueryParameterCollection();
				// BELONGOFFICE is part of the DISTINCT list. So a record whose sub-rows belong to
				// two different offices appears twice, once per office name, while the same record
				// in FindDesinfectionInfo appears once.
				selectSql = " SELECT DISTINCT P.DESINFECTIONRECORDNO,A.OFFICE  STOREROOM,B.OFFICE  BELONGOFFICE  "+
							"FROM PRS_DESINFECTION P,T_OFFICE A,T_OFFICE  B  "+
							"WHERE P.STOREROOMID = A.OFFICEID AND P.STOREROOMID = :OFFICEID "+
							"AND P.AUDITINGSTATE = :STATE  AND B.OFFICEID=P.BELONGOFFICEID  "+
							"ORDER BY P.DESINFECTIONRECORDNO DESC ";
				collection.Add(":OFFICEID",officeId);
				collection.Add(":STATE",state);
				data.ExecuteDataset(selectSql,collection,result);
				return result;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
	}
}
