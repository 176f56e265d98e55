/*
 * Reads and writes purchase plans (a T_STOCK_PLAN header with T_LIST_STOCKPLAN lines) and
 * department requests (a T_OFFICESTOCK_PLAN header with T_OFFICELISTSTOCK_PLAN lines) through an
 * IDataAccess, and hands some stock lookups to a MedicStorageProxy. Each write method takes a
 * DataSet whose first table holds the header row and whose second table holds the lines. Inserts
 * number the lines from 1 and copy the header key into them; updates read each line's RowState and
 * issue an INSERT, DELETE or UPDATE for it, then call AcceptChanges. A request becomes a plan
 * through insertStockPlanEntity, and FindOfficeStockByPrimaryKey reloads a plan under
 * request-style column names so that updateStockPlanEntity can save it back. Every statement that
 * affects zero rows raises an error, and most methods rethrow failures as LogonException with the
 * original message.
 */
using System;
using System.Data;

using Sylatro.Data; 
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using EntityData.His.Storeroom;


namespace EntityDAO.His.Storeroom
{
	/// <summary>
	/// Implements IEntityDAO for purchase plans and adds query and save methods for department
	/// requests; all SQL here goes through the data field, except the calls that are passed on to
	/// proxy.
	/// </summary>
	public class StockPlanDAO : IEntityDAO
	{
        /// <summary>
        /// Target of the stock lookups (FindMedicStorage, FindMedicStorageZero, FindUPMedicStorage,
        /// FindStoreroomLeechdom); this class passes their results through unchanged.
        /// </summary>
        private MedicStorageProxy proxy;
        /// <summary>
        /// Runs every SQL statement built in this class; it is assigned only by the constructor
        /// that takes an IDataAccess.
        /// </summary>
        private IDataAccess data;

		/// <summary>
		/// Creates only the proxy and leaves data null, so with this constructor only the four
		/// proxy lookups can be used; any method that runs SQL through data fails.
		/// </summary>
		public StockPlanDAO()
		{
            proxy = new MedicStorageProxy();
		}
        /// <summary>
        /// Gives the same IDataAccess to this object and to the proxy, so both run their queries
        /// through it.
        /// </summary>
        public StockPlanDAO(IDataAccess data) 
		{
            this.data = data;
            proxy = new MedicStorageProxy(data);
		}
		#region IEntityDAO 成员

		/// <summary>
		/// Loads a plan into a typed StockPlanData: first the header through the generator's
		/// FindByPrimaryKey statement for T_STOCK_PLAN, then the lines with their drug and supplier
		/// details into table T_LIST_STOCKPLAN.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			SqlStruct sqlStruct = null;
			try
			{
				StockPlanData entityData = new StockPlanData();
				SqlGenerator SqlGene = SqlGenerator.Instance();
				sqlStruct = SqlGene.GenerateSql(entityData, "T_STOCK_PLAN" , SqlOperationType.FindByPrimaryKey);

				QueryParameterCollection parameters = new QueryParameterCollection();

				// The generated key query has one parameter, so the first ParamField gives the
				// name that the key value is bound to.
				parameters.Add(sqlStruct.ParamFields[0].ParamName, strKeyValue);

                data.ExecuteDataset(sqlStruct.SqlString, parameters, entityData, "T_STOCK_PLAN");

				// MONEY is computed per line as AUDITPRICE times STOCKAMOUNT, e.g. 2.5 × 40 = 100.
				// Inner joins to the drug subquery B and to T_STOCK_UNIT C mean that a line with
				// no matching drug detail or supplier unit is left out of the result.
				string sql = "SELECT A.STOCKNO,A.SMALLSTOCKNO,A.LEECHDOMNO,A.AUDITPRICE " +
					",A.AUDITPRICE*A.STOCKAMOUNT  MONEY,B.LEECHDOMNAME,B.CURRENCYNAME,B.SPECS,B.PACK,B.UNIT,B.DOSAGETYPE " +
					",A.STOCKPRICE,A.STOCKAMOUNT,A.RECEIVEAMOUNT,A.STOCKUNITID,C.UNITNAME,A.BID,B.LEECHDOMALIAS,B.CUSTOMNO " +
                    ",A.PRODUCAREA,B.PRODUCTAREA,A.NSALEAMOUNT,A.NOWDRUGSTOREAMOUNT,A.NOWSTOREROOMAMOUNT " +
					"FROM T_LIST_STOCKPLAN A, " +
					"(  SELECT CURRENCYNAME, LEECHDOMCHEMNAME, " +
					" STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , " +
					" EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, " +
					" FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, " +
                    " LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, " +
					" CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, " +
                    " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , " +
                    " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, " +
                    " BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, " +
					" T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO " +
					" FROM T_CODEX ,T_CODEX_DETAIL " +
                    " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO " +
					" )  B " +
					" ,T_STOCK_UNIT C WHERE A.LEECHDOMNO=B.LEECHDOMNO AND A.STOCKUNITID=C.STOCKUNITID AND A.STOCKNO=:STOCKNO ORDER BY C.UNITNAME,B.CUSTOMNO";
				// The collection still holds the generated key parameter, so it is cleared before
				// the ":STOCKNO" parameter used by the line query is added.
				parameters.Clear();
				parameters.Add(":STOCKNO",strKeyValue.ToString());
                data.ExecuteDataset(sql, parameters, entityData, "T_LIST_STOCKPLAN");

				return entityData;
			}
			catch (Exception e)
			{
				// Every failure, including a key that converts badly or a SQL error, is rethrown
				// as LogonException with the original message and the original exception as inner
				// exception.
				throw new LogonException(e.Message, e);
			}
		}
		
