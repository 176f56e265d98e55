/*
 * Maps rows of PRS_PACKEXCHANGELIST, keyed by EXCHANGENO with EXCHANGESMALLNO, to parameterized
 * SQL run through the IDataAccess given to the constructor. insertEntity and deleteEntity run one
 * statement per row of the DataSet's PRS_PACKEXCHANGELIST table. updateEntity instead picks an
 * insert, update or delete for each row from its RowState, so a caller can send one edited table
 * in a single call. The other methods look up lines by key, join the lines of an exchange number
 * to package and storeroom stock data, or delete all lines of an exchange number. Most failures
 * reach the caller as a LogonException, but updateEntity and FindExchangeInfo rethrow the caught
 * exception itself.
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
	public class PackExchangeListDAO : IEntityDAO
	{
		/// <summary>
		/// Database access shared by all methods; it stays null when the parameterless constructor
		/// is used.
		/// </summary>
		private IDataAccess data;

		public PackExchangeListDAO()
		{
		}


		public PackExchangeListDAO(IDataAccess data)
		{
			this.data = data;
		}

		/// <summary>
		/// Inserts every row of the PRS_PACKEXCHANGELIST table and stops at the first row that
		/// affects nothing. The plain Exception thrown for that row is caught below and rethrown as
		/// a LogonException with the same message. Rows inserted before the failure are not undone
		/// here.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				int i = 0;
				Sylatro.Data.SqlStruct ss = new Sylatro.Data.SqlStruct();            
                ss.SqlString = "INSERT INTO PRS_PACKEXCHANGELIST (AMOUNT,BATCHSERIAL,DESINFECTIONPRICE,EXCHANGENO,EXCHANGESMALLNO,MONEY,PACKAGEID,PROVIDEPRICE) " + 
					"values (@AMOUNT,@BATCHSERIAL,@DESINFECTIONPRICE,@EXCHANGENO,@EXCHANGESMALLNO,@MONEY,@PACKAGEID,@PROVIDEPRICE)";        
				            ss.ParamFields = new ParamField[]{
					    new ParamField("@AMOUNT","AMOUNT"),
					    new ParamField("@BATCHSERIAL","BATCHSERIAL"),
					    new ParamField("@DESINFECTIONPRICE","DESINFECTIONPRICE"),
					    new ParamField("@EXCHANGENO","EXCHANGENO"),
					    new ParamField("@EXCHANGESMALLNO","EXCHANGESMALLNO"),
					    new ParamField("@MONEY","MONEY"),
					    new ParamField("@PACKAGEID","PACKAGEID"),
					    new ParamField("@PROVIDEPRICE","PROVIDEPRICE")};
				            foreach(DataRow dr in entityData.Tables["PRS_PACKEXCHANGELIST"].Rows)			 
                {
                    i = data.ExecuteNonQuery(dr, ss);
                    if (0 == i)
                    {
                        throw new Exception("数据插入失败！");
                    }
                }
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// Runs an INSERT for added rows, a DELETE for deleted rows and an UPDATE for modified
		/// rows, each matched on the EXCHANGENO and EXCHANGESMALLNO pair. A statement that affects
		/// no row stops the loop with a LogonException.
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			try
			{				
				int i = 0;
				Sylatro.Data.SqlStruct ss = new Sylatro.Data.SqlStruct();		        
                // The columns here are listed in the same order as updateParms, with the two key
                // fields last, so added rows can reuse that parameter array.
                string strInsert = "INSERT INTO PRS_PACKEXCHANGELIST (AMOUNT,BATCHSERIAL,DESINFECTIONPRICE,MONEY,PACKAGEID,PROVIDEPRICE,EXCHANGENO,EXCHANGESMALLNO) " + 
                    "values (@AMOUNT,@BATCHSERIAL,@DESINFECTIONPRICE,@MONEY,@PACKAGEID,@PROVIDEPRICE,@EXCHANGENO,@EXCHANGESMALLNO)";
                string strDelete = "DELETE FROM PRS_PACKEXCHANGELIST WHERE EXCHANGENO = @EXCHANGENO AND EXCHANGESMALLNO = @EXCHANGESMALLNO";
                string strUpdate = "UPDATE PRS_PACKEXCHANGELIST SET AMOUNT=@AMOUNT,BATCHSERIAL=@BATCHSERIAL,DESINFECTIONPRICE=@DESINFECTIONPRICE,MONEY=@MONEY,PACKAGEID=@PACKAGEID,PROVIDEPRICE=@PROVIDEPRICE " +
                    "WHERE EXCHANGENO=@EXCHANGENO AND EXCHANGESMALLNO=@EXCHANGESMALLNO";
				
                ParamField[] updateParms = new ParamField[]{
		       		    new ParamField("@AMOUNT","AMOUNT"),
                        new ParamField("@BATCHSERIAL","BATCHSERIAL"),
                        new ParamField("@DESINFECTIONPRICE","DESINFECTIONPRICE"),
                        new ParamField("@MONEY","MONEY"),
		       		    new ParamField("@PACKAGEID","PACKAGEID"),		       		    
		       		    new ParamField("@PROVIDEPRICE","PROVIDEPRICE"),
                        new ParamField("@EXCHANGENO","EXCHANGENO"),
                        new ParamField("@EXCHANGESMALLNO","EXCHANGESMALLNO")};

				ParamField[] deleteParms = new ParamField[]{
		       		    new ParamField("@EXCHANGENO","EXCHANGENO"),
                        new ParamField("@EXCHANGESMALLNO","EXCHANGESMALLNO")};

                foreach (System.Data.DataRow dr in entityData.Tables["PRS_PACKEXCHANGELIST"].Rows)
				{
					// Unchanged and detached rows fall through to the default case and send
					// nothing to the database.
					switch(dr.RowState)
					{
						case DataRowState.Added:
                            ss.SqlString = strInsert;
					        ss.ParamFields = updateParms;
							i = data.ExecuteNonQuery(dr,ss);
							if(i==0)
							{
								throw new LogonException("插入没有成功");
							}
							break;
						case DataRowState.Deleted:
							ss.SqlString=strDelete;
							ss.ParamFields =deleteParms;
							// A deleted row's current values cannot be read, so RejectChanges
							// restores its original values, including the key columns the DELETE
							// binds. The row then counts as unchanged in this DataSet.
							dr.RejectChanges();
							i = data.ExecuteNonQuery(dr,ss);
							if(i==0)
							{
								throw new LogonException("删除没有成功");
							}
							break;
						case DataRowState.Modified:
							ss.SqlString=strUpdate;
							ss.ParamFields =updateParms;
							i = data.ExecuteNonQuery(dr,ss);
							if(i==0)
							{
								throw new LogonException("更新没有成功");
							}
							break;
						default:
							break;
					}			
				}								
			}
			catch(Exception ex)
			{
				// Rethrows the caught exception as it is, so the "插入没有成功", "删除没有成功" and "更新没有成功"
				// LogonExceptions reach the caller without another wrapper.
				throw ex;
			}
		}


		/// <summary>
		/// Deletes every row in the table by its key pair, whatever its RowState, and does not
		/// check how many rows each statement removed.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{				
				Sylatro.Data.SqlStruct ss = new Sylatro.Data.SqlStruct();	
                string strDelete = "DELETE FROM PRS_PACKEXCHANGELIST WHERE EXCHANGENO=@EXCHANGENO AND EXCHANGESMALLNO=@EXCHANGESMALLNO";               
				ParamField[] deleteParms = new ParamField[]{
		       		    new ParamField("@EXCHANGENO","EXCHANGENO"),
                        new ParamField("@EXCHANGESMALLNO","EXCHANGESMALLNO")};

                foreach (System.Data.DataRow dr in entityData.Tables["PRS_PACKEXCHANGELIST"].Rows)
				{
                    ss.SqlString = strDelete;
                    ss.ParamFields = deleteParms;
                    data.ExecuteNonQuery(dr, ss);
				}								
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// Fills the PRS_PACKEXCHANGELIST table of a new PackExchangeListData with the eight
		/// selected columns and returns that set.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{			
			    Sylatro.Data.SqlStruct ss = new Sylatro.Data.SqlStruct();
				string strSql = "";
				QueryParameterCollection parms;
				EntityData.His.ProvideService.PackExchangeListData PackExchangeListData = new EntityData.His.ProvideService.PackExchangeListData();  
			
				strSql = "SELECT PRS_PACKEXCHANGELIST.AMOUNT,PRS_PACKEXCHANGELIST.BATCHSERIAL,PRS_PACKEXCHANGELIST.DESINFECTIONPRICE,PRS_PACKEXCHANGELIST.EXCHANGENO,PRS_PACKEXCHANGELIST.EXCHANGESMALLNO,PRS_PACKEXCHANGELIST.MONEY,PRS_PACKEXCHANGELIST.PACKAGEID,PRS_PACKEXCHANGELIST.PROVIDEPRICE from PRS_PACKEXCHANGELIST WHERE EXCHANGENO=@EXCHANGENO AND EXCHANGESMALLNO=@EXCHANGESMALLNO";
				parms = new QueryParameterCollection(2);
				parms.Add("@EXCHANGENO",strKeyValue);
				parms.Add("@EXCHANGESMALLNO",strKeyValue);
				this.data.ExecuteDataset(strSql,parms,PackExchangeListData,"PRS_PACKEXCHANGELIST");

				return PackExchangeListData;								
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// KeyValue[0] supplies EXCHANGENO and KeyValue[1] supplies EXCHANGESMALLNO. A list with
		/// fewer than two items throws ArgumentOutOfRangeException, which is rewrapped below.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				Sylatro.Data.SqlStruct ss = new Sylatro.Data.SqlStruct();
				string strSql = "";
				QueryParameterCollection parms;
				EntityData.His.ProvideService.PackExchangeListData PackExchangeListData = new EntityData.His.ProvideService.PackExchangeListData(); 
			
				strSql = "SELECT PRS_PACKEXCHANGELIST.AMOUNT,PRS_PACKEXCHANGELIST.BATCHSERIAL,PRS_PACKEXCHANGELIST.DESINFECTIONPRICE,PRS_PACKEXCHANGELIST.EXCHANGENO,PRS_PACKEXCHANGELIST.EXCHANGESMALLNO,PRS_PACKEXCHANGELIST.MONEY,PRS_PACKEXCHANGELIST.PACKAGEID,PRS_PACKEXCHANGELIST.PROVIDEPRICE from PRS_PACKEXCHANGELIST WHERE EXCHANGENO=@EXCHANGENO AND EXCHANGESMALLNO=@EXCHANGESMALLNO";
                parms = new QueryParameterCollection(2);
				parms.Add("@EXCHANGENO",KeyValue[0]);
                parms.Add("@EXCHANGESMALLNO",KeyValue[1]);
				this.data.ExecuteDataset(strSql,parms,PackExchangeListData,"PRS_PACKEXCHANGELIST");

				return PackExchangeListData;								
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

        /// <summary>
        /// 查询交换单信息
        /// </summary>
        /// <param name="exchangeNo">交换单号</param>
        /// <param name="officeId">科室</param>
        /// <returns>一个DataSet</returns>
        public DataSet FindExchangeInfo(string exchangeNo, string officeId)
        {
            try
            {
                string strSql = "";
                EntityData.His.ProvideService.PackExchangeListData PackExchangeListData = new EntityData.His.ProvideService.PackExchangeListData(); 
                QueryParameterCollection parms = new QueryParameterCollection();
                // Joins each line of the exchange to its package record and to the storage row
                // with the same package and batch. That storage row must have both its storeroom
                // and its owning office equal to officeId. A line with no such storage row is left
                // out. PACKAGEID is converted with INT, and the storage amount comes back as
                // STORAGEAMOUNT together with its VALIDITYDATE.
                strSql = "SELECT P.EXCHANGENO,INT(P.PACKAGEID) AS PACKAGEID,P.BATCHSERIAL,P.EXCHANGESMALLNO,P.PROVIDEPRICE,P.DESINFECTIONPRICE,P.AMOUNT,P.MONEY," +
                    "D.*,M.AMOUNT  STORAGEAMOUNT,M.VALIDITYDATE " +
                    "FROM PRS_PACKEXCHANGELIST P,PRS_PACKAGEDICTIONARY_RECORD D,PRS_PACKAGESTOREROOMSTORAGE M " +                   
                    "WHERE P.PACKAGEID = D.PACKAGEID AND P.EXCHANGENO = @EXCHANGENO " +
                    " AND P.PACKAGEID = M.PACKAGEID AND P.BATCHSERIAL = M.BATCHSERIAL AND M.STOREROOMID = @OFFICEID AND M.BELONGOFFICEID = @OFFICEID";
                parms.Add("@EXCHANGENO", exchangeNo);
                parms.Add("@OFFICEID", officeId);
                this.data.ExecuteDataset(strSql, parms, PackExchangeListData, "PRS_PACKEXCHANGELIST");

                return PackExchangeListData;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 将交换单信息删除
        /// </summary>
        /// <param name="exchangeNo"></param>
        public void DeleteExchangeInfo(string exchangeNo)
        {
            try
            {
                int i = 0;
                string strSql = "";
                QueryParameterCollection parms = new QueryParameterCollection();
                // Removes every line of the exchange number at once.
                strSql = "DELETE FROM PRS_PACKEXCHANGELIST WHERE EXCHANGENO=@EXCHANGENO  ";
                parms.Add("@EXCHANGENO", exchangeNo);
                i = data.ExecuteNonQuery(strSql, parms);
                // When no line was deleted, the exception thrown here is caught below and rethrown
                // as a LogonException with the same message.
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
	}
}
