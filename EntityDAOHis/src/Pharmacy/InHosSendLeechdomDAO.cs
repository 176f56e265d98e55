/*
 * Reads and writes rows of the P_INHOSSENDLEECHDOM table through the IDataAccess held in the data
 * field, which is the only state the methods share. The write methods take a DataSet whose table
 * is named P_INHOSSENDLEECHDOM: insertEntity and deleteEntity run one statement per row whatever
 * its RowState, while updateEntity picks INSERT, DELETE or UPDATE from each changed row's
 * RowState. The query methods fill either the typed InHosSendLeechdomData or
 * InHosLeechdomRecordData, or a plain DataSet, and return it to the caller. Every data method
 * catches any exception and rethrows it as a LogonException that keeps the message and the inner
 * exception.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;

namespace EntityDAO.His.Pharmacy
{
	public partial class InHosSendLeechdomDAO : Sylatro.Framework.IEntityDAO
	{
		/// <summary>
		/// Set only by the one-argument constructor; after the parameterless constructor it stays
		/// null, so any data method then fails with a NullReferenceException that reaches the
		/// caller wrapped in a LogonException.
		/// </summary>
		IDataAccess data;
		public InHosSendLeechdomDAO()
		{
		}

		public InHosSendLeechdomDAO(IDataAccess data)
		{
			this.data = data;
		}

		#region 写入新实体
		/// <summary>
		/// 写入一实体数据集
		/// </summary>
		/// <param name="entityData">实体数据集</param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				/*BEGIN-自定义代码段*/
				SqlStruct sqlStr = new SqlStruct();
				// The ID column is bound through the placeholder :IDA, while every other
				// placeholder carries its column's own name.
				sqlStr.SqlString = "INSERT INTO P_INHOSSENDLEECHDOM (\"ID\",INHOSID,DETAILACCOUNTID,EXECPHARMACYID,LEECHDOMSTATE,DOSAGEPHYSICIANID,OPERATEDATE,OPERATORID,CURRENTINHOSMARK,LEECHDOMNO,UNITPRICE,AMOUNT,MONEY,DOSAGE,BILLOFOFFICEID,BILLOFDOCTORID,ECIPESTOREROOMID,OCCUROFFICEID,ECIPEOPERATEDATE,ECIPEOPERATORID,LEAVEHOSLEECHDOM,APPLYID,SERIALNO,FREQ,DOSE,DOSEUNIT,LEECHSOURCETYPE,EXECTYPE)  values (:IDA,:INHOSID,:DETAILACCOUNTID,:EXECPHARMACYID,:LEECHDOMSTATE,:DOSAGEPHYSICIANID,:OPERATEDATE,:OPERATORID,:CURRENTINHOSMARK,:LEECHDOMNO,:UNITPRICE,:AMOUNT,:MONEY,:DOSAGE,:BILLOFOFFICEID,:BILLOFDOCTORID,:ECIPESTOREROOMID,:OCCUROFFICEID,:ECIPEOPERATEDATE,:ECIPEOPERATORID,:LEAVEHOSLEECHDOM,:APPLYID,:SERIALNO,:FREQ,:DOSE,:DOSEUNIT,:LEECHSOURCETYPE,:EXECTYPE)";
				// Each ParamField pairs a placeholder in the SQL above with a column name of the
				// row, and the same array serves every row in the loop below.
				sqlStr.ParamFields = new ParamField[]{   new ParamField(":IDA","ID"),   new ParamField(":INHOSID","INHOSID"),   new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),   new ParamField(":EXECPHARMACYID","EXECPHARMACYID"),  new ParamField(":LEECHDOMSTATE","LEECHDOMSTATE"),   new ParamField(":DOSAGEPHYSICIANID","DOSAGEPHYSICIANID"),  new ParamField(":OPERATEDATE","OPERATEDATE"),new ParamField(":OPERATORID","OPERATORID"),   new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),  new ParamField(":LEECHDOMNO","LEECHDOMNO"),new ParamField(":UNITPRICE","UNITPRICE"),  new ParamField(":AMOUNT","AMOUNT"),new ParamField(":MONEY","MONEY"),  new ParamField(":DOSAGE","DOSAGE"),    new ParamField(":BILLOFOFFICEID","BILLOFOFFICEID"),    new ParamField(":BILLOFDOCTORID","BILLOFDOCTORID"),    new ParamField(":ECIPESTOREROOMID","ECIPESTOREROOMID"),    new ParamField(":OCCUROFFICEID","OCCUROFFICEID"),    new ParamField(":ECIPEOPERATEDATE","ECIPEOPERATEDATE"),    new ParamField(":ECIPEOPERATORID","ECIPEOPERATORID"),    new ParamField(":LEAVEHOSLEECHDOM","LEAVEHOSLEECHDOM"),     new ParamField(":APPLYID","APPLYID"),     new ParamField(":SERIALNO","SERIALNO"),     new ParamField(":FREQ","FREQ"),     new ParamField(":DOSE","DOSE"),     new ParamField(":DOSEUNIT","DOSEUNIT"),     new ParamField(":LEECHSOURCETYPE","LEECHSOURCETYPE"),     new ParamField(":EXECTYPE","EXECTYPE")};

				int iResult;
                 
				// Every row is inserted whatever its RowState. An empty table inserts nothing, and
				// a missing table makes the indexer return null, so the loop throws.
				foreach(DataRow row in entityData.Tables["P_INHOSSENDLEECHDOM"].Rows)
				{
					iResult=data.ExecuteNonQuery(row,sqlStr);
					// A zero row count counts as failure; rows inserted earlier in the loop are
					// not undone by this method itself.
					if (0==iResult)
						throw new Exception("数据插入失败！");
				}
				/*END-自定义代码段*/ 
			}
			catch (Exception ex)
			{
				/*BEGIN-自定义代码段*/ 
				throw new LogonException(ex.Message,ex);
				/*END-自定义代码段*/ 
			}
		}
		#endregion

		#region 更新实体
		/// <summary>
		/// 更新实体数据集
		/// </summary>
		/// <param name="entityData">实体数据集</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				/*BEGIN-自定义代码段*/ 
				SqlStruct sqlBase=new SqlStruct();
				// Built fresh for each Added row; sqlBase is then reused for the next row.
				ParamField[] fieldList;
				int result;
				string sqlQuery=string.Empty;
				// One collection is shared by the Deleted and Modified branches and is cleared
				// after each execution, so parameters from one row never reach the next.
				QueryParameterCollection paramList=new QueryParameterCollection();

				// GetChanges returns only rows that are Added, Deleted or Modified, and it returns
				// null when nothing has changed, so a data set with no pending changes throws here
				// and the caller gets a LogonException.
				foreach (DataRow row in entityData.GetChanges().Tables["P_INHOSSENDLEECHDOM"].Rows)
				{
					switch (row.RowState)
					{
						// A new row is inserted with all 28 columns, in the same way as
						// insertEntity.
						case DataRowState.Added:
							sqlBase.SqlString="INSERT INTO P_INHOSSENDLEECHDOM (ID,INHOSID,DETAILACCOUNTID,EXECPHARMACYID,LEECHDOMSTATE,DOSAGEPHYSICIANID,OPERATEDATE,OPERATORID,CURRENTINHOSMARK,LEECHDOMNO,UNITPRICE,AMOUNT,MONEY,DOSAGE,BILLOFOFFICEID,BILLOFDOCTORID,ECIPESTOREROOMID,OCCUROFFICEID,ECIPEOPERATEDATE,ECIPEOPERATORID,LEAVEHOSLEECHDOM,APPLYID,SERIALNO,FREQ,DOSE,DOSEUNIT,LEECHSOURCETYPE,EXECTYPE) values (:ID,:INHOSID,:DETAILACCOUNTID,:EXECPHARMACYID,:LEECHDOMSTATE,:DOSAGEPHYSICIANID,:OPERATEDATE,:OPERATORID,:CURRENTINHOSMARK,:LEECHDOMNO,:UNITPRICE,:AMOUNT,:MONEY,:DOSAGE,:BILLOFOFFICEID,:BILLOFDOCTORID,:ECIPESTOREROOMID,:OCCUROFFICEID,:ECIPEOPERATEDATE,:ECIPEOPERATORID,:LEAVEHOSLEECHDOM,:APPLYID,:SERIALNO,:FREQ,:DOSE,:DOSEUNIT,:LEECHSOURCETYPE,:EXECTYPE)";
							fieldList=new ParamField[]{   new ParamField(":ID","ID"),   new ParamField(":INHOSID","INHOSID"),   new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),   new ParamField(":EXECPHARMACYID","EXECPHARMACYID"),  new ParamField(":LEECHDOMSTATE","LEECHDOMSTATE"),   new ParamField(":DOSAGEPHYSICIANID","DOSAGEPHYSICIANID"),  new ParamField(":OPERATEDATE","OPERATEDATE"),new ParamField(":OPERATORID","OPERATORID"),   new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),  new ParamField(":LEECHDOMNO","LEECHDOMNO"),new ParamField(":UNITPRICE","UNITPRICE"),  new ParamField(":AMOUNT","AMOUNT"),new ParamField(":MONEY","MONEY"),  new ParamField(":DOSAGE","DOSAGE"),    new ParamField(":BILLOFOFFICEID","BILLOFOFFICEID"),    new ParamField(":BILLOFDOCTORID","BILLOFDOCTORID"),    new ParamField(":ECIPESTOREROOMID","ECIPESTOREROOMID"),    new ParamField(":OCCUROFFICEID","OCCUROFFICEID"),    new ParamField(":ECIPEOPERATEDATE","ECIPEOPERATEDATE"),    new ParamField(":ECIPEOPERATORID","ECIPEOPERATORID"),    new ParamField(":LEAVEHOSLEECHDOM","LEAVEHOSLEECHDOM"),     new ParamField(":APPLYID","APPLYID"),     new ParamField(":SERIALNO","SERIALNO"),     new ParamField(":FREQ","FREQ"),     new ParamField(":DOSE","DOSE"),     new ParamField(":DOSEUNIT","DOSEUNIT"),     new ParamField(":LEECHSOURCETYPE","LEECHSOURCETYPE"),     new ParamField(":EXECTYPE","EXECTYPE")};
							sqlBase.ParamFields=fieldList;

							result=data.ExecuteNonQuery(row,sqlBase);
							if (0==result)
								throw new Exception("数据插入失败！");

							break;
						
						// Keys are read from the Original version, because a deleted row's current
						// values can no longer be read.
						case DataRowState.Deleted:
							// The row is matched on five columns rather than on ID, so the old
							// LEECHDOMSTATE must still be in the database for the delete to hit.
							sqlQuery="DELETE FROM P_INHOSSENDLEECHDOM WHERE INHOSID = :INHOSID AND DETAILACCOUNTID = :DETAILACCOUNTID AND CURRENTINHOSMARK = :CURRENTINHOSMARK AND LEECHDOMNO = :LEECHDOMNO AND LEECHDOMSTATE = :LEECHDOMSTATE";
							// The string keys are trimmed, while CURRENTINHOSMARK and
							// LEECHDOMSTATE are passed as raw objects.
							paramList.Add(":INHOSID",row["INHOSID",DataRowVersion.Original].ToString().Trim());
							paramList.Add(":DETAILACCOUNTID",row["DETAILACCOUNTID",DataRowVersion.Original].ToString().Trim());
							paramList.Add(":CURRENTINHOSMARK",row["CURRENTINHOSMARK",DataRowVersion.Original]);
							paramList.Add(":LEECHDOMNO",row["LEECHDOMNO",DataRowVersion.Original].ToString().Trim());
							paramList.Add(":LEECHDOMSTATE",row["LEECHDOMSTATE",DataRowVersion.Original]);

							result=data.ExecuteNonQuery(sqlQuery,paramList);
							paramList.Clear();
							// The check comes after Clear, so the collection is empty again even
							// when this throws.
							if (0==result)
								throw new Exception("数据删除失败！");

							break;
						
						// Only LEECHDOMSTATE is written; changes to any other column of a Modified
						// row are not sent.
						case DataRowState.Modified:
							// The WHERE clause uses the old state as a guard. For example, a row
							// changed from 0 to 1 runs SET 1 WHERE ... LEECHDOMSTATE = 0, and if
							// the stored state is no longer 0 no row matches and the method
							// throws.
							sqlQuery="UPDATE P_INHOSSENDLEECHDOM SET LEECHDOMSTATE = :LEECHDOMSTATE WHERE INHOSID = :INHOSID AND DETAILACCOUNTID = :DETAILACCOUNTID AND CURRENTINHOSMARK = :CURRENTINHOSMARK AND LEECHDOMNO = :LEECHDOMNO AND LEECHDOMSTATE = :OLDLEECHDOMSTATE";
							paramList.Add(":LEECHDOMSTATE",row["LEECHDOMSTATE"]);
							// The key columns come from the current version, so they are assumed
							// unchanged since the row was loaded.
							paramList.Add(":INHOSID",row["INHOSID"].ToString().Trim());
							paramList.Add(":DETAILACCOUNTID",row["DETAILACCOUNTID"].ToString().Trim());
							paramList.Add(":CURRENTINHOSMARK",row["CURRENTINHOSMARK"]);
							paramList.Add(":LEECHDOMNO",row["LEECHDOMNO"].ToString().Trim());
							// Taken from the Original version so that it holds the state that was
							// read before the edit.
							paramList.Add(":OLDLEECHDOMSTATE",row["LEECHDOMSTATE",DataRowVersion.Original]);
							result=data.ExecuteNonQuery(sqlQuery,paramList);
							paramList.Clear();

							if (0==result)
								throw new Exception("数据更新失败");

							break;
						
						// Unchanged rows cannot appear after GetChanges, so this branch only
						// covers any other state.
						default:
							//发送无数据改变的行，不做处理
							break;
					}

				}
				/*END-自定义代码段*/ 

			}
			catch (Exception ex)
			{
				/*BEGIN-自定义代码段*/ 
				throw new LogonException(ex.Message,ex);
				/*END-自定义代码段*/ 
			}
			
		}
		#endregion

		#region 删除实体
		/// <summary>
		/// 删除实体数据集
		/// </summary>
		/// <param name="entityData">实体数据集</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				/*BEGIN-自定义代码段*/ 
				SqlStruct sqlStr=new SqlStruct();
				// Deletes by ID alone, unlike the Deleted branch of updateEntity, which matches on
				// five columns.
				sqlStr.SqlString="DELETE FROM P_INHOSSENDLEECHDOM WHERE ID=:ID";
				sqlStr.ParamFields=new ParamField[]{   new ParamField(":ID","ID")};

				int iResult;

				// Every row in the table is deleted whatever its RowState, and the ID value of
				// each row is bound to :ID.
				foreach(DataRow row in entityData.Tables["P_INHOSSENDLEECHDOM"].Rows)
				{
					iResult=data.ExecuteNonQuery(row,sqlStr);
					if (0==iResult)
						throw new Exception("数据删除失败！");
				}
				/*END-自定义代码段*/ 
			}
			catch (Exception ex)
			{
				/*BEGIN-自定义代码段*/ 
				throw new LogonException(ex.Message,ex);
				/*END-自定义代码段*/ 
			}
		}
		#endregion

		#region 按主键查询实体
		/// <summary>
		/// 按主键内容返回实体数据集,
		/// </summary>
		/// <param name="strKeyValue">主键键值</param>
		/// <returns>返回一个实体数据集,每行表示一个实体</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				/*BEGIN-自定义代码段*/ 
				SqlStruct sqlStr=new SqlStruct();
				string strSQL="";
				QueryParameterCollection parameters;

				EntityData.His.Pharmacy.InHosSendLeechdomData P_INHOSSENDLEECHDOMInHosSendLeechdomData=new EntityData.His.Pharmacy.InHosSendLeechdomData();
				// Only these ten columns are selected, so the other columns of the typed table
				// stay empty in the result.
				strSQL="SELECT P_INHOSSENDLEECHDOM.ID,P_INHOSSENDLEECHDOM.INHOSID,P_INHOSSENDLEECHDOM.DETAILACCOUNTID,P_INHOSSENDLEECHDOM.EXECPHARMACYID,P_INHOSSENDLEECHDOM.LEECHDOMSTATE,P_INHOSSENDLEECHDOM.DOSAGEPHYSICIANID,P_INHOSSENDLEECHDOM.OPERATEDATE,P_INHOSSENDLEECHDOM.OPERATORID,P_INHOSSENDLEECHDOM.CURRENTINHOSMARK,APPLYID from P_INHOSSENDLEECHDOM WHERE ID=:ID";
				parameters=new QueryParameterCollection(1);
				parameters.Add(":ID",strKeyValue);
				// The rows are loaded into the typed data set under the table name
				// P_INHOSSENDLEECHDOM, so callers read the same table name they pass to the write
				// methods.
				data.ExecuteDataset(strSQL,parameters,P_INHOSSENDLEECHDOMInHosSendLeechdomData,"P_INHOSSENDLEECHDOM");

				return P_INHOSSENDLEECHDOMInHosSendLeechdomData;

				/*END-自定义代码段*/ 
			}
			catch (Exception ex)
			{
				/*BEGIN-自定义代码段*/ 
				throw new LogonException(ex.Message,ex);
				/*END-自定义代码段*/ 
			}
		}
		#endregion

		#region 按主键查询实体
		/// <summary>
		/// 按主键顺序数组内容返回实体数据集
		/// </summary>
		/// <param name="KeyValue">主键顺序数组</param>
		/// <returns>返回一个实体数据集,每行表示一个实体</returns>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				/*BEGIN-自定义代码段*/ 
				SqlStruct sqlStr=new SqlStruct();
				string strSQL="";
				QueryParameterCollection parameters;

				EntityData.His.Pharmacy.InHosSendLeechdomData P_INHOSSENDLEECHDOMInHosSendLeechdomData=new EntityData.His.Pharmacy.InHosSendLeechdomData();
				strSQL="SELECT P_INHOSSENDLEECHDOM.ID,P_INHOSSENDLEECHDOM.INHOSID,P_INHOSSENDLEECHDOM.DETAILACCOUNTID,P_INHOSSENDLEECHDOM.EXECPHARMACYID,P_INHOSSENDLEECHDOM.LEECHDOMSTATE,P_INHOSSENDLEECHDOM.DOSAGEPHYSICIANID,P_INHOSSENDLEECHDOM.OPERATEDATE,P_INHOSSENDLEECHDOM.OPERATORID,P_INHOSSENDLEECHDOM.CURRENTINHOSMARK,APPLYID from P_INHOSSENDLEECHDOM WHERE ID=:ID";
				parameters=new QueryParameterCollection(1);
				// Only the first element of the list is used as the ID; an empty list throws, and
				// any further elements are ignored.
				parameters.Add(":ID",KeyValue[0]);
				data.ExecuteDataset(strSQL,parameters,P_INHOSSENDLEECHDOMInHosSendLeechdomData,"P_INHOSSENDLEECHDOM");

				return P_INHOSSENDLEECHDOMInHosSendLeechdomData;
				/*END-自定义代码段*/ 
			}
			catch (Exception ex)
			{
				/*BEGIN-自定义代码段*/ 
				throw new LogonException(ex.Message,ex);
				/*END-自定义代码段*/ 
			}
		}
		#endregion

		#region 自定义函数


		/// <summary>
		/// 根据明细序号查找发药的药品
		/// </summary>
		/// <param name="InHosID">住院号</param>
		/// <param name="DetailID">住院明细序号</param>
		/// <returns>返回该条明细账户的药品药剂信息</returns>
		public DataSet QueryInHosSendLeechdomByDetailID(string InHosID,string DetailID)
		{
			try
			{
				string strSQL="";
				QueryParameterCollection parameters; 

				EntityData.His.Pharmacy.InHosSendLeechdomData objInHosSendLeechdomData=new EntityData.His.Pharmacy.InHosSendLeechdomData();
				// Returns every column of every send record for one detail account of one
				// inpatient stay.
				strSQL="SELECT * from P_INHOSSENDLEECHDOM WHERE DETAILACCOUNTID=:DETAILACCOUNTID AND INHOSID=:INHOSID";
				parameters=new QueryParameterCollection(2);
				parameters.Add(":DETAILACCOUNTID",DetailID);
				parameters.Add(":INHOSID",InHosID);
				// If no record matches, the typed table is returned empty rather than null.
				data.ExecuteDataset(strSQL,parameters,objInHosSendLeechdomData,"P_INHOSSENDLEECHDOM");

				return objInHosSendLeechdomData;

			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);

			}
		}


		/// <summary>
		/// 根据住院号和住院明细序号判断某条记录是否能发药
		/// </summary>
		/// <param name="InHosID">住院号</param>
		/// <param name="DetailID">住院明细序号</param>
		/// <returns>如果无记录表示能发药，否则不能发药</returns>
		public DataSet IsCanSendLeechdom(string InHosID,string DetailID)
		{
			try
			{
				string strSQL="";
				QueryParameterCollection parameters; 

				// An untyped DataSet is enough here because the caller only needs to know whether
				// any row came back.
				DataSet objInHosSendLeechdomData=new DataSet();
				// Only INHOSID is selected, because the answer depends on whether a row exists. An
				// empty result means the detail has no send record yet and may be sent; any row
				// means it has one already.
				strSQL="SELECT INHOSID from P_INHOSSENDLEECHDOM WHERE DETAILACCOUNTID=:DETAILACCOUNTID AND INHOSID=:INHOSID";
				parameters=new QueryParameterCollection(2);
				parameters.Add(":DETAILACCOUNTID",DetailID);
				parameters.Add(":INHOSID",InHosID);
				data.ExecuteDataset(strSQL,parameters,objInHosSendLeechdomData);

				return objInHosSendLeechdomData;

			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);

			}
		}

		/// <summary>
		/// 根据住院号查询退药的药剂信息
		/// </summary>
		/// <param name="inHosId">住院号</param>
		/// <param name="operatorOfficeId">操作科室编号</param>
		/// <returns>返回病人退药药剂信息表</returns>
		public DataSet FindReturnLeechdomInfo(string inHosId, string operatorOfficeId)
		{
			string strSql = "";
			try
			{
				EntityData.His.Inpatient.InHosLeechdomRecordData entity = new EntityData.His.Inpatient.InHosLeechdomRecordData();
				QueryParameterCollection parameters = new QueryParameterCollection(1);
				// Reads H_INHOSLEECHDOM_RECORD rather than the send table. It joins the stay and
				// patient tables to add PATIENTNAME, keeps rows with LEECHDOMSTATE 0 and
				// SENDLEECHDOMMARK 1 from the given storeroom, and drops any detail whose INHOSID
				// and DETAILACCOUNTID, joined into one string, already appear in the send table
				// with LEECHDOMSTATE 1.
				strSql = "SELECT H_INHOSLEECHDOM_RECORD.INHOSID,H_INHOSLEECHDOM_RECORD.DETAILACCOUNTID,H_INHOSLEECHDOM_RECORD.LEECHDOMSTATE,H_INHOSLEECHDOM_RECORD.LEECHDOMNO,T_PATIENT_INFO.PATIENTNAME,0  ORDERID  FROM H_INHOSLEECHDOM_RECORD,H_INHOS_RECORD,T_PATIENT_INFO WHERE H_INHOSLEECHDOM_RECORD.INHOSID=:INHOSID  AND LEECHDOMSTATE = 0 AND SENDLEECHDOMMARK = 1 AND H_INHOS_RECORD.INHOSID=H_INHOSLEECHDOM_RECORD.INHOSID AND H_INHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID  AND H_INHOSLEECHDOM_RECORD.STOREROOMID = :STOREROOMID AND H_INHOSLEECHDOM_RECORD.INHOSID || H_INHOSLEECHDOM_RECORD.DETAILACCOUNTID NOT IN (SELECT INHOSID || DETAILACCOUNTID FROM P_INHOSSENDLEECHDOM WHERE LEECHDOMSTATE = 1)";

				parameters.Add(":INHOSID",inHosId);
				// The operating office id is matched against STOREROOMID.
				parameters.Add(":STOREROOMID", operatorOfficeId);
				data.ExecuteDataset(strSql,parameters,entity,"H_INHOSLEECHDOM_RECORD");

				return entity;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 根据住院号查询退药的药剂信息
		/// </summary>
		/// <param name="inHosId">住院号</param>
		/// <returns>返回病人退药药剂信息表</returns>
		public DataSet FindReturnLeechdomInfo(string inHosId)
		{
			string strSql = "";
			try
			{
                EntityData.His.Inpatient.InHosLeechdomRecordData entity = new EntityData.His.Inpatient.InHosLeechdomRecordData();
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                // Reads the send table for one stay, keeps only rows with LEECHDOMSTATE 0, and
                // joins the stay and patient tables to add PATIENTNAME, with the same constant
                // ORDERID column as the two-argument overload.
                strSql = "SELECT P_INHOSSENDLEECHDOM.INHOSID,P_INHOSSENDLEECHDOM.DETAILACCOUNTID,P_INHOSSENDLEECHDOM.LEECHDOMSTATE,P_INHOSSENDLEECHDOM.LEECHDOMNO,T_PATIENT_INFO.PATIENTNAME,0  ORDERID FROM P_INHOSSENDLEECHDOM,H_INHOS_RECORD,T_PATIENT_INFO WHERE P_INHOSSENDLEECHDOM.INHOSID=H_INHOS_RECORD.INHOSID AND H_INHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID and P_INHOSSENDLEECHDOM.LEECHDOMSTATE=0 and P_INHOSSENDLEECHDOM.INHOSID=:INHOSID";

				parameters.Add(":INHOSID",inHosId);
				// The result is loaded under the table name H_INHOSLEECHDOM_RECORD, so callers see
				// the same table and column names as the two-argument overload, even though the
				// data comes from P_INHOSSENDLEECHDOM.
				data.ExecuteDataset(strSql, parameters, entity, "H_INHOSLEECHDOM_RECORD");
				// Binary RemotingFormat makes the DataSet serialize in binary rather than XML when
				// it is sent across a process boundary.
				entity.RemotingFormat = SerializationFormat.Binary;
				return entity;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

        /// <summary>
        /// 根据住院号查询退药的明细账户id
        /// </summary>
        /// <param name="inHosId">住院号</param>
        /// <param name="operatorOfficeId">操作科室编码</param>
        /// <returns></returns>
        public DataSet FindReturnLeechdomDetailId(string inHosId, string operatorOfficeId)
        {
            try
            {				
                string strSql = "";
                DataSet entity = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                // DISTINCT applies to the three columns together, so one detail account sent on
                // two different OPERATEDATE values gives two rows.
                strSql = @"SELECT DISTINCT INHOSID,DETAILACCOUNTID,OPERATEDATE
                                       FROM P_INHOSSENDLEECHDOM
                                       WHERE LEECHDOMSTATE = 0 
                                           AND INHOSID = :INHOSID 
                                           AND EXECPHARMACYID = :EXECPHARMACYID ";
                parameters.Add(":INHOSID", inHosId);
                // The operating office id is matched against EXECPHARMACYID, so only details
                // executed by that pharmacy are listed.
                parameters.Add(":EXECPHARMACYID",operatorOfficeId);
                data.ExecuteDataset(strSql,parameters, entity);
                entity.RemotingFormat = SerializationFormat.Binary;
                return entity;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		/// <summary>
		/// 根据住院号查询退药的明细账户id
		/// </summary>
		/// <param name="inHosId">住院号</param>
		/// <returns></returns>
		public DataSet FindReturnLeechdomDetailId(string inHosId)
		{
			try
			{				
				string strSql = "";
				DataSet entity = new DataSet();
				QueryParameterCollection parameters = new QueryParameterCollection(1);
				// Does the same as the two-argument overload but without the pharmacy filter or
				// the INHOSID column, and without setting the binary format.
				strSql = @"SELECT DISTINCT DETAILACCOUNTID,OPERATEDATE
                                       FROM P_INHOSSENDLEECHDOM
                                       WHERE LEECHDOMSTATE = 0 
                                           AND INHOSID = :INHOSID";
				parameters.Add(":INHOSID", inHosId);
				data.ExecuteDataset(strSql,parameters, entity);
				return entity;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 根据住院号，账户id查询退药的药剂信息
		/// </summary>
		/// <param name="strInHosID">住院号</param>
		/// <param name="strDetailID">账户id</param>
        /// <param name="operatorOfficeId">操作科室编码</param>
		/// <returns></returns>
        public DataSet FindReturnLeechdomInfo(string strInHosID, string strDetailID,string operatorOfficeId)
        {
            try
            {                
                string strSql = "";				
                DataSet entity = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection(3);
                // The derived table T_CODEX joins T_CODEX to T_CODEX_DETAIL and renames
                // LEECHDOMDETAILNO to LEECHDOMNO, so send rows match on the detail-level drug
                // number; it also renames TRADENAME to LEECHDOMNAME.
                strSql = @"SELECT S.INHOSID,S.DETAILACCOUNTID,S.LEECHDOMNO,S.UNITPRICE,S.AMOUNT,S.MONEY,S.EXECPHARMACYID,S.CURRENTINHOSMARK,
       S.DOSAGE,S.BILLOFOFFICEID,S.BILLOFDOCTORID,S.ECIPEOPERATEDATE,S.ECIPEOPERATORID,          
       S.LEECHDOMSTATE,T_CODEX.CURRENCYNAME,T_CODEX.UNIT,T_CODEX.SPECS,T_CODEX.LEECHDOMCLASS,T_CODEX.LEECHDOMNAME
            FROM P_INHOSSENDLEECHDOM  S,H_INHOSCHARGE_DETAIL  D,
            (
            SELECT CURRENCYNAME, LEECHDOMCHEMNAME, 
                   STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , 
                   EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, 
                   FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, 
                   LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, 
                   CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, 
                   OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , 
                   RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, 
                   BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, 
                   T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO 
                 FROM T_CODEX ,T_CODEX_DETAIL 
                 WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO

             ) T_CODEX
          WHERE S.INHOSID = :INHOSID  
                AND S.DETAILACCOUNTID = :DETAILACCOUNTID 
                AND S.LEECHDOMSTATE = 0 
                AND S.LEECHDOMNO = T_CODEX.LEECHDOMNO 
                AND D.INHOSID = S.INHOSID 
                AND S.DETAILACCOUNTID = D.DETAILACCOUNTID 
                AND D.CANCELMARK = 0 
                AND S.EXECPHARMACYID = :EXECPHARMACYID ";
                parameters.Add(":INHOSID", strInHosID);
                parameters.Add(":DETAILACCOUNTID", strDetailID);
                parameters.Add(":EXECPHARMACYID", operatorOfficeId);
                // The table name is chosen by ExecuteDataset, because no name is passed here.
                data.ExecuteDataset(strSql, parameters, entity);
                return entity;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		/// <summary>
		/// 根据住院号，账户id查询退药的药剂信息
		/// </summary>
		/// <param name="strInHosID">住院号</param>
		/// <param name="strDetailID">账户id</param>
		/// <returns></returns>
		public DataSet FindReturnLeechdom(string strInHosID, string strDetailID)
		{
			try
			{                
				string strSql = "";				
				DataSet entity = new DataSet();
				QueryParameterCollection parameters = new QueryParameterCollection(3);
				// Uses the same joins and filters as the three-argument FindReturnLeechdomInfo but
				// adds LEECHDOMALIAS and DOSAGETYPE and drops the EXECPHARMACYID filter, so rows
				// from every pharmacy are returned.
				strSql = @"SELECT S.INHOSID,S.DETAILACCOUNTID,S.LEECHDOMNO,S.UNITPRICE,S.AMOUNT,S.MONEY,S.EXECPHARMACYID,S.CURRENTINHOSMARK,
       S.DOSAGE,S.BILLOFOFFICEID,S.BILLOFDOCTORID,S.ECIPEOPERATEDATE,S.ECIPEOPERATORID,          
       S.LEECHDOMSTATE,T_CODEX.CURRENCYNAME,T_CODEX.UNIT,T_CODEX.SPECS,T_CODEX.LEECHDOMCLASS,T_CODEX.LEECHDOMNAME,
       T_CODEX.LEECHDOMALIAS,T_CODEX.DOSAGETYPE
            FROM P_INHOSSENDLEECHDOM  S,H_INHOSCHARGE_DETAIL  D,
            (
            SELECT CURRENCYNAME, LEECHDOMCHEMNAME, 
                   STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , 
                   EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, 
                   FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, 
                   LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, 
                   CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, 
                   OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , 
                   RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, 
                   BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, 
                   T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO 
                 FROM T_CODEX ,T_CODEX_DETAIL 
                 WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO

             ) T_CODEX
          WHERE S.INHOSID = :INHOSID  
                AND S.DETAILACCOUNTID = :DETAILACCOUNTID 
                AND S.LEECHDOMSTATE = 0 
                AND S.LEECHDOMNO = T_CODEX.LEECHDOMNO 
                AND D.INHOSID = S.INHOSID 
                AND S.DETAILACCOUNTID = D.DETAILACCOUNTID 
                AND D.CANCELMARK = 0";
				// Only two of the placeholders are bound here, because this query has no
				// :EXECPHARMACYID.
				parameters.Add(":INHOSID", strInHosID);
				parameters.Add(":DETAILACCOUNTID", strDetailID);
				data.ExecuteDataset(strSql, parameters, entity);
				return entity;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		#endregion

	}
}