		/// <summary>
		/// Inserts a new plan: the header row comes from Tables[0].Rows[0] with generated INSERT
		/// SQL, and each row of Tables[1] becomes a T_LIST_STOCKPLAN line keyed to it.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			string strSql = "";
			try
			{
				SqlGenerator SqlGene = SqlGenerator.Instance();
				SqlStruct sqlStruct = SqlGene.GenerateSql(entityData, SqlOperationType.Insert);
				// AcceptChanges runs before any statement executes. Detail rows marked Deleted are
				// therefore dropped from the table and never inserted, and all remaining rows are
				// inserted whatever state they were in.
				entityData.AcceptChanges();
				int count = data.ExecuteNonQuery(entityData.Tables[0].Rows[0], sqlStruct);
				if (count == 0) 
				{
					throw new LogonException("插入没有成功");
				}

				// Line counter: lines get SMALLSTOCKNO 1, 2, 3… in the order they sit in
				// Tables[1], overwriting any value already in the row.
				int mmmmmm = 1;

				foreach(DataRow dr in entityData.Tables[1].Rows)
				{
					sqlStruct = new SqlStruct();

					// Each line receives the header's STOCKNO so that all lines share the plan's
					// key; with three lines and STOCKNO taken from the header, the keys become
					// (STOCKNO,1), (STOCKNO,2), (STOCKNO,3).
					dr["STOCKNO"] = entityData.Tables[0].Rows[0]["STOCKNO"];
					dr["SMALLSTOCKNO"] = mmmmmm++;

                    strSql = "INSERT INTO T_LIST_STOCKPLAN (STOCKNO,SMALLSTOCKNO,LEECHDOMNO,STOCKPRICE,STOCKAMOUNT"
                        + ",RECEIVEAMOUNT,STOCKUNITID,BID,PRODUCAREA,AUDITPRICE,NSALEAMOUNT,NOWDRUGSTOREAMOUNT,NOWSTOREROOMAMOUNT) "
                        + "VALUES (@STOCKNO,@SMALLSTOCKNO,@LEECHDOMNO,@STOCKPRICE,@STOCKAMOUNT,"
                        + "@RECEIVEAMOUNT,@STOCKUNITID,@BID,@PRODUCAREA,@AUDITPRICE,@NSALEAMOUNT,@NOWDRUGSTOREAMOUNT,@NOWSTOREROOMAMOUNT)";

					sqlStruct.SqlString  = strSql;

                    // The 13 ParamFields bind each @ name to the DataRow column whose value is
                    // sent, one for each column in the INSERT list.
                    ParamField[] ParamFields = new ParamField[13];

                    ParamFields[0] = new ParamField("@STOCKNO","STOCKNO");
                    ParamFields[1] = new ParamField("@SMALLSTOCKNO","SMALLSTOCKNO");
                    ParamFields[2] = new ParamField("@LEECHDOMNO","LEECHDOMNO");
                    ParamFields[3] = new ParamField("@STOCKPRICE","STOCKPRICE");
                    ParamFields[4] = new ParamField("@STOCKAMOUNT","STOCKAMOUNT");
                    ParamFields[5] = new ParamField("@RECEIVEAMOUNT","RECEIVEAMOUNT");
                    ParamFields[6] = new ParamField("@STOCKUNITID","STOCKUNITID");
                    ParamFields[7] = new ParamField("@BID","Bid");
                    ParamFields[8] = new ParamField("@PRODUCAREA","PRODUCAREA");
                    ParamFields[9] = new ParamField("@AUDITPRICE","AUDITPRICE");
                    ParamFields[10] = new ParamField("@NSALEAMOUNT","NSALEAMOUNT");
                    ParamFields[11] = new ParamField("@NOWDRUGSTOREAMOUNT","NOWDRUGSTOREAMOUNT");
                    ParamFields[12] = new ParamField("@NOWSTOREROOMAMOUNT","NOWSTOREROOMAMOUNT");

					sqlStruct.ParamFields = ParamFields;

					// A line insert that affects zero rows stops the loop with LogonException;
					// lines after it are not attempted.
					int curCount = data.ExecuteNonQuery(dr ,sqlStruct );
					if (curCount == 0) 
					{
						throw new LogonException("插入没有成功");
					}

				}
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// Saves edits to a loaded plan. The header is written with generated UPDATE SQL only when
		/// its first row is Modified; then every line is handled according to its RowState, and
		/// finally the whole DataSet is marked unchanged.
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			string strSql = null;
			try
			{
				SqlStruct sqlStruct;
				SqlGenerator SqlGene = SqlGenerator.Instance();

				// An empty header table or an unmodified header skips the header step entirely, so
				// a save that only changes lines still works.
				if(entityData.Tables[0].Rows.Count > 0 )
				{
					if(entityData.Tables[0].Rows[0].RowState == DataRowState.Modified)
					{
						sqlStruct = SqlGene.GenerateSql(entityData ,SqlOperationType.Update );
						int count = data.ExecuteNonQuery(entityData.Tables[0].Rows[0] , sqlStruct  );
						if (count == 0) 
						{
							throw new LogonException("更新没有成功");
						}
					}
				}
				
				// Rows in Unchanged state match no case in the switch and produce no SQL.
				foreach(DataRow dr in entityData.Tables[1].Rows)
				{
					switch (dr.RowState)
					{
						// New lines are inserted with ten columns only; NSALEAMOUNT,
						// NOWDRUGSTOREAMOUNT and NOWSTOREROOMAMOUNT are not written here, unlike
						// in insertEntity. The row must already carry its STOCKNO and
						// SMALLSTOCKNO, because this path does not number lines.
						case DataRowState.Added:
							sqlStruct = new SqlStruct();
						strSql = "INSERT INTO T_LIST_STOCKPLAN (STOCKNO,SMALLSTOCKNO,LEECHDOMNO,STOCKPRICE,STOCKAMOUNT,RECEIVEAMOUNT,STOCKUNITID"
                            + ",BID,PRODUCAREA,AUDITPRICE) "
                            + "VALUES (@STOCKNO,@SMALLSTOCKNO,@LEECHDOMNO,@STOCKPRICE,@STOCKAMOUNT,@RECEIVEAMOUNT,@STOCKUNITID,@BID,@PRODUCAREA,@AUDITPRICE)";
							
						sqlStruct.SqlString  = strSql;

						ParamField[] ParamFields = new ParamField[10];
                        ParamFields[0] = new ParamField("@STOCKNO","StockNo");
                        ParamFields[1] = new ParamField("@SMALLSTOCKNO","SmallStockNo");
                        ParamFields[2] = new ParamField("@LEECHDOMNO","LeechdomNo");
                        ParamFields[3] = new ParamField("@STOCKPRICE","StockPrice");
                        ParamFields[4] = new ParamField("@STOCKAMOUNT","StockAmount");
                        ParamFields[5] = new ParamField("@RECEIVEAMOUNT","ReceiveAmount");
                        ParamFields[6] = new ParamField("@STOCKUNITID","StockUnitID");
                        ParamFields[7] = new ParamField("@BID","Bid");
                        ParamFields[8] = new ParamField("@PRODUCAREA","PRODUCAREA");
                        ParamFields[9] = new ParamField("@AUDITPRICE","AUDITPRICE");

						sqlStruct.ParamFields = ParamFields;

						int curCount_0 = data.ExecuteNonQuery(dr ,sqlStruct );
						if (curCount_0 == 0) 
						{
							throw new LogonException("插入没有成功");
						}
							break;

						// Lines are deleted by the composite key STOCKNO plus SMALLSTOCKNO.
						case DataRowState.Deleted:
							sqlStruct = new SqlStruct();
							strSql = "DELETE FROM T_LIST_STOCKPLAN WHERE STOCKNO = @STOCKNO AND SMALLSTOCKNO = @SMALLSTOCKNO";

							sqlStruct.SqlString  = strSql;

							ParamField[] ParamFields_0 = new ParamField[2];
							ParamFields_0[0] = new ParamField("@STOCKNO","StockNo");
							ParamFields_0[1] = new ParamField("@SMALLSTOCKNO","SmallStockNo");

							sqlStruct.ParamFields = ParamFields_0;
							// A Deleted DataRow cannot be read through its current version, so
							// RejectChanges restores its original values so that the key columns
							// can be bound. The row goes back to Unchanged and stays in the table
							// after the final AcceptChanges.
							dr.RejectChanges();

							int curCount_1 = data.ExecuteNonQuery(dr ,sqlStruct );
							if (curCount_1 == 0) 
							{
								throw new LogonException("删除没有成功");
							}
							break;

						// Updates every editable column of a line matched by STOCKNO and
						// SMALLSTOCKNO; a line whose key no longer exists affects zero rows and
						// raises LogonException.
						case DataRowState.Modified:
							sqlStruct = new SqlStruct();
							sqlStruct.SqlString  = "UPDATE T_LIST_STOCKPLAN SET "
								+ "LEECHDOMNO=@LEECHDOMNO,STOCKPRICE=@STOCKPRICE,STOCKAMOUNT=@STOCKAMOUNT,RECEIVEAMOUNT=@RECEIVEAMOUNT"
								+ ",STOCKUNITID=@STOCKUNITID,BID=@BID,PRODUCAREA=@PRODUCAREA,AUDITPRICE=@AUDITPRICE WHERE STOCKNO=@STOCKNO AND SMALLSTOCKNO=@SMALLSTOCKNO";
							ParamField[] ParamFields_1 = new ParamField[10];
                            ParamFields_1[0] = new ParamField("@LEECHDOMNO","LeechdomNo");
                            ParamFields_1[1] = new ParamField("@STOCKPRICE","StockPrice");
                            ParamFields_1[2] = new ParamField("@STOCKAMOUNT","StockAmount");
                            ParamFields_1[3] = new ParamField("@RECEIVEAMOUNT","ReceiveAmount");
                            ParamFields_1[4] = new ParamField("@STOCKUNITID","StockUnitID");
                            ParamFields_1[5] = new ParamField("@BID","Bid");
                            ParamFields_1[6] = new ParamField("@PRODUCAREA","PRODUCAREA");
                            ParamFields_1[7] = new ParamField("@AUDITPRICE","AUDITPRICE");
							ParamFields_1[8] = new ParamField("@STOCKNO","StockNo");
							ParamFields_1[9] = new ParamField("@SMALLSTOCKNO","SmallStockNo");
							sqlStruct.ParamFields = ParamFields_1;
							int curCount_2 = data.ExecuteNonQuery(dr ,sqlStruct );
							if (curCount_2 == 0) 
							{
								throw new LogonException("更新没有成功");
							}
						break;
					}
				}

				// Runs only after every statement succeeded; if an earlier step throws, the rows
				// keep their Added, Modified or Deleted states.
				entityData.AcceptChanges();

			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}

		}

		/// <summary>
		/// Deletes a plan: first the header through the generator's Delete SQL, then all of its
		/// lines through DeleteByForeignKey on table index 1, with the first line row supplying the
		/// key.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlGenerator SqlGene = SqlGenerator.Instance();
				SqlStruct sqlStruct = SqlGene.GenerateSql(entityData ,SqlOperationType.Delete );
				int count = data.ExecuteNonQuery(entityData.Tables[0].Rows[0] , sqlStruct  );
				if (count == 0) 
				{
					throw new LogonException("删除没有成功");
				}
				
				// Needs at least one row in Tables[1]: with an empty line table, Rows[0] throws
				// and the header delete has already run. A plan whose lines were already gone also
				// raises an error here, because zero rows are affected.
				sqlStruct = SqlGene.GenerateSql(entityData , 1 , SqlOperationType.DeleteByForeignKey );
				int count_0 = data.ExecuteNonQuery(entityData.Tables[1].Rows[0] , sqlStruct  );
				if (count_0 == 0) 
				{
					throw new LogonException("删除没有成功");
				}

			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

		#endregion

