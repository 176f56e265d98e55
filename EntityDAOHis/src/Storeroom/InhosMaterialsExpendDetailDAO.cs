/*
 * Reads and writes rows of H_MATERIALSEXPEND_DETAIL, the inpatient materials consumption detail
 * table, and looks up in-stock materials of a drugstore for entry screens. Every method except the
 * two-argument Get_LeechdomInfo runs through the IDataAccess passed to the constructor, so that
 * connection's lifetime belongs to the caller; the two-argument lookup opens and closes its own.
 * Lookups, updates and deletes identify a row by the pair DETAILACCOUNTID and CANCELMARK. Query
 * and write methods rethrow failures as LogonException carrying the original message and inner
 * exception, while the key lookups catch nothing.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
namespace EntityDAO.His.Storeroom
{
	/// <summary>
	/// 住院医材消耗明细dao。
	/// </summary>

	public class InhosMaterialsExpendDetailDAO : Sylatro.Framework.IEntityDAO
	{
		# region 数据库访问类
		/// <summary>
		/// Shared connection from the constructor, used by every method except the two-argument
		/// Get_LeechdomInfo; this class never opens or closes it.
		/// </summary>
		IDataAccess data;
		#endregion
		#region 构造函数
		/// <summary>
		/// 构造函数
		/// </summary>
		public InhosMaterialsExpendDetailDAO(IDataAccess data)
		{
			this.data = data;
		}
		#endregion

		#region 查询方法
		/// <summary>
		/// /根据科室ID查询住院医材消耗明细表
		/// </summary>
		/// <param name="OfficeID">科室ID</param>
		/// <returns>DataSet - 住院医材消耗明细表</returns>
		public DataSet FindByOfficeID(string OfficeID)
		{
			string strSql="";
			// Typed dataset; the query fills its H_MATERIALSEXPEND_DETAIL table, so callers read
			// results by that table name.
			EntityData.His.Storeroom.InhosMaterialsExpendDetailData DS = new EntityData.His.Storeroom.InhosMaterialsExpendDetailData();
			QueryParameterCollection qcs = new QueryParameterCollection(1);
			try 
			{
				// The parameter name must match the placeholder in the SQL text exactly, prefix
				// included.
				qcs.Add(":ENTERHOSOFFICEID",OfficeID);
				strSql="SELECT * FROM H_MATERIALSEXPEND_DETAIL " 
					+"WHERE ENTERHOSOFFICEID = :ENTERHOSOFFICEID ; ";
				data.ExecuteDataset(strSql,qcs,DS,"H_MATERIALSEXPEND_DETAIL");
				return DS;
			} 
			catch (Exception ex)
			{
				// Any failure, such as bad SQL or a lost connection, surfaces as LogonException
				// with the original exception kept as the inner one.
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 根据科室id和操作日期查询住院医材消耗明细表
		/// </summary>
		/// <param name="OfficeID">科室id</param>
		/// <param name="StartTime">起始日期</param>
		/// <param name="EndTime">结束日期</param>
		/// <returns>DataSet 住院药品消耗明细表</returns>
		public DataSet FindbyOfficeIDandDate(string OfficeID,DateTime StartTime,DateTime EndTime)
		{
			string strSql="";
			// Same typed dataset and table name as FindByOfficeID, so both queries can feed the
			// same consumer.
			EntityData.His.Storeroom.InhosMaterialsExpendDetailData DS = new EntityData.His.Storeroom.InhosMaterialsExpendDetailData();
			QueryParameterCollection qcs = new QueryParameterCollection(3);
			try 
			{
				qcs.Add(":ENTERHOSOFFICEID",OfficeID);
				qcs.Add(":StartTime",StartTime);
				qcs.Add(":EndTime",EndTime);
				// BETWEEN includes both ends, so a row whose OPERATEDATE equals EndTime is
				// returned; if EndTime carries a midnight time, later times on that day fall
				// outside the range.
				strSql="SELECT * FROM H_MATERIALSEXPEND_DETAIL " 
					+"WHERE ENTERHOSOFFICEID = :ENTERHOSOFFICEID " 
					+"AND OPERATEDATE BETWEEN :StartTime AND :EndTime; ";
				data.ExecuteDataset(strSql,qcs,DS,"H_MATERIALSEXPEND_DETAIL");
				return DS;
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion 

		/// <summary>
		/// 根据药房ID获得当前医材信息
		/// </summary>
		/// <param name="drugstoreid">药房ID</param>
		/// <returns>当前医材信息</returns>
		public DataSet Get_LeechdomInfo(string drugstoreid,string strValue,bool IsAccount)
		{
			string strSql;
			// The search text is upper-cased and given a trailing % so the LIKE clauses match by
			// prefix: "ab" becomes "AB%" and matches codes starting with AB. ToUpper runs before
			// the try, so a null strValue throws NullReferenceException that is not wrapped in
			// LogonException.
			string name = strValue.ToUpper() + "%";
			try
			{
				QueryParameterCollection pCol = null;
				DataSet DS = new DataSet();
				// With IsAccount the quantity is summed and BATCHSERIAL left out, so all batches
				// of one item in the store collapse into one row through the GROUP BY added below;
				// otherwise each stock batch is its own row.
				if (IsAccount)
					strSql = " SELECT SUM(A.AMOUNT)  AMOUNT,NMEDICARETYPE,CURRENCYNAME, LEECHDOMCHEMNAME, ";
				else
					strSql = " SELECT BATCHSERIAL, AMOUNT,NMEDICARETYPE,CURRENCYNAME, LEECHDOMCHEMNAME, ";
				// Keeps only the given drugstore, positive stock, detail rows with STOPFLAG 0,
				// class 医材, and ISACCOUNT '否'. Aliases without AS rename LEECHDOMDETAILNO to
				// LEECHDOMNO, TRADENAME to LEECHDOMNAME, and T_CODEX.SPELLNO to CODENO.
				strSql = strSql + " T_CODEX.STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , "
					+ "  EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, "
					+ " T_CODEX.STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , "
					+ "  EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, "
					+ " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK "
					+ " , STORAGE, " + " LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
					+ " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, "
					+ " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, A.BUYPRICE, MEDICARETYPE, BID , "
					+ " RATIO, A.WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, "
					+ " BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,T_CODEX_DETAIL.REMARK, "
					+ " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO,MEDICARECLASS "
					+ " FROM T_LISTDRUG_STORAGE A,T_MEDICARE_CLASS,T_CODEX,T_CODEX_DETAIL "
					+ " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
					+ " AND T_CODEX_DETAIL.LEECHDOMDETAILNO=A.LEECHDOMNO "
					+ " AND A.DRUGSTOREID =@drugstoreid AND AMOUNT > 0 "
					+ "AND T_CODEX_DETAIL.STOPFLAG = 0 "
					+ "AND T_MEDICARE_CLASS.MEDICAREID=T_CODEX_DETAIL.MEDICARETYPE "
					+ " AND T_CODEX.LEECHDOMCLASS = '医材'"
					+ " AND T_CODEX_DETAIL.ISACCOUNT='否' ";
				// An empty strValue adds no search filter and returns every stock row that passes
				// the fixed conditions; the parameter collection is sized to the number of
				// placeholders actually used.
				if(strValue != "")
				{
					// One value, @str, is tested against the spelling, custom and alias codes of
					// both the item and its detail, plus the trade and common names; a hit on any
					// of them keeps the row.
					strSql += "and (";
					strSql += " T_CODEX_DETAIL.SPELLNO LIKE @str";
					strSql += " OR T_CODEX.SPELLNO LIKE @str";
					strSql += " OR T_CODEX_DETAIL.CUSTOMNO LIKE @str";
					strSql += " OR T_CODEX.CUSTOMNO LIKE @str";
					strSql += " OR T_CODEX_DETAIL.ALIASNO LIKE @str";
					strSql += " OR T_CODEX.ALIASNO LIKE @str";
					strSql += " OR T_CODEX_DETAIL.TRADENAME LIKE @str";
					strSql += " OR T_CODEX.CURRENCYNAME LIKE @str) ";
					pCol = new QueryParameterCollection(2);
					pCol.Add("@drugstoreid",drugstoreid);
					pCol.Add("@str",name);
				}
				else
				{
					pCol = new QueryParameterCollection(1);
					pCol.Add("@drugstoreid",drugstoreid);
				}
				// GROUP BY has to list every non-aggregated selected column, so a column added to
				// the select list in account mode must be added here too.
				if(IsAccount)
                    strSql += " GROUP BY NMEDICARETYPE,CURRENCYNAME,LEECHDOMCHEMNAME,T_CODEX.STROKENO,LEECHDOMCLASS "
					+ " ,LEECHDOMUSE,RECIPEHEADSHIP,DOSAGETYPE,TOXICITY,EXPLAIN,ARCHIVESTIME,STOPTIME "
					+ " ,LEECHDOMALIAS,CHARACTER,FUNCTIONSORT,DRUGTRUTHACTION,FITDISEASE,TABU,ADVERT,RECIPROCITY "
					+ " ,BADNESSFEEDBACK,STORAGE,LEECHDOMDETAILNO,SPECS,PACK,UNIT,DOSAGEUNIT,"
					+ "  CHANGERATIO,BARCODE,GMP,PRODUCTAREA,RATIFYNO,REGISTERBRAND,"
					+ "OUTPATIENTUNIT,INHOSPITALUNIT  ,WORTH,SOURCE,A.BUYPRICE,MEDICARETYPE,BID"
					+ ",RATIO,A.WHOLESALEPRICE,USAGEDOSAGE,ENHANCERATIO"
					+ "  ,RETAILPRICE,BATCHCALCULATE,TRADENAME,T_CODEX_DETAIL.SPELLNO,T_CODEX_DETAIL.REMARK"
					+ "  ,T_CODEX_DETAIL.ALIASNO,T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO,MEDICARECLASS ";
				// Filled into a plain DataSet with no table name passed, unlike the typed queries
				// above.
				data.ExecuteDataset(strSql,pCol,DS);
				return DS;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 获得医材列表 组套药品录入 前台点“按品名检索”时用this.Get_LeechdomInfo(drugstoreid,strValue);改此函数不能影响药品医材录入
		/// </summary>
		/// <param name="drugstoreid"></param>
		/// <param name="strValue">快捷码</param>
		/// <returns></returns>
		public DataSet Get_LeechdomInfo(string drugstoreid,string strValue)
		{
            // Opens a private connection from the factory instead of using the shared field, so
            // this overload does not depend on the caller's connection state.
            IDataAccess m_data = DataAccessFactory.instance.CreateDataAccess();
            m_data.Open();
			string strSql;
			string name = strValue.ToUpper() + "%";
			try
			{
				QueryParameterCollection pCol = null;
				DataSet DS = new DataSet();
				// Differs from the three-argument overload: always one row per batch, adds SHARE
				// and LIMITPRICE, and accepts any STOPFLAG other than 1 rather than only 0.
				strSql = " SELECT A.BATCHSERIAL,A.AMOUNT,NMEDICARETYPE,CURRENCYNAME, LEECHDOMCHEMNAME, "
					+ " T_CODEX.STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , "
					+ " SHARE, EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, "
					+ " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK "
					+ " , STORAGE, " + " LEECHDOMDETAILNO AS LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
					+ " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, "
					+ " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, A.BUYPRICE, MEDICARETYPE, BID , "
					+ " RATIO, A.WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, "
					+ " BATCHCALCULATE, TRADENAME AS LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,T_CODEX_DETAIL.REMARK, "
					+ " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO AS CODENO,MEDICARECLASS,LIMITPRICE "
					+ " FROM T_LISTDRUG_STORAGE A,T_MEDICARE_CLASS,T_CODEX,T_CODEX_DETAIL "
					+ " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
					+ " AND T_CODEX_DETAIL.LEECHDOMDETAILNO=A.LEECHDOMNO "
					+ " AND A.DRUGSTOREID =@drugstoreid AND AMOUNT > 0 "
					+ " AND T_MEDICARE_CLASS.MEDICAREID=T_CODEX_DETAIL.MEDICARETYPE"
					+ " and T_CODEX_DETAIL.STOPFLAG <> 1"
					+ " AND T_CODEX.LEECHDOMCLASS = '医材'"
					+ " AND T_CODEX_DETAIL.ISACCOUNT='否' ";
				// Drops every item whose number appears in T_CHARGEATTITEM.
				strSql += "AND A.LEECHDOMNO NOT IN (SELECT DISTINCT LEECHDOMNO FROM T_CHARGEATTITEM)";

				if(strValue != "")
				{
					strSql += "and (";
					strSql += " T_CODEX_DETAIL.SPELLNO LIKE @str";
					strSql += " OR T_CODEX.SPELLNO LIKE @str";
					strSql += " OR T_CODEX_DETAIL.CUSTOMNO LIKE @str";
					strSql += " OR T_CODEX.CUSTOMNO LIKE @str";
					strSql += " OR T_CODEX_DETAIL.ALIASNO LIKE @str";
					strSql += " OR T_CODEX.ALIASNO LIKE @str";
					strSql += " OR T_CODEX_DETAIL.TRADENAME LIKE @str";
					strSql += " OR T_CODEX.CURRENCYNAME LIKE @str) ";
					pCol = new QueryParameterCollection(2);
					pCol.Add("@drugstoreid",drugstoreid);
					pCol.Add("@str",name);
				}
				else
				{
					pCol = new QueryParameterCollection(1);
					pCol.Add("@drugstoreid",drugstoreid);
				}
				// Runs on the private connection, not on the shared data field.
				m_data.ExecuteDataset(strSql,pCol,DS);
				return DS;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
                // Closes the private connection whether the query succeeded or threw.
                m_data.Close();
			}
		}

		#region IEntityDAO 成员
		/// <summary>
		/// 主键查询  string
		/// </summary>
		/// <param name="strKeyValue">主键（值）</param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			string strSql = string.Empty;
			QueryParameterCollection pCol;
			EntityData.His.Storeroom.InhosMaterialsExpendDetailData DS = new EntityData.His.Storeroom.InhosMaterialsExpendDetailData();
			pCol = new QueryParameterCollection(2);
			// The key must be an ArrayList holding DETAILACCOUNTID at index 0 and CANCELMARK at
			// index 1, both sent as strings; any other type throws InvalidCastException, and with
			// no try here it is not wrapped in LogonException.
			pCol.Add("@DETAILACCOUNTID",((System.Collections.ArrayList)strKeyValue)[0].ToString());
			pCol.Add("@CANCELMARK",((System.Collections.ArrayList)strKeyValue)[1].ToString());
			strSql = "SELECT * FROM H_MATERIALSEXPEND_DETAIL WHERE DETAILACCOUNTID = @DETAILACCOUNTID AND CANCELMARK = @CANCELMARK";
			data.ExecuteDataset(strSql,pCol,DS,"H_MATERIALSEXPEND_DETAIL");
			return DS;
		}

		/// <summary>
		/// 主键查询  ArrayList
		/// </summary>
		/// <param name="strKeyValue">主键（字段，值）</param>
		/// <returns>查询结果</returns>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList strKeyValue)
		{
			string strSql = string.Empty;
			QueryParameterCollection pCol;
			EntityData.His.Storeroom.InhosMaterialsExpendDetailData DS = new EntityData.His.Storeroom.InhosMaterialsExpendDetailData();
			pCol = new QueryParameterCollection(2);
			// Same lookup as the object overload without the cast; a list with fewer than two
			// elements throws ArgumentOutOfRangeException.
			pCol.Add("@DETAILACCOUNTID",strKeyValue[0].ToString());
			pCol.Add("@CANCELMARK",strKeyValue[1].ToString());
			strSql = "SELECT * FROM H_MATERIALSEXPEND_DETAIL WHERE DETAILACCOUNTID = @DETAILACCOUNTID AND CANCELMARK = @CANCELMARK";
			data.ExecuteDataset(strSql,pCol,DS,"H_MATERIALSEXPEND_DETAIL");
			return DS;
		}

		/// <summary>
		/// 插入住院医材消耗明细表
		/// </summary>
		/// <param name="entityData">数据集 - 住院医材消耗明细表</param>
		public void insertEntity(DataSet entityData)
		{
			int intRow;
			SqlStruct sqlstr = new SqlStruct();
			// Each ParamField pairs a SQL parameter with the DataRow column it reads from;
			// CURRENTINHOSMARK sits last in the array although it is sixth in the INSERT column
			// list.
			ParamField[] pField = new ParamField[16];
			try 
			{
				sqlstr.SqlString = "INSERT INTO H_MATERIALSEXPEND_DETAIL (H_MATERIALSEXPEND_DETAIL.DETAILACCOUNTID, H_MATERIALSEXPEND_DETAIL.CANCELMARK, H_MATERIALSEXPEND_DETAIL.DRUGSTOREID, H_MATERIALSEXPEND_DETAIL.ENTERHOSOFFICEID, H_MATERIALSEXPEND_DETAIL.INHOSID, H_MATERIALSEXPEND_DETAIL.CURRENTINHOSMARK, H_MATERIALSEXPEND_DETAIL.DIAGNOSEID, H_MATERIALSEXPEND_DETAIL.LEECHDOMDETAILNO, H_MATERIALSEXPEND_DETAIL.BATCHSERIAL, H_MATERIALSEXPEND_DETAIL.AMOUNT, H_MATERIALSEXPEND_DETAIL.RETAILPRICE, H_MATERIALSEXPEND_DETAIL.TOTALMONEY, H_MATERIALSEXPEND_DETAIL.WHOLESALEPRICE, H_MATERIALSEXPEND_DETAIL.BUYPRICE, H_MATERIALSEXPEND_DETAIL.OPERATEDATE, H_MATERIALSEXPEND_DETAIL.OPERATORID) VALUES(@DETAILACCOUNTID,@CANCELMARK,@DRUGSTOREID,@ENTERHOSOFFICEID,@INHOSID,@CURRENTINHOSMARK,@DIAGNOSEID,@LEECHDOMDETAILNO,@BATCHSERIAL,@AMOUNT,@RETAILPRICE,@TOTALMONEY,@WHOLESALEPRICE,@BUYPRICE,@OPERATEDATE,@OPERATORID)";
				pField[0] = new ParamField("@DETAILACCOUNTID", "DETAILACCOUNTID");
				pField[1] = new ParamField("@CANCELMARK", "CANCELMARK");
				pField[2] = new ParamField("@DRUGSTOREID", "DRUGSTOREID");
				pField[3] = new ParamField("@ENTERHOSOFFICEID", "ENTERHOSOFFICEID");
				pField[4] = new ParamField("@INHOSID", "INHOSID");
				pField[5] = new ParamField("@DIAGNOSEID", "DIAGNOSEID");
				pField[6] = new ParamField("@LEECHDOMDETAILNO", "LEECHDOMDETAILNO");
				pField[7] = new ParamField("@BATCHSERIAL", "BATCHSERIAL");
				pField[8] = new ParamField("@AMOUNT", "AMOUNT");
				pField[9] = new ParamField("@RETAILPRICE", "RETAILPRICE");
				pField[10] = new ParamField("@TOTALMONEY", "TOTALMONEY");
				pField[11] = new ParamField("@WHOLESALEPRICE", "WHOLESALEPRICE");
				pField[12] = new ParamField("@BUYPRICE", "BUYPRICE");
				pField[13] = new ParamField("@OPERATEDATE", "OPERATEDATE");
				pField[14] = new ParamField("@OPERATORID", "OPERATORID");
				pField[15] = new ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK");
				sqlstr.ParamFields = pField;
				//操作执行表中的所有行
				foreach(DataRow dr in entityData.Tables[0].Rows)
				{
					// Each row of the first table is inserted separately; a zero affected count
					// stops the loop, and rows inserted before it are not undone by this method.
					intRow = data.ExecuteNonQuery(dr,sqlstr);
					if (intRow == 0) throw new Exception("插入数据失败");
				}
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 修改住院医材消耗明细表
		/// </summary>
		/// <param name="entityData">数据集 - 住院医材消耗明细表</param>
		public void updateEntity(DataSet entityData)
		{
			try 
			{
				SqlStruct sqlstr = new SqlStruct();
				ParamField[] pField;
				// GetChanges returns only Added, Modified and Deleted rows, or null when there are
				// none, which ends the call with no database work.
				DataSet changes = entityData.GetChanges();
				if (changes == null) return;
				// Rows are taken from the table by name, so the dataset must contain
				// H_MATERIALSEXPEND_DETAIL.
				foreach(DataRow dr in changes.Tables["H_MATERIALSEXPEND_DETAIL"].Rows)
				{
					// Each case sets its own SQL and parameter array on the shared SqlStruct
					// before executing; rows in any other state match no case and are skipped.
					switch(dr.RowState)
					{
						case DataRowState.Added: // 执行添加操作的sql操作
							//将字段信息加入字段参数数组Pfield[]中
							sqlstr.SqlString = "INSERT INTO H_MATERIALSEXPEND_DETAIL (H_MATERIALSEXPEND_DETAIL.DETAILACCOUNTID, H_MATERIALSEXPEND_DETAIL.CANCELMARK, H_MATERIALSEXPEND_DETAIL.DRUGSTOREID, H_MATERIALSEXPEND_DETAIL.ENTERHOSOFFICEID, H_MATERIALSEXPEND_DETAIL.INHOSID, H_MATERIALSEXPEND_DETAIL.CURRENTINHOSMARK, H_MATERIALSEXPEND_DETAIL.DIAGNOSEID, H_MATERIALSEXPEND_DETAIL.LEECHDOMDETAILNO, H_MATERIALSEXPEND_DETAIL.BATCHSERIAL, H_MATERIALSEXPEND_DETAIL.AMOUNT, H_MATERIALSEXPEND_DETAIL.RETAILPRICE, H_MATERIALSEXPEND_DETAIL.TOTALMONEY, H_MATERIALSEXPEND_DETAIL.WHOLESALEPRICE, H_MATERIALSEXPEND_DETAIL.BUYPRICE, H_MATERIALSEXPEND_DETAIL.OPERATEDATE, H_MATERIALSEXPEND_DETAIL.OPERATORID) VALUES(@DETAILACCOUNTID,@CANCELMARK,@DRUGSTOREID,@ENTERHOSOFFICEID,@INHOSID,@CURRENTINHOSMARK,@DIAGNOSEID,@LEECHDOMDETAILNO,@BATCHSERIAL,@AMOUNT,@RETAILPRICE,@TOTALMONEY,@WHOLESALEPRICE,@BUYPRICE,@OPERATEDATE,@OPERATORID)";
							pField = new ParamField[16];
							pField[0] = new ParamField("@DETAILACCOUNTID", "DETAILACCOUNTID");
							pField[1] = new ParamField("@CANCELMARK", "CANCELMARK");
							pField[2] = new ParamField("@DRUGSTOREID", "DRUGSTOREID");
							pField[3] = new ParamField("@ENTERHOSOFFICEID", "ENTERHOSOFFICEID");
							pField[4] = new ParamField("@INHOSID", "INHOSID");
							pField[5] = new ParamField("@DIAGNOSEID", "DIAGNOSEID");
							pField[6] = new ParamField("@LEECHDOMDETAILNO", "LEECHDOMDETAILNO");
							pField[7] = new ParamField("@BATCHSERIAL", "BATCHSERIAL");
							pField[8] = new ParamField("@AMOUNT", "AMOUNT");
							pField[9] = new ParamField("@RETAILPRICE", "RETAILPRICE");
							pField[10] = new ParamField("@TOTALMONEY", "TOTALMONEY");
							pField[11] = new ParamField("@WHOLESALEPRICE", "WHOLESALEPRICE");
							pField[12] = new ParamField("@BUYPRICE", "BUYPRICE");
							pField[13] = new ParamField("@OPERATEDATE", "OPERATEDATE");
							pField[14] = new ParamField("@OPERATORID", "OPERATORID");
							pField[15] = new ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK");
							sqlstr.ParamFields = pField;
							data.ExecuteNonQuery(dr,sqlstr);
							break;
						case DataRowState.Deleted: // 执行删除操作的sql操作
							//变更后，操作的Datarow行状态必须设为Unchanged状态
							pField = new ParamField[2];
							sqlstr.SqlString = "DELETE FROM H_MATERIALSEXPEND_DETAIL WHERE DETAILACCOUNTID = @DETAILACCOUNTID AND CANCELMARK = @CANCELMARK";
							pField[0] = new ParamField("@DETAILACCOUNTID", "DETAILACCOUNTID");
							pField[1] = new ParamField("@CANCELMARK", "CANCELMARK");
							sqlstr.ParamFields = pField;
							// Current values of a Deleted row cannot be read; RejectChanges puts
							// it back to Unchanged with its original values so the key columns can
							// be bound for the DELETE. This touches only the copy from GetChanges,
							// not entityData.
							dr.RejectChanges();
							data.ExecuteNonQuery(dr,sqlstr);
							break;
						case DataRowState.Modified: // 执行修改操作的sql操作
							// Key columns appear only in the WHERE clause, so an update never
							// changes DETAILACCOUNTID or CANCELMARK; the row's current key values
							// choose the target row.
							sqlstr.SqlString = "UPDATE H_MATERIALSEXPEND_DETAIL SET H_MATERIALSEXPEND_DETAIL.DRUGSTOREID = @DRUGSTOREID, H_MATERIALSEXPEND_DETAIL.ENTERHOSOFFICEID = @ENTERHOSOFFICEID, H_MATERIALSEXPEND_DETAIL.INHOSID = @INHOSID,H_MATERIALSEXPEND_DETAIL.CURRENTINHOSMARK = @CURRENTINHOSMARK, H_MATERIALSEXPEND_DETAIL.DIAGNOSEID = @DIAGNOSEID, H_MATERIALSEXPEND_DETAIL.LEECHDOMDETAILNO = @LEECHDOMDETAILNO, H_MATERIALSEXPEND_DETAIL.BATCHSERIAL = @BATCHSERIAL, H_MATERIALSEXPEND_DETAIL.AMOUNT = @AMOUNT, H_MATERIALSEXPEND_DETAIL.RETAILPRICE = @RETAILPRICE, H_MATERIALSEXPEND_DETAIL.TOTALMONEY = @TOTALMONEY, H_MATERIALSEXPEND_DETAIL.WHOLESALEPRICE = @WHOLESALEPRICE, H_MATERIALSEXPEND_DETAIL.BUYPRICE = @BUYPRICE , H_MATERIALSEXPEND_DETAIL.OPERATEDATE = @OPERATEDATE, H_MATERIALSEXPEND_DETAIL.OPERATORID = @OPERATORID WHERE DETAILACCOUNTID = @DETAILACCOUNTID AND CANCELMARK = @CANCELMARK";
							pField = new ParamField[16];
							pField[0] = new ParamField("@DETAILACCOUNTID", "DETAILACCOUNTID");
							pField[1] = new ParamField("@CANCELMARK", "CANCELMARK");
							pField[2] = new ParamField("@DRUGSTOREID", "DRUGSTOREID");
							pField[3] = new ParamField("@ENTERHOSOFFICEID", "ENTERHOSOFFICEID");
							pField[4] = new ParamField("@INHOSID", "INHOSID");
							pField[5] = new ParamField("@DIAGNOSEID", "DIAGNOSEID");
							pField[6] = new ParamField("@LEECHDOMDETAILNO", "LEECHDOMDETAILNO");
							pField[7] = new ParamField("@BATCHSERIAL", "BATCHSERIAL");
							pField[8] = new ParamField("@AMOUNT", "AMOUNT");
							pField[9] = new ParamField("@RETAILPRICE", "RETAILPRICE");
							pField[10] = new ParamField("@TOTALMONEY", "TOTALMONEY");
							pField[11] = new ParamField("@WHOLESALEPRICE", "WHOLESALEPRICE");
							pField[12] = new ParamField("@BUYPRICE", "BUYPRICE");
							pField[13] = new ParamField("@OPERATEDATE", "OPERATEDATE");
							pField[14] = new ParamField("@OPERATORID", "OPERATORID");
							pField[15] = new ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK");
							sqlstr.ParamFields = pField;
							data.ExecuteNonQuery(dr,sqlstr);
							break;
					}
				}
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 删除住院医材消耗明细表
		/// </summary>
		/// <param name="entityData">数据集 - 住院医材消耗明细表</param>
		public void deleteEntity(DataSet entityData)
		{
			try 
			{
				SqlStruct sqlstr = new SqlStruct();
				ParamField[] pField = new ParamField[2];
				// Removes by key every row of the named table, whatever its RowState, so callers
				// pass the rows to delete as ordinary rows.
				sqlstr.SqlString = "DELETE FROM H_MATERIALSEXPEND_DETAIL WHERE DETAILACCOUNTID = @DETAILACCOUNTID AND CANCELMARK = @CANCELMARK";
				pField[0] = new ParamField("@DETAILACCOUNTID", "DETAILACCOUNTID");
				pField[1] = new ParamField("@CANCELMARK", "CANCELMARK");
				sqlstr.ParamFields = pField;
				foreach(DataRow dr in entityData.Tables["H_MATERIALSEXPEND_DETAIL"].Rows)
				{
					data.ExecuteNonQuery(dr,sqlstr);
				}
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion
	}
}
