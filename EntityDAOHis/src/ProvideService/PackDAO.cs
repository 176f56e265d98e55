/*
 * Reads and writes rows of the PRS_PACK table through the IDataAccess given to the constructor,
 * which every method uses. The generic insert, update and delete methods run one parameterized
 * statement per row of the DataSet's PRS_PACK table, binding each @ parameter to the row column
 * named beside it. The lookups fill either a PackData set or a plain DataSet. Single packs are
 * addressed by PACKNO together with PACKSMALLNO, while the whole-pack delete, state query and
 * audit act on every row sharing a PACKNO. Every caught failure is rethrown as a LogonException
 * carrying the original message and exception.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using Sylatro;
using Sylatro.Data;

namespace EntityDAO.His.ProvideService
{
	public class PackDAO : IEntityDAO
	{
		/// <summary>
		/// Database access shared by all methods; only the one-argument constructor sets it.
		/// </summary>
		private IDataAccess data;

		/// <summary>
		/// Leaves the data field null, so any call that reaches the database throws a
		/// NullReferenceException, which the method's catch block rethrows as a LogonException.
		/// </summary>
		public PackDAO()
		{
		}


		public PackDAO(IDataAccess data)
		{
			this.data = data;
		}

		/// <summary>
		/// Writes all 18 listed columns for each row, so every row of PRS_PACK must have a column
		/// for each name in the parameter list; the number of affected rows is not checked here.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{				
				Sylatro.Data.SqlStruct ss = new Sylatro.Data.SqlStruct();            
				ss.SqlString = "INSERT INTO PRS_PACK (AMOUNT,AUDITINGOPERATORID,AUDITINGTIME,BELONGOFFICEID,DESINFECTIONNO,DESINFECTIONPRICE,\r\n" + 
					"DESINFECTIONSMALLNO,MARK,MONEY,OPERATEDATE,OPERATORID,PACKAGEID,PACKNO,PROVIDEPRICE,PACKSMALLNO,STOREROOMID,PACKSTATE,OPERATETIME) \r\n" + 
					"values (@AMOUNT,@AUDITINGOPERATORID,@AUDITINGTIME,@BELONGOFFICEID,@DESINFECTIONNO,@DESINFECTIONPRICE,@DESINFECTIONSMALLNO,@MARK,@MONEY,\r\n" + 
					"@OPERATEDATE,@OPERATORID,@PACKAGEID,@PACKNO,@PROVIDEPRICE,@PACKSMALLNO,@STOREROOMID,@PACKSTATE,@OPERATETIME)";

				ss.ParamFields = new ParamField[]{
					  new ParamField("@AMOUNT","AMOUNT"),
					  new ParamField("@AUDITINGOPERATORID","AUDITINGOPERATORID"),
					  new ParamField("@AUDITINGTIME","AUDITINGTIME"),
					  new ParamField("@BELONGOFFICEID","BELONGOFFICEID"),
					  new ParamField("@DESINFECTIONNO","DESINFECTIONNO"),
					  new ParamField("@DESINFECTIONPRICE","DESINFECTIONPRICE"),
					  new ParamField("@DESINFECTIONSMALLNO","DESINFECTIONSMALLNO"),
					  new ParamField("@MARK","MARK"),
					  new ParamField("@MONEY","MONEY"),
					  new ParamField("@OPERATEDATE","OPERATEDATE"),
					  new ParamField("@OPERATORID","OPERATORID"),
					  new ParamField("@PACKAGEID","PACKAGEID"),
					  new ParamField("@PACKNO","PACKNO"),
					  new ParamField("@PROVIDEPRICE","PROVIDEPRICE"),
					  new ParamField("@PACKSMALLNO","PACKSMALLNO"),
					  new ParamField("@STOREROOMID","STOREROOMID"),
					  new ParamField("@PACKSTATE","PACKSTATE"),
                      new ParamField("@OPERATETIME","OPERATETIME")};

				// If the DataSet has no PRS_PACK table, the indexer returns null and the loop
				// throws, which is rewrapped below. An empty table executes nothing. Rows run one
				// statement at a time, and rows already written are not undone here when a later
				// one fails.
				foreach(DataRow dr in entityData.Tables["PRS_PACK"].Rows)			 
					data.ExecuteNonQuery(dr,ss);				
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// Overwrites every non-key column from each row's values, matching the stored row on the
		/// PACKNO and PACKSMALLNO pair; a row that matches nothing is not reported.
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			try
			{				
				Sylatro.Data.SqlStruct ss = new Sylatro.Data.SqlStruct();	
				ss.SqlString = "UPDATE PRS_PACK SET AMOUNT=@AMOUNT,AUDITINGOPERATORID=@AUDITINGOPERATORID,AUDITINGTIME=@AUDITINGTIME,\r\n" + 
					"    BELONGOFFICEID=@BELONGOFFICEID,DESINFECTIONNO=@DESINFECTIONNO,DESINFECTIONPRICE=@DESINFECTIONPRICE,DESINFECTIONSMALLNO=@DESINFECTIONSMALLNO,MARK=@MARK,\r\n" + 
					"    MONEY=@MONEY,OPERATEDATE=@OPERATEDATE,OPERATORID=@OPERATORID,PROVIDEPRICE=@PROVIDEPRICE,PACKAGEID = @PACKAGEID,STOREROOMID = @STOREROOMID,\r\n" +
                    "    PACKSTATE = @PACKSTATE,OPERATETIME = @OPERATETIME WHERE PACKNO=@PACKNO AND PACKSMALLNO = @PACKSMALLNO";

				// The key parameters come last, in the same position as in the WHERE clause, after
				// the SET values.
				ss.ParamFields = new ParamField[]{
					new ParamField("@AMOUNT","AMOUNT"),
					new ParamField("@AUDITINGOPERATORID","AUDITINGOPERATORID"),
					new ParamField("@AUDITINGTIME","AUDITINGTIME"),
					new ParamField("@BELONGOFFICEID","BELONGOFFICEID"),
					new ParamField("@DESINFECTIONNO","DESINFECTIONNO"),
					new ParamField("@DESINFECTIONPRICE","DESINFECTIONPRICE"),
					new ParamField("@DESINFECTIONSMALLNO","DESINFECTIONSMALLNO"),
					new ParamField("@MARK","MARK"),
					new ParamField("@MONEY","MONEY"),
					new ParamField("@OPERATEDATE","OPERATEDATE"),
					new ParamField("@OPERATORID","OPERATORID"),			
					new ParamField("@PROVIDEPRICE","PROVIDEPRICE"),		
					new ParamField("@PACKAGEID","PACKAGEID"),
					new ParamField("@STOREROOMID","STOREROOMID"),
					new ParamField("@PACKSTATE","PACKSTATE"),
                    new ParamField("@OPERATETIME","OPERATETIME"),
					new ParamField("@PACKNO","PACKNO"),
					new ParamField("@PACKSMALLNO","PACKSMALLNO")};

				foreach(DataRow dr in entityData.Tables["PRS_PACK"].Rows)			 
					data.ExecuteNonQuery(dr,ss); 															
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}


		/// <summary>
		/// Deletes one stored row per DataRow by its PACKNO and PACKSMALLNO pair, whatever that
		/// DataRow's RowState is.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{			
				Sylatro.Data.SqlStruct ss = new Sylatro.Data.SqlStruct();	
				ss.SqlString = "DELETE FROM PRS_PACK WHERE PACKNO=@PACKNO AND PACKSMALLNO=@PACKSMALLNO";
				ss.ParamFields = new ParamField[]{				
					new ParamField("@PACKNO","PACKNO"),
					new ParamField("@PACKSMALLNO","PACKSMALLNO")};
									
				foreach(DataRow dr in entityData.Tables["PRS_PACK"].Rows)
                {
                    data.ExecuteNonQuery(dr, ss);
                }
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// Fills the PRS_PACK table of a new PackData with the matching rows and returns that set.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{			
				Sylatro.Data.SqlStruct ss = new Sylatro.Data.SqlStruct();
				string strSql = "";
				QueryParameterCollection parms;
                EntityData.His.ProvideService.PackData PackData = new EntityData.His.ProvideService.PackData();
			
				strSql = "SELECT * FROM PRS_PACK WHERE PACKNO=@PACKNO AND PACKSMALLNO=@PACKSMALLNO";
				parms = new QueryParameterCollection(2);
				parms.Add("@PACKNO",strKeyValue);
				parms.Add("@PACKSMALLNO",strKeyValue);
                this.data.ExecuteDataset(strSql, parms, PackData, "PRS_PACK");

				return PackData;								
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// KeyValue[0] supplies PACKNO and KeyValue[1] supplies PACKSMALLNO. A list with fewer than
		/// two items makes ArrayList throw ArgumentOutOfRangeException, which is rewrapped below.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				Sylatro.Data.SqlStruct ss = new Sylatro.Data.SqlStruct();
				string strSql = "";
				QueryParameterCollection parms;
                EntityData.His.ProvideService.PackData PackData = new EntityData.His.ProvideService.PackData();
			
                strSql = "SELECT * FROM PRS_PACK WHERE PACKNO=@PACKNO AND PACKSMALLNO=@PACKSMALLNO";
				parms = new QueryParameterCollection(2);
				parms.Add("@PACKNO",KeyValue[0]);
                parms.Add("@PACKSMALLNO", KeyValue[1]);
				this.data.ExecuteDataset(strSql,parms,PackData,"PRS_PACK");

				return PackData;								
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

        /// <summary>
        /// 查询消毒包登记
        /// </summary>
        /// <param name="officeId">库房科室Id</param>
        /// <param name="state">出库状态</param>
        /// <returns>一个DataSet</returns>
        public DataSet FindPackInfo(string officeId, int state)
        {
            try
            {
                string strSql = "";
                DataSet packData = new DataSet();
                QueryParameterCollection parms = new QueryParameterCollection();
                // Lists each distinct pack number held in the given storeroom with the given
                // PACKSTATE, together with the storeroom's office name as STOREROOM, highest pack
                // number first. The inner join leaves out packs whose storeroom has no T_OFFICE
                // row.
                strSql = "SELECT DISTINCT P.PACKNO,A.OFFICE  STOREROOM " +
                    "FROM PRS_PACK P,T_OFFICE A " +
                    "WHERE P.STOREROOMID = A.OFFICEID " +
                    "AND P.STOREROOMID = :OFFICEID " +
                    "AND P.PACKSTATE = :STATE " +
                    "ORDER BY P.PACKNO DESC";
                parms.Add(":OFFICEID", officeId);
                parms.Add(":STATE", state);
                this.data.ExecuteDataset(strSql, parms, packData);

                return packData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询消毒包登记
        /// </summary>
        /// <param name="packNo">消毒包编号</param>
        /// <returns>查询出的消毒包信息</returns>
        public DataSet FindPackInfo(string packNo)
        {
            try
            {
                string strSql = "";
                EntityData.His.ProvideService.PackData PackData = new EntityData.His.ProvideService.PackData();
                QueryParameterCollection parms = new QueryParameterCollection();

                // Returns one row per small pack of the pack number, ordered by PACKSMALLNO. Each
                // row adds the package record, the disinfection stock amount as STORAGEAMOUNT, the
                // storeroom and owning office names, and the operator name. Every join is an inner
                // join, so a small pack lacking any of those related rows is left out of the
                // result.
                strSql = "SELECT P.*,D.*,M.AMOUNT  STORAGEAMOUNT,A.OFFICE  STOREROOM,TP.OPERATORNAME,B.OFFICE  BELONGOFFICE " +
                    "FROM PRS_PACK P,PRS_PACKAGEDICTIONARY_RECORD D,PRS_DESINFECTION_MANAGE M,T_OFFICE A,T_OFFICE  B,T_OPERATOR  TP " +
                    "WHERE P.PACKAGEID = D.PACKAGEID AND P.PACKNO = @PACKNO AND P.STOREROOMID = A.OFFICEID AND P.OPERATORID = TP.OPERATORID " +
                    "AND P.DESINFECTIONNO = M.DESINFECTIONNO AND P.DESINFECTIONSMALLNO = M.DESINFECTIONSMALLNO AND P.BELONGOFFICEID = B.OFFICEID " +
                    "ORDER BY P.PACKSMALLNO";
                parms.Add(":PACKNO", packNo);		
                this.data.ExecuteDataset(strSql, parms, PackData, "PRS_PACK");

                return PackData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// 按消毒包编号删除消毒包信息
        /// </summary>
        /// <param name="packNo">消毒包编号</param>
        public void DeletePackInfo(string packNo)
        {
            try
            {
                int i = 0;
                string strSql = "";
                QueryParameterCollection parms = new QueryParameterCollection();
                // Removes every small pack stored under the pack number at once.
                strSql = "DELETE FROM PRS_PACK WHERE PACKNO=@PACKNO  ";
                parms.Add("@PACKNO", packNo);                
                i = data.ExecuteNonQuery(strSql, parms);
                // When no row was deleted, the exception thrown here is caught by the block below
                // and wrapped again, so the caller still receives a LogonException with this
                // message.
                if (i == 0)
                {
                    throw new LogonException("删除没有成功");
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询消毒包的稽查状态
        /// </summary>
        /// <param name="packNo">消毒包编号</param>
        /// <returns>稽查标识,0未通过稽查,1通过稽查</returns>
        public string FindAuditStateMark(string packNo)
        {
            try
            {
                string strSql = "";
                string auditMark = "";
                QueryParameterCollection parms = new QueryParameterCollection();

                // Several small packs can share a PACKNO, and with no ORDER BY, the query does not
                // fix which row's state comes back.
                strSql = "SELECT PACKSTATE FROM PRS_PACK WHERE PACKNO = @PACKNO";
                parms.Add("@PACKNO", packNo);
                // The scalar result is turned into text, so a state of 1 is returned as "1".
                auditMark = this.data.ExecuteScalar(strSql, parms).ToString();

                return auditMark;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 稽查消毒包
        /// </summary>
        /// <param name="packNo">消毒包编号</param>
        /// <param name="auditingPersonId">稽查人员Id</param>
        public void PackAuditing(string packNo, string auditingPersonId)
        {
            try
            {
                string strSql = "";

                // Marks every small pack under the pack number as audited with state 1, recording
                // the auditor and the current local time from DateTime.Now.
                strSql = "UPDATE PRS_PACK SET PACKSTATE=1,AUDITINGOPERATORID=@AUDITINGOPERATORID,AUDITINGTIME=@AUDITINGTIME WHERE PACKNO=@PACKNO";
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@AUDITINGOPERATORID", auditingPersonId);
                parms.Add("@AUDITINGTIME", DateTime.Now);
                parms.Add("@PACKNO", packNo);                

                int i = this.data.ExecuteNonQuery(strSql, parms);
                // No matching pack makes this throw; the catch below rewraps the exception with
                // the same message.
                if (i == 0)
                {
                    throw new LogonException("更新没有成功");
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询消毒包所含的药剂组信息，传给出库请领单相应的明细
        /// </summary>
        /// <param name="packNo">消毒包编号</param>
        /// <param name="packSmallNo">小消毒包编号</param>
        /// <returns>一个DataSet</returns>
        public DataSet GetPackageLeechdomInfo(string packNo, int packSmallNo)
        {
            try
            {
                // Returns one row per detail line of the pack's package. AMOUNT is the pack's
                // amount times the detail's amount: for example, 3 packs of a package whose detail
                // lists 2 units of one LEECHDOMNO give AMOUNT 6 for that item. Each row also
                // carries the storeroom and package ids.
                string strSql = "SELECT A.STOREROOMID,A.PACKAGEID,A.AMOUNT*C.AMOUNT  AMOUNT,C.LEECHDOMNO FROM PRS_PACK A,PRS_PACKAGEDICTIONARY_RECORD B,PRS_PACKAGEDICTIONARY_DETAIL C " +
                    "WHERE A.PACKAGEID = B.PACKAGEID AND B.PACKAGEID = C.PACKAGEID AND A.PACKNO = @PACKNO AND A.PACKSMALLNO = @PACKSMALLNO";
                QueryParameterCollection parms = new QueryParameterCollection();

                parms.Add("@PACKNO", packNo);
                parms.Add("@PACKSMALLNO", packSmallNo);
                DataSet dsPackageLeechdomInfo = new DataSet();
                this.data.ExecuteDataset(strSql, parms, dsPackageLeechdomInfo);

                return dsPackageLeechdomInfo;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
	}
}