		/// <summary>
		/// Passes straight through to the proxy; no SQL runs in this class for these lookups.
		/// </summary>
		public DataSet FindMedicStorage()
		{
			return proxy.FindforStockPlan();
		}

		public DataSet FindMedicStorageZero()
		{
			return proxy.FindAmountZeroforStockPlan();
		}

		public DataSet FindUPMedicStorage(string str)
		{
			return (proxy.FindUPforStockPlan(str));
		}

		/// <summary>
		/// Returns one DataSet with two tables, plans with STOCKSTATE 0 in T_STOCK_PLAN and plans
		/// with STOCKSTATE 1 in T_STOCK_PLAN1, both newest PLANDATE first and joined to T_OFFICE
		/// for the storeroom name.
		/// </summary>
		public DataSet FindStockNo()
		{
			DataSet dsTemp = new DataSet();
			string sql;
			string sql2;
			sql = "SELECT STOCKNO,PLANDATE,OFFICE FROM T_STOCK_PLAN,T_OFFICE WHERE STOREROOMID = OFFICEID AND STOCKSTATE=0 ORDER BY PLANDATE DESC";
			sql2 = "SELECT STOCKNO,PLANDATE,OFFICE FROM T_STOCK_PLAN,T_OFFICE WHERE STOREROOMID = OFFICEID AND STOCKSTATE=1 ORDER BY PLANDATE DESC";
			// This method has no try block, so data-layer exceptions reach the caller as thrown
			// rather than as LogonException.
			data.ExecuteDataset(sql , dsTemp , "T_STOCK_PLAN");
			data.ExecuteDataset(sql2 , dsTemp , "T_STOCK_PLAN1");
			return dsTemp;
		}

        /// <summary>
        /// 通过药房药剂指示科代码和药剂代码得到该药剂的上家进货单位，药剂指示科五笔，进货日期
        /// </summary>
        /// <param name="pharmacyid">药剂指示科代码</param>
        /// <param name="leechdomno">药剂代码</param>
        /// <returns></returns>
        public DataSet FindForUpdateUnitNameByPharmacyIdAndLeechdomNoDAO(string pharmacyid, string leechdomno)
        {
            string strSql = string.Empty;
            QueryParameterCollection parameters = new QueryParameterCollection();
            parameters.Clear();
            DataSet ds = new DataSet();

            // Groups by UNITNAME, INSTORAGENO and LEECHDOMNO, so each inbound document is a
            // separate row and MAX(AUDITINGTIME) is that document's own time. A drug received
            // three times from one supplier yields three rows; the result columns carry Chinese
            // aliases.
            strSql = "SELECT TSU.UNITNAME  进货单位, MAX(TIS.AUDITINGTIME)  审核时间,TILS.LEECHDOMNO  药品编号 " +
                     "FROM T_STOCK_UNIT  TSU,T_IN_STOREROOM  TIS,T_INLIST_STOREROOM   TILS WHERE TIS.STOREROOMID = @PHARMACYID " +
                         "AND TILS.LEECHDOMNO = @LEECHDOMNO AND TSU.STOCKUNITID =TIS.STOCKUNITID " +
                         "AND TILS.INSTORAGENO = TIS.INSTORAGENO GROUP BY TSU.UNITNAME,TIS.INSTORAGENO,TILS.LEECHDOMNO";

            parameters.Add("@PHARMACYID", pharmacyid);

            parameters.Add("@LEECHDOMNO", leechdomno);
            // No table name is passed, so the result lands in whatever table name ExecuteDataset
            // assigns by default.
            data.ExecuteDataset(strSql, parameters, ds);
            return ds;
        }

		/// <summary>
		/// 通过药剂指示科显示还没有出数据的购药单
		/// </summary>
		/// <param name="pharmacyId"></param>
		/// <returns></returns>
		public DataSet FindStockNo(string pharmacyId)
		{
			string strSql ,strSql2  ;
			DataSet dsTemp = new DataSet();
			// Same split as the parameterless FindStockNo (STOCKSTATE 0 into T_STOCK_PLAN, 1 into
			// T_STOCK_PLAN1), limited to one storeroom and returning all plan columns.
			strSql="SELECT TS.*,TF.OFFICE FROM T_STOCK_PLAN  TS,T_OFFICE  TF WHERE STOCKSTATE = 0 AND STOREROOMID = @PHARMACYID " +
					"AND STOREROOMID = TF.OFFICEID ORDER BY PLANDATE DESC";
			strSql2="SELECT TS.*,TF.OFFICE FROM T_STOCK_PLAN  TS,T_OFFICE  TF WHERE STOCKSTATE=1 AND STOREROOMID = @PHARMACYID " +
					"AND STOREROOMID = TF.OFFICEID ORDER BY PLANDATE DESC";
			QueryParameterCollection parameters=new QueryParameterCollection();
			parameters.Add("@PHARMACYID",pharmacyId);
			data.ExecuteDataset(strSql , parameters,dsTemp , "T_STOCK_PLAN");
			// Both queries use @PHARMACYID, so one parameter collection serves both calls.
			data.ExecuteDataset(strSql2 , parameters , dsTemp , "T_STOCK_PLAN1");
			return dsTemp;

		}

		public DataSet FindStoreroomLeechdom(string storeroomId)
		{
			return proxy.FindStoreroomLeechdom(storeroomId);
		}


