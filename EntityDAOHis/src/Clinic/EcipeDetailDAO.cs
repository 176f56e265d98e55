/*
 * Reads and writes prescription drug detail rows in D_ECIPE_DETAIL through an injected
 * IDataAccess, and builds drug sales summaries that also draw on H_INHOSLEECHDOM_DETAIL,
 * H_LEAVEHOSLEECHDOM_DETAIL, D_ECIPE_MEDICINE and the T_Codex catalog tables. The DataSet-based
 * write methods walk the rows of a table and run one parameterized statement per row, and they
 * treat a statement that affects nothing as a failure. The lookups fill either an EcipeDetailData
 * or a plain DataSet and return it. Each data method rethrows failures as LogonException with the
 * original kept as the inner exception. All of them go through the shared data field, so an
 * instance must be built with the IDataAccess constructor before use.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityData.His.Clinic;

namespace EntityDAO.His.Clinic
{
	//处方明细
	public class EcipeDetailDAO : IEntityDAO
	{
		/// <summary>
		/// Used by every query and statement below; it stays null after the parameterless
		/// constructor, and any later call then fails with a NullReferenceException that the catch
		/// blocks wrap in LogonException.
		/// </summary>
		private IDataAccess data = null;

		/// <summary>
		/// Creates an instance with no data access; the other constructor is the only place shown
		/// that sets data.
		/// </summary>
		public EcipeDetailDAO()
        {

        }
		/// <summary>
		/// Stores the IDataAccess that every insert, update, delete and query in this class runs
		/// through.
		/// </summary>
		public EcipeDetailDAO(IDataAccess data)
		{
			this.data = data;
		}

		#region IEntityDAO 成员
		//新增处方药品明细
		public void insertEntity(System.Data.DataSet entityData)
		{
			// Inserts one D_ECIPE_DETAIL row per row of the DataSet's D_ECIPE_DETAIL table; a
			// table with no rows inserts nothing and returns normally, while a missing table makes
			// the indexer return null and the loop fails with a NullReferenceException.
			try
			{

				SqlStruct ss = new SqlStruct();

				ss.SqlString = "INSERT INTO D_ECIPE_DETAIL (DETAILACCOUNTID,LEECHDOMNO,BATCHSERIAL,LEECHDOMAMOUNT,DRUGSTOREID,BUYPRICE,WHOLESALEPRICE,RETAILPRICE,OPERATEDATE,CANCELMARK,SERIALNO) values (:DETAILACCOUNTID,:LEECHDOMNO,:BATCHSERIAL,:LEECHDOMAMOUNT,:DRUGSTOREID,:BUYPRICE,:WHOLESALEPRICE,:RETAILPRICE,:OPERATEDATE,:CANCELMARK,:SERIALNO)";

				// Each ParamField names a placeholder and the row column of the same name; this
				// list must stay in step with the column and VALUES lists above when a column is
				// added or removed.
				ss.ParamFields = new ParamField[]
								{
									 new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID")
									,new ParamField(":LEECHDOMNO","LEECHDOMNO")
									,new ParamField(":BATCHSERIAL","BATCHSERIAL")
									,new ParamField(":LEECHDOMAMOUNT","LEECHDOMAMOUNT")
									,new ParamField(":DRUGSTOREID","DRUGSTOREID")
									,new ParamField(":BUYPRICE","BUYPRICE")
									,new ParamField(":WHOLESALEPRICE","WHOLESALEPRICE")
									,new ParamField(":RETAILPRICE","RETAILPRICE")
									,new ParamField(":OPERATEDATE","OPERATEDATE")
									,new ParamField(":CANCELMARK","CANCELMARK")
                                    ,new ParamField(":SERIALNO","SERIALNO")
								};

				int reVal = 0;
				// The loop stops at the first row whose statement reports zero affected rows; rows
				// before it have already been sent through data.
				foreach (DataRow dr in entityData.Tables["D_ECIPE_DETAIL"].Rows)
				{

					reVal = data.ExecuteNonQuery(dr, ss);
					if (reVal == 0)
					{
						// This exception is caught by the catch below and wrapped again, so the
						// caller receives a LogonException whose InnerException carries the
						// insert-failed message.
						throw new LogonException("数据插入失败!"); ;
					}
				}
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		//更新处方药品明细
		public void updateEntity(System.Data.DataSet entityData)
		{
			// Rewrites quantity, store, the three prices, date and cancel mark of each matching
			// row, keyed on DETAILACCOUNTID, LEECHDOMNO, BATCHSERIAL and SERIALNO; only rows whose
			// stored CANCELMARK is 0 or 2 qualify, while the new mark can be any value taken from
			// the DataRow.
			try
			{
				SqlStruct ss = new SqlStruct();

				// Because of the CANCELMARK condition, a row whose stored mark is any other value,
				// for example 1, matches nothing, ExecuteNonQuery returns 0 and the call fails at
				// that row.
				ss.SqlString = "UPDATE D_ECIPE_DETAIL SET LEECHDOMAMOUNT=:LEECHDOMAMOUNT,DRUGSTOREID=:DRUGSTOREID,BUYPRICE=:BUYPRICE,WHOLESALEPRICE=:WHOLESALEPRICE,RETAILPRICE=:RETAILPRICE,OPERATEDATE=:OPERATEDATE,CANCELMARK=:CANCELMARK  WHERE DETAILACCOUNTID=:DETAILACCOUNTID AND LEECHDOMNO=:LEECHDOMNO AND (CANCELMARK=0 OR CANCELMARK=2) AND BATCHSERIAL=:BATCHSERIAL AND SERIALNO = :SERIALNO";

				ss.ParamFields = new ParamField[]							
								{
									 new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID")
									,new ParamField(":LEECHDOMNO","LEECHDOMNO")
                                    ,new ParamField(":BATCHSERIAL","BATCHSERIAL")
									,new ParamField(":LEECHDOMAMOUNT","LEECHDOMAMOUNT")
									,new ParamField(":DRUGSTOREID","DRUGSTOREID")
									,new ParamField(":BUYPRICE","BUYPRICE")
									,new ParamField(":WHOLESALEPRICE","WHOLESALEPRICE")
									,new ParamField(":RETAILPRICE","RETAILPRICE")
									,new ParamField(":OPERATEDATE","OPERATEDATE")
									,new ParamField(":CANCELMARK","CANCELMARK")
                                    ,new ParamField(":SERIALNO", "SERIALNO")
								};

				int reVal = 0;
				// Same per-row loop as the insert: an empty table is a no-op and the first row
				// that updates nothing aborts the rows after it.
				foreach (DataRow dr in entityData.Tables["D_ECIPE_DETAIL"].Rows)
				{
					reVal = data.ExecuteNonQuery(dr, ss);
					if (reVal == 0)
					{
						throw new LogonException("数据更新失败!");
					}
				}
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		//删除处方药品明细
		public void deleteEntity(System.Data.DataSet entityData)
		{
			// Deletes one row per DataRow, matching the cancel mark from the DataRow as well as
			// the four key columns, so a row whose mark in the DataSet differs from the stored one
			// deletes nothing and raises the deletion-failed error.
			try
			{
				SqlStruct ss = new SqlStruct();

				ss.SqlString = "DELETE FROM D_ECIPE_DETAIL WHERE DETAILACCOUNTID=:DETAILACCOUNTID AND LEECHDOMNO=:LEECHDOMNO AND CANCELMARK=:CANCELMARK AND BATCHSERIAL=:BATCHSERIAL AND SERIALNO = :SERIALNO";

				ss.ParamFields = new ParamField[]							
								{
									 new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID")
									,new ParamField(":LEECHDOMNO","LEECHDOMNO")
									,new ParamField(":CANCELMARK","CANCELMARK")
                                    ,new ParamField(":BATCHSERIAL","BATCHSERIAL")
                                    ,new ParamField(":SERIALNO","SERIALNO")
								};

				int reVal = 0;
				foreach (DataRow dr in entityData.Tables["D_ECIPE_DETAIL"].Rows)
				{
					reVal = data.ExecuteNonQuery(dr, ss);
					if (reVal == 0)
					{
						throw new LogonException("数据删除失败!");
					}
				}
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		//查询
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			// strKeyValue must be an ArrayList holding, in order, DETAILACCOUNTID, LEECHDOMNO,
			// CANCELMARK and BATCHSERIAL; any other type fails the cast and fewer than four items
			// throws ArgumentOutOfRangeException, both wrapped in LogonException.
			string strSql = "";
			DataSet myDataSet = new DataSet();
			try
			{
				SqlStruct ss = new SqlStruct();

				// The WHERE clause has no SERIALNO condition, so several rows that differ only in
				// SERIALNO can come back for one key.
				strSql = "SELECT D_ECIPE_DETAIL.DETAILACCOUNTID,D_ECIPE_DETAIL.LEECHDOMNO,D_ECIPE_DETAIL.BATCHSERIAL,D_ECIPE_DETAIL.LEECHDOMAMOUNT,D_ECIPE_DETAIL.DRUGSTOREID,D_ECIPE_DETAIL.BUYPRICE,D_ECIPE_DETAIL.WHOLESALEPRICE,D_ECIPE_DETAIL.RETAILPRICE,D_ECIPE_DETAIL.OPERATEDATE,D_ECIPE_DETAIL.ORDERID,D_ECIPE_DETAIL.CANCELMARK FROM D_ECIPE_DETAIL WHERE DETAILACCOUNTID=:DETAILACCOUNTID AND LEECHDOMNO=:LEECHDOMNO AND CANCELMARK=:CANCELMARK AND BATCHSERIAL=:BATCHSERIAL";

				QueryParameterCollection param = new QueryParameterCollection(4);
				param.Add(":DETAILACCOUNTID", ((System.Collections.ArrayList)strKeyValue)[0]);
				param.Add(":LEECHDOMNO", ((System.Collections.ArrayList)strKeyValue)[1]);
				param.Add(":CANCELMARK", ((System.Collections.ArrayList)strKeyValue)[2]);
                param.Add(":BATCHSERIAL", ((System.Collections.ArrayList)strKeyValue)[3]);

				// Results land in a table named D_ECIPE_DETAIL inside a plain DataSet rather than
				// an EcipeDetailData.
				data.ExecuteDataset(strSql, param, myDataSet, "D_ECIPE_DETAIL");

				return myDataSet;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		//根据ID查找处方药品明细
		public DataSet FindEcipeDetail(string detailAccountID, string cancelMark)
		{
			// Returns the selected columns of one detail account's rows whose cancel mark equals
			// cancelMark, which is bound here as a string.
			string strSql;
			QueryParameterCollection param = null;
			EcipeDetailData myDataSet = new EcipeDetailData();

			try
			{
                strSql = "SELECT D_ECIPE_DETAIL.DETAILACCOUNTID,D_ECIPE_DETAIL.LEECHDOMNO,D_ECIPE_DETAIL.BATCHSERIAL,D_ECIPE_DETAIL.LEECHDOMAMOUNT,D_ECIPE_DETAIL.DRUGSTOREID,D_ECIPE_DETAIL.BUYPRICE,D_ECIPE_DETAIL.WHOLESALEPRICE,D_ECIPE_DETAIL.RETAILPRICE,D_ECIPE_DETAIL.OPERATEDATE,D_ECIPE_DETAIL.CANCELMARK from D_ECIPE_DETAIL WHERE DETAILACCOUNTID=:DETAILACCOUNTID AND CANCELMARK=:CANCELMARK";
				param = new QueryParameterCollection(2);

				param.Add(":DETAILACCOUNTID", detailAccountID);
				param.Add(":CANCELMARK", cancelMark);

				data.ExecuteDataset(strSql, param, myDataSet, "D_ECIPE_DETAIL");

				return myDataSet;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}


        /// <summary>
        /// Calls FindEcipeDetail with the string literal "2", which selects the string overload, so
        /// the result has that overload's column list and no ITEMID from D_DETAIL_ACCOUNT.
        /// </summary>
        public DataSet FindByDetailID(string DetailID)
        {
            return FindEcipeDetail(DetailID, "2");
        }

		/// <summary>
		/// Returns detail rows of one account with mark 0 or 2 plus SENDLEECHDOMMARK from
		/// D_ECIPE_MEDICINE; the inner join on account, drug number and SERIALNO drops detail rows
		/// without a medicine row, and a detail row matching several medicine rows appears once per
		/// match.
		/// </summary>
		public DataSet FindEcipeDetail(string detailAccountID)
		{
			string strSql;
			QueryParameterCollection param = null;
			EcipeDetailData myDataSet = new EcipeDetailData();

			try
			{
                strSql = " SELECT D_ECIPE_DETAIL.*,D_ECIPE_MEDICINE.SENDLEECHDOMMARK FROM D_ECIPE_DETAIL,D_ECIPE_MEDICINE " +
						 " WHERE D_ECIPE_DETAIL.DETAILACCOUNTID=:DETAILACCOUNTID " +
						 " AND (D_ECIPE_DETAIL.CANCELMARK=0 OR D_ECIPE_DETAIL.CANCELMARK=2) " +
						 " AND D_ECIPE_DETAIL.DETAILACCOUNTID=D_ECIPE_MEDICINE.DETAILACCOUNTID " +
						 " AND D_ECIPE_DETAIL.LEECHDOMNO=D_ECIPE_MEDICINE.LEECHDOMNO AND D_ECIPE_DETAIL.SERIALNO=D_ECIPE_MEDICINE.SERIALNO";
				param = new QueryParameterCollection(1);

				param.Add(":DETAILACCOUNTID", detailAccountID);

				data.ExecuteDataset(strSql, param, myDataSet, "D_ECIPE_DETAIL");

				return myDataSet;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
        //根据药品ID查找处方药品明细
        public DataSet QueryEcipeDetail(string detailID, string leechdomID)
        {
            // Returns all rows of one account and one drug number with mark 0 or 2, across every
            // batch and serial number.
            string strSql = "";
            QueryParameterCollection param = null;
            EcipeDetailData myDataSet = new EcipeDetailData();

            try
            {
                strSql = "SELECT * FROM D_ECIPE_DETAIL WHERE DETAILACCOUNTID=:DETAILACCOUNTID AND LEECHDOMNO=:LEECHDOMNO AND (CANCELMARK=0 OR CANCELMARK=2)";
                param = new QueryParameterCollection(2);

                param.Add(":DETAILACCOUNTID", detailID);
                param.Add(":LEECHDOMNO", leechdomID);

                data.ExecuteDataset(strSql, param, myDataSet, "D_ECIPE_DETAIL");

                return myDataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void updateEcipeEntity(System.Data.DataSet entityData)
        {
            try
            {
                // Reads only the first row of the first table, whatever that table is named; an
                // empty table throws here and is wrapped in LogonException.
                SqlStruct ss = new SqlStruct();

                // Changes the mark of every row of the account still at 0, so one call can touch
                // many rows; if none is left at 0, reVal is 0 and the call fails, so a second call
                // for the same account throws.
                ss.SqlString = "UPDATE D_ECIPE_DETAIL SET CANCELMARK = :CANCELMARK WHERE DETAILACCOUNTID = :DETAILACCOUNTID AND CANCELMARK = 0";

                ss.ParamFields = new ParamField[]							
								{													
									 new ParamField(":CANCELMARK","CANCELMARK")
                                     ,new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID")
								};
                                
                int reVal = 0;
                reVal = data.ExecuteNonQuery(entityData.Tables[0].Rows[0], ss);
                if (reVal == 0)
                {
                    throw new LogonException("数据更新失败!");
                }   
                
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void updateEcipeEntityReturnLee(System.Data.DataSet entityData)
        {
            try
            {
                // Moves rows currently at mark 1 to the new mark, once per row of the
                // D_ECIPE_DETAIL table; each statement changes all mark-1 rows of that account, so
                // a second DataRow for the same account finds none left and throws.
                SqlStruct ss = new SqlStruct();

                ss.SqlString = "UPDATE D_ECIPE_DETAIL SET CANCELMARK = :CANCELMARK WHERE DETAILACCOUNTID = :DETAILACCOUNTID AND CANCELMARK = 1";

                ss.ParamFields = new ParamField[]							
								{
									new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID")
                                     ,new ParamField(":CANCELMARK","CANCELMARK")
								};

                int reVal = 0;
                foreach (DataRow dr in entityData.Tables["D_ECIPE_DETAIL"].Rows)
                {
                    reVal = data.ExecuteNonQuery(dr, ss);
                    if (reVal == 0)
                    {
                        throw new LogonException("数据更新失败!");
                    }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        //根据DetailId等查询实体
        public DataSet QueryEcipeDetailByDetailIdLeechdomNo(string detailId, string leechdomNo, int serialNo)
        {
            // Looks up by account, drug number and serial number with no cancel-mark filter, so
            // rows of any mark are returned.
            string strSql = "";
            QueryParameterCollection param = null;
            param = new QueryParameterCollection(2);
            EcipeDetailData myDataSet = new EcipeDetailData();

            try
            {
                strSql = "SELECT * FROM D_ECIPE_DETAIL WHERE DETAILACCOUNTID=:DETAILACCOUNTID AND LEECHDOMNO=:LEECHDOMNO and SERIALNO = :SERIALNO";
                param.Add(":DETAILACCOUNTID", detailId);
                param.Add(":LEECHDOMNO", leechdomNo);
                param.Add(":SERIALNO", serialNo);
                data.ExecuteDataset(strSql, param, myDataSet, "D_ECIPE_DETAIL");

                return myDataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		
		/// <summary>
		/// 根据处方详细表 和 处方备注 查询信息
		/// </summary>
		/// <param name="detailAccountID"></param>
		/// <param name="cancelMark"></param>
		/// <returns></returns>
		public DataSet FindEcipeDetail(string detailAccountID, int cancelMark)
		{
			// Same account and mark filter as the string overload, but returns every detail column
			// plus ITEMID from D_DETAIL_ACCOUNT; the inner join leaves out accounts absent from
			// that table. An int argument selects this overload.
			string strSql;
			QueryParameterCollection param = null;
			EcipeDetailData myDataSet = new EcipeDetailData();

			try
			{
				strSql = @"SELECT D_ECIPE_DETAIL.*,D_DETAIL_ACCOUNT.ITEMID from D_ECIPE_DETAIL,D_DETAIL_ACCOUNT
                WHERE D_ECIPE_DETAIL.DETAILACCOUNTID = D_DETAIL_ACCOUNT.DETAILACCOUNTID AND D_ECIPE_DETAIL.DETAILACCOUNTID=:DETAILACCOUNTID AND D_ECIPE_DETAIL.CANCELMARK=:CANCELMARK";
				param = new QueryParameterCollection(2);

				param.Add(":DETAILACCOUNTID", detailAccountID);
				param.Add(":CANCELMARK", cancelMark);

				data.ExecuteDataset(strSql, param, myDataSet, "D_ECIPE_DETAIL");

				return myDataSet;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 根据清单号删除药品明细
		/// </summary>
		/// <param name="detailId"></param>
		/// <param name="cancelMark"></param>
		public void DeleteLeechdomInfo(string detailId, int cancelMark)
		{
			try
			{
				// Removes every row of the account at the given mark in one statement; if none
				// exist reVal is 0, and the plain Exception thrown below is wrapped by the catch,
				// so callers still see LogonException.
				int reVal;
				string strSql = string.Empty;
				QueryParameterCollection param = new QueryParameterCollection(2);

				strSql = "DELETE FROM D_ECIPE_DETAIL WHERE DETAILACCOUNTID=:DETAILACCOUNTID AND CANCELMARK = :CANCELMARK";
				param.Add(":DETAILACCOUNTID", detailId);
				param.Add(":CANCELMARK", cancelMark);
				reVal = data.ExecuteNonQuery(strSql, param);

				if (0 == reVal)
				{
					throw new Exception("数据删除失败！");
				}
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 根据清单号更改标记
		/// </summary>
		/// <param name="detailId"></param>
		/// <param name="cancelMark"></param>
		public void UpdateCancelMark(string detailId, int cancelMark, DateTime operateDate)
		{
            try
            {
                // cancelMark is the mark to look for, not the one written: every row of the
                // account at that mark becomes 0 and gets operateDate. For example, cancelMark 2
                // turns all mark-2 rows of the account into mark 0; passing 0 only rewrites dates
                // of rows already at 0. Zero matched rows throws.
                int reVal;
                string strSql = string.Empty;
                QueryParameterCollection param = new QueryParameterCollection(2);

                strSql = @"UPDATE D_ECIPE_DETAIL SET CANCELMARK = 0,OPERATEDATE = :OPERATEDATE WHERE DETAILACCOUNTID=:DETAILACCOUNTID AND CANCELMARK = :CANCELMARK";
                param.Add(":DETAILACCOUNTID", detailId);
                param.Add(":CANCELMARK", cancelMark);
                param.Add(":OPERATEDATE", operateDate);
                reVal = data.ExecuteNonQuery(strSql, param);

                if (0 == reVal)
                {
                    throw new Exception("数据更新失败！");
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
		}

		/// <summary>
		/// Totals purchase, wholesale and retail value per dosage type and drug class for one
		/// pharmacy, counting rows with StartTime &lt;= OPERATEDATE &lt; EndTime.
		/// </summary>
		public DataSet GetInOutPharmacyGather(string PharmacyID, DateTime StartTime, DateTime EndTime)
		{
			try
			{
				string strSql;
				DataSet myDataSet = new DataSet();
				QueryParameterCollection Param = new QueryParameterCollection();
				Param.Clear();

				// Three branches, each grouped by dosage type and class, are stacked with UNION
				// ALL and summed again outside, so a class present in several sources yields one
				// row. Purchase value is BUYPRICE / CHANGERATIO * amount: 12 / 10 * 3 = 3.6,
				// rounded to two places per group; wholesale is not rounded. Retail in the first
				// branch rounds amount * RETAILPRICE per row, the others use MONEY.
				strSql = "SELECT DOSAGETYPE,LEECHDOMCLASS,sum(购入价) AS 购入价,sum(批发价) AS 批发价,"
						 + "SUM(零售价) AS 零售价 FROM ("
								 + "SELECT tc.DOSAGETYPE,LEECHDOMCLASS,round(sum(a.BUYPRICE/td.CHANGERATIO*a.LEECHDOMAMOUNT),2) AS 购入价,"
								 + "sum(a.LEECHDOMAMOUNT*a.WHOLESALEPRICE/td.CHANGERATIO) AS 批发价, "
								 + "sum(Round(a.LEECHDOMAMOUNT*a.RETAILPRICE,2)) AS 零售价 "
								 + "FROM D_ECIPE_DETAIL as a,T_Codex as tc,T_Codex_Detail as td "
								 + "where a.DRUGSTOREID = :PharmacyID "
								 + "AND OPERATEDATE>=:StartTime AND OPERATEDATE<:EndTime "
								 + "and a.LEECHDOMNO = td.LEECHDOMDETAILNO and tc.LEECHDOMNO = td.LEECHDOMNO "
								 + "group by tc.DOSAGETYPE,LEECHDOMCLASS "

								 + "UNION ALL "
								 + "SELECT tc.DOSAGETYPE,LEECHDOMCLASS,Round(sum(b.BUYPRICE/td.CHANGERATIO*b.AMOUNT),2) AS 购入价,"
								 + "sum(b.AMOUNT*b.WHOLESALEPRICE/td.CHANGERATIO) AS 批发价, "
								 + "sum(b.MONEY) AS 零售价 "
								 + "FROM H_INHOSLEECHDOM_DETAIL B,T_Codex as tc,T_Codex_Detail as td "
								 + "where b.STOREROOMID = :PharmacyID "
								 + "AND OPERATEDATE>=:StartTime AND OPERATEDATE<:EndTime "
								 + "and b.LEECHDOMNO = td.LEECHDOMDETAILNO and tc.LEECHDOMNO = td.LEECHDOMNO "
								 + "group by tc.DOSAGETYPE,LEECHDOMCLASS "

								 + "UNION ALL "
								 + "SELECT tc.DOSAGETYPE,LEECHDOMCLASS,Round(sum(c.BUYPRICE/td.CHANGERATIO*c.AMOUNT),2) AS 购入价,"
								 + "sum(c.AMOUNT*c.WHOLESALEPRICE/td.CHANGERATIO) AS 批发价,"
								 + "sum(c.MONEY) AS 零售价 "
								 + "FROM H_LEAVEHOSLEECHDOM_DETAIL C,T_Codex as tc,T_Codex_Detail as td "
								 + "where c.STOREROOMID = :PharmacyID "
								 + "AND OPERATEDATE>=:StartTime AND OPERATEDATE<:EndTime "
								 + "and c.LEECHDOMNO = td.LEECHDOMDETAILNO and tc.LEECHDOMNO = td.LEECHDOMNO "
								 + "group by tc.DOSAGETYPE,LEECHDOMCLASS "
							 + ") A "
							 + "GROUP BY DOSAGETYPE,LEECHDOMCLASS";

				// Each of these three values is referenced in all three branches; :PharmacyID is
				// compared with DRUGSTOREID in the first and with STOREROOMID in the other two.
				Param.Add(":PharmacyID", PharmacyID);
				Param.Add(":StartTime", StartTime);
				Param.Add(":EndTime", EndTime);

				// Results are filled into a table named INOUTSTOREROOMGATHER, the same name the
				// overload and the report methods below use.
				data.ExecuteDataset(strSql, Param, myDataSet, "INOUTSTOREROOMGATHER");

				return myDataSet;
			}
			catch (Exception Err)
			{
				throw new LogonException(Err.Message, Err);
			}
		}

		/// <summary>
		/// Same three-source summary over every pharmacy and storeroom, but nothing is rounded
		/// here, so its totals can differ in the last decimals from the pharmacy version's.
		/// </summary>
		public DataSet GetInOutPharmacyGather(DateTime StartTime, DateTime EndTime)
		{
			try
			{
				string strSql;
				DataSet myDataSet = new DataSet();
				QueryParameterCollection Param = new QueryParameterCollection();
				Param.Clear();

				strSql = "SELECT DOSAGETYPE,LEECHDOMCLASS,sum(购入价) AS 购入价,sum(批发价) AS 批发价,"
						 + "SUM(零售价) AS 零售价 FROM ("
								 + "SELECT tc.DOSAGETYPE,LEECHDOMCLASS,sum(a.LEECHDOMAMOUNT*a.BUYPRICE/td.CHANGERATIO) AS 购入价,"
								 + "sum(a.LEECHDOMAMOUNT*a.WHOLESALEPRICE/td.CHANGERATIO) AS 批发价, "
								 + "sum(a.LEECHDOMAMOUNT*a.RETAILPRICE) AS 零售价 "
								 + "FROM D_ECIPE_DETAIL as a,T_Codex as tc,T_Codex_Detail as td "
								 + "where OPERATEDATE>=:StartTime AND OPERATEDATE<:EndTime "
								 + "and a.LEECHDOMNO = td.LEECHDOMDETAILNO and tc.LEECHDOMNO = td.LEECHDOMNO "
								 + "group by tc.DOSAGETYPE,LEECHDOMCLASS "

								 + "UNION ALL "
								 + "SELECT tc.DOSAGETYPE,LEECHDOMCLASS,sum(b.AMOUNT*b.BUYPRICE/td.CHANGERATIO) AS 购入价,"
								 + "sum(b.AMOUNT*b.WHOLESALEPRICE/td.CHANGERATIO) AS 批发价, "
								 + "sum(b.MONEY) AS 零售价 "
								 + "FROM H_INHOSLEECHDOM_DETAIL B,T_Codex as tc,T_Codex_Detail as td "
								 + "where OPERATEDATE>=:StartTime AND OPERATEDATE<:EndTime "
								 + "and b.LEECHDOMNO = td.LEECHDOMDETAILNO and tc.LEECHDOMNO = td.LEECHDOMNO "
								 + "group by tc.DOSAGETYPE,LEECHDOMCLASS "

								 + "UNION ALL "
								 + "SELECT tc.DOSAGETYPE,LEECHDOMCLASS,sum(c.AMOUNT*c.BUYPRICE/td.CHANGERATIO) AS 购入价,"
								 + "sum(c.AMOUNT*c.WHOLESALEPRICE/td.CHANGERATIO) AS 批发价,"
								 + "sum(c.MONEY) AS 零售价 "
								 + "FROM H_LEAVEHOSLEECHDOM_DETAIL C,T_Codex as tc,T_Codex_Detail as td "
								 + "where OPERATEDATE>=:StartTime AND OPERATEDATE<:EndTime "
								 + "and c.LEECHDOMNO = td.LEECHDOMDETAILNO and tc.LEECHDOMNO = td.LEECHDOMNO "
								 + "group by tc.DOSAGETYPE,LEECHDOMCLASS "
							 + ") A "
							 + "GROUP BY DOSAGETYPE,LEECHDOMCLASS";

				Param.Add(":StartTime", StartTime);
				Param.Add(":EndTime", EndTime);

				data.ExecuteDataset(strSql, Param, myDataSet, "INOUTSTOREROOMGATHER");

				return myDataSet;
			}
			catch (Exception Err)
			{
				throw new LogonException(Err.Message, Err);
			}
		}
        /// <summary>
        /// 根据发药时间查找该时间范围内的药品销量
        /// </summary>
        /// <param name="nowDateTime"></param>
        /// <param name="referenceMonth"></param>
        /// <param name="leechdomNo"></param>
        /// <returns></returns>
        public DataSet FindEcipeDetailAmount(DateTime nowDateTime, int referenceMonth, string leechdomNo)
        {
            string strSql ;
            DataSet myDataset = new DataSet();
            QueryParameterCollection param = new QueryParameterCollection(2);
            try
            {
                // BETWEEN includes both ends of the window; with no matching rows each inner SUM
                // is NULL and so is the outer one, so the single result cell holds DBNull rather
                // than 0.
                strSql = @"SELECT SUM(AMOUNT) AMOUNT FROM (
							SELECT SUM(LEECHDOMAMOUNT) AMOUNT FROM D_ECIPE_DETAIL D 
						    WHERE D.LEECHDOMNO = :LEECHDOMNO 
							   AND OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME
							UNION ALL
							SELECT SUM(AMOUNT) AMOUNT FROM H_INHOSLEECHDOM_DETAIL D 
							WHERE D.LEECHDOMNO = :LEECHDOMNO
							   AND OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME
							UNION ALL
							SELECT SUM(AMOUNT) AMOUNT FROM H_LEAVEHOSLEECHDOM_DETAIL D 
							WHERE D.LEECHDOMNO = :LEECHDOMNO
							   AND OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME) T";

                param.Add(":LEECHDOMNO", leechdomNo);
                // The window starts referenceMonth calendar months before nowDateTime; AddMonths
                // clamps to the month's length, so the 31st moved into a 30-day month lands on the
                // 30th, and referenceMonth 0 matches only rows stamped exactly nowDateTime.
                param.Add(":STARTTIME", nowDateTime.AddMonths(-referenceMonth));
                param.Add(":ENDTIME", nowDateTime);

               
                 data.ExecuteDataset(strSql, param, myDataset);
               
                return myDataset;
            }
            catch (Exception Err)
            {
                throw new LogonException(Err.Message, Err);
            }
        }

        /// <summary>
        /// 药房药品销存报表  HIS
        /// </summary>
        /// <param name="pharmacyId"></param>
        /// <param name="OfficeId"></param>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        public DataSet FindEcipeDetailInfo(string pharmacyId, string OfficeId, DateTime StartTime, DateTime EndTime)
        {
            try
            {
                // Builds a sales report per registering office and drug from two parts joined by
                // UNION ALL and then grouped; a filter is appended as text only when its argument
                // is non-empty and not the literal 全部 ('all').
                string strSql;string strSqlH;
                DataSet myDataSet = new DataSet();
                QueryParameterCollection Param = new QueryParameterCollection();
                Param.Clear();

                // First part: detail rows joined to their D_ECIPE_MEDICINE row on account, drug,
                // serial number and equal cancel mark, with the office from B.RegisterOfficeId and
                // unrounded money columns.
                strSql = @" SELECT B.RegisterOfficeId AS OFFICEID,O.OFFICE,LEECHDOMCLASS CLASS,tc.DOSAGETYPE,td.TRADENAME NAME,a.LEECHDOMNO,td.SPECS,a.RETAILPRICE UnitPrice,
                        A.BUYPRICE BUYPRICE,A.WHOLESALEPRICE WHOLESALEPRICE,td.CHANGERATIO CHANGERATIO,
                         a.LEECHDOMAMOUNT Amount,a.LEECHDOMAMOUNT*a.BUYPRICE/td.CHANGERATIO AS BuyLeechdomMoney,
                         a.LEECHDOMAMOUNT*a.WHOLESALEPRICE/td.CHANGERATIO AS wholesaleLeechdomMoney,
                         a.LEECHDOMAMOUNT*a.RETAILPRICE AS SendLeechdomMoney
                         FROM D_ECIPE_DETAIL as a,D_ECIPE_MEDICINE AS B,T_Codex as tc,T_Codex_Detail as td,T_OFFICE O 
                         where  A.DETAILACCOUNTID=B.DETAILACCOUNTID AND A.LEECHDOMNO=B.LEECHDOMNO and a.SERIALNO=b.SERIALNO AND a.LEECHDOMNO=td.LEECHDOMDETAILNO and tc.LEECHDOMNO=td.LEECHDOMNO 
                             AND B.RegisterOfficeId = O.OFFICEID and a.CANCELMARK=B.CANCELMARK ";

                if (!string.IsNullOrEmpty(pharmacyId) && pharmacyId != "全部")
                    strSql += " AND a.DRUGSTOREID = :PharmacyID ";

                // This report counts StartTime < OPERATEDATE <= EndTime, excluding the start and
                // including the end, the opposite of GetInOutPharmacyGather.
                strSql += " and a.OPERATEDATE>:StartTime AND a.OPERATEDATE<=:EndTime ";

                if (!string.IsNullOrEmpty(OfficeId) && OfficeId != "全部")
                    strSql += " AND B.RegisterOfficeId = :OfficeId";

                // Second part: mark-0 rows of accounts that also have a mark-2 row, de-duplicated
                // with DISTINCT and with money rounded to two places; its select list must keep
                // the same fifteen columns in the same order as the first part for UNION ALL to
                // line up.
                strSqlH = @" union all 
                        select w.OFFICEID ,w.OFFICE,w.LEECHDOMCLASS CLASS,w.DOSAGETYPE,w.TRADENAME NAME,w.LEECHDOMNO,w.SPECS,w.RETAILPRICE UnitPrice ,
                         w.BUYPRICE BUYPRICE,w.WHOLESALEPRICE WHOLESALEPRICE,w.CHANGERATIO,w.LEECHDOMAMOUNT Amount,
                         round(w.BUYPRICE/w.CHANGERATIO*w.LEECHDOMAMOUNT,2) as BuyLeechdomMoney, 
                         round(w.WHOLESALEPRICE/w.CHANGERATIO*w.LEECHDOMAMOUNT,2) as wholesaleLeechdomMoney,  
                         round(w.RETAILPRICE*w.LEECHDOMAMOUNT,2) as SendLeechdomMoney
                         from(select distinct h.*, f.OFFICEid as officeid,f.OFFICE as office,t.TRADENAME,t.CHANGERATIO,tc.LEECHDOMCLASS,tc.DOSAGETYPE,
                        t.SPECS,of.OFFICE as storeroom 
                         from d_ecipe_medicine p,t_office f,t_office of,t_codex_detail t,d_ecipe_detail h,T_Codex as tc
                         where p.LEECHDOMNO=t.LEECHDOMDETAILNO and p.REGISTEROFFICEID=f.OFFICEID and t.LEECHDOMNO=tc.LEECHDOMNO 
                         and p.STOREROOMID=of.OFFICEID and p.DETAILACCOUNTID=h.DETAILACCOUNTID  and p.LEECHDOMNO=h.LEECHDOMNO  
                         and p.SERIALNO=h.SERIALNO
                         and  h.detailaccountid in( select detailaccountid from d_ecipe_detail  where cancelmark=2 ";

                // Both branches close the IN subquery with ')' before the mark-0 and time
                // conditions, so the pharmacy filter here restricts the mark-2 rows in the
                // subquery, not h itself.
                if (!string.IsNullOrEmpty(pharmacyId) && pharmacyId != "全部")
                   strSqlH +=" AND d_ecipe_detail.DRUGSTOREID = :PharmacyID ) and h.cancelmark=0 and h.OPERATEDATE>:StartTime and h.OPERATEDATE<=:EndTime";
                else
                   strSqlH +=" ) and h.cancelmark=0 and h.OPERATEDATE>:StartTime  and h.OPERATEDATE<=:EndTime";

                if (!string.IsNullOrEmpty(OfficeId) && OfficeId != "全部")
                    strSqlH += " AND p.RegisterOfficeId = :OfficeId";

                // Closes the derived table w; this must come after the optional office filter,
                // which belongs inside it.
                strSqlH += ") w";

                //汇总
                string strSqlTotal = @"SELECT OFFICEID,OFFICE,CLASS,DOSAGETYPE,NAME,LEECHDOMNO,SPECS,UnitPrice,
                        BUYPRICE,WHOLESALEPRICE,CHANGERATIO,
                         sum(Amount) Amount,sum(BuyLeechdomMoney) AS BuyLeechdomMoney,
                         sum(wholesaleLeechdomMoney) AS wholesaleLeechdomMoney,
                         sum(SendLeechdomMoney) AS SendLeechdomMoney ";

                // The two parts are joined purely as text, strSqlH supplying the 'union all'; the
                // grouping key includes unit price, buy price, wholesale price and ratio, so one
                // drug sold at two prices yields two rows.
                strSqlTotal += " from (" + strSql + strSqlH + ") as aa ";

                strSqlTotal += @"group by OFFICEID,OFFICE,CLASS,DOSAGETYPE,NAME,LEECHDOMNO,SPECS,UnitPrice,BUYPRICE ,WHOLESALEPRICE,CHANGERATIO
                        ORDER BY OFFICE,CLASS ";
               

                // All four parameters are added whether or not their filter text was appended
                // above.
                Param.Add(":PharmacyID", pharmacyId);
                Param.Add(":StartTime", StartTime);
                Param.Add(":EndTime", EndTime);
                Param.Add(":OfficeId", OfficeId);

                data.ExecuteDataset(strSqlTotal, Param, myDataSet, "INOUTSTOREROOMGATHER");

                return myDataSet;
            }
            catch (Exception Err)
            {
                throw new LogonException(Err.Message, Err);
            }
        }

        /// <summary>
        /// 药房药品销存报表  HIS
        /// </summary>
        /// <param name="pharmacyId"></param>
        /// <param name="OfficeId"></param>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        public DataSet FindEcipeDetailInfoByStoreRoom(string pharmacyId, string OfficeId, DateTime StartTime, DateTime EndTime)
        {
            try
            {
                // Same report as FindEcipeDetailInfo, but OFFICEID and OFFICE come from the
                // dispensing store: a.DRUGSTOREID in the first part and p.STOREROOMID in the
                // second, so totals group by store while OfficeId still filters the registering
                // office.
                string strSql; string strSqlH;
                DataSet myDataSet = new DataSet();
                QueryParameterCollection Param = new QueryParameterCollection();
                Param.Clear();

                strSql = @" SELECT a.DRUGSTOREID AS OFFICEID,O.OFFICE,LEECHDOMCLASS CLASS,tc.DOSAGETYPE,td.TRADENAME NAME,a.LEECHDOMNO,td.SPECS,a.RETAILPRICE UnitPrice,
                        A.BUYPRICE BUYPRICE,A.WHOLESALEPRICE WHOLESALEPRICE,td.CHANGERATIO CHANGERATIO,
                         a.LEECHDOMAMOUNT Amount,a.LEECHDOMAMOUNT*a.BUYPRICE/td.CHANGERATIO AS BuyLeechdomMoney,
                         a.LEECHDOMAMOUNT*a.WHOLESALEPRICE/td.CHANGERATIO AS wholesaleLeechdomMoney,
                         a.LEECHDOMAMOUNT*a.RETAILPRICE AS SendLeechdomMoney
                         FROM D_ECIPE_DETAIL as a,D_ECIPE_MEDICINE AS B,T_Codex as tc,T_Codex_Detail as td,T_OFFICE O 
                         where  A.DETAILACCOUNTID=B.DETAILACCOUNTID AND A.LEECHDOMNO=B.LEECHDOMNO and a.SERIALNO=b.SERIALNO  AND a.LEECHDOMNO=td.LEECHDOMDETAILNO and tc.LEECHDOMNO=td.LEECHDOMNO 
                             AND a.DRUGSTOREID = O.OFFICEID and a.CANCELMARK=B.CANCELMARK ";

                if (!string.IsNullOrEmpty(pharmacyId) && pharmacyId != "全部")
                    strSql += " AND a.DRUGSTOREID = :PharmacyID ";

                strSql += " and a.OPERATEDATE>:StartTime AND a.OPERATEDATE<=:EndTime ";

                if (!string.IsNullOrEmpty(OfficeId) && OfficeId != "全部")
                    strSql += " AND B.RegisterOfficeId = :OfficeId";

                strSqlH = @" union all 
                        select w.OFFICEID ,w.OFFICE,w.LEECHDOMCLASS CLASS,w.DOSAGETYPE,w.TRADENAME NAME,w.LEECHDOMNO,w.SPECS,w.RETAILPRICE UnitPrice ,
                         w.BUYPRICE BUYPRICE,w.WHOLESALEPRICE WHOLESALEPRICE,w.CHANGERATIO,w.LEECHDOMAMOUNT Amount,
                         round(w.BUYPRICE/w.CHANGERATIO*w.LEECHDOMAMOUNT,2) as BuyLeechdomMoney, 
                         round(w.WHOLESALEPRICE/w.CHANGERATIO*w.LEECHDOMAMOUNT,2) as wholesaleLeechdomMoney,  
                         round(w.RETAILPRICE*w.LEECHDOMAMOUNT,2) as SendLeechdomMoney
                         from(select distinct h.*, of.OFFICEid as officeid,of.OFFICE as office,t.TRADENAME,t.CHANGERATIO,tc.LEECHDOMCLASS,tc.DOSAGETYPE,
                        t.SPECS,of.OFFICE as storeroom 
                         from d_ecipe_medicine p,t_office f,t_office of,t_codex_detail t,d_ecipe_detail h,T_Codex as tc
                         where p.LEECHDOMNO=t.LEECHDOMDETAILNO and p.REGISTEROFFICEID=f.OFFICEID and t.LEECHDOMNO=tc.LEECHDOMNO 
                         and p.SERIALNO=h.SERIALNO  and p.STOREROOMID=of.OFFICEID and p.DETAILACCOUNTID=h.DETAILACCOUNTID  and p.LEECHDOMNO=h.LEECHDOMNO  
                         and  h.detailaccountid in( select detailaccountid from d_ecipe_detail  where cancelmark=2 ";

                // With a pharmacy given, the second part also requires p.STOREROOMID to equal it,
                // a condition FindEcipeDetailInfo does not add.
                if (!string.IsNullOrEmpty(pharmacyId) && pharmacyId != "全部")
                    strSqlH += " AND d_ecipe_detail.DRUGSTOREID = :PharmacyID ) and h.cancelmark=0 and h.OPERATEDATE>:StartTime and h.OPERATEDATE<=:EndTime and p.STOREROOMID =:PharmacyID ";
                else
                    strSqlH += " ) and h.cancelmark=0 and h.OPERATEDATE>:StartTime  and h.OPERATEDATE<=:EndTime";

                if (!string.IsNullOrEmpty(OfficeId) && OfficeId != "全部")
                    strSqlH += " AND p.RegisterOfficeId = :OfficeId";

                strSqlH += ") w";

                //汇总
                string strSqlTotal = @"SELECT OFFICEID,OFFICE,CLASS,DOSAGETYPE,NAME,LEECHDOMNO,SPECS,UnitPrice,
                        BUYPRICE,WHOLESALEPRICE,CHANGERATIO,
                         sum(Amount) Amount,sum(BuyLeechdomMoney) AS BuyLeechdomMoney,
                         sum(wholesaleLeechdomMoney) AS wholesaleLeechdomMoney,
                         sum(SendLeechdomMoney) AS SendLeechdomMoney ";

                // Assembled and grouped as in FindEcipeDetailInfo and ordered by office name, then
                // drug class.
                strSqlTotal += " from (" + strSql + strSqlH + ") as aa ";

                strSqlTotal += @"group by OFFICEID,OFFICE,CLASS,DOSAGETYPE,NAME,LEECHDOMNO,SPECS,UnitPrice,BUYPRICE ,WHOLESALEPRICE,CHANGERATIO
                        ORDER BY OFFICE,CLASS ";


                Param.Add(":PharmacyID", pharmacyId);
                Param.Add(":StartTime", StartTime);
                Param.Add(":EndTime", EndTime);
                Param.Add(":OfficeId", OfficeId);

                data.ExecuteDataset(strSqlTotal, Param, myDataSet, "INOUTSTOREROOMGATHER");

                return myDataSet;
            }
            catch (Exception Err)
            {
                throw new LogonException(Err.Message, Err);
            }
        }

		#endregion
	}
}
