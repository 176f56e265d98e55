/*
 * Exposes match-glass prescription, clinic recipe and storage operations by opening a new data
 * access for each call, handing it to one or more DAOs and closing it in a finally block, so no
 * connection or state is kept between calls. Reads run without a transaction, while most writes
 * begin a SingleTransaction on the same data access, commit after the last DAO call and roll back
 * on any exception. Failures inside each try reach callers as LogonException carrying the original
 * message. Several methods move MATCHGLASSSTATE between 0, 1 and 2, and
 * InsertMatchGlassAndPatientinfo links patient and match rows through a shared DIAGNOSEID.
 */
using System;
using System.Data;
using System.Collections;

using Sylatro.Data;
using Sylatro.ExceptionManagement;

using EntityDAO.His.Clinic;
using EntityDAO.His.Common;
using EntityData.His.Common;
using IBusinessRules.His.Common;
using EntityDAO.His.ClinicDoctor;
using EntityDAO.His.Storeroom;

using EntityData.His.Storeroom;

namespace BusinessRules.His.Common
{
    /// <summary>
    /// MatchGlassPrescriptionRules 的摘要说明。
    /// </summary>
    public class MatchGlassPrescriptionRules
    {
        /// <summary>
        /// Lookup by a key of any type; a string argument does not reach this overload, because C#
        /// prefers the FindByPrimaryKey(string) overload further down, which returns
        /// MatchGlassPrescriptionData instead of a DataSet.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Each call builds and opens its own data access, and the finally block closes it
            // whether the DAO returns or throws.
            IDataAccess idataAccess = DataAccessFactory.instance.CreateDataAccess();
            idataAccess.Open();
            try
            {
                MatchGlassPrescriptionDAO matchGlassPrescriptionDAO = new MatchGlassPrescriptionDAO(idataAccess);
                return matchGlassPrescriptionDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                // Callers see only LogonException whatever failed, but the DAO message and the
                // original exception are kept inside it.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                idataAccess.Close();
            }
        }

        /// <summary>
        /// Overload for a list of key values, which are passed to the DAO as given.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList strKeyValue)
        {
            IDataAccess idataAccess = DataAccessFactory.instance.CreateDataAccess();
            idataAccess.Open();
            try
            {
                MatchGlassPrescriptionDAO matchGlassPrescriptionDAO = new MatchGlassPrescriptionDAO(idataAccess);
                return matchGlassPrescriptionDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                idataAccess.Close();
            }
        }

        /// <summary>
        /// Runs the delete inside one transaction, and any failure calls Rollback before the
        /// exception is rethrown.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess idataAccess = DataAccessFactory.instance.CreateDataAccess();
            idataAccess.Open();
            // Begin runs before the try, so Rollback is only reached for failures after the
            // transaction has started.
            SingleTransaction singleTranscation = new SingleTransaction(idataAccess);
            singleTranscation.Begin();

