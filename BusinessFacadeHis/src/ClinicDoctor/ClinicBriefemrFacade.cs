/*
 * Forwards clinic brief record work to ClinicBriefemrRules and returns its int, single
 * ClinicBriefemrData or EntityList result unchanged. That work covers insert, update, delete,
 * listing, history lookups, and diagnosis-proof queries and saving. Each method creates its own
 * rules object, so nothing is shared between calls. Some methods hold that object as
 * IClinicBriefemrRules and others as the concrete ClinicBriefemrRules; the concrete ones bind to
 * the class's own members, so retyping such a variable to the interface compiles only if the
 * interface declares the called method. Any exception is rethrown as LogonException, keeping the
 * message and the original as inner exception.
 */
using System;

using Sylatro.LoggingService;
using Sylatro.ExceptionManagement;



using EntityData.His;
using SystemFramework.NewCommon;
using EntityData.His.ClinicDoctor;
using IBusinessRules.His.ClinicDoctor;
using BusinessRules.His.ClinicDoctor;
namespace BusinessFacade.His.ClinicDoctor
{
	public class ClinicBriefemrFacade:BusinessFacadeBase
	{

		#region 新增实现客户端接口

        /// <summary>
		/// 添加门诊病志
		/// </summary>
		public	int Insert(ClinicBriefemrData entity)
		{
			try 
			{
				IClinicBriefemrRules  rules = new ClinicBriefemrRules();
				// The int comes straight from the rules and its meaning is set there; this method
				// adds nothing to it.
				return rules.Insert(entity);
						
			} 
			catch (Exception ex) 
			{
				// Because of this wrapping, a failed insert never reaches the caller as its
				// original exception type.
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 更新门诊病志
		/// </summary>
		public int Update(ClinicBriefemrData entity)
		{
			try 
			{
				IClinicBriefemrRules  rules = new ClinicBriefemrRules();
				return rules.Update(entity);
						
			} 
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// Unlike Insert and Update, removal is keyed by an id string rather than a whole entity.
		/// </summary>
		public int Delete(string id)
		{
			try 
			{
				IClinicBriefemrRules  rules = new ClinicBriefemrRules();
				return rules.Delete(id);
						
			} 
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		///获取所有的病志记录
		/// </summary>
		public EntityList<ClinicBriefemrData> GetAll()
		{
			try 
			{
				IClinicBriefemrRules rules = new ClinicBriefemrRules();
				return rules.GetAll();
			} 
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 获取涉及历史病历
		/// </summary>
		public EntityList<ClinicBriefemrData> GetAll(string DiagnoseId,string Officeid)
		{
			try 
			{
				// This overload calls through the concrete type, while the parameterless GetAll
				// above goes through the interface.
				ClinicBriefemrRules rules = new ClinicBriefemrRules();
				return rules.GetAll(DiagnoseId,Officeid);
			} 
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 获取当前病历
		/// </summary>
		/// <param name="DiagnoseId">诊断ID</param>
		/// <param name="Officeid">科室ID</param>
		public ClinicBriefemrData GetByid(string DiagnoseId,string Officeid)
		{
			try 
			{
				IClinicBriefemrRules rules = new ClinicBriefemrRules();
				// Returns one record for the diagnose and office pair, whereas the GetAll overload
				// taking the same two strings returns a list.
				return rules.GetByid(DiagnoseId, Officeid);
			} 
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 获取所有历史病历
		/// </summary>
		public EntityList<ClinicBriefemrData> GetHistoryEmr(string DiagnoseId,string Officeid)
		{
			try 
			{
				IClinicBriefemrRules rules = new ClinicBriefemrRules();
				return rules.GetHistoryEmr(DiagnoseId,Officeid);
			} 
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message,ex);
			}
		}
        /// <summary>
		/// 获取所有历史病历
		/// </summary>
		public EntityList<ClinicBriefemrData> GetHistoryEmrByRegisterId(string RegisterId, string Officeid)
		{
			try
			{
				ClinicBriefemrRules rules = new ClinicBriefemrRules();
                // Keyed by register id instead of diagnose id, with Officeid still the second
                // argument.
                return rules.GetHistoryEmrByRegisterId(RegisterId, Officeid);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 按 诊断ID或病历ID得到病历信息
		/// </summary>
		/// <param name="diagnoseID">诊断ID</param>
		/// <param name="registerID">病历ID</param>
		public ClinicBriefemrData GetByDiagnoseIdOrRegisterID(string diagnoseID,string registerID)
		{
			try
			{
				ClinicBriefemrRules rules = new ClinicBriefemrRules();
				// Both ids are forwarded as given; how an empty or null one is treated is left to
				// the rules.
				return rules.GetByDiagnoseIdOrRegisterID( diagnoseID,registerID);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message,ex);
			}

		}
		/// <summary>
		/// 按时间段和医生姓名查找历史病历
		/// </summary>
		/// <param name="DiagnoseId">诊断ID</param>
		/// <param name="PName">医生姓名</param>
		/// <param name="Officeid">科室ID</param>
		/// <param name="sTime">开始时间</param>
		/// <param name="eTime">结束时间</param>
		public EntityList<ClinicBriefemrData> GetHistoryEmr(string DiagnoseId,string PName,string Officeid, DateTime sTime,DateTime eTime)
		{
			try 
			{
				IClinicBriefemrRules rules = new ClinicBriefemrRules();
				// The five-argument GetHistoryEmr adds a name and a time range to the two-string
				// form; sTime and eTime go through unchanged.
				return rules.GetHistoryEmr(DiagnoseId,PName,Officeid,sTime,eTime);
			} 
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#region 病历查询
		/// <summary>
        /// 查询病历信息
        /// </summary>
        /// <param name="DiagnoseID">病历Id</param>
        /// <param name="Registerid">患者ID</param>
        /// <param name="PatientName">患者名称</param>
        /// <param name="StartTime">就诊日期-从：</param>
        /// <param name="EndTime">就诊日期-到：</param>
        public EntityList<ClinicBriefemrData> GetDiagnosisProof(string DiagnoseID, string Registerid, string PatientName, DateTime StartTime, DateTime EndTime, string keshi)
        {
            try
            {
                ClinicBriefemrRules rules = new ClinicBriefemrRules();
                // keshi, the last parameter, is passed last to the rules as well, after the date
                // range.
                return rules.GetDiagnosisProof(DiagnoseID,Registerid, PatientName, StartTime, EndTime,keshi);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        public EntityList<ClinicBriefemrData> GetDiagnosisProofByCard(string DiagnoseID,string keshi)
        {
            try
            {
                ClinicBriefemrRules rules = new ClinicBriefemrRules();
                // This card variant takes only the diagnose id and keshi, with no patient name or
                // date range.
                return rules.GetDiagnosisProofByCard(DiagnoseID,keshi);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        /// <summary>
        /// 保存诊断证明的模板
        /// </summary>
        public int SaveProof(string proofNotice, string emrID)
        {
            try
            {
                ClinicBriefemrRules rules = new ClinicBriefemrRules();
                // proofNotice goes first and emrID second; both are strings, so a call that swaps
                // them still compiles.
                return rules.SaveProof(proofNotice,emrID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
		#endregion
		#endregion
	}
}
