/*
 * Exposes card and account operations to remote callers by forwarding each call to a new
 * CardAuthorizationRules object and returning its result. The class derives from
 * MarshalByRefObject, so a remoting client works through a proxy and each call runs in the process
 * that hosts the facade. The class holds no fields. Calls therefore share no state here and need
 * no particular order; any state lives in the rules layer. Each method catches every exception and
 * rethrows it as a LogonException. That exception carries the same message and keeps the original
 * as its inner exception, so callers see one exception type whatever failed.
 */
using System;
using System.Data;
using System.Collections;

using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.CardClubManager
{
	/// <summary>
	/// CardAuthorizationFacade of the BusinessFacade.
	/// </summary>
	public class CardAuthorizationFacade : System.MarshalByRefObject
	{

		/// <summary>
		/// Constructor of the CardAuthorizationFacade class.
		/// </summary>
		public CardAuthorizationFacade()
		{
		}

		/// <summary>
		/// Insert a new tuple into the database.
		/// </summary>
		/// <param name="entityData">a DataSet Object with format of the CardAuthorization.</param> 
		/// <returns>return a applied DataSet Object,Caller should process this object reasonablly.</returns>
		/// <exception cref="* const string insert_CNAME_RowNotInTableException * - Data does not exist in the table."></exception> 
		public System.Data.DataSet insertEntity(System.Data.DataSet entityData)
		{
			// The try block covers both building the rules object and the forwarded call, so a
			// failure in either one reaches the caller as a LogonException. Every method below
			// repeats this shape.
			try
			{
				// A new rules instance is built for every call and dropped afterwards, so nothing
				// carries over between requests through this facade.
				BusinessRules.His.CardClubManager.CardAuthorizationRules rules = new BusinessRules.His.CardClubManager.CardAuthorizationRules();
				// The DataSet from the rules layer is handed straight back. This method adds no
				// checks of its own, so an empty or null result reaches the caller as it is.
				return rules.insertEntity(entityData);
			}
				catch(Exception exp)
			{
				// The message is copied into the new exception and the original becomes its inner
				// exception, so the original type and stack trace stay reachable. A LogonException
				// raised inside the rules layer is caught too and wrapped a second time, so
				// callers may need to walk InnerException to reach the first failure.
				throw new LogonException(exp.Message, exp);
			}
		}


		/// <summary>
		/// Insert a new tuple into the database.
		/// </summary>
		/// <param name="entityData">a DataSet Object with format of the CardAuthorization.</param> 
		/// <returns>return a applied DataSet Object,Caller should process this object reasonablly.</returns>
		/// <exception cref="* const string insert_CNAME_RowNotInTableException * - Data does not exist in the table."></exception> 
		public void insertEntity_Batch(System.Data.DataSet entityData)
		{
			try
			{
				BusinessRules.His.CardClubManager.CardAuthorizationRules rules = new BusinessRules.His.CardClubManager.CardAuthorizationRules();
				// Nothing is returned, so the caller learns of success only from the absence of an
				// exception.
				rules.insertEntity_Batch(entityData);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}
		/// <summary>
		/// Update selected rows of data in the database.
		/// </summary>
		/// <param name="entityData">a DataSet Object with format of the CardAuthorization.</param> 
		public void updateEntity(System.Data.DataSet entityData)
		{
			try
			{
				BusinessRules.His.CardClubManager.CardAuthorizationRules rules = new BusinessRules.His.CardClubManager.CardAuthorizationRules();
				// The rows to update travel inside the DataSet. This method neither inspects nor
				// filters them before forwarding.
				rules.updateEntity(entityData);
			}
				catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}
		/// <summary>
		/// Delete selected rows of data in the database.
		/// </summary>
		/// <param name="entityData">a DataSet Object with format of the CardAuthorization.</param> 
		public void deleteEntity(System.Data.DataSet entityData)
		{
			try
			{
				BusinessRules.His.CardClubManager.CardAuthorizationRules rules = new BusinessRules.His.CardClubManager.CardAuthorizationRules();
				// As with update, the DataSet is forwarded without inspection, and an empty
				// DataSet is not rejected here.
				rules.deleteEntity(entityData);
			}
				catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}
		/// <summary>
		/// FindByPrimaryKey a row of data in the database
		/// </summary>
		/// <param name="strKeyValue">primarykey values which decided the unique data.</param>
		/// <returns>return a Object of a DataSet with a data.</returns>
		public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				BusinessRules.His.CardClubManager.CardAuthorizationRules rules = new BusinessRules.His.CardClubManager.CardAuthorizationRules();
				// The key is typed object, so any value compiles. The type that is actually
				// accepted is set by the rules layer, and a mismatch there comes back as a
				// LogonException.
				return rules.FindByPrimaryKey(strKeyValue);
			}
				catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// FindByPrimaryKey a row of data in the database
		/// </summary>
		/// <param name="KeyValue">primarykey values which decided the data.</param>
		/// <returns>return a Object of a DataSet with a data.</returns>
		public System.Data.DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				BusinessRules.His.CardClubManager.CardAuthorizationRules rules = new BusinessRules.His.CardClubManager.CardAuthorizationRules();
				// Overload resolution happens at compile time. An ArrayList held in a variable
				// typed object therefore binds to the object overload above, not to this one.
				return rules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// 根据诊断ID和轮次查找卡信息（轮次为0时有信息的诊断ID也查到）
		/// </summary>
		/// <param name="diagid"></param>
		/// <param name="round"></param>
		/// <returns></returns>
		public DataSet SelectPatientAndCardInfoByDiagIDandRound(string diagid,string round)
		{
			try
			{
				BusinessRules.His.CardClubManager.CardAuthorizationRules rules = new BusinessRules.His.CardClubManager.CardAuthorizationRules();
				// round is forwarded as a string, and no conversion or validation of it happens in
				// this method.
				return rules.SelectPatientAndCardInfoByDiagIDandRound(diagid,round);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// 根据虚拟卡号判定是否已经存在
		/// </summary>
		/// <param name="CARDID"></param>
		/// <returns></returns>
		public bool FindCardidIsUnique(string CARDID)
		{
			try
			{
				BusinessRules.His.CardClubManager.CardAuthorizationRules rules = new BusinessRules.His.CardClubManager.CardAuthorizationRules();
				// The bool is returned unchanged. A failure inside the rules layer surfaces as a
				// LogonException, not as a false result.
				return rules.FindCardidIsUnique(CARDID);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// 根据虚拟卡ID查询病人资料和账户信息
		/// </summary>
		/// <param name="CardID"></param>
		/// <returns></returns>
		public System.Data.DataSet SelectPatientAndCardInfoByCardID(string CardID)
		{
			try
			{
				BusinessRules.His.CardClubManager.CardAuthorizationRules rules = new BusinessRules.His.CardClubManager.CardAuthorizationRules();
				return rules.SelectPatientAndCardInfoByCardID(CardID);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// 根据诊疗卡号码查询病人资料和账户信息
		/// </summary>
		/// <param name="DiagID"></param>
		/// <returns></returns>
		public System.Data.DataSet SelectPatientAndCardInfoByDiagID(string DiagID)
		{
			try
			{
				BusinessRules.His.CardClubManager.CardAuthorizationRules rules = new BusinessRules.His.CardClubManager.CardAuthorizationRules();
				// Same pattern as the CardID lookup above; the two methods differ only in which
				// identifier is forwarded.
				return rules.SelectPatientAndCardInfoByDiagID(DiagID);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// 根据诊疗卡号码和卡状态查询病人资料和账户信息
		/// </summary>
		/// <param name="CARD_ID"></param>
		/// <param name="CIRCUIT_STATE"></param>
		/// <returns></returns>
		public System.Data.DataSet SelectPatientAndCardInfoByCard_ID(string  CARD_ID,int CIRCUIT_STATE)
		{
			try
			{
				BusinessRules.His.CardClubManager.CardAuthorizationRules rules = new BusinessRules.His.CardClubManager.CardAuthorizationRules();
				// CIRCUIT_STATE is forwarded as an int with no range check here, so any value the
				// caller supplies reaches the rules layer.
				return rules.SelectPatientAndCardInfoByCard_ID(CARD_ID,CIRCUIT_STATE);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// 启用或停用卡
		/// </summary>
		/// <param name="entityData"></param>
		/// <param name="Account_ID"></param>
		/// <param name="CIRCUIT_STATE"></param>
		public void UpdateForCardEnable(System.Data.DataSet entityData,string Account_ID,int CIRCUIT_STATE)
		{
			try
			{
				BusinessRules.His.CardClubManager.CardAuthorizationRules rules = new BusinessRules.His.CardClubManager.CardAuthorizationRules();
				// The DataSet, the account ID and the state value are forwarded in that order, and
				// nothing comes back to the caller.
				rules.UpdateForCardEnable(entityData,Account_ID,CIRCUIT_STATE);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// 根据账户查询病人资料与账户信息
		/// </summary>
		/// <param name="Account_ID"></param>
		public System.Data.DataSet SelectPatientAndCardInfoByAccount_ID_Audit(string Account_ID)
		{
			try
			{
				BusinessRules.His.CardClubManager.CardAuthorizationRules rules = new BusinessRules.His.CardClubManager.CardAuthorizationRules();
				return rules.SelectPatientAndCardInfoByAccount_ID_Audit(Account_ID);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// 查询待审核的账户
		/// </summary>
		/// <returns></returns>
		public System.Data.DataSet SelectPatientAndCardInfoByAccount_ID_Audit()
		{
			try
			{
				BusinessRules.His.CardClubManager.CardAuthorizationRules rules = new BusinessRules.His.CardClubManager.CardAuthorizationRules();
				// This parameterless overload forwards no filter at all, so what it selects rests
				// entirely on the rules layer.
				return rules.SelectPatientAndCardInfoByAccount_ID_Audit();
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// 根据账户修改账户审核状态
		/// </summary>
		/// <param name="Account_ID"></param>
		/// <param name="AUDITING_STATE"></param>
		public void updateAUDITING_STATEbyAccount_ID(string Account_ID,int AUDITING_STATE)
		{
			try
			{
				BusinessRules.His.CardClubManager.CardAuthorizationRules rules = new BusinessRules.His.CardClubManager.CardAuthorizationRules();
				// AUDITING_STATE goes through unchecked, like the other state values in this
				// class.
				rules.updateAUDITING_STATEbyAccount_ID(Account_ID,AUDITING_STATE);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// 根据发卡单位ID查询卡账户表
		/// </summary>
		/// <param name="UNITID"></param>
		/// <returns></returns>
		public System.Data.DataSet SelectPatientAndCardInfoByUNITID(int UNITID)
		{
			try
			{
				BusinessRules.His.CardClubManager.CardAuthorizationRules rules = new BusinessRules.His.CardClubManager.CardAuthorizationRules();
				// UNITID is an int here, so a non-numeric unit code cannot be passed through this
				// method.
				return rules.SelectPatientAndCardInfoByUNITID(UNITID);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// 根据单位ID与药监局ID区域过滤
		/// </summary>
		/// <param name="UNITID"></param>
		/// <param name="TYPEID"></param>
		/// <returns></returns>
		public System.Data.DataSet RegionFilterByUnitidAndTypeid(int UNITID,int TYPEID)
		{
			try
			{
				BusinessRules.His.CardClubManager.CardAuthorizationRules rules = new BusinessRules.His.CardClubManager.CardAuthorizationRules();
				return rules.RegionFilterByUnitidAndTypeid(UNITID,TYPEID);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// 根据账户查询病人资料与账户信息
		/// </summary>
		/// <param name="Account_ID"></param>
		public System.Data.DataSet SelectPatientAndCardInfoByAccount_ID_FREEZE_THAW(string Account_ID)
		{
			try
			{
				BusinessRules.His.CardClubManager.CardAuthorizationRules rules = new BusinessRules.His.CardClubManager.CardAuthorizationRules();
				return rules.SelectPatientAndCardInfoByAccount_ID_FREEZE_THAW(Account_ID);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// Forwards the account ID and a new circuit state. Unlike UpdateForCardEnable, it carries
		/// no DataSet.
		/// </summary>
		public void updateCIRCUIT_STATEbyAccount_ID(string Account_ID,int CIRCUIT_STATE)
		{
			try
			{
				BusinessRules.His.CardClubManager.CardAuthorizationRules rules = new BusinessRules.His.CardClubManager.CardAuthorizationRules();
				rules.updateCIRCUIT_STATEbyAccount_ID(Account_ID,CIRCUIT_STATE);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// NEWPASSWORD is forwarded exactly as given, with no transformation or length check in
		/// this method. Because LogonException copies the inner message, any error text from the
		/// rules layer reaches the caller word for word.
		/// </summary>
		public void updatePasswordByAccount_ID(string Account_ID,string NEWPASSWORD)
		{
			try
			{
				BusinessRules.His.CardClubManager.CardAuthorizationRules rules = new BusinessRules.His.CardClubManager.CardAuthorizationRules();
				rules.updatePasswordByAccount_ID(Account_ID,NEWPASSWORD);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// This method and the next take the same Account_ID and differ only in which rules method
		/// they call, so the shape of each DataSet is set there.
		/// </summary>
		public System.Data.DataSet getCardStatusAndPassWord(string Account_ID)
		{
			try
			{
				BusinessRules.His.CardClubManager.CardAuthorizationRules rules = new BusinessRules.His.CardClubManager.CardAuthorizationRules();
				return rules.getCardStatusAndPassWord(Account_ID);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		public System.Data.DataSet getCardStatusByAccount_ID(string Account_ID)
		{
			try
			{
				BusinessRules.His.CardClubManager.CardAuthorizationRules rules = new BusinessRules.His.CardClubManager.CardAuthorizationRules();
				return rules.getCardStatusByAccount_ID(Account_ID);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}
		
		/// <summary>
		/// 门诊：根据账户号码查询账户余额
		/// </summary>
		/// <param name="Account_ID"></param>
		public System.Data.DataSet OpenAndGetPatiantInfoByAccount_IDForClinic(string Account_ID)
		{
			try
			{
				BusinessRules.His.CardClubManager.CardAuthorizationRules rules = new BusinessRules.His.CardClubManager.CardAuthorizationRules();
				// This overload has no IS_FEECHARGING_CARD argument; the ref overload below also
				// hands that value back to the caller.
				return rules.OpenAndGetPatiantInfoByAccount_IDForClinic(Account_ID);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

        /// <summary>
        /// 门诊：根据账户号码查询账户余额
        /// </summary>
        /// <param name="Account_ID"></param>
        /// <returns></returns>
        public System.Data.DataSet OpenAndGetPatiantInfoByAccount_IDForClinic(string Account_ID, ref int IS_FEECHARGING_CARD)
        {
            try
            {
                BusinessRules.His.CardClubManager.CardAuthorizationRules rules = new BusinessRules.His.CardClubManager.CardAuthorizationRules();
                // IS_FEECHARGING_CARD is passed on by ref, so whatever the rules layer assigns is
                // what the caller sees afterwards. Through a remoting proxy, the updated value
                // travels back together with the returned DataSet.
                return rules.OpenAndGetPatiantInfoByAccount_IDForClinic(Account_ID, ref IS_FEECHARGING_CARD);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Same signature as the ref overload above, but it calls the rules layer's ForClinicD
        /// method instead.
        /// </summary>
        public System.Data.DataSet OpenAndGetPatiantInfoByAccount_IDForClinicD(string Account_ID, ref int IS_FEECHARGING_CARD)
        {
            try
            {
                BusinessRules.His.CardClubManager.CardAuthorizationRules rules = new BusinessRules.His.CardClubManager.CardAuthorizationRules();
                return rules.OpenAndGetPatiantInfoByAccount_IDForClinicD(Account_ID, ref IS_FEECHARGING_CARD);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
		/// <summary>
		///  住院：根据账户号码查询账户余额
		/// </summary>
		/// <param name="Account_ID"></param>
		/// <returns></returns>
		public System.Data.DataSet OpenAndGetPatiantInfoByAccount_IDForInpatient(string Account_ID)
		{
			try
			{
				BusinessRules.His.CardClubManager.CardAuthorizationRules rules = new BusinessRules.His.CardClubManager.CardAuthorizationRules();
				// The inpatient and leave methods mirror the clinic pair. Each has a plain
				// overload and a ref overload, and each calls the rules method of the same name.
				return rules.OpenAndGetPatiantInfoByAccount_IDForInpatient(Account_ID);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

        /// <summary>
        ///  住院：根据账户号码查询账户余额
        /// </summary>
        /// <param name="Account_ID"></param>
        /// <returns></returns>
        public System.Data.DataSet OpenAndGetPatiantInfoByAccount_IDForInpatient(string Account_ID, ref int IS_FEECHARGING_CARD)
        {
            try
            {
                BusinessRules.His.CardClubManager.CardAuthorizationRules rules = new BusinessRules.His.CardClubManager.CardAuthorizationRules();
                return rules.OpenAndGetPatiantInfoByAccount_IDForInpatient(Account_ID, ref IS_FEECHARGING_CARD);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 离院：根据账户号码查询账户余额
        /// </summary>
        /// <param name="Account_ID"></param>
        /// <returns></returns>
        public System.Data.DataSet OpenAndGetPatiantInfoByAccount_IDForLeave(string Account_ID)
        {
            try
            {
                BusinessRules.His.CardClubManager.CardAuthorizationRules rules = new BusinessRules.His.CardClubManager.CardAuthorizationRules();
                return rules.OpenAndGetPatiantInfoByAccount_IDForLeave(Account_ID);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 离院：根据账户号码查询账户余额
        /// </summary>
        /// <param name="Account_ID"></param>
        /// <returns></returns>
        public System.Data.DataSet OpenAndGetPatiantInfoByAccount_IDForLeave(string Account_ID, ref int IS_FEECHARGING_CARD)
        {
            try
            {
                BusinessRules.His.CardClubManager.CardAuthorizationRules rules = new BusinessRules.His.CardClubManager.CardAuthorizationRules();
                return rules.OpenAndGetPatiantInfoByAccount_IDForLeave(Account_ID, ref IS_FEECHARGING_CARD);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

		/// <summary>
		/// 消费扣费
		/// </summary>
		/// <param name="CardID"></param>
		/// <param name="CurrentPayMoney"></param>
		/// <returns></returns>
		public int WriteCardSubtractBalance(string CardID,decimal CurrentPayMoney)
		{
			try
			{
				BusinessRules.His.CardClubManager.CardAuthorizationRules rules = new BusinessRules.His.CardClubManager.CardAuthorizationRules();
				// The int returned by the rules layer is passed back as it is; its meaning is set
				// in that layer.
				return rules.WriteCardSubtractBalance(CardID,CurrentPayMoney);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// This overload is keyed by Account_ID rather than CardID. The extra ref cashpay lets the
		/// rules layer hand back a decimal alongside the int result, and its final value reaches
		/// the caller like the other ref parameters.
		/// </summary>
		public int WriteCardSubtractBalance(string Account_ID,decimal CurrentPayMoney,ref decimal cashpay)
		{
			try
			{
				BusinessRules.His.CardClubManager.CardAuthorizationRules rules = new BusinessRules.His.CardClubManager.CardAuthorizationRules();
				return rules.WriteCardSubtractBalance(Account_ID,CurrentPayMoney,ref cashpay);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}
		
		/// <summary>
		/// 卡充值
		/// </summary>
		/// <param name="CardID"></param>
		/// <returns></returns>
		public int WriteCardAddBalance(string CardID,decimal CurrentAddMoney)
		{
			try
			{
				BusinessRules.His.CardClubManager.CardAuthorizationRules rules = new BusinessRules.His.CardClubManager.CardAuthorizationRules();
				// CurrentAddMoney is forwarded with no sign or zero check in this method.
				return rules.WriteCardAddBalance(CardID,CurrentAddMoney);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// 根据账户查询账户余额
		/// </summary>
		/// <param name="Account_ID"></param>
		/// <returns></returns>
		public decimal getBalanceByAccount_ID(string Account_ID)
		{
			try
			{
				BusinessRules.His.CardClubManager.CardAuthorizationRules rules = new BusinessRules.His.CardClubManager.CardAuthorizationRules();
				// The decimal from the rules layer is returned as it is; this method does no
				// rounding.
				return rules.getBalanceByAccount_ID(Account_ID);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}
		
		/// <summary>
		/// 根据卡片ID，将用户信息与账户信息查询出来。
		/// </summary>
		/// <param name="type"></param>
		/// <param name="id"></param>
		/// <returns>
		/// 包含病人信息和账户信息的DataSet
		/// </returns>
		/// <exception cref="Sylatro.ExceptionManagement.LogonException"></exception>
		
		/// 先根据卡的ID，查到其关联的用户信息
		/// 然后根据该用户信息查询关联的账户信息
		public System.Data.DataSet QueryToPatentFromCard(string type, string id)
		{
			try
			{
				BusinessRules.His.CardClubManager.CardAuthorizationRules rules = new BusinessRules.His.CardClubManager.CardAuthorizationRules();
				// type and id are both strings and are forwarded in that order. Which lookup a
				// given type selects is decided in the rules layer.
				return rules.QueryToPatentFromCard(type, id);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// 操作员发卡统计
		/// </summary>
		/// <param name="operatorID"></param>
		/// <param name="startTime"></param>
		/// <param name="endTime"></param>
		/// <param name="mode"></param>
		/// <returns></returns>
		public System.Data.DataSet OperatorSendCardSta(string operatorID,
			DateTime startTime,
			DateTime endTime,
			string mode)
		{
			try
			{
				BusinessRules.His.CardClubManager.CardAuthorizationRules rules = new BusinessRules.His.CardClubManager.CardAuthorizationRules();
				// startTime and endTime are passed as given, with no check that startTime comes
				// before endTime. mode is forwarded as an uninterpreted string.
				return rules.OperatorSendCardSta(operatorID, startTime, endTime, mode);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// 查询诊疗ID对应的就诊卡余额
		/// </summary>
		/// <param name="diagnoseID"></param>
		/// <returns></returns>
		public decimal FindCardBalance(string diagnoseID)
		{

			
			try
			{
				BusinessRules.His.CardClubManager.CardAuthorizationRules rules = new BusinessRules.His.CardClubManager.CardAuthorizationRules();;
				// Keyed by a diagnosis ID rather than an account or card ID. The decimal result
				// comes back unchanged.
				return rules.FindCardBalance(diagnoseID);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// 查询诊疗ID未审核的退款
		/// </summary>
		/// <param name="diagnoseID"></param>
		/// <returns></returns>
		public decimal FindClinicNoCheckoutMoney(string diagnoseID)
		{
			try
			{
				BusinessRules.His.CardClubManager.CardAuthorizationRules rules = new BusinessRules.His.CardClubManager.CardAuthorizationRules();;
				// The unaudited refund amount and its record count come from two separate facade
				// calls, each building its own rules object. A caller that needs both therefore
				// makes two round trips.
				return rules.FindClinicNoCheckoutMoney(diagnoseID);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// 查询诊疗ID未审核的退款记录数
		/// </summary>
		/// <param name="diagnoseID"></param>
		/// <returns></returns>
		public int FindClinicNoCheckoutRecord(string diagnoseID)
		{
			try
			{
				BusinessRules.His.CardClubManager.CardAuthorizationRules rules = new BusinessRules.His.CardClubManager.CardAuthorizationRules();;
				return rules.FindClinicNoCheckoutRecord(diagnoseID);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// 注销虚拟卡
		/// </summary>
		/// <param name="cardID"></param>
		/// <param name="operatorID"></param>
		public void CardLogout(string cardID,string operatorID)
		{
			try
			{
				BusinessRules.His.CardClubManager.CardAuthorizationRules rules = new BusinessRules.His.CardClubManager.CardAuthorizationRules();
				// Takes the card ID and the operator ID and returns nothing, so success shows only
				// as the absence of a LogonException.
				rules.CardLogout(cardID,operatorID);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}
        /// <summary>
        /// 重新补・
        /// </summary>
        /// <param name="cardID"></param>
        /// <param name="newCardId"></param>
        /// <param name="operatorID"></param>
        /// <returns></returns>
		public DataSet RedoCard(string cardID,string newCardId,string operatorID)
		{
			try
			{
				BusinessRules.His.CardClubManager.CardAuthorizationRules rules = new BusinessRules.His.CardClubManager.CardAuthorizationRules();
				// Forwards the old card ID, the new card ID and the operator ID in that order.
				// Swapping the first two would still compile, since both are strings.
				return rules.RedoCard(cardID, newCardId, operatorID);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// 储值卡统计
		/// </summary>
		/// <param name="startTime"></param>
		/// <param name="endTime"></param>
		/// <returns></returns>
		public DataSet StoredCardStatic(DateTime startTime, DateTime endTime)
		{
			try
			{
				BusinessRules.His.CardClubManager.CardAuthorizationRules rules = new BusinessRules.His.CardClubManager.CardAuthorizationRules();;
				// Same date-range pattern as OperatorSendCardSta, with no check on the order of
				// the two times.
				return rules.StoredCardStatic(startTime, endTime);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// 储值卡统计
		/// </summary>
		/// <param name="startTime"></param>
		/// <param name="endTime"></param>
		/// <returns></returns>
		public System.Data.DataSet StoredCardStaticTS(System.DateTime startTime, System.DateTime endTime)
		{
			try
			{
				BusinessRules.His.CardClubManager.CardAuthorizationRules rules = new BusinessRules.His.CardClubManager.CardAuthorizationRules();;
				// Takes the same arguments as StoredCardStatic but calls a separate rules method,
				// so the two can return different data for the same range.
				return rules.StoredCardStaticTS(startTime, endTime);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}
	}
}
