/*
 * Exposes the inpatient record operations of BusinessRules.His.Inpatient.InHosRecordRules as one
 * facade: each public method other than the constructor creates a new InHosRecordRules, forwards
 * its arguments unchanged and hands back whatever that call returns. Because the class derives
 * from MarshalByRefObject, callers in another application domain reach an instance through a proxy
 * instead of a copy, while the DataSet, string, int and bool results travel back to them. The
 * facade has no fields, so no call depends on an earlier one through this object. Each method
 * catches any Exception and rethrows it as a LogonException that carries the original message and
 * keeps the original exception as its inner exception.
 */
using System;
using EntityData.His.Inpatient;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;


namespace BusinessFacade.His.Inpatient
{
    /// <summary>
    /// 在院患者档案BusinessFacade层
    /// </summary>
	public class InHosRecordFacade : MarshalByRefObject 
	{
		/// <summary>
		/// The constructor does no work. Each method below builds its own InHosRecordRules, so an
		/// instance needs no setup and its methods can be called in any order and any number of
		/// times.
		/// </summary>
		public InHosRecordFacade()
		{
		}

		/// <summary>
		/// 入院登记
		/// </summary>
		/// <param name="inHosRecordData"></param>
		/// <param name="patientInfoData"></param>
		/// <param name="inHosRollFeeData"></param>
		/// <param name="bedFileData"></param>
		public void insertEntity(ref EntityData.His.Inpatient.InHosRecordData inHosRecordData
			,DataSet patientInfoData
			,DataSet inHosRollFeeData
			,DataSet bedFileData
            , ref string AdvanceID
            , bool IfForegift)
		{
			// inHosRecordData and AdvanceID are ref parameters and are passed on as ref. After a
			// normal return, whatever the rules layer assigned to them is what the caller sees.
			// The three DataSets are passed on as the same references the caller supplied.
			try
			{
                BusinessRules.His.Inpatient.InHosRecordRules inHosRecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();

                // IfForegift is only forwarded; this layer makes no decision from the flag. All
                // six arguments keep the order the caller gave them.
                inHosRecordRules.insertEntity(ref inHosRecordData, patientInfoData, inHosRollFeeData, bedFileData, ref AdvanceID, IfForegift);
			}
			catch(Exception ex)
			{
				// Every Exception type is caught, including a LogonException raised by the rules
				// layer, which then becomes the inner exception of a new one. The message text is
				// copied, so the outer and inner messages read the same.
				throw new LogonException(ex.Message,ex);
			}
		}
        //找母亲的入院信息
        public void  insertEntity(ref InHosRecordData inHosRecordData, DataSet patientInfoData)
        {
            // The compiler picks this overload when only the record and the patient DataSet are
            // given. No roll fee data, bed data, AdvanceID or deposit flag travels down this path.
            try
            {
                BusinessRules.His.Inpatient.InHosRecordRules inHosRecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();

                // The record is passed on as a ref again. An assignment the rules layer makes to
                // it therefore replaces the caller's variable, not only the contents of the
                // object.
                inHosRecordRules.insertEntity(ref inHosRecordData, patientInfoData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		/// <summary>
		/// 编辑入院登记信息
		/// </summary>
		/// <param name="inHosRecordData"></param>
		/// <param name="patientInfoData"></param>
		public void updateEntity(DataSet inHosRecordData
			,DataSet patientInfoData, string OperatorID)
		{
			// OperatorID goes through unchanged; a null or empty string is not rejected at this
			// level.
			try
            {

                BusinessRules.His.Inpatient.InHosRecordRules inHosRecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();

                // This three-argument call binds to the rules overload with the same shape. The
                // one-DataSet updateEntity further down reaches a different rules method.
                inHosRecordRules.updateEntity(inHosRecordData, patientInfoData, OperatorID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

        /// <summary>
        /// 删除入院登记信息
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                // allotOfficeRules is only a local variable name; the object is an
                // InHosRecordRules like the one every other method creates.
                BusinessRules.His.Inpatient.InHosRecordRules allotOfficeRules = new BusinessRules.His.Inpatient.InHosRecordRules();

                // No null or empty check is made on entityData here, so how such input is handled
                // is decided by the rules layer.
                allotOfficeRules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 通过唯一主键查找
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // strKeyValue is typed object, so the compiler binds the inner call to the rules
            // overload that accepts an object, even when the value at run time is an ArrayList. A
            // caller holding an ArrayList-typed variable reaches the ArrayList overload of this
            // method instead.
            try
            {
                BusinessRules.His.Inpatient.InHosRecordRules allotBedRules = new BusinessRules.His.Inpatient.InHosRecordRules();

                // The DataSet reference from the rules layer is returned untouched; this layer
                // adds no rows, columns, filters or sorting.
                return allotBedRules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }


        /// <summary>
        /// 根据住院号(后台增加筛选患者当前住院),查找住院信息
        /// </summary>
        /// <param name="InhosID">住院号</param>
        /// <returns></returns>
        public DataSet FindInfor(string InhosID)
        {
            try
            {
                // InhosID is forwarded as given, with no trimming or format check, so any
                // narrowing of the result is done by the rules method.
                BusinessRules.His.Inpatient.InHosRecordRules allotBedRules = new BusinessRules.His.Inpatient.InHosRecordRules();

                return allotBedRules.FindInfor(InhosID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }


        /// <summary>
        /// 通过表中两个主键身份证（idCard）和住院次数查找
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                // The ArrayList is passed on as the same object; the count and order of its keys
                // are not checked here.
                BusinessRules.His.Inpatient.InHosRecordRules allotBedRules = new BusinessRules.His.Inpatient.InHosRecordRules();

                return allotBedRules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 通过住院号InHosNo查找患者信息
        /// </summary>
        /// <param name="InHosNo"></param>
        /// <returns></returns>
        public DataSet FindInHosInfo(string InHosNo)
        {
            // This one-argument FindInHosInfo is separate from the parameterless FindInHosInfo
            // further down. The compiler chooses between them only by whether InHosNo is given.
            try
            {
                BusinessRules.His.Inpatient.InHosRecordRules RecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();

                return RecordRules.FindInHosInfo(InHosNo);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 通过入院诊断ID查找患者疾病信息
        /// </summary>
        /// <param name="ENTERHOSDIAGNOSEID"></param>
        /// <returns></returns>
        public DataSet FindSickName(string ENTERHOSDIAGNOSEID)
        {
            try
            {
                // ENTERHOSDIAGNOSEID goes through as a string; no conversion to another type is
                // done here.
                BusinessRules.His.Inpatient.InHosRecordRules RecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();

                return RecordRules.FindSickName(ENTERHOSDIAGNOSEID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 找母亲的最新信息
        /// </summary>
        /// <param name="InHosNo"></param>
        /// <returns></returns>
        public DataSet FindNewInHosInfo(string InHosNo)
        {
            try
            {
                // FindNewInHosInfo, FindoutHosInfo and FindMaxInhostimesInfo take the same InHosNo
                // string and differ only in which rules method they reach, so the caller must pick
                // the right one.
                BusinessRules.His.Inpatient.InHosRecordRules RecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();

                return RecordRules.FindNewInHosInfo(InHosNo);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }


        /// <summary>
        /// 查找最新离开医院的母亲
        /// </summary>
        /// <param name="InHosNo"></param>
        /// <returns></returns>
        public DataSet FindoutHosInfo(string InHosNo)
        {
            try
            {
                // As with the other lookups, a failure inside the rules method reaches the caller
                // as a LogonException, not as an empty DataSet.
                BusinessRules.His.Inpatient.InHosRecordRules RecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();

                return RecordRules.FindoutHosInfo(InHosNo);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        /// <summary>
        /// 找最大住院次数是已经出院的母亲
        /// </summary>
        /// <param name="InHosNo"></param>
        /// <returns></returns>
        public DataSet FindMaxInhostimesInfo(string InHosNo)
        {
            try
            {
                // A fresh rules object is created for this call and dropped when it returns;
                // nothing from an earlier lookup is reused.
                BusinessRules.His.Inpatient.InHosRecordRules RecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();

                return RecordRules.FindMaxInhostimesInfo(InHosNo);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 找孩子的母亲最新信息
        /// </summary>
        /// <param name="MotherID"></param>
        /// <returns></returns>
        public DataSet FindNewInHosInfo_Mother(string MotherID)
        {
            try
            {
                // The one-argument FindNewInHosInfo_Mother binds to the one-argument rules
                // overload. Passing a Sex value selects the two-argument pair below instead.
                BusinessRules.His.Inpatient.InHosRecordRules RecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();

                return RecordRules.FindNewInHosInfo_Mother(MotherID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        /// <summary>
        /// 入院时个新生儿建卡
        /// </summary>
        /// <param name="MotherID"></param>
        /// <param name="Sex"></param>
        /// <returns></returns>
        public DataSet FindNewInHosInfo_Mother(string MotherID,string Sex)
        {
            try
            {
                // MotherID and Sex are forwarded in that order. Both are strings, so swapping them
                // still compiles and is not caught here.
                BusinessRules.His.Inpatient.InHosRecordRules RecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();

                return RecordRules.FindNewInHosInfo_Mother(MotherID,Sex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 找孩子的母亲最新离院信息
        /// </summary>
        /// <param name="MotherID"></param>
        /// <returns></returns>
        public DataSet FindLeaveHos_Mother(string MotherID)
        {
            try
            {
                // MotherID is the only input. This method and FindNewInHosInfo_Mother reach
                // different rules methods with the same argument.
                BusinessRules.His.Inpatient.InHosRecordRules RecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();
                return RecordRules.FindLeaveHos_Mother(MotherID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 有关联孩子的母亲，不能其他操作。
        /// </summary>
        /// <param name="InhosID"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public DataSet SetMotherID(string InhosID, string state)
        {

            try
            {
                // The rules call returns a DataSet, so callers get data back from this call as
                // well. InhosID and state go through unchanged.
                BusinessRules.His.Inpatient.InHosRecordRules RecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();
                return RecordRules.SetMotherID(InhosID, state);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 找出全部资料
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll()
        {
            try
            {
                // The parameterless FindAll and FindAll(string) below reach two different rules
                // overloads; the compiler chooses by whether InHosId is passed.
                BusinessRules.His.Inpatient.InHosRecordRules RecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();
                return RecordRules.FindAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }


        /// <summary>
        /// 按时间统计院内
        /// </summary>
        /// <param name="begintime"></param>
        /// <param name="endtime"></param>
        /// <returns></returns>
        public DataSet InHosSumReport(DateTime begintime, DateTime endtime)
        {
            try
            {
                // begintime and endtime are DateTime values passed as they are. The facade does
                // not check that begintime comes before endtime.
                BusinessRules.His.Inpatient.InHosRecordRules RecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();
                return RecordRules.InHosSumReport(begintime, endtime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 找出全部资料
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll(string InHosId)
        {
            try
            {
                // InHosId reaches the rules overload that takes a string; no null check is made on
                // it here.
                BusinessRules.His.Inpatient.InHosRecordRules RecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();
                return RecordRules.FindAll(InHosId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 按照住院号查找患者信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindPaientInfoByInhosid(string InHosID)
        {
            try
            {
                // This method and FindPatientInfoByInHosId further down are separate methods that
                // reach separate rules methods, although both take one string.
                BusinessRules.His.Inpatient.InHosRecordRules RecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();
                return RecordRules.FindPaientInfoByInhosid(InHosID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// A ref int requires the caller to assign RemainNumber before the call. The rules layer
        /// can both read that value and replace it, so the string result and the updated count come
        /// back together.
        /// </summary>
        public string GetCurTemporaryInvoiceNo(string OperatorID, ref int RemainNumber)
        {
            try
            {
                BusinessRules.His.Inpatient.InHosRecordRules RecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();
                return RecordRules.GetCurTemporaryInvoiceNo(OperatorID, ref RemainNumber);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


		/// <summary>
		/// 获取最大的临时性住院号
		/// </summary>
		/// <returns></returns>
		public string GetMaxTemporaryInHosID()
		{
			try
			{
				// No input is taken. Every call asks the rules layer again, because the facade
				// keeps no earlier result.
				BusinessRules.His.Inpatient.InHosRecordRules RecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();
				return RecordRules.GetMaxTemporaryInHosID();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

        /// <summary>
        /// 通过InHosID查找相关病人当前的住院信息
        /// </summary>
        /// <param name="InHosID"></param>
        /// <returns></returns>
        public DataSet FindInHosInfoByInHosID(string InHosID)
        {
            try
            {
                // FindInHosInfoByInHosID(string) and FindInHosInfoByInHosIDD(string) below share a
                // parameter list and differ only by the trailing D in the name, so a caller
                // selects between them by name alone.
                BusinessRules.His.Inpatient.InHosRecordRules RecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();
                return RecordRules.FindInHosInfoByInHosID(InHosID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 通过InHosID查找相关病人非出院的住院信息
        /// </summary>
        /// <param name="InHosID"></param>
        /// <returns></returns>
        public DataSet FindInHosInfoByInHosIDD(string InHosID)
        {
            try
            {
                BusinessRules.His.Inpatient.InHosRecordRules RecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();
                return RecordRules.FindInHosInfoByInHosIDD(InHosID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 通过InHosID查找病人最后一次的住院信息
        /// </summary>
        /// <param name="InHosID"></param>
        /// <param name="CurrentInHosMark"></param>
        /// <returns></returns>
        public DataSet FindInHosInfoByInHosID(string InHosID, int CurrentInHosMark)
        {
            try
            {
                // The int CurrentInHosMark selects the two-argument rules overload. Any value,
                // including zero or a negative number, is passed without a range check.
                BusinessRules.His.Inpatient.InHosRecordRules RecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();

                return RecordRules.FindInHosInfoByInHosID(InHosID, CurrentInHosMark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }


        /// <summary>
        /// 通过患者的住院ID和当前住院标记查找患者的信息
        /// </summary>
        /// <param name="inHosId"></param>
        /// <param name="inhosmark"></param>
        /// <returns></returns>
        public DataSet FindPatientInfoByInHosIdAndCurrentInhosMark(string inHosId, int inhosmark)
        {
            try
            {
                BusinessRules.His.Inpatient.InHosRecordRules RecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();

                // inHosId and inhosmark are forwarded in the order received. The int is copied by
                // value, so nothing the rules layer does to it reaches the caller.
                return RecordRules.FindPatientInfoByInHosIdAndCurrentInhosMark(inHosId, inhosmark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 根据InhosID去取住院患者的信息
		/// </summary>
		/// <param name="InHosID"></param>
		/// <returns></returns>
		public DataSet GetInHosPatientInfo(string InHosID)
		{
			try
			{
				// Returns whatever DataSet the rules method GetInHosPatientInfo builds for
				// InHosID, with nothing added here.
				BusinessRules.His.Inpatient.InHosRecordRules RecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();
				return RecordRules.GetInHosPatientInfo(InHosID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

    
        /// <summary>
        /// 通过患者的门诊号查找当前住院信息
        /// </summary>
        /// <param name="CaseID"></param>
        /// <returns></returns>
        public DataSet FindInHosInfoByCaseID(string CaseID)
        {
            try
            {
                // CaseID is forwarded unchanged. WheatherCaseIDInUse further down takes the same
                // kind of string but returns a bool.
                BusinessRules.His.Inpatient.InHosRecordRules RecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();
                return RecordRules.FindInHosInfoByCaseID(CaseID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 通过患者的姓名模糊查找当前住院信息
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public DataSet FindInHosInfoByPatientName(string name)
        {
            try
            {
                // The facade passes name exactly as received, so any pattern handling for the
                // search is left to the rules layer.
                BusinessRules.His.Inpatient.InHosRecordRules RecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();
                return RecordRules.FindInHosInfoByPatientName(name);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 查找入院收费项目
        /// </summary>
        /// <returns></returns>
        public DataSet FindRollItem()
        {
            try
            {
                // FindRollItem takes no arguments, while FindOneItem below narrows by an int
                // rollType. Both return the rules layer's DataSet unchanged.
                BusinessRules.His.Inpatient.InHosRecordRules RecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();
                return RecordRules.FindRollItem();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

       
        /// <summary>
        /// 查找入院收费项目
        /// </summary>
        /// <returns></returns>
        public DataSet FindOneItem(int  rollType)
        {
            try
            {
                // rollType is an int, so it cannot be null; any value, including zero, reaches the
                // rules method.
                BusinessRules.His.Inpatient.InHosRecordRules RecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();
                return RecordRules.FindOneItem(rollType);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 查找入院床号
        /// </summary>
        /// <returns></returns>
        public DataSet FindOfficeBedID()
        {
            try
            {
                // This parameterless FindOfficeBedID returns a DataSet, while the two-argument
                // FindOfficeBedID near the end returns a string. C# allows this because the
                // parameter lists differ.
                BusinessRules.His.Inpatient.InHosRecordRules RecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();
                return RecordRules.FindOfficeBedID();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 查找账户患者信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindAccountPatientInfo()
        {
            try
            {
                // With no parameters there is nothing to check here, so the result comes entirely
                // from the rules layer.
                BusinessRules.His.Inpatient.InHosRecordRules RecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();
                return RecordRules.FindAccountPatientInfo();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
	
		/// <summary>
		/// 查找院内非账户平衡患者信息
		/// </summary>
		/// <returns></returns>
		public DataSet FindInHosNonAccountBalancePatientInfo()
		{
			try
			{
				// The parameterless and one-string FindInHosNonAccountBalancePatientInfo overloads
				// reach matching rules overloads; the compiler picks by whether InHosID is given.
				BusinessRules.His.Inpatient.InHosRecordRules RecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();
				return RecordRules.FindInHosNonAccountBalancePatientInfo();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}

		}

		/// <summary>
		/// 查找院内非账户平衡患者信息
		/// </summary>
		/// <returns></returns>
		public DataSet FindInHosNonAccountBalancePatientInfo(string InHosID)
		{
			try
			{
				// InHosID is forwarded unchanged to the one-string rules overload.
				BusinessRules.His.Inpatient.InHosRecordRules RecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();
				return RecordRules.FindInHosNonAccountBalancePatientInfo(InHosID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}

		}

        /// <summary>
        /// 按照住院号删除住院信息
        /// </summary>
        /// <param name="inHosID">住院号</param>
        /// <param name="OperatorID">操作者ID</param>
        /// <param name="IfReturnForegift">是否退押金</param>
		public void DeleteInHosInfo(string inHosID, string OperatorID,bool IfReturnForegift)
		{
			try
			{
				// DeleteInHosInfo returns nothing, so a caller learns of a failure only through
				// the LogonException thrown below.
				BusinessRules.His.Inpatient.InHosRecordRules RecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();
				// OperatorID and IfReturnForegift are forwarded unchanged; the facade does no
				// handling of its own for either.
				RecordRules.DeleteInHosInfo(inHosID,OperatorID,IfReturnForegift);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}

		}

		/// <summary>
		/// 查找收费明细模板信息
		/// </summary>
		/// <param name="OfficeID"></param>
		/// <param name="BedID"></param>
		/// <returns></returns>
		public DataSet FindRollItemByOfficeBed(string OfficeID,string BedID)
		{
			try
			{
				// OfficeID comes before BedID here, and both are strings.
				BusinessRules.His.Inpatient.InHosRecordRules RecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();

				return RecordRules.FindRollItemByOfficeBed(OfficeID, BedID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

        /// <summary>
        /// 查找收费明细模板信息
        /// </summary>
        /// <param name="BedID"></param>
        /// <param name="OfficeID"></param>
        /// <returns></returns>
        public DataSet FindRollItemByBedID(string BedID, int OfficeID)
        {
            try
            {
                BusinessRules.His.Inpatient.InHosRecordRules RecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();

                // The order is the reverse of FindRollItemByOfficeBed: BedID comes first, then
                // OfficeID as an int, so the two methods cannot be swapped for one another.
                return RecordRules.FindRollItemByBedID(BedID,OfficeID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    
        /// <summary>
        /// 获取患者院内次数
        /// </summary>
        /// <param name="Name"></param>
        /// <param name="Sex"></param>
        /// <returns></returns>
        public int GetInHosCount(string Name, string Sex)
        {
            try
            {
                // The count comes back as an int. When the rules call fails, the caller gets a
                // LogonException, not zero.
                BusinessRules.His.Inpatient.InHosRecordRules RecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();

                return RecordRules.GetInHosCount(Name, Sex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取院内患者列表
        /// </summary>
        /// <returns></returns>
        public DataSet GetInHosList()
        {
            try
            {
                // No arguments are taken; the list is whatever DataSet the rules layer returns.
                BusinessRules.His.Inpatient.InHosRecordRules RecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();

                return RecordRules.GetInHosList();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 修改监护人信息
        /// </summary>
        /// <param name="InHosID"></param>
        /// <param name="Cautioner"></param>
        public void UpdateCautioner(string InHosID,string Cautioner)
        {
            try
            {
                BusinessRules.His.Inpatient.InHosRecordRules RecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();

                 // InHosID and Cautioner are both strings and are passed in that order, so
                 // swapping them would still compile. The void return leaves exceptions as the
                 // only failure signal.
                 RecordRules.UpdateCautioner(InHosID, Cautioner);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 获取当前临时性病历号
		/// </summary>
		/// <returns></returns>
		public string GetCurTemporaryCaseID()
		{
			try
			{
				BusinessRules.His.Inpatient.InHosRecordRules RecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();

				// Nothing is reserved or stored here; the value comes only from the rules call,
				// which is made anew each time.
				return RecordRules.GetCurTemporaryCaseID();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 查看病历号CaseID是否已经在使用
		/// </summary>
		/// <param name="CaseID"></param>
		/// <returns></returns>
		public bool WheatherCaseIDInUse(string CaseID)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosRecordRules RecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();

				// Because the result is a bool, a failed check surfaces as a LogonException rather
				// than as false, so an error cannot be read as not in use.
				return RecordRules.WheatherCaseIDInUse(CaseID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 查看科室的预住院患者
		/// </summary>
		/// <param name="InHosOfficeID"></param>
		/// <returns></returns>
		public DataSet FindInHosAdvanceInfo(string InHosOfficeID)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosRecordRules RecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();
				
				// InHosOfficeID is a string here, while FindRollItemByBedID takes its office id as
				// an int; the facade converts neither.
				return RecordRules.FindInHosAdvanceInfo(InHosOfficeID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

        /// <summary>
        /// 查找前几条住院患者记录
        /// </summary>
        /// <param name="Number"></param>
        /// <returns></returns>
        public DataSet FindAllFrontN(int Number)
        {
            try
            {
                BusinessRules.His.Inpatient.InHosRecordRules RecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();

                // Number is forwarded without a range check, so zero or negative values reach the
                // rules method as given.
                return RecordRules.FindAllFrontN(Number);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 查找出全部记录个数
        /// </summary>
        /// <returns></returns>
        public int ReturnCountAll()
        {
            try
            {
                BusinessRules.His.Inpatient.InHosRecordRules RecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();

                // No arguments are taken and an int is returned; this layer neither keeps the
                // count nor adjusts it.
                return RecordRules.ReturnCountAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 通过inHosId查找病人当前的住院信息
        /// </summary>
        /// <param name="inHosId"></param>
        /// <returns></returns>
        public DataSet FindPatientInfoByInHosId(string inHosId)
        {
            try
            {
                BusinessRules.His.Inpatient.InHosRecordRules RecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();
                // This method is separate from FindPaientInfoByInhosid above, even though the
                // names are close, and each reaches its own rules method.
                return RecordRules.FindPatientInfoByInHosId(inHosId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 查找科室下患者的信息
        /// </summary>
        /// <param name="officeID"></param>
        /// <returns></returns>
        public DataSet FindePatientByOfficeID(string officeID)
        {
            try
            {
                BusinessRules.His.Inpatient.InHosRecordRules RecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();

                // FindePatientByOfficeID, FindPatientbyOfficeId and FindAllPatientByInHosOfficID
                // each take one office string and reach three separate rules methods.
                return RecordRules.FindePatientByOfficeID(officeID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        /// <summary>
        /// 通过管理医师和科室查找患者的信息
        /// </summary>
        /// <param name="DoctorID">管理医师</param>
        /// <param name="officeID">科室</param>
        /// <returns></returns>
        public DataSet FindePatientByDoctorID(string DoctorID, string officeID)
        {
            try
            {
                BusinessRules.His.Inpatient.InHosRecordRules RecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();

                // DoctorID is passed first and officeID second, and both are strings.
                return RecordRules.FindePatientByDoctorID(DoctorID, officeID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 通过科室和床号查找患者的信息
        /// </summary>
        /// <param name="officeID"></param>
        /// <param name="officeBedID"></param>
        /// <returns></returns>
        public DataSet FindAllByOfficeIDBedID(string officeID, string officeBedID)
        {
            try
            {
                BusinessRules.His.Inpatient.InHosRecordRules RecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();

                // officeID is passed before officeBedID. FindInHosInfoByBedID further down takes
                // the bed before the office.
                return RecordRules.FindAllByOfficeIDBedID(officeID, officeBedID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 找出全部资料（将入出院在系统设置表中的配置考虑在内）
        /// </summary>
        /// <returns></returns>
        public DataSet FindInHosInfo()
        {
            try
            {
                BusinessRules.His.Inpatient.InHosRecordRules RecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();

                // This parameterless FindInHosInfo binds to the rules overload without arguments,
                // distinct from FindInHosInfo(string InHosNo) above.
                return RecordRules.FindInHosInfo();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 修改诊断相关信息
        /// </summary>
        /// <param name="inHosRecordData"></param>
        public void updateEntity(DataSet inHosRecordData)
        {
            try
            {

                BusinessRules.His.Inpatient.InHosRecordRules inHosRecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();

                // This single-DataSet updateEntity reaches the one-argument rules overload; no
                // OperatorID or patient data goes with it.
                inHosRecordRules.updateEntity(inHosRecordData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 查找科室下的病人(主要用于病历管理）
        /// </summary>
        /// <param name="officeID"></param>
        /// <returns></returns>
        public DataSet FindAllPatientByInHosOfficID(string officeID)
        {
            try
            {
                BusinessRules.His.Inpatient.InHosRecordRules inHosRecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();

                // officeID is forwarded as received, and the resulting DataSet is returned
                // unchanged.
                return inHosRecordRules.FindAllPatientByInHosOfficID(officeID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 功能描述:通过患者身份证查找当前住院信息
        /// </summary>
        /// <param name="CardID"></param>
        /// <returns></returns>
        public DataSet FindInHosPatientInfoByCardID(string CardID)
        {
            try
            {
                BusinessRules.His.Inpatient.InHosRecordRules inHosRecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();

                // CardID is forwarded unchanged; no length or format check on it is made at this
                // level.
                return inHosRecordRules.FindInHosPatientInfoByCardID(CardID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 入院退款
        /// </summary>
        /// <param name="InHosID"></param>
        /// <param name="dsCharge"></param>
        /// <param name="dsLeechdom"></param>
        public void rollRefound(string InHosID, out DataSet dsCharge, out DataSet dsLeechdom)
        {
            try
            {
                // Both DataSets are out parameters that are set only by the rules method. Because
                // the catch block always throws, the compiler accepts that neither is assigned on
                // the failure path.
                BusinessRules.His.Inpatient.InHosRecordRules inHosRecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();

                // With out parameters, the caller's earlier values are never read. After a normal
                // return, dsCharge and dsLeechdom hold what the rules layer produced.
                inHosRecordRules.rollRefound(InHosID, out dsCharge, out dsLeechdom);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 构建树控件
        /// </summary>
        /// <param name="dsInHos"></param>
        /// <param name="dsOffice"></param>
        public void GetTreeDs(out DataSet dsInHos,out DataSet dsOffice)
        {
            try
            {
                BusinessRules.His.Inpatient.InHosRecordRules inHosRecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();

                // This uses the same out pattern as rollRefound: dsInHos and dsOffice come back
                // only through the out parameters, since the method returns void.
                inHosRecordRules.GetTreeDs(out dsInHos, out dsOffice);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 入院退款确认
        /// </summary>
        /// <param name="InHosID"></param>
        /// <param name="dsCharge"></param>
        /// <param name="OperatorID"></param>
        public void updateRefound(string InHosID, DataSet dsCharge,string OperatorID)
        {
            try
            {
                BusinessRules.His.Inpatient.InHosRecordRules inHosRecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();

                // Here dsCharge is an input, passed as the caller's reference together with
                // InHosID and OperatorID.
                inHosRecordRules.updateRefound(InHosID, dsCharge, OperatorID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }        

 
        /// <summary>
        /// 编辑欠费设置信息
        /// </summary>
        /// <param name="inHosRecordData"></param>
        /// <param name="arrearageSettingData"></param>
        public void updateArrearageSetting(DataSet inHosRecordData, DataSet arrearageSettingData)
        {
            try
            {

                BusinessRules.His.Inpatient.InHosRecordRules inHosRecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();

                // Both DataSets are forwarded as the same references, inHosRecordData first and
                // arrearageSettingData second.
                inHosRecordRules.updateArrearageSetting(inHosRecordData, arrearageSettingData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
       
        /// <summary>
        /// 编辑允许欠费信息
        /// </summary>
        /// <param name="inHosRecordData"></param>
        public void UpdateAllowarrearage(DataSet inHosRecordData)
        {
            try
            {

                BusinessRules.His.Inpatient.InHosRecordRules inHosRecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();

                // Only the record DataSet is taken, and it reaches a different rules method from
                // updateArrearageSetting.
                inHosRecordRules.UpdateAllowarrearage(inHosRecordData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
       


       

 
		#region 病人月帐单统计
		/// <summary>
		/// 通过患者的住院ID在有效的押金交款中查找余额
		/// </summary>
		/// <param name="inhosid"></param>
		/// <returns></returns>
		public bool IsBanlancedbyInHosID(string inhosid)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosRecordRules inHosRecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();

				// The bool comes straight from the rules layer. An exception during the check
				// reaches the caller as a LogonException instead of a result.
				return inHosRecordRules.IsBanlancedbyInHosID(inhosid);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		#endregion

        /// <summary>
        /// 通过出院的确诊疾病查找信息
        /// </summary>
        /// <param name="DIAGNOSEID"></param>
        /// <returns></returns>
        public DataSet FindInHosInfoByDiagnoseid(string DIAGNOSEID)
        {
            try
            {
                BusinessRules.His.Inpatient.InHosRecordRules inHosRecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();

                // C# names are case-sensitive, so FindInHosInfoByDiagnoseid here and
                // FindInHosInfoByDiagnoseID further down are two different methods that reach two
                // different rules methods.
                return inHosRecordRules.FindInHosInfoByDiagnoseid(DIAGNOSEID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 通过母亲住院号查找孩子信息
        /// </summary>
        /// <param name="motherID"></param>
        /// <returns></returns>
        public DataSet FindChildInfoByMotherID(string motherID)
        {
            try
            {
                BusinessRules.His.Inpatient.InHosRecordRules inHosRecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();

                // motherID is forwarded unchanged. FindNewInHosInfo_Mother and FindLeaveHos_Mother
                // also take a mother id but reach other rules methods.
                return inHosRecordRules.FindChildInfoByMotherID(motherID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 统计指定时间段的入院病人
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindInHosPatientAmount(string startTime, string endTime)
        {
            try
            {
                BusinessRules.His.Inpatient.InHosRecordRules recordRules = new BusinessRules.His.Inpatient.InHosRecordRules();

                // startTime and endTime are strings here, not DateTime values as in
                // InHosSumReport. The facade does no parsing, so it passes on whatever text format
                // the caller uses.
                return recordRules.FindInHosPatientAmount(startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 统计指定时间段的出院病人
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindOutHosPatientAmount(string startTime, string endTime)
        {
            try
            {
                BusinessRules.His.Inpatient.InHosRecordRules recordRules = new BusinessRules.His.Inpatient.InHosRecordRules();

                // Takes the same string time range as FindInHosPatientAmount but forwards it to a
                // different rules method.
                return recordRules.FindOutHosPatientAmount(startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查找科室下病人信息
        /// </summary>
        /// <param name="InHosOfficeId"></param>
        /// <returns></returns>
        public DataSet FindPatientbyOfficeId(string InHosOfficeId)
        {
            try
            {
                BusinessRules.His.Inpatient.InHosRecordRules InHosRules = new BusinessRules.His.Inpatient.InHosRecordRules();

                // InHosOfficeId is forwarded as received, and the DataSet is returned unchanged.
                return InHosRules.FindPatientbyOfficeId(InHosOfficeId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查找多条预出院的相关信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindManyInfoForMIPreBalance()
        {
            try
            {
                BusinessRules.His.Inpatient.InHosRecordRules inRules = new BusinessRules.His.Inpatient.InHosRecordRules();

                // No arguments are taken; the result comes from the rules layer with nothing
                // added.
                return inRules.FindManyInfoForMIPreBalance();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 通过InhosID获取inhosdoctorinfo表中的病人当前信息
        /// </summary>
        /// <param name="inhosid"></param>
        /// <returns></returns>
        public DataSet GetPatientInfoByInhosIDAndCurrentinhosmark(string inhosid)
        {
            try
            {
                BusinessRules.His.Inpatient.InHosRecordRules inRules = new BusinessRules.His.Inpatient.InHosRecordRules();

                // Only inhosid is passed; no mark value is supplied from this layer.
                return inRules.GetPatientInfoByInhosIDAndCurrentinhosmark(inhosid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获得病人信息
        /// </summary>
        /// <returns></returns>
        public DataSet GetDeChildbearingGravida()
        {
            try
            {
                BusinessRules.His.Inpatient.InHosRecordRules inRules = new BusinessRules.His.Inpatient.InHosRecordRules();

                // This is the parameterless GetDeChildbearingGravida; the one-string overload just
                // below passes an inHosID as well.
                return inRules.GetDeChildbearingGravida();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The compiler chooses this overload when an inHosID is passed, and it reaches the
        /// matching one-string rules overload.
        /// </summary>
        public DataSet GetDeChildbearingGravida(string inHosID)
        {
            try
            {
                BusinessRules.His.Inpatient.InHosRecordRules inRules = new BusinessRules.His.Inpatient.InHosRecordRules();
                return inRules.GetDeChildbearingGravida(inHosID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// birthday is a DateTime value and so cannot be null, unlike diagnoseID, name and sex,
        /// which are forwarded without null checks.
        /// </summary>
        public void UpdateNewPeopleInfo(string diagnoseID, string name, string sex, DateTime birthday)
        {
            try
            {
                BusinessRules.His.Inpatient.InHosRecordRules inRules = new BusinessRules.His.Inpatient.InHosRecordRules();

                inRules.UpdateNewPeopleInfo(diagnoseID, name, sex, birthday);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 通过inhosid获取上次的科室或者医生
        /// </summary>
        /// <param name="inHosID"></param>
        /// <param name="irrResult"></param>
        /// <param name="officeID"></param>
        /// <returns></returns>
        public DataSet GetIrrResult(string inHosID, string irrResult, string officeID)
        {
            try
            {
                BusinessRules.His.Inpatient.InHosRecordRules inRules = new BusinessRules.His.Inpatient.InHosRecordRules();

                // inHosID, irrResult and officeID are all strings forwarded in this order, so a
                // swapped argument would still compile.
                return inRules.GetIrrResult(inHosID, irrResult, officeID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 实现住院结算打印单据的通知单功能
        /// </summary>
        /// <param name="officeID"></param>
        /// <returns></returns>
        public DataSet GetUnBalanceByOfficeID(string officeID)
        {
            try
            {
                BusinessRules.His.Inpatient.InHosRecordRules inRecorder = new BusinessRules.His.Inpatient.InHosRecordRules();

                // officeID is forwarded, and the DataSet from the rules layer is returned
                // unchanged.
                return inRecorder.GetUnBalanceByOfficeID(officeID);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		
        /// <summary>
        /// 通过床位id和科室id获取病人的当前位置
        /// </summary>
        /// <param name="bedID"></param>
        /// <param name="officeID"></param>
        /// <returns></returns>
        public DataSet FindInHosInfoByBedID(string bedID, string officeID)
        {
            try
            {
                BusinessRules.His.Inpatient.InHosRecordRules inRules = new BusinessRules.His.Inpatient.InHosRecordRules();

                // bedID comes first and officeID second here, the reverse of
                // FindAllByOfficeIDBedID above.
                return inRules.FindInHosInfoByBedID(bedID, officeID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


		/// <summary>
		/// 通过InhosID查找对应的DiagnoseID
		/// </summary>
		/// <param name="InhosID"></param>
		/// <param name="InhosTimes"></param>
		/// <returns></returns>
		public DataSet FindDiagnoseIDByInhosID(string InhosID,int InhosTimes)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosRecordRules inRules = new BusinessRules.His.Inpatient.InHosRecordRules();

				// InhosTimes is an int passed as is, with no range check at this level.
				return inRules.FindDiagnoseIDByInhosID(InhosID,InhosTimes);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 通过inhosID查找所需信息
		/// </summary>
		/// <param name="InHosID"></param>
		/// <returns></returns>
		public DataSet FindInHosPathByinHosID(string InHosID)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosRecordRules inHosRules = new BusinessRules.His.Inpatient.InHosRecordRules();

				// InHosID is forwarded as received, and the DataSet comes back unchanged.
				return inHosRules.FindInHosPathByinHosID(InHosID);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 查询出最早住院的信息
		/// </summary>
		/// <param name="InHosID"></param>
		/// <returns></returns>
		public DataSet FindFirstInhosMoney(string InHosID)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosRecordRules inHosRules = new BusinessRules.His.Inpatient.InHosRecordRules();

				// InHosID is the only input, and no check on it is made before the rules call.
				return inHosRules.FindFirstInhosMoney(InHosID);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 通过疾病ID查找相关住院信息
		/// </summary>
		/// <param name="DiagnoseID"></param>
		/// <returns></returns>
		public DataSet FindInHosInfoByDiagnoseID(string DiagnoseID)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosRecordRules inRules = new BusinessRules.His.Inpatient.InHosRecordRules();

				// FindInHosInfoByDiagnoseID and FindInfoByDiagnoseID below take the same
				// DiagnoseID string and reach different rules methods.
				return inRules.FindInHosInfoByDiagnoseID(DiagnoseID);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}


		/// <summary>
		/// 通过疾病ID查找相关信息
		/// </summary>
		/// <param name="DiagnoseID"></param>
		/// <returns></returns>
		public DataSet FindInfoByDiagnoseID(string DiagnoseID)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosRecordRules inRules = new BusinessRules.His.Inpatient.InHosRecordRules();

				return inRules.FindInfoByDiagnoseID(DiagnoseID);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// The procedure name, the key list and both Hashtables are handed on as the same objects.
		/// Within one application domain, entries the rules layer writes into outParamList are
		/// visible to the caller through that shared Hashtable.
		/// </summary>
		public DataSet ExecStoredProc( string storedProc, ArrayList keys, Hashtable inParamList, Hashtable outParamList )
		{
			try
			{
				BusinessRules.His.Inpatient.InHosRecordRules inRules = new BusinessRules.His.Inpatient.InHosRecordRules();

				// The DataSet produced for the stored procedure call is returned as is.
				return inRules.ExecStoredProc( storedProc, keys, inParamList, outParamList );
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// CurrentInHosMark is an int forwarded together with InHosID, the same pair of types that
		/// FindInHosInfoByInHosID(string, int) takes.
		/// </summary>
		public DataSet FindTempmedordInfo(string InHosID,int CurrentInHosMark)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosRecordRules inRecRules = new BusinessRules.His.Inpatient.InHosRecordRules();
				return inRecRules.FindTempmedordInfo(InHosID,CurrentInHosMark);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Because the result is a bool, a failure in the rules call reaches the caller as a
		/// LogonException instead of a false answer.
		/// </summary>
		public bool FindRulesByOperationID(string operatorID, string officeID)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosRecordRules inHosRecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();

				return inHosRecordRules.FindRulesByOperationID(operatorID, officeID);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// This overload returns a string, not a DataSet as the parameterless FindOfficeBedID does;
		/// the two differ by parameters, which is what C# requires.
		/// </summary>
		public string FindOfficeBedID(string officeID, string officeBedID)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosRecordRules inHosRecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();

				return inHosRecordRules.FindOfficeBedID(officeID,officeBedID);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

	    /// <summary>
	    /// 增加上级医生字段
	    /// </summary>
	    /// <param name="zrDoctor"></param>
	    /// <param name="sjDoctor"></param>
	    /// <param name="chargedoctorid"></param>
	    /// <param name="inhosid"></param>
	    /// <returns></returns>
	    public int updateLevelDoctor(string zrDoctor,string sjDoctor,string chargedoctorid,string inhosid)
	    {
	        // Four strings are forwarded in the order zrDoctor, sjDoctor, chargedoctorid, inhosid.
	        // Since all share one type, a swapped argument compiles and is not detected here.
	        try
	        {
	            BusinessRules.His.Inpatient.InHosRecordRules inHosRecordRules = new BusinessRules.His.Inpatient.InHosRecordRules();

	            // The int from the rules layer is returned unchanged; this layer gives its value
	            // no meaning of its own.
	            return inHosRecordRules.updateLevelDoctor(zrDoctor, sjDoctor, chargedoctorid, inhosid);
	        }
	        catch (Exception ex)
	        {
	            throw new LogonException(ex.Message, ex);
	        }
	    }
	}
}