        /// <summary>
        /// 删除购药计划
        /// </summary>
        /// <param name="stockNo"></param>
        public void DeleteStockPlan(string stockNo)
        {
            int intRowsAffected = 0;
            string strSql = "";
            string strSqlDetail = "";
            try
            {

                QueryParameterCollection parameters = new QueryParameterCollection();

                strSql = "DELETE FROM T_STOCK_PLAN WHERE STOCKNO = @STOCKNO";
                strSqlDetail = "DELETE FROM T_LIST_STOCKPLAN WHERE STOCKNO = @STOCKNO";
                parameters.Add("@STOCKNO", stockNo);

                // The header is deleted before the lines. If the header delete affects zero rows,
                // the method stops before touching the lines; a plan that has no lines still fails
                // on the second delete after its header is gone.
                intRowsAffected = data.ExecuteNonQuery(strSql, parameters);
                if (0 == intRowsAffected)
                {
                    // A plain Exception is thrown here; the catch below turns it into a
                    // LogonException with the same message.
                    throw new Exception("购药计划主表删除失败!");
                }

                intRowsAffected = data.ExecuteNonQuery(strSqlDetail, parameters);
                if (0 == intRowsAffected)
                {
                    throw new Exception("购药计划明细表删除失败!");
                }
               
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 上传科室院区药剂，本药剂在各库房的药剂数，药剂代码，药剂剂名，剂型，规格，单位，包装系数
        /// 药剂别名，院内码，五笔，进价，零售价，生产厂家,下限,上限
        /// </summary>
        /// <param name="OfficeID">科室代码</param>
        /// <returns>药剂的本药剂在各库房的药剂数，药剂代码，药剂剂名，剂型，规格，单位，包装系数
        /// 药剂别名，院内码，五笔，进价，零售价，生产厂家,下限,上限</returns>
        public DataSet FindLeechdomInfoByOfficeID(string OfficeID)
        {
            try
            {
                // Sums stock per pharmacy and drug in the A subquery, e.g. storage rows of 30 and
                // 20 give AMOUNT 50. Only drug details with STOPFLAG 0 are kept by the inner join.
                // Missing quota rows make both limits 0 through CASE rather than NULL.
                string strSql = " SELECT A.AMOUNT,A.PHARMACYID,A.LEECHDOMNO,CODEX.LEECHDOMNAME,CODEX.LEECHDOMALIAS, "
                        + "CODEX.REMARK,CODEX.CURRENCYNAME,  CODEX.PRODUCTAREA,CODEX.SPECS,CODEX.DOSAGETYPE,CODEX.PACK,CODEX.UNIT,CODEX.CODENO, "
                        + "CODEX.SPELLNO,CODEX.CHANGERATIO,  CODEX.CUSTOMNO,CODEX.SPELLNO,CODEX.ALIASNO,CODEX.BID,CODEX.RETAILPRICE,T_OFFICE.OFFICE,"
                        + "CASE WHEN QT.STORAGELOWERLIMIT IS NULL THEN 0 ELSE QT.STORAGELOWERLIMIT END"
						+ "  STORAGELOWERLIMIT,"
						+ " CASE WHEN QT.STORAGEUPERLIMIT IS NULL THEN 0 ELSE QT.STORAGEUPERLIMIT END"
                        + "  STORAGEUPERLIMIT "
                        + " FROM (SELECT SUM(AMOUNT) AMOUNT,PHARMACYID,LEECHDOMNO FROM T_MEDIC_STORAGE GROUP BY PHARMACYID,LEECHDOMNO) A "
                        + " INNER JOIN "
                        + " (SELECT D.LEECHDOMDETAILNO LEECHDOMNO,D.TRADENAME LEECHDOMNAME,T.LEECHDOMALIAS, "
                        + " D.REMARK,T.CURRENCYNAME,D.PRODUCTAREA,D.SPECS,T.DOSAGETYPE,D.PACK,D.UNIT, "
                        + " D.SPELLNO CODENO,D.CUSTOMNO,D.BID,D.CHANGERATIO,D.RETAILPRICE,D.SPELLNO,D.ALIASNO "
                        + " FROM T_CODEX T,T_CODEX_DETAIL D WHERE T.LEECHDOMNO = D.LEECHDOMNO AND D.STOPFLAG = 0"
                        + " ) CODEX	ON A.LEECHDOMNO = CODEX.LEECHDOMNO "
                        + " LEFT JOIN T_OFFICE ON T_OFFICE.OFFICEID = A.PHARMACYID "
						+ " LEFT JOIN T_LEECHDOM_QUOTA QT ON QT.LEECHDOMNO = A.LEECHDOMNO AND QT.STOREROOMID = A.PHARMACYID "
						+ " WHERE A.PHARMACYID = @OFFICEID ";
				QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@OFFICEID", OfficeID);

                // Returns a new DataSet whose single table is named PlanLeechdomInfo.
                return data.ExecuteDataset(strSql, parameters, "PlanLeechdomInfo");
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 上传公费药库的院区药剂的国药准字号、剂型、规格、单位、包装系数、本药剂在公费药库内药剂数、
        /// 药剂别名、院内码、五笔、药剂代码、药剂剂名、生产厂家、价格、零售价、院区名称、下限、上限
        /// </summary>
        /// <param name="OfficeID">科室代码</param>
        /// <returns></returns>
        public DataSet FindIntegredLeechdomInfoByOfficeid(string OfficeID)
        {
			try
			{
				// Sums T_MEDIC_STORAGE.AMOUNT for one office, grouping by every selected
				// descriptive column, so one row per drug detail. Only STOPFLAG 0 details are
				// included. A NULL PRODUCTAREA becomes an empty string and NULL limits become 0.
				// Rows are sorted by drug name, then drug number descending.
				string strSql = " SELECT SUM(TM.AMOUNT)  AMOUNT,TF.OFFICE,TM.LEECHDOMNO,CODEX.LEECHDOMNAME,CODEX.SPECS,CODEX.UNIT,CODEX.PACK,CODEX.PRODUCTAREA,CODEX.CHANGERATIO, "
					+ " CODEX.LEECHDOMALIAS,CODEX.CURRENCYNAME,CODEX.CUSTOMNO,CODEX.SPELLNO,CODEX.DOSAGETYPE,CODEX.CODENO, "
					+ " CODEX.BID,CODEX.RETAILPRICE,CODEX.TOPBUYPRICE,CODEX.BUYPRICE,CODEX.ALIASNO,CODEX.REMARK, "
					+ " CASE WHEN TL.STORAGELOWERLIMIT IS NULL THEN 0 ELSE TL.STORAGELOWERLIMIT END"
					+ "  STORAGELOWERLIMIT,"
					+ " CASE WHEN TL.STORAGEUPERLIMIT IS NULL THEN 0 ELSE TL.STORAGEUPERLIMIT END"
					+ "  STORAGEUPERLIMIT "
					+ " FROM T_MEDIC_STORAGE  TM "
					+ " INNER JOIN "
					+ " (  "
					+ " SELECT TD.LEECHDOMDETAILNO  LEECHDOMNO,TD.TRADENAME  LEECHDOMNAME,TD.SPECS,TD.UNIT,TD.PACK,TD.CHANGERATIO, "
					+ " CASE WHEN TD.PRODUCTAREA IS NULL THEN '' ELSE TD.PRODUCTAREA END"
					+ "  PRODUCTAREA,  "
					+ " TD.BID,TD.RETAILPRICE,TD.BUYPRICE,TD.ALIASNO,TD.REMARK,TD.TOPBUYPRICE, "
					+ " TC.LEECHDOMALIAS,TC.CURRENCYNAME,TC.CUSTOMNO,TD.SPELLNO  CODENO,TD.SPELLNO,TC.DOSAGETYPE,TC.STROKENO "
					+ " FROM  T_CODEX  TC,T_CODEX_DETAIL  TD  WHERE TC.LEECHDOMNO=TD.LEECHDOMNO AND TD.STOPFLAG=0  "
					+ " )  CODEX  ON TM.LEECHDOMNO=CODEX.LEECHDOMNO "
					+ " LEFT JOIN T_LEECHDOM_QUOTA  TL  ON TM.LEECHDOMNO=TL.LEECHDOMNO AND TL.STOREROOMID=TM.PHARMACYID,  T_OFFICE  TF "
					+ " WHERE TM.PHARMACYID=@OFFICEID AND TM.PHARMACYID=TF.OFFICEID  GROUP BY TF.OFFICE,TM.LEECHDOMNO, "
					+ " CODEX.LEECHDOMNAME,CODEX.SPECS,CODEX.UNIT,CODEX.PACK,CODEX.PRODUCTAREA,CODEX.CHANGERATIO, "
					+ " CODEX.LEECHDOMALIAS,CODEX.CURRENCYNAME,CODEX.CUSTOMNO,CODEX.SPELLNO,CODEX.DOSAGETYPE,CODEX.CODENO,CODEX.TOPBUYPRICE, "
					+ " TL.STORAGELOWERLIMIT,TL.STORAGEUPERLIMIT,CODEX.BID,CODEX.RETAILPRICE,CODEX.BUYPRICE,CODEX.ALIASNO,CODEX.REMARK "
					+ " ORDER BY CODEX.LEECHDOMNAME,TM.LEECHDOMNO DESC ";
				QueryParameterCollection parameters = new QueryParameterCollection();
				parameters.Add("@OFFICEID", OfficeID);
				return data.ExecuteDataset(strSql, parameters, "PlanLeechdomInfo");
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
        }

		/// <summary>
		/// Inserts a department request: the header comes from generated INSERT SQL and each row of
		/// Tables[1] becomes a T_OFFICELISTSTOCK_PLAN line.
		/// </summary>
		public void insertOfficeStockPlanEntity(DataSet entityData)
		{
			string strSql = "";
			try
			{
				SqlGenerator SqlGene = SqlGenerator.Instance();
				SqlStruct sqlStruct = SqlGene.GenerateSql(entityData, SqlOperationType.Insert);
				entityData.AcceptChanges();
				int count = data.ExecuteNonQuery(entityData.Tables[0].Rows[0], sqlStruct);
				if (count == 0) 
				{
					throw new LogonException("插入没有成功");
				}

				// As in insertEntity, lines are renumbered APPSMALLNO 1, 2, 3… in table order and
				// receive the header's APPNO; AcceptChanges has already dropped rows marked
				// Deleted.
				int mmmmmm = 1;

				foreach(DataRow dr in entityData.Tables[1].Rows)
				{
					sqlStruct = new SqlStruct();

					dr["APPNO"] = entityData.Tables[0].Rows[0]["APPNO"];
					dr["APPSMALLNO"] = mmmmmm++;

					strSql = "INSERT INTO T_OFFICELISTSTOCK_PLAN (APPSMALLNO,APPNO,LEECHDOMNO,STOCKAMOUNT, USEAMOUNT, AMOUNT" +
						",MONEY, REMARK) values (@APPSMALLNO,@APPNO,@LEECHDOMNO,@STOCKAMOUNT, @USEAMOUNT, @AMOUNT,@MONEY" +
						",@REMARK)";

					sqlStruct.SqlString  = strSql;

					ParamField[] ParamFields = new ParamField[8];

					ParamFields[0] = new ParamField("@APPSMALLNO","APPSMALLNO");
					ParamFields[1] = new ParamField("@APPNO","APPNO");
					ParamFields[2] = new ParamField("@LEECHDOMNO","LEECHDOMNO");
					ParamFields[3] = new ParamField("@STOCKAMOUNT","STOCKAMOUNT");
					ParamFields[4] = new ParamField("@USEAMOUNT","USEAMOUNT");
					ParamFields[5] = new ParamField("@AMOUNT","AMOUNT");
					ParamFields[6] = new ParamField("@MONEY","MONEY");
					ParamFields[7] = new ParamField("@REMARK","REMARK");

					sqlStruct.ParamFields = ParamFields;

					int curCount = data.ExecuteNonQuery(dr ,sqlStruct );
					if (curCount == 0) 
					{
						throw new LogonException("插入没有成功");
					}

				}
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

        /// <summary>
        /// 更新某科室某时间申请状态为已汇总的申请单的汇总状态为
        /// 科室已重新提交后的购药计划，被汇总，汇总后的申请单不能再修改
        /// </summary>
        /// <param name="officeID">科室代码</param>
        /// <param name="endTime">审核时间</param>
        public void updateSummaryStatus(string officeID, DateTime endTime)
        {
            try
            {
                int intRowsAffected = 0;
                string strSql = "";

                QueryParameterCollection parameters = new QueryParameterCollection();

                // Marks as summarized every request submitted by the office whose AUDITINGDATE is
                // strictly before endTime, whether or not it was already marked. Rows with NULL
                // AUDITINGDATE never match. If nothing matches, the method raises an error instead
                // of returning quietly.
                strSql = " UPDATE T_OFFICESTOCK_PLAN SET ISSUMMARY=1 WHERE SUBMITOFFICEID=@SUBMITOFFICEID AND AUDITINGDATE<@AUDITINGDATE ";

                parameters.Add("@SUBMITOFFICEID", officeID);
                parameters.Add("@AUDITINGDATE", endTime);

                intRowsAffected = data.ExecuteNonQuery(strSql, parameters);

                if (0 == intRowsAffected)
                {
                    throw new Exception("更新申请汇总状态失败!");
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// Same save pattern as updateEntity, applied to a request: the header uses generated
		/// UPDATE SQL if its first row is Modified, the lines of Tables[1] go through insert,
		/// delete or update by RowState, and AcceptChanges runs last.
		/// </summary>
		public void updateOfficeStockPlanEntity(DataSet entityData)
		{
			string strSqlUpdate = null;
			string strSqlDetail = null ;
			try
			{
				SqlStruct sqlStruct;
				SqlGenerator SqlGene = SqlGenerator.Instance();

				if(entityData.Tables[0].Rows.Count > 0 )
				{
					if(entityData.Tables[0].Rows[0].RowState == DataRowState.Modified)
					{
						sqlStruct = SqlGene.GenerateSql(entityData ,SqlOperationType.Update );
						int count = data.ExecuteNonQuery(entityData.Tables[0].Rows[0] , sqlStruct  );
						if (count == 0) 
						{
							throw new LogonException("更新没有成功");
						}
					}
				}

				foreach(DataRow dr in entityData.Tables[1].Rows)
				{
					switch (dr.RowState)
					{
						// Added lines must already carry APPNO and APPSMALLNO; this path does not
						// renumber them.
						case DataRowState.Added:
							sqlStruct = new SqlStruct();
							strSqlUpdate = "INSERT INTO T_OFFICELISTSTOCK_PLAN (APPSMALLNO,APPNO,LEECHDOMNO,STOCKAMOUNT, USEAMOUNT, AMOUNT" +
								",MONEY, REMARK) values (:APPSMALLNO,:APPNO,:LEECHDOMNO,:STOCKAMOUNT, :USEAMOUNT, :AMOUNT,:MONEY" +
								",:REMARK)";

							sqlStruct.SqlString  = strSqlUpdate;

							ParamField[] ParamFields = new ParamField[8];

							ParamFields[0] = new ParamField(":APPSMALLNO","APPSMALLNO");
							ParamFields[1] = new ParamField(":APPNO","APPNO");
							ParamFields[2] = new ParamField(":LEECHDOMNO","LEECHDOMNO");
							ParamFields[3] = new ParamField(":STOCKAMOUNT","STOCKAMOUNT");
							ParamFields[4] = new ParamField(":USEAMOUNT","USEAMOUNT");
							ParamFields[5] = new ParamField(":AMOUNT","AMOUNT");
							ParamFields[6] = new ParamField(":MONEY","MONEY");
							ParamFields[7] = new ParamField(":REMARK","REMARK");

							sqlStruct.ParamFields = ParamFields;

							int curCount = data.ExecuteNonQuery(dr ,sqlStruct );
							if (curCount == 0) 
							{
								throw new LogonException("插入没有成功");
							}
							break;

						case DataRowState.Deleted:
							sqlStruct = new SqlStruct();
							strSqlDetail = "DELETE FROM T_OFFICELISTSTOCK_PLAN WHERE APPSMALLNO = @APPSMALLNO AND APPNO = @APPNO";

							sqlStruct.SqlString  = strSqlDetail;

							ParamField[] ParamFields_0 = new ParamField[2];
							ParamFields_0[0] = new ParamField("@APPSMALLNO","APPSMALLNO");
							ParamFields_0[1] = new ParamField("@APPNO","APPNO");
							sqlStruct.ParamFields = ParamFields_0;
							// RejectChanges makes the deleted row's original APPSMALLNO and APPNO
							// readable for binding; the row remains in the table as Unchanged
							// afterwards.
							dr.RejectChanges();

							int curCount_1 = data.ExecuteNonQuery(dr ,sqlStruct );
							if (curCount_1 == 0) 
							{
								throw new LogonException("删除没有成功");
							}
							break;

						// Rewrites all editable columns of a line matched by APPSMALLNO and APPNO;
						// zero affected rows raises LogonException.
						case DataRowState.Modified:
							sqlStruct = new SqlStruct();
							sqlStruct.SqlString  = "UPDATE T_OFFICELISTSTOCK_PLAN SET " +
								"LEECHDOMNO=@LEECHDOMNO,STOCKAMOUNT=@STOCKAMOUNT, USEAMOUNT=@USEAMOUNT,AMOUNT=@AMOUNT" +
								",MONEY=@MONEY, REMARK=@REMARK WHERE APPSMALLNO=@APPSMALLNO AND APPNO=@APPNO";
							ParamField[] ParamFields_1 = new ParamField[8];
							ParamFields_1[0] = new ParamField(":LEECHDOMNO","LEECHDOMNO");
							ParamFields_1[1] = new ParamField(":STOCKAMOUNT","STOCKAMOUNT");
							ParamFields_1[2] = new ParamField(":USEAMOUNT","USEAMOUNT");
							ParamFields_1[3] = new ParamField(":AMOUNT","AMOUNT");
							ParamFields_1[4] = new ParamField(":MONEY","MONEY");
							ParamFields_1[5] = new ParamField(":REMARK","REMARK");
							ParamFields_1[6] = new ParamField(":APPSMALLNO","APPSMALLNO");
							ParamFields_1[7] = new ParamField(":APPNO","APPNO");
							sqlStruct.ParamFields = ParamFields_1;

							int curCount_2 = data.ExecuteNonQuery(dr ,sqlStruct );
							if (curCount_2 == 0) 
							{
								throw new LogonException("更新没有成功");
							}

							break;
					}
				}

				entityData.AcceptChanges();

			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}

		}

		/// <summary>
		/// 查询指定药剂在一个时间段内的出库数量
		/// </summary>
		/// <param name="leechdomno">药剂代码</param>
		/// <param name="officeID">科室代码</param>
		/// <param name="startDate">开始时间</param>
		/// <param name="endDate">结束时间</param>
		/// <returns></returns>
		public int getSealAmout(string leechdomno , string officeID , DateTime startDate , DateTime endDate)
		{
			// Adds up one drug's issued quantity for one office across five record tables, each
			// summed separately and then combined with UNION ALL under an outer SUM. Both date
			// bounds are exclusive. For example, branch sums 10, NULL, 5, NULL, 3 give 18, because
			// SUM skips NULLs.
			string strSql = " SELECT SUM(AMOUNT) AMOUNT FROM "
				+ " (  "
				+ " SELECT SUM(C.AMOUNT)  AMOUNT FROM C_MATERIALSEXPEND_DETAIL C WHERE" 
                + " C.LEECHDOMDETAILNO=@LEECHDOMNO AND C.DRUGSTOREID=@OFFICEID " 
				+ " AND C.OPERATEDATE>@STARTDATE AND C.OPERATEDATE<@ENDDATE "
				+ " UNION ALL "
				+ " SELECT SUM(C.AMOUNT)  AMOUNT FROM H_MEDMATERIALS_ACCOUNT C WHERE"
				+ " C.LEECHDOMNO=@LEECHDOMNO AND C.EXECOFFICEID=@OFFICEID "
				+ " AND C.OPERATEDATE>@STARTDATE AND C.OPERATEDATE<@ENDDATE "
                + " UNION ALL "
                + " SELECT SUM(C.AMOUNT)  AMOUNT FROM D_ECIPE_MEDICINE C WHERE"
                + " C.LEECHDOMNO=@LEECHDOMNO AND C.STOREROOMID=@OFFICEID "
                + " AND C.OPERATEDATE>@STARTDATE AND C.OPERATEDATE<@ENDDATE"
                + " UNION ALL "
                + " SELECT SUM(C.AMOUNT)  AMOUNT FROM H_INHOSLEECHDOM_RECORD C WHERE"
                + " C.LEECHDOMNO=@LEECHDOMNO AND C.STOREROOMID=@OFFICEID "
                + " AND C.OPERATEDATE>@STARTDATE AND C.OPERATEDATE<@ENDDATE"
                + " UNION ALL "
                + " SELECT SUM(C.AMOUNT)  AMOUNT FROM H_LEAVEHOSLEECHDOM_RECORD C WHERE"
                + " C.LEECHDOMNO=@LEECHDOMNO AND C.STOREROOMID=@OFFICEID "
                + " AND C.OPERATEDATE>@STARTDATE AND C.OPERATEDATE<@ENDDATE"
				+ " ) T ";
			QueryParameterCollection parameters=new QueryParameterCollection();

			parameters.Add("@LEECHDOMNO",leechdomno);
			parameters.Add("@OFFICEID",officeID);
			parameters.Add("@STARTDATE",startDate);
			parameters.Add("@ENDDATE",endDate);
			try
			{
				// When no branch has rows, the outer SUM is NULL and comes back as DBNull, whose
				// ToString is empty, so the method returns 0. Otherwise Convert.ToInt32 converts
				// the total, rounding a fractional total to the nearest even integer and throwing
				// on overflow; the catch turns that into LogonException.
				object obj = data.ExecuteScalar(strSql , parameters );
				if (obj!=null && obj.ToString().Length>0)
					return Convert.ToInt32(obj);
				else 
					return 0;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 查询科室申请单信息
		/// </summary>
		public DataSet getOfficeStockPlanInfo(string condition)
		{
			DataSet ds = new DataSet();
			try
			{
				// condition is appended directly after "where 1=1", so it must start with a
				// connector such as " AND ...". An empty string returns every request, each joined
				// to T_OFFICE for the applying office's name.
				string strSql=" SELECT TP.*,T.OFFICE FROM T_OFFICESTOCK_PLAN  TP left join T_OFFICE  T on TP.APPOFFICEID=T.OFFICEID where 1=1" + condition;
				QueryParameterCollection parameters=new QueryParameterCollection();
				parameters.Add("@CONDITION",condition);
				data.ExecuteDataset(strSql, ds);
				return ds;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 用申请单编号查询请购单
		/// </summary>
		public DataSet getOfficeStockListPlanInfoByAppNo(string AppNo)
		{
			try
			{
				// Fills a typed OfficeStockPlanData with the request header in T_OFFICESTOCK_PLAN
				// and its lines in T_OFFICELISTSTOCK_PLAN, the lines enriched with drug details
				// and sorted by CUSTOMNO.
				OfficeStockPlanData ds =new OfficeStockPlanData();
				string strSql=" SELECT TP.*,T.OFFICE FROM T_OFFICESTOCK_PLAN  TP left join T_OFFICE  T on TP.APPOFFICEID=T.OFFICEID where TP.APPNO=@APPNO";
				string strSql2 = 
					" SELECT A.*,B.LEECHDOMNAME,B.CURRENCYNAME,B.SPECS,B.PACK,B.UNIT,B.WHOLESALEPRICE " +
					",B.DOSAGETYPE,B.LEECHDOMALIAS,B.CUSTOMNO,B.BID,B.PRODUCTAREA " +
					" FROM T_OFFICELISTSTOCK_PLAN A, "+
					"( "+
					" SELECT CURRENCYNAME, LEECHDOMCHEMNAME, "+
					" STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , "+
					" EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, "+
					" FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, "+
                    " LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "+
					" CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, "+
                    " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , "+
                    " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, "+
                    " BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, "+
					" T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO "+
					" FROM T_CODEX ,T_CODEX_DETAIL "+
                    " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "+
					" )  B  WHERE A.LEECHDOMNO=B.LEECHDOMNO AND A.APPNO=@APPNO "+
					" ORDER BY B.CUSTOMNO ";
				QueryParameterCollection parameters=new QueryParameterCollection();
				parameters.Add("@APPNO",AppNo);
				data.ExecuteDataset(strSql, parameters,ds,"T_OFFICESTOCK_PLAN");
				// Both statements bind @APPNO, so the same collection is reused. The inner join
				// with the drug subquery means a line whose drug has no detail row does not
				// appear.
				data.ExecuteDataset(strSql2,parameters,ds,"T_OFFICELISTSTOCK_PLAN");
				return ds;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Totals STOCKAMOUNT and MONEY per drug over the office's requests with APPSTATUS 1 or 3
		/// that are not marked summarized (a NULL ISSUMMARY also fails &lt;&gt;1). Grouping
		/// includes REMARK and APPSTATUS, so requests for 10 and 15 units with equal remark and
		/// status give one row of 25, while a status 1 and a status 3 request give two rows.
		/// </summary>
		public DataSet getOffficeStockSum(string submitofficeID)
		{
			DataSet ds = new DataSet();
			try
			{
                string strSql =
                    " SELECT A.LEECHDOMNO,SUM(A.STOCKAMOUNT)  STOCKAMOUNT "
                    + " ,SUM(A.MONEY) MONEY,A.REMARK,B.LEECHDOMNAME,B.CURRENCYNAME,B.SPECS,B.PACK,B.UNIT,B.WHOLESALEPRICE "
                    + " ,C.APPSTATUS  "
                    + " ,B.DOSAGETYPE,B.LEECHDOMALIAS,B.CUSTOMNO,B.BID,B.PRODUCTAREA "
                    + " FROM T_OFFICESTOCK_PLAN C, T_OFFICELISTSTOCK_PLAN A, "
                    + " ( " 
                    + " SELECT CURRENCYNAME, LEECHDOMCHEMNAME, "
                    + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , "
                    + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, "
                    + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, "
                    + " LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
                    + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, "
                    + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , "
                    + " RATIO,  WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, "
                    + " BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, "
                    + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO "
                    + " FROM T_CODEX ,T_CODEX_DETAIL "
                    + " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
                    + " )  B  WHERE C.APPNO=A.APPNO AND A.LEECHDOMNO=B.LEECHDOMNO AND ( C.APPSTATUS=1 or  C.APPSTATUS=3) "
                    + " AND C.ISSUMMARY<>1 AND C.SUBMITOFFICEID=@SUBMITOFFICEID "
                    + " GROUP BY A.LEECHDOMNO,A.REMARK,B.LEECHDOMNAME,B.CURRENCYNAME,B.SPECS,B.PACK,B.UNIT,B.WHOLESALEPRICE "
                    + " ,B.DOSAGETYPE,B.LEECHDOMALIAS,B.CUSTOMNO,B.BID,B.PRODUCTAREA,C.APPSTATUS "
                    + " ORDER BY B.CUSTOMNO ";

				QueryParameterCollection parameters=new QueryParameterCollection();

				parameters.Add("@SUBMITOFFICEID",submitofficeID);

				data.ExecuteDataset(strSql , parameters , ds,"T_OFFICELISTSTOCK_PLAN");
				return ds;

			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// 新增进货计划
        /// </summary>
        /// <param name="entityData"></param>
        /// <returns>新增后的流水号</returns>
		public string insertStockPlanEntity(DataSet entityData)
		{
			string strSql = "";
			try
			{
				SqlGenerator SqlGene = SqlGenerator.Instance();
				SqlStruct sqlStruct = new SqlStruct() ;
				// Turns a department request DataSet into a new purchase plan. AcceptChanges runs
				// first, so Deleted line rows are dropped before anything is written.
				entityData.AcceptChanges();

                // STOCKSTATE is fixed at 0, so the new plan appears in the first table returned by
                // the FindStockNo overloads.
                strSql = "INSERT INTO T_STOCK_PLAN (STOCKNO,STOREROOMID,WEAVEPERSONID, PLANDATE,STOCKSTATE,WEAVETIME) " +
                    "VALUES (@STOCKNO,@STOREROOMID,@WEAVEPERSONID, @PLANDATE,0,@WEAVETIME)";

				sqlStruct.SqlString  = strSql;

				ParamField[] ParamFields = new ParamField[5];
				// The plan header is filled from request columns: APPNO becomes STOCKNO,
				// SUBMITOFFICEID becomes STOREROOMID, OPERATORID becomes WEAVEPERSONID, and
				// APPDATE serves as both PLANDATE and WEAVETIME.
				ParamFields[0] = new ParamField("@STOCKNO","APPNO");
				ParamFields[1] = new ParamField("@STOREROOMID","SUBMITOFFICEID");
				ParamFields[2] = new ParamField("@WEAVEPERSONID","OPERATORID");
				ParamFields[3] = new ParamField("@PLANDATE","APPDATE");
				ParamFields[4] = new ParamField("@WEAVETIME","APPDATE");
				sqlStruct.ParamFields = ParamFields;

				int count = data.ExecuteNonQuery(entityData.Tables[0].Rows[0], sqlStruct);
				if (count == 0) 
				{
					throw new LogonException("插入没有成功");
				}

				int mmmmmm = 1;

				foreach(DataRow dr in entityData.Tables[1].Rows)
				{
					sqlStruct = new SqlStruct();

					// Lines receive the header's APPNO and are renumbered APPSMALLNO 1, 2, 3…
					// before being written as STOCKNO and SMALLSTOCKNO of T_LIST_STOCKPLAN.
					dr["APPNO"] = entityData.Tables[0].Rows[0]["APPNO"];
					dr["APPSMALLNO"] = mmmmmm++;

                    strSql = "INSERT INTO T_LIST_STOCKPLAN (STOCKNO,SMALLSTOCKNO,LEECHDOMNO,STOCKPRICE,STOCKAMOUNT" +
                        ",STOCKUNITID,BID,PRODUCAREA,AUDITPRICE) values (@STOCKNO,@SMALLSTOCKNO,@LEECHDOMNO,@STOCKPRICE,@STOCKAMOUNT" +
                        ",@STOCKUNITID,@BID,@PRODUCAREA,@AUDITPRICE)";

					sqlStruct.SqlString  = strSql;


					ParamField[] ParamFields_0 = new ParamField[9];

                    ParamFields_0[0] = new ParamField("@STOCKNO","APPNO");
                    ParamFields_0[1] = new ParamField("@SMALLSTOCKNO","APPSMALLNO");
                    ParamFields_0[2] = new ParamField("@LEECHDOMNO","LEECHDOMNO");
                    // Request column names are bound to plan columns: WHOLESALEPRICE feeds
                    // STOCKPRICE and PRODUCTAREA feeds PRODUCAREA; the rows must also carry
                    // STOCKUNITID, BID and AUDITPRICE.
                    ParamFields_0[3] = new ParamField("@STOCKPRICE","WHOLESALEPRICE");
                    ParamFields_0[4] = new ParamField("@STOCKAMOUNT","STOCKAMOUNT");
                    ParamFields_0[5] = new ParamField("@STOCKUNITID","STOCKUNITID");
                    ParamFields_0[6] = new ParamField("@BID","BID");
                    ParamFields_0[7] = new ParamField("@PRODUCAREA","PRODUCTAREA");
                    ParamFields_0[8] = new ParamField("@AUDITPRICE","AUDITPRICE");

					sqlStruct.ParamFields = ParamFields_0;

					int curCount_0 = data.ExecuteNonQuery(dr ,sqlStruct );
					if (curCount_0 == 0) 
					{
						throw new LogonException("插入没有成功");
					}

				}
				// Returns the header's APPNO as a string, which is the STOCKNO the new plan was
				// stored under.
				return entityData.Tables[0].Rows[0]["APPNO"].ToString();
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}

		}

		/// <summary>
		/// Saves a plan loaded by FindOfficeStockByPrimaryKey: the header keeps plan column names
		/// (STOCKNO, STOCKSTATE), while the lines use the request-style aliases APPNO, APPSMALLNO
		/// and WHOLESALEPRICE that the loader produces.
		/// </summary>
		public void updateStockPlanEntity(DataSet entityData)
		{
			string strSqlUpdate = null;
			string strSqlDetail = null ;
			try
			{
				SqlStruct sqlStruct;
				SqlGenerator SqlGene = SqlGenerator.Instance();

				if(entityData.Tables[0].Rows.Count > 0 )
				{
					if(entityData.Tables[0].Rows[0].RowState == DataRowState.Modified)
					{
						sqlStruct= new SqlStruct();

						// Only the audit person, audit time and STOCKSTATE are written for the
						// header, and only when its first row is Modified; other header edits are
						// not saved.
						strSqlUpdate = " UPDATE T_STOCK_PLAN SET AUDITINGPERSONID=@AUDITINGPERSONID,AUDITINGTIME=@AUDITINGTIME,STOCKSTATE=@STOCKSTATE WHERE STOCKNO=@STOCKNO ";

						sqlStruct.SqlString  = strSqlUpdate;

						ParamField[] ParamFields = new ParamField[4];
						ParamFields[0] = new ParamField("@AUDITINGPERSONID","AUDITINGPERSONID");
						ParamFields[1] = new ParamField("@AUDITINGTIME","AUDITINGTIME");
						ParamFields[2] = new ParamField("@STOCKSTATE","STOCKSTATE");
						ParamFields[3] = new ParamField("@STOCKNO","STOCKNO");
						
						sqlStruct.ParamFields = ParamFields;

						int count = data.ExecuteNonQuery(entityData.Tables[0].Rows[0] , sqlStruct  );
						if (count == 0) 
						{
							throw new LogonException("更新没有成功");
						}
					}
				}

				// The same RowState dispatch as updateEntity: Added lines are inserted, Deleted
				// lines are restored and deleted by key, and Modified lines are updated; Unchanged
				// rows are skipped.
				foreach(DataRow dr in entityData.Tables[1].Rows)
				{
					switch (dr.RowState)
					{
						case DataRowState.Added:
							sqlStruct = new SqlStruct();
                            strSqlUpdate = "INSERT INTO T_LIST_STOCKPLAN (STOCKNO,SMALLSTOCKNO,LEECHDOMNO,STOCKPRICE,STOCKAMOUNT" +
                                ",STOCKUNITID,BID,PRODUCAREA,AUDITPRICE) " +
                                " values (@STOCKNO,@SMALLSTOCKNO,@LEECHDOMNO," +
                                "@STOCKPRICE,@STOCKAMOUNT, @STOCKUNITID,@BID,@PRODUCAREA,@AUDITPRICE)";

							sqlStruct.SqlString  = strSqlUpdate;

							ParamField[] ParamFields = new ParamField[9];

                            // Added lines must already hold APPNO and APPSMALLNO, which become
                            // STOCKNO and SMALLSTOCKNO; nothing here numbers them.
                            ParamFields[0] = new ParamField("@STOCKNO","APPNO");
                            ParamFields[1] = new ParamField("@SMALLSTOCKNO","APPSMALLNO");
                            ParamFields[2] = new ParamField("@LEECHDOMNO","LEECHDOMNO");
                            ParamFields[3] = new ParamField("@STOCKPRICE","WHOLESALEPRICE");
                            ParamFields[4] = new ParamField("@STOCKAMOUNT","STOCKAMOUNT");
                            ParamFields[5] = new ParamField("@STOCKUNITID","STOCKUNITID");
                            ParamFields[6] = new ParamField("@BID","BID");
                            ParamFields[7] = new ParamField("@PRODUCAREA","PRODUCAREA");
                            ParamFields[8] = new ParamField("@AUDITPRICE","AUDITPRICE");

							sqlStruct.ParamFields = ParamFields;

							int curCount_0 = data.ExecuteNonQuery(dr ,sqlStruct );
							if (curCount_0 == 0) 
							{
								throw new LogonException("插入没有成功");
							}
							break;

						case DataRowState.Deleted:
							sqlStruct = new SqlStruct();
							strSqlDetail = "DELETE FROM T_LIST_STOCKPLAN WHERE STOCKNO = @STOCKNO AND SMALLSTOCKNO = @SMALLSTOCKNO";

							sqlStruct.SqlString  = strSqlDetail;

							ParamField[] ParamFields_0 = new ParamField[2];
                            ParamFields_0[0] = new ParamField("@STOCKNO","APPNO");
                            ParamFields_0[1] = new ParamField("@SMALLSTOCKNO","APPSMALLNO");
							sqlStruct.ParamFields = ParamFields_0;
							dr.RejectChanges();//为dataset假删除数据做准备

							int curCount_1 = data.ExecuteNonQuery(dr ,sqlStruct );
							if (curCount_1 == 0) 
							{
								throw new LogonException("删除没有成功");
							}
							break;

						case DataRowState.Modified:
							sqlStruct = new SqlStruct();
                            // Updates the plan line identified by APPNO and APPSMALLNO with the
                            // row's drug, price, amount, supplier, BID, PRODUCAREA and AUDITPRICE;
                            // RECEIVEAMOUNT is left untouched.
                            sqlStruct.SqlString =
                                "UPDATE T_LIST_STOCKPLAN SET "
                                + "LEECHDOMNO=@LEECHDOMNO,STOCKPRICE=@STOCKPRICE,STOCKAMOUNT=@STOCKAMOUNT"
                                + ",STOCKUNITID=@STOCKUNITID,BID=@BID,PRODUCAREA=@PRODUCAREA,AUDITPRICE=@AUDITPRICE WHERE STOCKNO=@STOCKNO AND SMALLSTOCKNO=@SMALLSTOCKNO";
							ParamField[] ParamFields_1 = new ParamField[9];
                            ParamFields_1[0] = new ParamField("@LEECHDOMNO","LEECHDOMNO");
                            ParamFields_1[1] = new ParamField("@STOCKPRICE","WHOLESALEPRICE");
                            ParamFields_1[2] = new ParamField("@STOCKAMOUNT","STOCKAMOUNT");
                            ParamFields_1[3] = new ParamField("@STOCKUNITID","STOCKUNITID");
                            ParamFields_1[4] = new ParamField("@BID","BID");
                            ParamFields_1[5] = new ParamField("@PRODUCAREA","PRODUCAREA");
                            ParamFields_1[6] = new ParamField("@AUDITPRICE","AUDITPRICE");
                            ParamFields_1[7] = new ParamField("@STOCKNO","APPNO");
                            ParamFields_1[8] = new ParamField("@SMALLSTOCKNO","APPSMALLNO");
							sqlStruct.ParamFields = ParamFields_1;
							int curCount_2 = data.ExecuteNonQuery(dr ,sqlStruct );
							if (curCount_2 == 0) 
							{
								throw new LogonException("更新没有成功");
							}
							break;
					}
				}

				entityData.AcceptChanges();

			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}

		}
		/// <summary>
		/// Loads a purchase plan in request form so that the request editing path and
		/// updateStockPlanEntity can work on it. The header goes into a table named
		/// T_OFFICESTOCK_PLAN but keeps T_STOCK_PLAN's own columns.
		/// </summary>
		public DataSet FindOfficeStockByPrimaryKey(object strKeyValue)
		{
			try
			{
				DataSet entityData = new DataSet();

				QueryParameterCollection parameters = new QueryParameterCollection();
				//主键查询
				string strSql="SELECT * FROM T_STOCK_PLAN where STOCKNO=:STOCKNO";
				parameters.Clear();
				parameters.Add(":STOCKNO",strKeyValue.ToString());
				data.ExecuteDataset(strSql,parameters ,entityData ,"T_OFFICESTOCK_PLAN");

				//关联查询
                string strSql1 = "SELECT A.STOCKNO  APPNO,A.SMALLSTOCKNO  APPSMALLNO,A.LEECHDOMNO,A.AUDITPRICE " +
                    ",A.AUDITPRICE*A.STOCKAMOUNT  MONEY,B.LEECHDOMNAME,B.CURRENCYNAME,B.SPECS,B.PACK,B.UNIT,B.DOSAGETYPE " +
                    ",A.STOCKPRICE  WHOLESALEPRICE,A.STOCKAMOUNT,A.STOCKUNITID,C.UNITNAME,A.BID,B.LEECHDOMALIAS,B.CUSTOMNO " +
                    ",A.PRODUCAREA,B.PRODUCTAREA " +
                    " FROM T_LIST_STOCKPLAN A , " +
                    " ( " +
                    " SELECT CURRENCYNAME, LEECHDOMCHEMNAME, " +
                    " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , " +
                    " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, " +
                    " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, " +
                    " LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, " +
                    " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, " +
                    " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , " +
                    " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, " +
                    " BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, " +
                    " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO " +
                    " FROM T_CODEX ,T_CODEX_DETAIL " +
                    " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO " +
                    " )  B  ,T_STOCK_UNIT C " +
                    " WHERE A.LEECHDOMNO=B.LEECHDOMNO AND A.STOCKUNITID=C.STOCKUNITID AND A.STOCKNO=:STOCKNO " +
                    " ORDER BY A.STOCKNO,A.SMALLSTOCKNO";
					// The line query renames STOCKNO, SMALLSTOCKNO and STOCKPRICE to APPNO,
					// APPSMALLNO and WHOLESALEPRICE, computes MONEY as AUDITPRICE × STOCKAMOUNT,
					// and returns only lines with a matching drug detail and supplier unit,
					// ordered by line number.
					parameters.Clear();
					parameters.Add(":STOCKNO",strKeyValue.ToString());
				data.ExecuteDataset(strSql1,parameters,entityData ,"T_OFFICELISTSTOCK_PLAN");
				return entityData;
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}
        /// <summary>
        /// 通过药剂指示科显示还没有出数据的购药单（指定日期范围）
        /// </summary>
        /// <param name="pharmacyId">药剂指示科代码</param>
        /// <param name="startTime">起始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns></returns>
        public DataSet FindStockNo(string pharmacyId, DateTime startTime, DateTime endTime)
        {
            string strSql;
            string strSql2;
            DataSet dsTemp = new DataSet();
            // Same two-table split as the other FindStockNo overloads, limited to plans whose
            // PLANDATE is strictly between startTime and endTime. A plan dated exactly at either
            // bound is not returned.
            strSql = "SELECT TS.*,TF.OFFICE FROM T_STOCK_PLAN  TS,T_OFFICE  TF WHERE STOCKSTATE = 0 " +
                "AND STOREROOMID = @PHARMACYID AND STOREROOMID = TF.OFFICEID AND PlANDATE>@STARTTIME AND PLANDATE<@ENDTIME ORDER BY PLANDATE DESC";
            strSql2 = "SELECT TS.*,TF.OFFICE FROM T_STOCK_PLAN  TS,T_OFFICE  TF WHERE STOCKSTATE=1 " +
                "AND STOREROOMID = @PHARMACYID AND STOREROOMID = TF.OFFICEID AND PlANDATE>@STARTTIME AND PLANDATE<@ENDTIME ORDER BY PLANDATE DESC";
            QueryParameterCollection parameters = new QueryParameterCollection();
            parameters.Add("@PHARMACYID", pharmacyId);
            parameters.Add("@STARTTIME", startTime);
            parameters.Add("@ENDTIME", endTime);
            data.ExecuteDataset(strSql, parameters, dsTemp, "T_STOCK_PLAN");
            data.ExecuteDataset(strSql2, parameters, dsTemp, "T_STOCK_PLAN1");
            return dsTemp;
        }

        /// <summary>
        /// 删除请购单
        /// </summary>
        /// <param name="entityData">实体类</param>
        public void DelStock(DataSet entityData)
        {
            string strSql = string.Empty; //请购单明细
            string strSql2 = string.Empty; //请购单

            SqlStruct sqlStruct = new SqlStruct();
            // Request lines are deleted before the header, both keyed by the header row's APPNO. A
            // request with no lines affects zero rows here and raises an error before the header
            // is touched.
            strSql = "DELETE FROM T_OFFICELISTSTOCK_PLAN WHERE APPNO = @APPNO";
            sqlStruct.SqlString = strSql;
            ParamField[] ParamFields = new ParamField[1];
            ParamFields[0] = new ParamField("@APPNO", "APPNO");
            sqlStruct.ParamFields = ParamFields;

            int count = data.ExecuteNonQuery(entityData.Tables[0].Rows[0], sqlStruct);
            if (count == 0)
            {
                throw new LogonException("删除没有成功！");
            }

            // A second parameter name, @APPNO1, binds the same APPNO column for the header delete.
            // This method has no try block, so failures surface directly, either as the
            // LogonException thrown here or as data-layer exceptions.
            sqlStruct = new SqlStruct();
            strSql2 = " DELETE FROM T_OFFICESTOCK_PLAN WHERE APPNO=@APPNO1 ";
            sqlStruct.SqlString = strSql2;
            ParamField[] ParamFields_1 = new ParamField[1];
            ParamFields_1[0] = new ParamField("@APPNO1", "APPNO");
            sqlStruct.ParamFields = ParamFields_1;

            int count_1 = data.ExecuteNonQuery(entityData.Tables[0].Rows[0], sqlStruct);
            if (count_1 == 0)
            {
                throw new LogonException("删除没有成功！");
            }
        }

        /// <summary>
        /// 查询出库方为指定库房，状态为已送达，入库时间为指定日期范围之内的申请单
        /// </summary>
        /// <param name="operatorID">库房代码</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>申请单数据集</returns>
        public DataSet getOfficeStockPlanInfo(string operatorID, DateTime startTime, DateTime endTime)
        {
            DataSet ds = new DataSet();
            try
            {
                // Selects requests with APPSTATUS 1 from the given applying office whose APPDATE
                // is at or after startTime and strictly before endTime, joined to T_OFFICE for the
                // office name.
                string strSql = "SELECT TP.*,T.OFFICE FROM T_OFFICESTOCK_PLAN  TP left join T_OFFICE T " +
                "on TP.APPOFFICEID=T.OFFICEID where TP.APPSTATUS=1 AND TP.APPOFFICEID = @OPERATORID " +
                "AND TP.APPDATE >= @STARTTIME AND TP.APPDATE < @ENDTIME";
                QueryParameterCollection paramsCol = new QueryParameterCollection(3);

                paramsCol.Add("@OPERATORID", operatorID);
                paramsCol.Add("@STARTTIME", startTime);
                paramsCol.Add("@ENDTIME", endTime);

                data.ExecuteDataset(strSql, paramsCol, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
	}
}
