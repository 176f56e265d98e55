/*
 * Reads and writes a per-stay self-paid balance table, H_LEAVEHOS_SELFBALANCE, keyed by admission
 * id (INHOSID) plus stay mark (CURRENTINHOSMARK), and builds discharge settlement reports. The
 * generic insert, update and delete methods bind DataSet rows by column name. The lookups return
 * typed or untyped DataSets. FindDataInfo pivots medical insurance balance details into amount
 * columns per stay. LoadDataInfo seeds zero-amount rows for new discharges and returns those still
 * pending. updateIndInfo then fills in their amounts, and delAllInfobyEmpty and delDataInfo remove
 * rows. Every call goes through the injected IDataAccess, and every failure is rethrown as
 * LogonException.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Data.OracleClient;
using Sylatro.LoggingService;
using EntityData.His.Inpatient;

namespace EntityDAO.His.Inpatient
{
	/// <summary>
	///  DAO数据库访问类
	/// </summary>
	public class H_LEAVEHOS_SELFBALANCEDAO:IEntityDAO
	{
		/// <summary>
		/// Database gateway that every method sends its SQL through. It is set only by the
		/// constructor that takes IDataAccess, so an instance built with the parameterless
		/// constructor has it null.
		/// </summary>
		private IDataAccess data;
	    /// <summary>
	    /// Logger used only by LoadDataInfo to record its statements, parameters and row counts. It
	    /// is created together with data, so it is also null under the parameterless constructor.
	    /// </summary>
	    LogService log=null;
		public H_LEAVEHOS_SELFBALANCEDAO()
		{
		}

		/// <summary>
		/// The constructor that makes the object usable: it stores the gateway and creates the
		/// logger.
		/// </summary>
		public H_LEAVEHOS_SELFBALANCEDAO(IDataAccess data)
		{
			this.data = data;
			log = LogService.Createinstance("");

		}

		/// <summary>
		/// 创建数据接口
		/// </summary>
		/// <param name="entityData">结果集</param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sql = new SqlStruct();

				// Each ParamField pairs a placeholder with a column name of the same spelling, and
				// the row passed with the statement supplies the values. The DataSet must
				// therefore carry columns with exactly these names.
				sql.SqlString = "INSERT INTO H_LEAVEHOS_SELFBALANCE (ACCOUTPAY,CURRENTINHOSMARK,INHOSDATE,INHOSID,LEAVEHOSDATE,MARK,PATINENTNAME,SECONDDURG,SELFDURG,SUPERSCALEFEE) values (@ACCOUTPAY,@CURRENTINHOSMARK,@INHOSDATE,@INHOSID,@LEAVEHOSDATE,@MARK,@PATINENTNAME,@SECONDDURG,@SELFDURG,@SUPERSCALEFEE)";
				sql.ParamFields = new ParamField[] { new ParamField("@ACCOUTPAY","ACCOUTPAY"),new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),new ParamField("@INHOSDATE","INHOSDATE"),new ParamField("@INHOSID","INHOSID"),new ParamField("@LEAVEHOSDATE","LEAVEHOSDATE"),new ParamField("@MARK","MARK"),new ParamField("@PATINENTNAME","PATINENTNAME"),new ParamField("@SECONDDURG","SECONDDURG"),new ParamField("@SELFDURG","SELFDURG"),new ParamField("@SUPERSCALEFEE","SUPERSCALEFEE") };
				// Requires a table named H_LEAVEHOS_SELFBALANCE in the DataSet. Every row in it is
				// inserted whatever its RowState, one statement per row.
				foreach (DataRow row in entityData.Tables["H_LEAVEHOS_SELFBALANCE"].Rows)
				{
					data.ExecuteNonQuery(row,sql);
				}
			}
            catch(Exception e)
            {
                // Any failure, including a missing table, is rethrown as LogonException with the
                // original message and inner exception; every method in this class follows the
                // same pattern.
                throw new LogonException(e.Message, e);
            }
		}

		/// <summary>
		/// 更新数据接口
		/// </summary>
		/// <param name="entityData">更新后的数据集</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sql = new SqlStruct();

				// GetChanges returns a copy holding only added, deleted and modified rows, and
				// returns null when nothing changed, so callers must pass a DataSet with pending
				// changes. Because the loop works on the copy, entityData keeps its own row
				// states; nothing here accepts them.
				foreach (DataRow row in entityData.GetChanges().Tables["H_LEAVEHOS_SELFBALANCE"].Rows)
				{
					// The one SqlStruct is reused across rows; each case resets its text and
					// parameters before executing.
					switch(row.RowState)
					{
						case DataRowState.Added:
							sql.SqlString = "INSERT INTO H_LEAVEHOS_SELFBALANCE (ACCOUTPAY,CURRENTINHOSMARK,INHOSDATE,INHOSID,LEAVEHOSDATE,MARK,PATINENTNAME,SECONDDURG,SELFDURG,SUPERSCALEFEE) values (@ACCOUTPAY,@CURRENTINHOSMARK,@INHOSDATE,@INHOSID,@LEAVEHOSDATE,@MARK,@PATINENTNAME,@SECONDDURG,@SELFDURG,@SUPERSCALEFEE)";
							sql.ParamFields = new ParamField[]{new ParamField("@ACCOUTPAY","ACCOUTPAY"),new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),new ParamField("@INHOSDATE","INHOSDATE"),new ParamField("@INHOSID","INHOSID"),new ParamField("@LEAVEHOSDATE","LEAVEHOSDATE"),new ParamField("@MARK","MARK"),new ParamField("@PATINENTNAME","PATINENTNAME"),new ParamField("@SECONDDURG","SECONDDURG"),new ParamField("@SELFDURG","SELFDURG"),new ParamField("@SUPERSCALEFEE","SUPERSCALEFEE") };
							data.ExecuteNonQuery(row,sql);
							break;
						case DataRowState.Deleted:
							// Deletion matches on the admission id plus stay mark, the same pair
							// that the update, the two-key lookup and delDataInfo use.
							sql.SqlString = "DELETE H_LEAVEHOS_SELFBALANCE WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK";
							sql.ParamFields = new ParamField[]{ new ParamField("@INHOSID","INHOSID"),new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK") };
							// ADO.NET does not allow a Deleted row's current values to be read.
							// The row in the change copy is therefore rolled back to its original
							// values before its key columns are bound.
							row.RejectChanges();
							data.ExecuteNonQuery(row,sql);
							break;
						case DataRowState.Modified:

							// The SET list leaves the key pair untouched. The extra WHERE terms
							// bind SELFDURG, SECONDDURG and SUPERSCALEFEE from the same row
							// columns as the new values, so the statement matches only if the
							// stored amounts already equal the row's amounts.
							sql.SqlString = " UPDATE H_LEAVEHOS_SELFBALANCE SET ACCOUTPAY=@ACCOUTPAY,INHOSDATE=@INHOSDATE  ,LEAVEHOSDATE=@LEAVEHOSDATE,MARK=@MARK,PATINENTNAME=@PATINENTNAME,SECONDDURG=@SECONDDURG  ,SELFDURG=@SELFDURG,SUPERSCALEFEE=@SUPERSCALEFEE  WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK  AND SELFDURG=@_SELFDURG  AND SECONDDURG=@_SECONDDURG  AND SUPERSCALEFEE=@_SUPERSCALEFEE ";
							sql.ParamFields = new ParamField[]{new ParamField("@ACCOUTPAY","ACCOUTPAY"),new ParamField("@INHOSDATE","INHOSDATE"),new ParamField("@LEAVEHOSDATE","LEAVEHOSDATE"),new ParamField("@MARK","MARK"),new ParamField("@PATINENTNAME","PATINENTNAME"),new ParamField("@SECONDDURG","SECONDDURG"),new ParamField("@SELFDURG","SELFDURG"),new ParamField("@SUPERSCALEFEE","SUPERSCALEFEE"),new ParamField("@INHOSID","INHOSID"),new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),new ParamField("@_SELFDURG","SELFDURG"),new ParamField("@_SECONDDURG","SECONDDURG"),new ParamField("@_SUPERSCALEFEE","SUPERSCALEFEE") };
							
							int result = data.ExecuteNonQuery(row,sql);
							// Zero affected rows means the key or amount conditions matched
							// nothing. The exception thrown here is caught by the enclosing catch
							// and rethrown with the same message, so the caller still sees this
							// text.
							if(result == 0)
							{
								throw new LogonException("网络繁忙，数据更新失败，请重试!");
							}
							break;
					}
				}
			}
            catch(Exception e)
            {
                throw new LogonException(e.Message, e);
            }
		}

        
		/// <summary>
		/// 删除数据接口
		/// </summary>
		/// <param name="entityData">结果集</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sql = new SqlStruct();

				// Every row in the named table is deleted by its key pair, regardless of its
				// RowState.
				sql.SqlString = "DELETE H_LEAVEHOS_SELFBALANCE WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK";
				sql.ParamFields = new ParamField[]{ new ParamField("@INHOSID","INHOSID"),new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK") };
				foreach (DataRow row in entityData.Tables["H_LEAVEHOS_SELFBALANCE"].Rows)
				{
					data.ExecuteNonQuery(row,sql);
				}
			}
            catch(Exception e)
            {
                throw new LogonException(e.Message, e);
            }
		}

		
		/// <summary>
		/// 根据主键获取数据
		/// </summary>
		/// <param name="strKeyValue">主键</param>
		/// <returns>结果集</returns>

		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct sql = new SqlStruct();

				string selectSql = "";
				selectSql = "SELECT H_LEAVEHOS_SELFBALANCE.ACCOUTPAY,H_LEAVEHOS_SELFBALANCE.CURRENTINHOSMARK,H_LEAVEHOS_SELFBALANCE.INHOSDATE,H_LEAVEHOS_SELFBALANCE.INHOSID,H_LEAVEHOS_SELFBALANCE.LEAVEHOSDATE,H_LEAVEHOS_SELFBALANCE.MARK,H_LEAVEHOS_SELFBALANCE.PATINENTNAME,H_LEAVEHOS_SELFBALANCE.SECONDDURG,H_LEAVEHOS_SELFBALANCE.SELFDURG,H_LEAVEHOS_SELFBALANCE.SUPERSCALEFEE from H_LEAVEHOS_SELFBALANCE WHERE INHOSID=@INHOSID";
				QueryParameterCollection queryParam = new QueryParameterCollection(2);
				// The single key value is bound to INHOSID, so every stay of that admission is returned.
				queryParam.Add("@INHOSID", strKeyValue);
				// Results go into a new typed H_LEAVEHOS_SELFBALANCEData under the table name
				// H_LEAVEHOS_SELFBALANCE. This is the same name the write methods look up, so the
				// returned set can be passed back to them.
				H_LEAVEHOS_SELFBALANCEData entity = new H_LEAVEHOS_SELFBALANCEData();
				data.ExecuteDataset(selectSql,queryParam,(DataSet)entity,"H_LEAVEHOS_SELFBALANCE");
				return entity;
			}
            catch(Exception e)
            {
                throw new LogonException(e.Message, e);
            }
		}

		/// <summary>
		/// 根据联合主键获取数据
		/// </summary>
		/// <param name="KeyValue">联合主键</param>
		/// <returns>结果集</returns>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				SqlStruct sql = new SqlStruct();

				string selectSql = "";
				// KeyValue[0] must be the admission id and KeyValue[1] the stay mark. Filtering on
				// both narrows the result to that one stay's rows.
				selectSql = "SELECT H_LEAVEHOS_SELFBALANCE.ACCOUTPAY,H_LEAVEHOS_SELFBALANCE.CURRENTINHOSMARK,H_LEAVEHOS_SELFBALANCE.INHOSDATE,H_LEAVEHOS_SELFBALANCE.INHOSID,H_LEAVEHOS_SELFBALANCE.LEAVEHOSDATE,H_LEAVEHOS_SELFBALANCE.MARK,H_LEAVEHOS_SELFBALANCE.PATINENTNAME,H_LEAVEHOS_SELFBALANCE.SECONDDURG,H_LEAVEHOS_SELFBALANCE.SELFDURG,H_LEAVEHOS_SELFBALANCE.SUPERSCALEFEE from H_LEAVEHOS_SELFBALANCE WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK";
				QueryParameterCollection queryParam = new QueryParameterCollection(2);
				queryParam.Add("@INHOSID", KeyValue[0]);
				queryParam.Add("@CURRENTINHOSMARK", KeyValue[1]);
				H_LEAVEHOS_SELFBALANCEData entity = new H_LEAVEHOS_SELFBALANCEData();
				data.ExecuteDataset(selectSql, queryParam, (DataSet)entity,"H_LEAVEHOS_SELFBALANCE");
				return entity;
			}
            catch(Exception e)
            {
                throw new LogonException(e.Message, e);
            }
		}

		/// <summary>
		/// 按入院号查询信息
		/// </summary>
		/// <param name="KeyValue">入院号</param>
		/// <returns>结果集</returns>
		public DataSet FindByInHosID(System.Collections.ArrayList KeyValue)
		{
			
			try
			{
				string sql = "";
				
				// Uses the same filter as the single-key FindByPrimaryKey, but returns all columns
				// in an untyped DataSet whose table name is left to ExecuteDataset. Only
				// KeyValue[0] is read.
				sql = "select * from H_LEAVEHOS_SELFBALANCE where InHosID = @INHOSID";
				QueryParameterCollection queryParam = new QueryParameterCollection();
				queryParam.Add("@INHOSID",KeyValue[0]);

				DataSet entity = new DataSet();
				
				data.ExecuteDataset(sql,queryParam,entity);
				return entity;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);	
			}
		}

		/// <summary>
		/// 查询详细金额信息
		/// </summary>
		/// <param name="KeyValue">参数</param>
		/// <returns>结果集</returns>
		public DataSet FindDataInfo(System.Collections.ArrayList KeyValue)
		{
			
			try
			{
				string sql = "";
				QueryParameterCollection queryParam;
                
				
				DataSet entity = new DataSet();
				// KeyValue holds the start date, the end date and a charge kind; the value 全部
				// (all) drops the charge-kind filter. The three resident medical insurance kinds
				// get their own column set, and every other kind shares a second one.
				if(KeyValue[2].ToString() != "全部")
				{
					if(KeyValue[2].ToString() == "居民医保(大学生)" || KeyValue[2].ToString() == "居民医保(儿童)"||KeyValue[2].ToString() == "居民医保(成人)")
					{
						// Each SUM(CASE ...) pivots one balance's detail rows into columns by
						// BALANCEENTRY, casting PUBLICVALUE to DECIMAL(18,6), and adds 0 for
						// entries that do not match. For example, detail rows OutsideMoney 12.5
						// and SelfLeechdom 30 under one BALANCEID yield SUPERSCALEFEE 12.5,
						// SELFDURG 30 and 0 in the other sums. This variant adds STARTMONEY and
						// the community name but has no SECONDDURG column.
						sql = " SELECT H.CHARGEKIND,P.PATIENTNAME,P.SEX,R.ENTEROFFICEDATE,R.LEAVEHOSDATE,R.INHOSID,G.OUTHOSDIAGNOSE,"+
							" O.OFFICE,G.C_COMMUNITYNAME,R.TOTALCONSUMEMONEY,"+
							" A.BALANCEID,"+
							" SUM(CASE WHEN BALANCEENTRY='StartMoney' THEN CAST(PUBLICVALUE AS DECIMAL(18,6)) ELSE 0 END) AS STARTMONEY,"+
							" SUM(CASE WHEN BALANCEENTRY='OutsideMoney' THEN CAST(PUBLICVALUE AS DECIMAL(18,6)) ELSE 0 END) AS SUPERSCALEFEE,"+
							" SUM(CASE WHEN BALANCEENTRY='MedicareTotalMoney' THEN CAST(PUBLICVALUE AS DECIMAL(18,6)) ELSE 0 END) AS MEDICAREPAY,"+
							" SUM(CASE WHEN BALANCEENTRY='SelfLeechdom' THEN CAST(PUBLICVALUE AS DECIMAL(18,6)) ELSE 0 END) AS SELFDURG,"+
							" SUM(CASE WHEN BALANCEENTRY='cwfSelf' THEN CAST(PUBLICVALUE AS DECIMAL(18,6)) ELSE 0 END) AS CWFSELF ,"+
							" SUM(CASE WHEN BALANCEENTRY='SpecialMaterialOutside' THEN CAST(PUBLICVALUE AS DECIMAL(18,6)) ELSE 0 END) AS SPECIALMATERIALOUTSIDE "+
							" FROM "+
							" H_LEAVEHOS_RECORD R,T_PATIENT_INFO P ,T_OFFICE O ,H_BALANCE_RECORD T,"+
							" T_MEDICAREBALANCE_DETAIL A,T_MEDICARE_INOUTAUDITING G,S_CHARGE_KIND H "+
							" WHERE "+
							" R.DIAGNOSEID = P.DIAGNOSEID "+
							" AND R.INHOSOFFICEID = O.OFFICEID "+
							" AND R.INHOSID=T.INHOSID "+
							" AND R.CURRENTINHOSMARK=T.CURRENTINHOSMARK "+
							" AND T.INHOSID=G.INHOSID "+
							" AND T.CURRENTINHOSMARK=G.INHOSNUMBER "+
							" AND CHAR(T.BALANCEID)=A.BALANCEID "+
							" AND R.INHOSID=G.INHOSID "+
							" AND R.CURRENTINHOSMARK=G.INHOSNUMBER "+
							" AND T.OPERATETYPE=3 "+
							" AND R.LEAVEHOSTRANSACTDATE >= @STARTDATE "+
							" AND R.LEAVEHOSTRANSACTDATE <=@ENDDATE "+ 
							" AND R.FEETYPEID=H.CHARGEKINDID "+
							" AND H.CHARGEKIND=@TYPE "+ 
							" GROUP BY H.CHARGEKIND, P.PATIENTNAME,R.ENTEROFFICEDATE,R.LEAVEHOSDATE,R.INHOSID,G.OUTHOSDIAGNOSE,"+
							" O.OFFICE,G.C_COMMUNITYNAME,P.SEX,R.TOTALCONSUMEMONEY,A.BALANCEID,R.LEAVEHOSTRANSACTDATE "+
							" ORDER BY R.LEAVEHOSTRANSACTDATE ";

						// The same three parameters serve both filtered branches; only the SQL
						// text differs.
						queryParam = new QueryParameterCollection();
						queryParam.Add("@startDate",KeyValue[0]);
						queryParam.Add("@endDate",KeyValue[1]);
						queryParam.Add("@type",KeyValue[2]);
					}
					else
					{
						// Uses the same joins as the resident branch. The stay pair links the
						// discharge, balance and audit records, only balance records with
						// OPERATETYPE 3 count, and T.BALANCEID is converted to text to match
						// A.BALANCEID. Because GROUP BY includes A.BALANCEID, a stay with two
						// matching balance ids yields two rows.
						sql = " SELECT H.CHARGEKIND,P.PATIENTNAME,P.SEX,R.ENTEROFFICEDATE,R.LEAVEHOSDATE,R.INHOSID,G.OUTHOSDIAGNOSE,"+
							" O.OFFICE,P.WORKUNIT,R.TOTALCONSUMEMONEY,"+
							" A.BALANCEID,"+
							" SUM(CASE WHEN BALANCEENTRY='OutsideMoney' THEN CAST(PUBLICVALUE AS DECIMAL(18,6)) ELSE 0 END) AS SUPERSCALEFEE,"+
							" SUM(CASE WHEN BALANCEENTRY='MedicareTotalMoney' THEN CAST(PUBLICVALUE AS DECIMAL(18,6)) ELSE 0 END) AS MEDICAREPAY,"+
							" SUM(CASE WHEN BALANCEENTRY='SelfLeechdom' THEN CAST(PUBLICVALUE AS DECIMAL(18,6)) ELSE 0 END) AS SELFDURG,"+
							" SUM(CASE WHEN BALANCEENTRY='YileiLeechdomSelf' THEN CAST(PUBLICVALUE AS DECIMAL(18,6)) ELSE 0 END) AS SECONDDURG,"+
							" SUM(CASE WHEN BALANCEENTRY='cwfSelf' THEN CAST(PUBLICVALUE AS DECIMAL(18,6)) ELSE 0 END) AS CWFSELF ,"+
							" SUM(CASE WHEN BALANCEENTRY='SpecialMaterialOutside' THEN CAST(PUBLICVALUE AS DECIMAL(18,6)) ELSE 0 END) AS SPECIALMATERIALOUTSIDE "+
							" FROM "+
							" H_LEAVEHOS_RECORD R,T_PATIENT_INFO P ,T_OFFICE O ,H_BALANCE_RECORD T,"+
							" T_MEDICAREBALANCE_DETAIL A,T_MEDICARE_INOUTAUDITING G,S_CHARGE_KIND H "+
							" WHERE "+
							" R.DIAGNOSEID = P.DIAGNOSEID "+
							" AND R.INHOSOFFICEID = O.OFFICEID "+
							" AND R.INHOSID=T.INHOSID "+
							" AND R.CURRENTINHOSMARK=T.CURRENTINHOSMARK "+
							" AND T.INHOSID=G.INHOSID "+
							" AND T.CURRENTINHOSMARK=G.INHOSNUMBER "+
							" AND CHAR(T.BALANCEID)=A.BALANCEID "+
							" AND R.INHOSID=G.INHOSID "+
							" AND R.CURRENTINHOSMARK=G.INHOSNUMBER "+
							" AND T.OPERATETYPE=3 "+
							" AND R.LEAVEHOSTRANSACTDATE >= @STARTDATE "+
							" AND R.LEAVEHOSTRANSACTDATE <=@ENDDATE "+
							" AND R.FEETYPEID=H.CHARGEKINDID "+
							" AND H.CHARGEKIND=@TYPE " +
							" GROUP BY H.CHARGEKIND, P.PATIENTNAME,R.ENTEROFFICEDATE,R.LEAVEHOSDATE,R.INHOSID,G.OUTHOSDIAGNOSE,"+
							" O.OFFICE,P.WORKUNIT,P.SEX,R.TOTALCONSUMEMONEY,A.BALANCEID,R.LEAVEHOSTRANSACTDATE "+
							" ORDER BY R.LEAVEHOSTRANSACTDATE ";

						queryParam = new QueryParameterCollection();
						queryParam.Add("@startDate",KeyValue[0]);
						queryParam.Add("@endDate",KeyValue[1]);
						queryParam.Add("@type",KeyValue[2]);
					}
				}
				else
				{
					// With no charge-kind filter, the text is chosen by database type. The two
					// versions differ only in using CHAR or TO_CHAR around T.BALANCEID, while the
					// filtered branches above always use CHAR.
					if(data.DatabaseType==DatabaseType.SqlServer)
					{
						sql = " SELECT H.CHARGEKIND,P.PATIENTNAME,P.SEX,R.ENTEROFFICEDATE,R.LEAVEHOSDATE,R.INHOSID,G.OUTHOSDIAGNOSE,"+
							" O.OFFICE,P.WORKUNIT,R.TOTALCONSUMEMONEY,"+
							" A.BALANCEID,"+
							" SUM(CASE WHEN BALANCEENTRY='OutsideMoney' THEN CAST(PUBLICVALUE AS DECIMAL(18,6)) ELSE 0 END) AS SUPERSCALEFEE,"+
							" SUM(CASE WHEN BALANCEENTRY='MedicareTotalMoney' THEN CAST(PUBLICVALUE AS DECIMAL(18,6)) ELSE 0 END) AS MEDICAREPAY,"+
							" SUM(CASE WHEN BALANCEENTRY='SelfLeechdom' THEN CAST(PUBLICVALUE AS DECIMAL(18,6)) ELSE 0 END) AS SELFDURG,"+
							" SUM(CASE WHEN BALANCEENTRY='YileiLeechdomSelf' THEN CAST(PUBLICVALUE AS DECIMAL(18,6)) ELSE 0 END) AS SECONDDURG,"+
							" SUM(CASE WHEN BALANCEENTRY='cwfSelf' THEN CAST(PUBLICVALUE AS DECIMAL(18,6)) ELSE 0 END) AS CWFSELF ,"+
							" SUM(CASE WHEN BALANCEENTRY='SpecialMaterialOutside' THEN CAST(PUBLICVALUE AS DECIMAL(18,6)) ELSE 0 END) AS SPECIALMATERIALOUTSIDE "+
							" FROM "+
							" H_LEAVEHOS_RECORD R,T_PATIENT_INFO P ,T_OFFICE O ,H_BALANCE_RECORD T,"+
							" T_MEDICAREBALANCE_DETAIL A,T_MEDICARE_INOUTAUDITING G,S_CHARGE_KIND H "+
							" WHERE "+
							" R.DIAGNOSEID = P.DIAGNOSEID "+
							" AND R.INHOSOFFICEID = O.OFFICEID "+
							" AND R.INHOSID=T.INHOSID "+
							" AND R.CURRENTINHOSMARK=T.CURRENTINHOSMARK "+
							" AND T.INHOSID=G.INHOSID "+
							" AND T.CURRENTINHOSMARK=G.INHOSNUMBER "+
							" AND CHAR(T.BALANCEID)=A.BALANCEID "+
							" AND R.INHOSID=G.INHOSID "+
							" AND R.CURRENTINHOSMARK=G.INHOSNUMBER "+
							" AND T.OPERATETYPE=3 "+
							" AND R.LEAVEHOSTRANSACTDATE >= @startDate "+
							" AND R.LEAVEHOSTRANSACTDATE <=@endDate "+
							" AND R.FEETYPEID=H.CHARGEKINDID "+
							" GROUP BY H.CHARGEKIND, P.PATIENTNAME,R.ENTEROFFICEDATE,R.LEAVEHOSDATE,R.INHOSID,G.OUTHOSDIAGNOSE,"+
							" O.OFFICE,P.WORKUNIT,P.SEX,R.TOTALCONSUMEMONEY,A.BALANCEID,R.LEAVEHOSTRANSACTDATE "+
							" ORDER BY R.LEAVEHOSTRANSACTDATE ";
					}
					else
					{
						sql = " SELECT H.CHARGEKIND,P.PATIENTNAME,P.SEX,R.ENTEROFFICEDATE,R.LEAVEHOSDATE,R.INHOSID,G.OUTHOSDIAGNOSE,"+
							" O.OFFICE,P.WORKUNIT,R.TOTALCONSUMEMONEY,"+
							" A.BALANCEID,"+
							" SUM(CASE WHEN BALANCEENTRY='OutsideMoney' THEN CAST(PUBLICVALUE AS DECIMAL(18,6)) ELSE 0 END) AS SUPERSCALEFEE,"+
							" SUM(CASE WHEN BALANCEENTRY='MedicareTotalMoney' THEN CAST(PUBLICVALUE AS DECIMAL(18,6)) ELSE 0 END) AS MEDICAREPAY,"+
							" SUM(CASE WHEN BALANCEENTRY='SelfLeechdom' THEN CAST(PUBLICVALUE AS DECIMAL(18,6)) ELSE 0 END) AS SELFDURG,"+
							" SUM(CASE WHEN BALANCEENTRY='YileiLeechdomSelf' THEN CAST(PUBLICVALUE AS DECIMAL(18,6)) ELSE 0 END) AS SECONDDURG,"+
							" SUM(CASE WHEN BALANCEENTRY='cwfSelf' THEN CAST(PUBLICVALUE AS DECIMAL(18,6)) ELSE 0 END) AS CWFSELF ,"+
							" SUM(CASE WHEN BALANCEENTRY='SpecialMaterialOutside' THEN CAST(PUBLICVALUE AS DECIMAL(18,6)) ELSE 0 END) AS SPECIALMATERIALOUTSIDE "+
							" FROM "+
							" H_LEAVEHOS_RECORD R,T_PATIENT_INFO P ,T_OFFICE O ,H_BALANCE_RECORD T,"+
							" T_MEDICAREBALANCE_DETAIL A,T_MEDICARE_INOUTAUDITING G,S_CHARGE_KIND H "+
							" WHERE "+
							" R.DIAGNOSEID = P.DIAGNOSEID "+
							" AND R.INHOSOFFICEID = O.OFFICEID "+
							" AND R.INHOSID=T.INHOSID "+
							" AND R.CURRENTINHOSMARK=T.CURRENTINHOSMARK "+
							" AND T.INHOSID=G.INHOSID "+
							" AND T.CURRENTINHOSMARK=G.INHOSNUMBER "+
							" AND TO_CHAR(T.BALANCEID)=A.BALANCEID "+
							" AND R.INHOSID=G.INHOSID "+
							" AND R.CURRENTINHOSMARK=G.INHOSNUMBER "+
							" AND T.OPERATETYPE=3 "+
							" AND R.LEAVEHOSTRANSACTDATE >= @startDate "+
							" AND R.LEAVEHOSTRANSACTDATE <=@endDate "+
							" AND R.FEETYPEID=H.CHARGEKINDID "+
							" GROUP BY H.CHARGEKIND, P.PATIENTNAME,R.ENTEROFFICEDATE,R.LEAVEHOSDATE,R.INHOSID,G.OUTHOSDIAGNOSE,"+
							" O.OFFICE,P.WORKUNIT,P.SEX,R.TOTALCONSUMEMONEY,A.BALANCEID,R.LEAVEHOSTRANSACTDATE "+
							" ORDER BY R.LEAVEHOSTRANSACTDATE ";
					}

					// Only the two dates are bound here, since neither unfiltered text has a @TYPE
					// placeholder.
					queryParam = new QueryParameterCollection();
					queryParam.Add("@startDate",KeyValue[0]);
					queryParam.Add("@endDate",KeyValue[1]);
				 
				}

				// Every branch fills one untyped DataSet, with rows ordered by discharge
				// transaction date.
				data.ExecuteDataset(sql,queryParam,entity);
				return entity;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);	
			}
		}

		/// <summary>
		/// 把0金额的病人删除
		/// </summary>
		public void delAllInfobyEmpty()
		{
			try
            {
                string sql = "";
                // Removes rows whose three amounts are still zero, as LoadDataInfo seeds them, but
                // keeps any whose ACCOUTPAY is 0. A removed stay drops out of LoadDataInfo's NOT
                // IN check, so a later load over the same dates inserts it again.
                sql = "delete from H_LeaveHos_SelfBalance  where selfdurg = 0 and seconddurg = 0  and SUPERSCALEFEE = 0 and accoutpay <> 0";
                data.ExecuteNonQuery(sql);
              
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message, e);	
            }
		}

		/// <summary>
		/// 加载金额相关信息
		/// </summary>
		/// <param name="KeyValue">参数</param>
		/// <returns>结果集</returns>
		public DataSet LoadDataInfo(System.Collections.ArrayList KeyValue)
		{
			
			try
			{
                string sql = "";
                QueryParameterCollection queryParam;
				
				DataSet entity = new DataSet();
				// Each branch runs two steps. First it copies discharges in the date range that
				// are not yet in H_LEAVEHOS_SELFBALANCE, with all three amounts set to 0 and
				// ACCOUTPAY taken from PREPAY1. Then it returns the rows whose amounts are still
				// all zero. Repeating a call for the same range inserts only stays not already
				// present.
				if(KeyValue[2].ToString()!="全部")
				{
					queryParam = new QueryParameterCollection();
					queryParam.Add("@startDate",KeyValue[0]);
					queryParam.Add("@endDate",KeyValue[1]);
					queryParam.Add("@type",KeyValue[2]);

				    // The NOT IN subquery compares the admission id and stay mark concatenated
				    // into one text key, so stays already present are skipped.
				    // LEAVEHOSTRANSACTDATE is stored into LEAVEHOSDATE, so the select that follows
				    // filters on the same date.
				    sql = "INSERT INTO H_LEAVEHOS_SELFBALANCE (INHOSID,PATINENTNAME,MARK,INHOSDATE,LEAVEHOSDATE, "+
						" ACCOUTPAY,CURRENTINHOSMARK,SELFDURG,SECONDDURG,SUPERSCALEFEE) "+ 
						" SELECT R.INHOSID,P.PATIENTNAME,R.MARK,R.ENTERHOSDATE,R.LEAVEHOSTRANSACTDATE,B.PREPAY1 AS ACCOUNTPAY, "+
						" R.CURRENTINHOSMARK,0 AS SELFDURG,0 AS SECONDDURG,0 AS SUPERSCALEFEE  "+
						" FROM I_BALANCE_RECORD B,T_PATIENT_INFO P,H_LEAVEHOS_RECORD R  "+
						" WHERE  R.INHOSID = B.REGISTERNO AND R.DIAGNOSEID = P.DIAGNOSEID  AND R.CURRENTINHOSMARK = B.REGISTERTIMES  "+
						" AND TRIM(CHAR(R.INHOSID))||CHAR(R.CURRENTINHOSMARK) NOT IN (SELECT TRIM(CHAR(INHOSID))||CHAR(CURRENTINHOSMARK) "+
						" FROM H_LEAVEHOS_SELFBALANCE)" +
						" AND R.LEAVEHOSTRANSACTDATE >= @STARTDATE"+
						" AND R.LEAVEHOSTRANSACTDATE <= @ENDDATE"+
						" AND B.MEDTYPE = @TYPE";
				    
				    // The affected-row count is only logged; it does not change the result.
				    int r = data.ExecuteNonQuery(sql,queryParam);
				    log.Info("插入数据sql:"+sql);
				    log.Info("插入数据记录:"+r.ToString());
				    
					// The all-zero condition limits the result to stays that updateIndInfo has not
					// yet given a nonzero amount. The join on I_BALANCE_RECORD restricts them to
					// the requested MEDTYPE.
					sql = "SELECT S.* FROM H_LEAVEHOS_SELFBALANCE S,I_BALANCE_RECORD B " +
                          " WHERE S.INHOSID = B.REGISTERNO AND S.LEAVEHOSDATE >= @STARTDATE "+
                          " AND S.LEAVEHOSDATE <= @ENDDATE AND B.MEDTYPE = @TYPE AND S.CURRENTINHOSMARK = B.REGISTERTIMES " +
                          "  AND (S.SELFDURG = 0 AND S.SECONDDURG = 0 AND S.SUPERSCALEFEE = 0) ORDER BY S.LEAVEHOSDATE ASC";
				    data.ExecuteDataset(sql,queryParam,entity);
				  
				    log.Info("加载数据sql:"+sql);
				    log.Info("加载数据startDate:"+KeyValue[0].ToString());
				    log.Info("加载数据endDate:"+KeyValue[1].ToString());
				    log.Info("加载数据type:"+KeyValue[2].ToString());
				    log.Info("加载数据:"+entity.Tables[0].Rows.Count.ToString());
				   
				}
				else
				{
					// Runs the same two steps without the MEDTYPE filter. KeyValue[2] is still
					// read, but only for logging, so three entries are required here too.
					queryParam = new QueryParameterCollection();
					queryParam.Add("@startDate",KeyValue[0]);
					queryParam.Add("@endDate",KeyValue[1]);

					sql = "INSERT INTO H_LEAVEHOS_SELFBALANCE (INHOSID,PATINENTNAME,MARK,INHOSDATE,LEAVEHOSDATE, "+
						"	ACCOUTPAY,CURRENTINHOSMARK,SELFDURG,SECONDDURG,SUPERSCALEFEE) "+ 
						" SELECT R.INHOSID,P.PATIENTNAME,R.MARK,R.ENTERHOSDATE,R.LEAVEHOSTRANSACTDATE, B.PREPAY1 AS ACCOUNTPAY,"+
						" R.CURRENTINHOSMARK,0 AS SELFDURG,0 AS SECONDDURG,0 AS SUPERSCALEFEE  "+
						" FROM I_BALANCE_RECORD B,T_PATIENT_INFO P,H_LEAVEHOS_RECORD R  "+
						" WHERE  R.INHOSID = B.REGISTERNO AND R.DIAGNOSEID = P.DIAGNOSEID AND R.CURRENTINHOSMARK = B.REGISTERTIMES  "+
						" AND TRIM(CHAR(R.INHOSID))||CHAR(R.CURRENTINHOSMARK) NOT IN (SELECT TRIM(CHAR(INHOSID))||CHAR(CURRENTINHOSMARK) "+
						" FROM H_LEAVEHOS_SELFBALANCE) "+
						" AND R.LEAVEHOSTRANSACTDATE >= @STARTDATE"+
						" AND R.LEAVEHOSTRANSACTDATE <= @ENDDATE"; 

					int r = data.ExecuteNonQuery(sql,queryParam);
				 
				    log.Info("插入数据sql:"+sql);
				    log.Info("插入数据记录:"+r.ToString());

					// The join is not collapsed, so a stay with several I_BALANCE_RECORD rows for
					// the same registration pair appears once per matching balance record.
					sql = "SELECT S.* FROM H_LEAVEHOS_SELFBALANCE S,I_BALANCE_RECORD B " +
                          " WHERE S.INHOSID = B.REGISTERNO AND S.LEAVEHOSDATE >= @STARTDATE "+
                          " AND S.LEAVEHOSDATE <= @ENDDATE  AND S.CURRENTINHOSMARK = B.REGISTERTIMES " +
                          " AND (S.SELFDURG = 0 AND S.SECONDDURG = 0 AND S.SUPERSCALEFEE = 0) ORDER BY S.LEAVEHOSDATE ASC";
					data.ExecuteDataset(sql,queryParam,entity);
				 
				    log.Info("加载数据sql:"+sql);
				    log.Info("加载数据startDate:"+KeyValue[0].ToString());
				    log.Info("加载数据endDate:"+KeyValue[1].ToString());
				    log.Info("加载数据type:"+KeyValue[2].ToString());
				    log.Info("加载数据:"+entity.Tables[0].Rows.Count.ToString());
				}
				
				return entity;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);	
			}
		}

		/// <summary>
		/// 修改明细信息
		/// </summary>
		/// <param name="KeyValue">参数</param>
		/// <returns></returns>
		public bool updateIndInfo(System.Collections.ArrayList KeyValue)
		{
			// Starts at 0, so the method returns false when no row matches.
			int result = 0;
		    try
			{
							

				string sql = "";
				// KeyValue order is [0] SELFDURG, [1] SECONDDURG, [2] SUPERSCALEFEE, [3] INHOSID,
				// [4] CURRENTINHOSMARK, [5] MARK, and all six entries are required. Setting any
				// amount to nonzero takes the stay out of LoadDataInfo's pending list and out of
				// delAllInfobyEmpty's reach.
				sql = "update H_LEAVEHOS_SELFBALANCE  set selfdurg = @selfdg,seconddurg = @secondDg,SUPERSCALEFEE = @supFee ,MARK = @MARK WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK";
				QueryParameterCollection queryParam = new QueryParameterCollection(5);
				queryParam.Add("@selfdg",KeyValue[0]);
				queryParam.Add("@secondDg",KeyValue[1]);
				queryParam.Add("@supFee",KeyValue[2]);
				queryParam.Add("@INHOSID", KeyValue[3]);
				queryParam.Add("@CURRENTINHOSMARK", KeyValue[4]);
				queryParam.Add("@MARK", KeyValue[5]);
				result = data.ExecuteNonQuery(sql, queryParam);

			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);	
			}

			// True means at least one row with that key pair was updated. An unknown pair returns
			// false rather than throwing.
			if(result > 0)return true;
			
			else return false;

		}

		/// <summary>
		/// 删除明细信息
		/// </summary>
		/// <param name="KeyValue">参数</param>
		public void delDataInfo(System.Collections.ArrayList KeyValue)
		{
			
			try
			{
				string sql = "";
				// KeyValue[0] is the admission id and KeyValue[1] the stay mark. Once the stay is
				// removed, LoadDataInfo's NOT IN check no longer excludes it, so a later load over
				// its dates seeds it again with zero amounts.
				sql = "delete from H_LeaveHos_SelfBalance  where INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK";
						
				QueryParameterCollection queryParam = new QueryParameterCollection();
				queryParam.Add("@INHOSID",KeyValue[0]);
				queryParam.Add("@CURRENTINHOSMARK",KeyValue[1]);
				// The affected-row count is ignored, so deleting a pair that does not exist
				// completes without error.
				data.ExecuteNonQuery(sql,queryParam);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);	
			}
		}
	}
}