            try
            {
                MatchGlassPrescriptionDAO matchGlassprescriptionDAO = new MatchGlassPrescriptionDAO(idataAccess);
            matchGlassprescriptionDAO.deleteEntity(entityData);

                singleTranscation.Commit();
            }
            catch (Exception ex)
            {
                singleTranscation.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                idataAccess.Close();
            }
        }

        /// <summary>
        /// Every row in the first table gets a fresh MATCHGLASSPRESCRIPTIONID before the insert,
        /// overwriting any ID the caller supplied; an empty table still begins and commits a
        /// transaction.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess idataAccess = DataAccessFactory.instance.CreateDataAccess();
            idataAccess.Open();
            SingleTransaction singleTranscation = new SingleTransaction( idataAccess);
			singleTranscation.Begin();

			try
			{
				MatchGlassPrescriptionDAO MatchGlassPrescriptionDAO = new MatchGlassPrescriptionDAO(idataAccess);
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // One GetMaxSerialNo call per row through the same data access, so three rows
                    // request three numbers; here the Common MaxSerialNo is used and the value is
                    // not padded, unlike in InsertMatchGlassAndPatientinfo.
                    dr["MATCHGLASSPRESCRIPTIONID"] = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(idataAccess, "T_MATCH_GLASS_PRESCRIPTION");
            }
				MatchGlassPrescriptionDAO.insertEntity( entityData);

				singleTranscation.Commit();
			}
			catch(Exception ex)
			{
				singleTranscation.Rollback();
				throw new LogonException( ex.Message, ex);
			}
			finally
			{
				idataAccess.Close();
			}
        }

        public void updateEntity(DataSet entityData)
        {
            IDataAccess idataAccess = DataAccessFactory.instance.CreateDataAccess();
            idataAccess.Open();
            SingleTransaction singleTranscation = new SingleTransaction( idataAccess);
			singleTranscation.Begin();

			try
			{
				MatchGlassPrescriptionDAO matchGlassPrescriptionDAO = new MatchGlassPrescriptionDAO(idataAccess);
				matchGlassPrescriptionDAO.updateEntity( entityData);

				singleTranscation.Commit();
			}
			catch(Exception ex)
			{
				singleTranscation.Rollback();
				throw new LogonException( ex.Message, ex);
			}
			finally
			{
				idataAccess.Close();
			}
		}

		/// <summary>
		/// 根据PRESCRIPTION查询匹镜单表
		/// </summary>
		/// <param name="prescriptionId"></param>
		/// <returns></returns>
		public DataSet FindMatchGlassPrescriptionByPrescriptionId(string prescriptionId)
		{
			IDataAccess idataAccess = DataAccessFactory.instance.CreateDataAccess();
			idataAccess.Open();
			try
			{
				MatchGlassPrescriptionDAO matchGlassPrescriptionDAO = new MatchGlassPrescriptionDAO(idataAccess);
				return matchGlassPrescriptionDAO.FindMatchGlassPrescriptionByPrescriptionId(prescriptionId);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				idataAccess.Close();
			}
		}
		/// <summary> 
		///取得匹镜单信息
		/// </summary>
		/// <returns></returns>
		public DataSet FindAll()
		{
			IDataAccess idataAccess = DataAccessFactory.instance.CreateDataAccess();
			idataAccess.Open();
			try
			{
				// The variable is a MatchGlassPrescriptionDAO despite its name.
				MatchGlassPrescriptionDAO priceDAO = new MatchGlassPrescriptionDAO(idataAccess);
				return priceDAO.FindAll();
			}
			catch(Exception ex)
			{
				throw new LogonException( ex.Message, ex);
			}
			finally
			{
				idataAccess.Close();
			}
		} 

		/// <summary>
		/// 修改门诊处方及匹镜单
		/// </summary>
		/// <param name="ds"></param>
		public void updataClinicPhysicianRecipe(DataSet ds,string prescriptionId)
		{
			// Two steps share one transaction: recipe rows are inserted first, then the
			// match-glass rows found for prescriptionId are set to state 1, and Rollback is called
			// if either step throws.
			IDataAccess idataAccess = DataAccessFactory.instance.CreateDataAccess();
			idataAccess.Open();
			SingleTransaction singleTranscation = new SingleTransaction(idataAccess);
			singleTranscation.Begin();
			try
			{
				ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(idataAccess);
				//先插入CLINICPHYSICIANRECIPE表
				foreach(DataRow dr in ds.Tables[0].Rows)
				{
					// Each recipe row gets its own CLINICRECIPEID from the CLINICPHYSICIANRECIPE
					// counter, replacing any value the caller put there.
					dr["CLINICRECIPEID"] = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(idataAccess,"CLINICPHYSICIANRECIPE");
				}
				clinicphysicianrecipeDAO.insertEntity(ds);
				//查找匹镜单 修改matchglassstate 状态
				MatchGlassPrescriptionDAO matchglassDAO = new MatchGlassPrescriptionDAO(idataAccess);
				// The lookup goes through the same data access after the insert, so it runs while
				// the transaction is still open.
				DataSet matchglassDS = matchglassDAO.FindClinicphysicianercipeByPrescriptionId(prescriptionId);
				foreach(DataRow dr in matchglassDS.Tables[0].Rows)
				{
					// State 1 is set on every returned row; if none match, updateEntity receives
					// an empty set and the recipe insert still commits.
					dr["MATCHGLASSSTATE"] = 1;
				}
				matchglassDAO.updateEntity(matchglassDS);

				singleTranscation.Commit();
			}
			catch(Exception ex)
			{
				singleTranscation.Rollback();
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				idataAccess.Close();
			}
		}
		/// <summary>
		/// 插入一条匹镜单信息，同时插入一条他的病人信息
		/// </summary>
		/// <param name="matchData"></param>
		/// <param name="patientData"></param>
		/// <returns></returns>
		public DataSet InsertMatchGlassAndPatientinfo(DataSet matchData , DataSet patientData)
		{
			string diagnoseID = "";
			// The diagnose ID comes from MaxOrder before the connection opens, so it is not
			// fetched through idataAccess.
			diagnoseID = MaxOrder.GetMaxDiagnoseID();

			// Formatting and reparsing drops fractional seconds, so 10:15:30.847 becomes 10:15:30;
			// the same value is stamped on the patient row and on every match row, written with
			// dt.ToString() in the current culture's default format.
			DateTime dt = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
			IDataAccess idataAccess = DataAccessFactory.instance.CreateDataAccess();
			idataAccess.Open();	
			SingleTransaction singleTranscation = new SingleTransaction( idataAccess);
			singleTranscation.Begin();
			try
			{
				//先插入病人表
				PatientInfoDAO patientDAO = new PatientInfoDAO(idataAccess);
				// Only the first patient row is filled; an empty patient table throws here, which
				// rolls back and surfaces as LogonException.
				patientData.Tables[0].Rows[0].BeginEdit();
				patientData.Tables[0].Rows[0]["DIAGNOSEID"] = diagnoseID;
				patientData.Tables[0].Rows[0]["ACCESSIONTIME"] = dt.ToString();
				patientData.Tables[0].Rows[0].EndEdit();
				// The patient is written before the match rows, and both carry the same diagnoseID
				// within one transaction.
				patientDAO.insertEntity(patientData);
				//插入匹镜单

				MatchGlassPrescriptionDAO matchDAO = new MatchGlassPrescriptionDAO(idataAccess);
				foreach(DataRow dr in matchData.Tables[0].Rows)
				{
					// Left-padding to ten characters turns "123" into "0000000123"; a value
					// already ten or more characters long is left as is.
					string PrescriptionID = EntityDAO.His.Storeroom.MaxSerialNo.GetMaxSerialNo(idataAccess,"T_MATCH_GLASS_PRESCRIPTION").PadLeft(10,'0');
					dr.BeginEdit();
					dr["MATCHGLASSPRESCRIPTIONID"] = PrescriptionID;
					dr["DIAGNOSEID"] = diagnoseID;
					dr["MATCHGLASSPRESCRIPTIONDATE"] = dt.ToString();
					dr.EndEdit();
				}
				matchDAO.updateEntity(matchData);				
				singleTranscation.Commit();
				// The caller gets its own DataSet back after commit, now holding the generated
				// IDs, DIAGNOSEID and date.
				return matchData;
			}
			catch(Exception ex)
			{
				singleTranscation.Rollback();
				throw new LogonException(ex.Message , ex);
			}
			finally
			{
				idataAccess.Close();
			}
		}
		/// <summary>
		/// 根据diagnoseid查询匹镜单表
		/// </summary>
		/// <param name="diagnoseid"></param>
		/// <returns></returns>
		public DataSet FindMatchGlassPrescriptionByDiagnoseId(string diagnoseid)
		{
			IDataAccess idataAccess = DataAccessFactory.instance.CreateDataAccess();
			idataAccess.Open();
			try
			{
				MatchGlassPrescriptionDAO matchGlassPrescriptionDAO = new MatchGlassPrescriptionDAO(idataAccess);
				// Passes the diagnose ID to the DAO unchanged, with no transaction since this only
				// reads.
				return matchGlassPrescriptionDAO.FindMatchGlassPrescriptionByDiagnoseId(diagnoseid);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				idataAccess.Close();
			}
		}
		/// <summary>
		/// 查询医生开具的处方
		/// </summary>
		/// <param name="prescriptionId"></param>
		/// <returns></returns>
		public DataSet FindClinicphysicianercipeByPrescriptionId(string prescriptionId)
		{
			IDataAccess idataAccess = DataAccessFactory.instance.CreateDataAccess();
			idataAccess.Open();
			try
			{
				MatchGlassPrescriptionDAO matchGlassPrescriptionDAO = new MatchGlassPrescriptionDAO(idataAccess);
				return matchGlassPrescriptionDAO.FindClinicphysicianercipeByPrescriptionId(prescriptionId);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				idataAccess.Close();
			}
		}
		/// <summary>
		/// 查找某段时间内匹镜单
		/// </summary>
		/// <param name="begintime"></param>
		/// <param name="endtime"></param>
		/// <returns></returns>
		public DataSet FindMatchGlassPrescriptionByDatatime(DateTime begintime,DateTime endtime)
		{
			IDataAccess idataAccess = DataAccessFactory.instance.CreateDataAccess();
			idataAccess.Open();
			try
			{
				MatchGlassPrescriptionDAO matchGlassPrescriptionDAO = new MatchGlassPrescriptionDAO(idataAccess);
				// Both bounds go to the DAO unchanged, and any inclusive or exclusive handling is
				// decided there.
				return matchGlassPrescriptionDAO.FindMatchGlassPrescriptionByDatatime(begintime,endtime);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				idataAccess.Close();
			}
		}		
		/// <summary>
		/// 匹镜：修改匹镜单状态，或更新处方状态并在药品库存中扣除数量
		/// </summary>
		/// <param name="dsMatch"></param>
		/// <param name="dsPres"></param>
		/// <param name="i">0表示HOLDGLASS选中 1表示HOLDGLASS不选中</param>
		public void DelStorageByState(DataSet dsMatch , DataSet dsPres , int i)
		{
			int iUpdate;
			string physicianCategoryNo = string.Empty;
			string unit = string.Empty;
			
			// Row 0 is read before the connection opens, so an empty table or a non-numeric AMOUNT
			// throws here as a plain exception, not LogonException, and no transaction is started.
			physicianCategoryNo = dsMatch.Tables[0].Rows[0]["EXECOFFICEID"].ToString().Trim();
			int iAmount = Convert.ToInt32(dsMatch.Tables[0].Rows[0]["AMOUNT"]);
			
			IDataAccess idataAccess = DataAccessFactory.instance.CreateDataAccess();
			idataAccess.Open();
			SingleTransaction singleTranscation = new SingleTransaction( idataAccess);
			singleTranscation.Begin();
			try
			{
				MatchGlassPrescriptionDAO matchDAO = new MatchGlassPrescriptionDAO(idataAccess);

				// The value of i picks the branch: 0 sets state 2 on every match row, and 1 saves
				// dsPres and decrements storage; any other value opens and commits a transaction
				// with no writes.
				if(i == 0)
				{
					//修改匹镜单状态
					foreach(DataRow dr in dsMatch.Tables[0].Rows)
					{
						dr.BeginEdit();
						dr["MATCHGLASSSTATE"] = 2;
						dr.EndEdit();
					}
					matchDAO.updateEntity(dsMatch);
				}

				if(i == 1)
				{
					//更新处方状态 减库存
					try
					{
						// dsPres is saved through MatchGlassPrescriptionDAO, and a failure is
						// rethrown with a prefixed message that the outer catch wraps again after
						// Rollback.
						matchDAO.updateEntity(dsPres);
					}
					catch(Exception ex)
					{
						throw new LogonException("取镜的时候 更新状态!"+ex.Message);	
					}

					
					//更新MEDICSTORAGE表中的数量
					MedicStorageDAO medicStorageDAO = new MedicStorageDAO(idataAccess);
					foreach(DataRow dr in dsMatch.Tables[0].Rows)
					{
						
						try
						{
							// The row amount is negated before the call, so AMOUNT 3 is passed as
							// -3, keyed by the row's EXECOFFICEID, LEECHDOMDETAILNO and ADVICE.
							iUpdate = medicStorageDAO.UpdateMedicStorageAmout(dr["EXECOFFICEID"].ToString(),dr["LEECHDOMDETAILNO"].ToString(),dr["ADVICE"].ToString(),Convert.ToInt32(dr["AMOUNT"])*Convert.ToInt32(-1));
						}
						catch(Exception ex)
						{
							throw new LogonException("更新药库库存总表中的数量!"+ex.Message);
						}
						// Exactly one storage row must be affected; a count of 0 or 2 throws, and
						// the outer Rollback then also covers the dsPres update and the earlier
						// decrements.
						if(1 != iUpdate)
						{
							throw new LogonException("处理药库库存总表失败!");
						}
					}
				}

				singleTranscation.Commit();
			}
			catch(Exception ex)
			{
				singleTranscation.Rollback();
				throw new LogonException(ex.Message,ex);
			}		
			finally
			{
				idataAccess.Close();
			}
		}
		/// <summary>
		/// 根据diag_id 和 state 查询匹镜单信息
		/// </summary>
		/// <param name="diagId"></param>
		/// <param name="state"></param>
		/// <returns></returns>
		public DataSet FindMacthGlassByDiagIdAndState(string diagId , string state)
		{
			IDataAccess idataAccess = DataAccessFactory.instance.CreateDataAccess();
			idataAccess.Open();
			try
			{
				MatchGlassPrescriptionDAO matchGlassPrescriptionDAO = new MatchGlassPrescriptionDAO(idataAccess);
				// diagId and state are passed as strings without parsing or validation.
				return matchGlassPrescriptionDAO.FindMacthGlassByDiagIdAndState(diagId , state);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				idataAccess.Close();
			}
		}

		/// <summary>
		/// Same parameters as FindMacthGlassByDiagIdAndState, but calls the DAO's Two variant.
		/// </summary>
		public DataSet FindMacthGlassByDiagIdAndStateTwo(string diagId , string state)
		{
			IDataAccess idataAccess = DataAccessFactory.instance.CreateDataAccess();
			idataAccess.Open();
			try
			{
				MatchGlassPrescriptionDAO matchGlassPrescriptionDAO = new MatchGlassPrescriptionDAO(idataAccess);
				return matchGlassPrescriptionDAO.FindMacthGlassByDiagIdAndStateTwo(diagId , state);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				idataAccess.Close();
			}
		}

		/// <summary>
		/// 搜索单一主键数据
		/// </summary>
		/// <param name="strKeyValue"></param>
		/// <returns></returns>
		public MatchGlassPrescriptionData FindByPrimaryKey(string strKeyValue)
		{
			// Returns the DAO's typed MatchGlassPrescriptionData rather than a DataSet, and it is
			// the overload chosen for any string argument.
			IDataAccess idataAccess = DataAccessFactory.instance.CreateDataAccess();
			idataAccess.Open();
			try
			{
				MatchGlassPrescriptionDAO matchGlassPrescriptionDAO = new MatchGlassPrescriptionDAO(idataAccess);
				return matchGlassPrescriptionDAO.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				idataAccess.Close();
			}
		}

		/// <summary>
		/// 配镜室的结算调用
		/// </summary>
		public void FindByClinic(string strKeyValue , string str2 , string prsId)
		{
			// Three steps run in one transaction: DeleteAdjunction with the first two keys, then a
			// lookup by prsId, and only when that lookup finds no rows is the match prescription
			// keyed by prsId reset to state 0.
			IDataAccess idataAccess = DataAccessFactory.instance.CreateDataAccess();
			idataAccess.Open();
			SingleTransaction singleTranscation = new SingleTransaction( idataAccess);
			singleTranscation.Begin();

			try
			{
				ClinicPhysicianRecipeDAO cprDAO = new ClinicPhysicianRecipeDAO(idataAccess);
				cprDAO.DeleteAdjunction(strKeyValue , str2);
				MatchGlassPrescriptionDAO matchGlassPrescriptionDAO = new MatchGlassPrescriptionDAO(idataAccess);
				DataSet ds = matchGlassPrescriptionDAO.FindByClinicphysicianrcipe(prsId);
				// If rows remain, the state is left as it is and only the delete commits.
				if(ds.Tables[0].Rows.Count == 0)
				{
					DataSet dsmatch = matchGlassPrescriptionDAO.FindByPrimaryKey(prsId);
					foreach(DataRow dr in dsmatch.Tables[0].Rows)
					{
						// Every row found for prsId is set to 0; if none are found, the update
						// receives an empty set.
						dr["MATCHGLASSSTATE"] = 0;
					}
					matchGlassPrescriptionDAO.updateEntity(dsmatch);
				}
				singleTranscation.Commit();
			}
			catch(Exception ex)
			{
				singleTranscation.Rollback();
				throw new LogonException( ex.Message, ex);
			}
			finally
			{
				idataAccess.Close();
			}
		}	
		/// <summary>
		/// 审核查询，根据药品id 和 科室id查询该药品在库存中的信息
		/// </summary>
		/// <param name="strValue"></param>
		/// <param name="ykID"></param>
		/// <returns></returns>
		public DataSet FindCodexInfo(string strValue , string ykID)
		{
			IDataAccess idataAccess = DataAccessFactory.instance.CreateDataAccess();
			idataAccess.Open();
			try
			{
				// Reads through MedicStorageDAO with the drug value and ykID; no match-glass data
				// is touched.
				MedicStorageDAO medicDAO = new MedicStorageDAO(idataAccess);
				return medicDAO.FindCodexInfo(strValue , ykID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				idataAccess.Close();
			}
		}
/// <summary>
/// 新增的用来查询MedicStorage集合表的。
/// </summary>
/// <param name="storeroomId"></param>
/// <returns></returns>
public DataSet FindAllStoreroomLeechdom(string storeroomId)
{
    
    IDataAccess oIDataAccess = DataAccessFactory.instance.CreateDataAccess();
    oIDataAccess.Open();
    
    try
    {
        MedicStorageDAO medicDAO = new MedicStorageDAO(oIDataAccess);
        return medicDAO.FindAllStoreroomLeechdom(storeroomId);
    }
    catch (Exception ex)
    {
        throw new LogonException(ex.Message, ex);
    }
    finally
    {
        oIDataAccess.Close();
    }
}

        

		/// <summary>
		/// 发药之更新物品库存
		/// </summary>
		/// <param name="ds"></param>
		public void UpdateMaterialAmount(DataSet ds)
		{
			// No SingleTransaction is begun here, unlike the other writes in this class, so the
			// DAO call runs on the plain opened data access and errors are wrapped without a
			// rollback step.
			IDataAccess idataAccess = DataAccessFactory.instance.CreateDataAccess();
			idataAccess.Open();
			try
			{
				MedicStorageDAO medicStorageDAO = new MedicStorageDAO(idataAccess);
				medicStorageDAO.UpdateMaterialAmount(ds);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				idataAccess.Close();
			}
		}

		/// <summary>
		/// 药剂库存额度控制管理
		/// </summary>
		/// <param name="entityData"></param>
		public void UpdateMedicStorateQuota(DataSet entityData)
		{
			IDataAccess idataAccess = DataAccessFactory.instance.CreateDataAccess();
			idataAccess.Open();
			SingleTransaction singleTranscation = new SingleTransaction( idataAccess);
			singleTranscation.Begin();

			try
			{
				// The same entityData goes first to MedicStorageDAO and then to LeechdomQuotaDAO,
				// both on idataAccess inside one transaction, and Rollback is called if either
				// throws.
				MedicStorageDAO medicStorageDAO = new MedicStorageDAO(idataAccess);
				medicStorageDAO.UpdateMedicStorateQuota( entityData);

				LeechdomQuotaDAO leechdomQuotaDAO = new LeechdomQuotaDAO(idataAccess);
				leechdomQuotaDAO.updateEntity(entityData);

				singleTranscation.Commit();
			}
			catch(Exception ex)
			{
				singleTranscation.Rollback();
				throw new LogonException( ex.Message, ex);
			}
			finally
			{
				idataAccess.Close();
			}
		}
	}
}
