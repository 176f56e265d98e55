/*
 * Serves office queries and office maintenance to remote callers by forwarding each call to a new
 * OfficeRules instance and returning its DataSet or string untouched. Nothing here filters, caches
 * or combines results; the type codes and operator-permission rules the summaries mention live in
 * OfficeRules. Every failure reaches the caller as a LogonException that takes its message and
 * InnerException from the original exception. The one exception is a constructor failure in the
 * eight methods from FindByFillCustom to FindbyOperatorIDPurviewClinical. The class holds no
 * fields, so calls are independent and need no order.
 */
using System;
using System.Data;
using BusinessRules.His.Common;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Common
{
	public class OfficeFacade : MarshalByRefObject
	{
		public OfficeFacade()
		{
		}

		/// <summary>
		/// new
		/// </summary>
		public void insertEntity( DataSet entityData)
		{
			// Insert, update and delete each take the whole DataSet; OfficeRules decides which
			// tables and rows it uses.
			try
			{	
				OfficeRules theSysRole = new OfficeRules();
				theSysRole.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}
		/// <summary>
		///update 
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			try
			{	
				OfficeRules theSysRole = new OfficeRules();
				theSysRole.updateEntity(entityData);	
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}
		/// <summary>
		/// delete
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			// Like insert and update, delete returns nothing, so success is signalled only by the
			// absence of an exception.
			try
			{	
				OfficeRules theSysRole = new OfficeRules();
				theSysRole.deleteEntity(entityData);	
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}
		/// <summary>
		/// This is a single-key lookup; unlike the two FindByPrimaryKey facades above, this class
		/// has no ArrayList overload.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue) 
		{
			try
			{	
				OfficeRules theOfficeRole = new OfficeRules();
				return theOfficeRole.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );
			}
		}

		public DataSet FindByFillCustom()
		{
			// OfficeRules is constructed before the try block here. An exception from its
			// constructor therefore propagates unwrapped, and only the query call's exceptions
			// become LogonException. The same layout repeats through
			// FindbyOperatorIDPurviewClinical.
			OfficeRules theRole=new OfficeRules();
			try
			{
				return theRole.FindByFillCustom();
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );
			}
		}
		/// <summary>
		/// 按条件查信息
		/// </summary>
		public DataSet FindByLikeCustom( string condition)
		{
			// The condition string is passed through unchanged; how it is matched is left to
			// OfficeRules, and a null or empty string reaches it as given.
			OfficeRules theRole=new OfficeRules();
			try
			{
				return theRole.FindByLikeCustom( condition);
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );
			}
		}

		/// <summary>
		/// 按条件查信息
		/// </summary>
		public DataSet FindByCustom( string condition)
		{
			// This is the same pass-through as FindByLikeCustom but calls
			// OfficeRules.FindByCustom; the three Custom variants differ only in which rules
			// method they call.
			OfficeRules theRole=new OfficeRules();
			try
			{
				return theRole.FindByCustom( condition);
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );
			}
		}

		/// <summary>
		/// 按条件查信息
		/// </summary>
		public DataSet FindByWhereCustom( string condition)
		{
			OfficeRules theRole=new OfficeRules();
			try
			{
				return theRole.FindByWhereCustom( condition);
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );
			}
		}
		/// <summary>
		/// 查所有管理药剂科的药库房，所有库房
		/// </summary>
		public DataSet FindMedicStorage()
		{
			OfficeRules theRole=new OfficeRules();
			try
			{
				return theRole.FindMedicStorage();
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );
			}
		}
        /// <summary>
        /// 查询药剂科根据操作员权限的库房
        /// </summary>
        /// <param name="operatorID"></param>
        public DataSet FindMedicStore(string operatorID)
        {
            // The operator ID goes to OfficeRules.FindMedicStore without any check; a null or
            // empty ID is not rejected here.
            OfficeRules theRole = new OfficeRules();
            try
            {
                return theRole.FindMedicStore(operatorID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 按操作员查询权限科室
		/// </summary>
		public DataSet FindbyOperatorIDPurview(string operatorID)
		{
			// FindbyOperatorIDPurview and its Clinical variant take the same operator ID and
			// differ only in which OfficeRules query runs.
			OfficeRules theRole=new OfficeRules();
			try
			{
				return theRole.FindbyOperatorIDPurview(operatorID);
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );
			}
		}

        /// <summary>
        /// 按操作员查询门诊权限科室
        /// </summary>
        public DataSet FindbyOperatorIDPurviewClinical(string operatorID)
        {
            OfficeRules theRole = new OfficeRules();
            try
            {
                return theRole.FindbyOperatorIDPurviewClinical(operatorID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 查询所有科室
		/// </summary>
		public DataSet FindAllOffice()
		{
			// From here on the rules object is created inside the try block, so constructor
			// failures are also wrapped in LogonException.
			try
			{	
				OfficeRules theSysRole = new OfficeRules();
				return theSysRole.FindAllOffice();
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}


		/// <summary>
		/// 根据不同的科室类型得到相应的科室信息
		/// </summary>
		public DataSet QueryByOfficeType(int condition)
		{
			// The int is forwarded as is; OfficeRules defines which office type each value
			// selects.
			try
			{	
				OfficeRules theSysRole = new OfficeRules();
				return theSysRole.QueryByOfficeType(condition);
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}
		/// <summary>
        /// 科室设置 2个科室类型（0,7）存储为G018 , 当科室类型为2时 存储为G009
		/// 查询注册科室信息
		/// </summary>
		public DataSet FindRegisterOffice()
		{
			try
			{	
				OfficeRules theSysRole = new OfficeRules();
				return theSysRole.FindRegisterOffice();
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}
		/// <summary>
		/// 查询所有科室信息
		/// </summary>
		public DataSet FindAll()
		{
			// FindAll and FindAllOffice call separate rules queries; this facade does not show how
			// their results differ.
			try
			{	
				OfficeRules theSysRole = new OfficeRules();
				return theSysRole.FindAll();
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}

		/// <summary>
		/// 查询运维科室
		/// </summary>
		public DataSet FindAllOperationOffice()
		{
			try
			{	
				OfficeRules theSysRole = new OfficeRules();
				return theSysRole.FindAllOperationOffice();
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}
		/// <summary>
		/// 查询某个科室信息
		/// </summary>
		public DataSet FindByOfficeID(object strKeyValue)
		{
			// The parameter is object rather than string, so any key type compiles; the value is
			// forwarded without conversion.
			try
			{	
				OfficeRules theSysRole = new OfficeRules();
				return theSysRole.FindByOfficeID(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}
		/// <summary>
		/// 查询某科室所有下属科室
		/// </summary>
		public DataSet FindByParentID(object strKeyValue)
		{
			// The parent key goes to OfficeRules.FindByParentID as an object, without conversion.
			try
			{	

				OfficeRules theSysRole = new OfficeRules();
				return theSysRole.FindByParentID(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}
		/// <summary>
		/// 查询某科室信息
		/// </summary>
		public DataSet FindOfficeByCodeno(string CodeNO)
		{
			try
			{	
				OfficeRules theSysRole = new OfficeRules();
				return theSysRole.FindOfficeByCodeno(CodeNO);
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}
		/// <summary>
		/// 查询某类型科室信息
		/// </summary>
		public DataSet FindByOfficeType(object strKeyValue)
		{
			// A call with one argument runs this object overload. Passing two strings selects
			// FindByOfficeType(string, string) further down, which forwards both a condition and
			// an office type.
			try
			{	
				OfficeRules theSysRole = new OfficeRules();
				return theSysRole.FindByOfficeType(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}
		/// <summary>
		/// 查询某类型科室信息
		/// </summary>
		public DataSet FindByOfficeTypeZC(object strKeyValue)
		{
			// The ZC variant takes the same object argument as FindByOfficeType but calls
			// OfficeRules.FindByOfficeTypeZC.
			try
			{	
				OfficeRules theSysRole = new OfficeRules();
				return theSysRole.FindByOfficeTypeZC(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}
		/// <summary>
		/// 根据科室type具体查询
		/// </summary>
		public DataSet FindByOfficeType(string condition,string officeType)
		{
			// Both parameters are strings, so swapping them still compiles; keep condition first
			// and officeType second.
			try
			{	
				OfficeRules theSysRole = new OfficeRules();
				return theSysRole.FindByOfficeType(condition,officeType);
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}
		/// <summary>
		/// 查询床位数
		/// </summary>
		public DataSet FindAllBedAmount()
		{
			// Bed amounts come back as a DataSet from OfficeRules.FindAllBedAmount; no totals are
			// computed here.
			try
			{	
				OfficeRules theSysRole = new OfficeRules();
				return theSysRole.FindAllBedAmount();
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}
		/// <summary>
		/// 通过科室名字得到相应信息
		/// </summary>
		public DataSet FindByOfficeName(object strKeyValue)
		{
			// An argument typed string binds to FindByOfficeName(string) below, not to this object
			// overload. This overload is reached only when the argument's static type is something
			// other than string.
			try
			{	
				OfficeRules theSysRole = new OfficeRules();
				return theSysRole.FindByOfficeName(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}
		
		
		/// <summary>
		/// 按科室查询科室信息仅限医技科室
		/// </summary>

		public DataSet FindOfficeByDepartment()
		{
			try
			{	
				OfficeRules theSysRole = new OfficeRules();
				return theSysRole.FindOfficeByDepartment();
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}

		/// <summary>
		/// 送样科室下拉菜单按性质查
		/// </summary>
		public DataSet FindAllByDepartment(string strDepartment)
		{
			// strDepartment is forwarded unchanged to OfficeRules.FindAllByDepartment.
			try
			{	
				OfficeRules theSysRole = new OfficeRules();
				return theSysRole.FindAllByDepartment(strDepartment);			
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}
		/// <summary>
		/// 按科室名称查询科室信息
		/// </summary>
		public DataSet FindByOfficeName(string OfficeName)
		{
			// A bare null literal also binds here, because string is more specific than object.
			try
			{	
				OfficeRules theSysRole = new OfficeRules();
				return theSysRole.FindByOfficeName(OfficeName);
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}

		/// <summary>
		/// 通过上班时间得到一个相应的科室类型
		/// </summary>
		public DataSet FindOfficeTypeByClinic()
		{
			try
			{	
				OfficeRules theSysRole = new OfficeRules();
				return theSysRole.FindOfficeTypeByClinic();
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}

		/// <summary>
		/// 通过上班时间和药房登录得到一个相应的科室类型
		/// </summary>
		public DataSet FindOfficeTypeByClinicAndDrugStore()
		{
			// This method takes no parameters and differs from FindOfficeTypeByClinic only in
			// which OfficeRules method it calls.
			try
			{	
				OfficeRules theSysRole = new OfficeRules();
				return theSysRole.FindOfficeTypeByClinicAndDrugStore();
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}
		/// <summary>
		/// 取执行科室
		/// </summary>
		public DataSet FindExecOfficeByClinicAndPharmary()
		{
			// FindExecOfficeByClinicAndPharmary and FindExecOfficeByClinic call different rules
			// queries. Neither takes parameters, so the selection comes entirely from OfficeRules.
			try
			{	
				OfficeRules theSysRole = new OfficeRules();
				return theSysRole.FindExecOfficeByClinicAndPharmary();
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}
		/// <summary>
		/// 根据上班时间取执行科室
		/// </summary>
		public DataSet FindExecOfficeByClinic()
		{
			try
			{	
				OfficeRules theSysRole = new OfficeRules();
				return theSysRole.FindExecOfficeByClinic();
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}

		/// <summary>
		/// 查询所有的医技科室(这个是看的)
		/// </summary>
		public DataSet FindAllDepartment()
		{
			// This method takes no parameters, like most queries in this class; OfficeRules alone
			// decides which offices are returned.
			try
			{	
				OfficeRules theSysRole = new OfficeRules();
				return theSysRole.FindAllDepartment();
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}

		/// <summary>
		/// 科室下拉列表(管理科室的上班时间)
		/// </summary>
		public DataSet FindOfficeByClinic()
		{
			try
			{	
				OfficeRules theSysRole = new OfficeRules();
				return theSysRole.FindOfficeByClinic();
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}

		/// <summary>
		/// 取药品表中用到的科室ID，并根据科室ID得到相应的科室名称
		/// </summary>
		public DataSet FindMedOffice()
		{
			// FindMedOffice takes no arguments; OfficeRules pairs office IDs with names, not this
			// layer.
			try
			{	
				OfficeRules theSysRole = new OfficeRules();
				return theSysRole.FindMedOffice();
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}

		/// <summary>
		/// 通过药品类型得到科室类型
        /// 药剂类型包括3种 0:药剂科，7:药剂分料，9:总药剂科 取第二个分料
		/// </summary>
		public DataSet FindOfficeTypeByDrugStore()
		{
			try
			{	
				OfficeRules theSysRole = new OfficeRules();
				return theSysRole.FindOfficeTypeByDrugStore();
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}

		/// <summary>
		/// 根据officeType查询Office
		/// </summary>
		public DataSet FindOfficeByOfficeType()
		{
			// This is the parameterless overload; the List<string> overload further down takes
			// explicit office types and an AllOffice flag.
			try
			{	
				OfficeRules theSysRole = new OfficeRules();
				return theSysRole.FindOfficeByOfficeType();
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}
		/// <summary>
		/// 根据officeId查询Office
		/// </summary>
		public string FindOfficeByOfficeID(string OfficeID)
		{
			// This returns a string rather than a DataSet: the value from
			// OfficeRules.FindOfficeByOfficeID, passed on unchanged.
			try
			{	
				OfficeRules theSysRole = new OfficeRules();
				return theSysRole.FindOfficeByOfficeID( OfficeID);
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}

		/// <summary>
		/// 查找住院送药科室
		/// </summary>
		public DataSet FindOfficeOfInHosSendLeechdom()
		{
			// FindOfficeOfInHosSendLeechdom and FindOfficeOfInHosSendReportLeechdom call separate
			// rules methods, and their results are not merged here.
			try
			{	
				OfficeRules theSysRole = new OfficeRules();
				return theSysRole.FindOfficeOfInHosSendLeechdom();
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}

        /// <summary>
        /// 查找住院送检科室
        /// </summary>
        public DataSet FindOfficeOfInHosSendReportLeechdom()
        {
            try
            {
                OfficeRules theSysRole = new OfficeRules();
                return theSysRole.FindOfficeOfInHosSendReportLeechdom();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 返回物理科室集合
		/// </summary>
		public DataSet LoadOfficesFromT_OFFICE()
		{
			// LoadOfficesFromT_OFFICE and its _All, _OFFICEID and _OFFICEID_All variants each
			// forward to the OfficeRules method of the same name. The facade adds nothing that
			// tells them apart.
			try
			{	
				OfficeRules theSysRole = new OfficeRules();
				return theSysRole.LoadOfficesFromT_OFFICE();
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}


		
		/// <summary>
		/// 返回物理科室集合
		/// </summary>
		public DataSet GetOfficeByPharmacymanageAndBingRen()
		{
			// This method shares the summary of LoadOfficesFromT_OFFICE but calls a different
			// rules method, GetOfficeByPharmacymanageAndBingRen.
			try
			{	
				OfficeRules theSysRole = new OfficeRules();
				return theSysRole.GetOfficeByPharmacymanageAndBingRen();
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}

		/// <summary>
		/// 返回物理科室集合(WARD_ID为空)
		/// </summary>
		public DataSet LoadOfficesFromT_OFFICE_All()
		{
			try
			{	
				OfficeRules theSysRole = new OfficeRules();
				return theSysRole.LoadOfficesFromT_OFFICE_All();
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}
		
		/// <summary>
		/// 返回物理科室集合
		/// </summary>
		public DataSet LoadOfficesFromT_OFFICE_OFFICEID(string officeID)
		{
			// The officeID string is forwarded without any check; a null or empty value is not
			// rejected here.
			try
			{	
				OfficeRules theSysRole = new OfficeRules();
				return theSysRole.LoadOfficesFromT_OFFICE_OFFICEID(officeID);
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}

		
		/// <summary>
		/// 返回物理科室集合（所有状态）
		/// </summary>
		public DataSet LoadOfficesFromT_OFFICE_OFFICEID_All(string officeID)
		{
			try
			{	
				OfficeRules theSysRole = new OfficeRules();
				return theSysRole.LoadOfficesFromT_OFFICE_OFFICEID_All(officeID);
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}

		/// <summary>
		/// 通过科室编码查询科室名称
		/// </summary>
		public string FindExplanationByOfficeID(string OfficeID)
		{
			// Like FindOfficeByOfficeID, this returns a plain string straight from OfficeRules.
			try
			{	
				OfficeRules theSysRole = new OfficeRules();
				return theSysRole.FindExplanationByOfficeID( OfficeID);
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}
		/// <summary>
		/// 查询某科室基本信息
		/// </summary>
		public DataSet FindOfficeInfo(string officeId)
		{
			// FindOfficeInfo, FindByOfficeID and LoadOfficesFromT_OFFICE_OFFICEID each take an
			// office ID, but each calls a separate OfficeRules query; officeId is forwarded as is.
			try
			{	
				OfficeRules theSysRole = new OfficeRules();
				return theSysRole.FindOfficeInfo(officeId);
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}
		/// <summary>
		/// 查询具备病床的病区
		/// </summary>
		public DataSet FindOfficeHaveBed()
		{
			// This method takes no parameters; any filtering that picks offices with beds happens
			// in OfficeRules.FindOfficeHaveBed.
			try
			{	
				OfficeRules theSysRole = new OfficeRules();
				return theSysRole.FindOfficeHaveBed();
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}
		/// <summary>
		/// 查询所有科室名称
		/// </summary>
		public DataSet FindOfficeName()
		{
			try
			{	
				OfficeRules theSysRole = new OfficeRules();
				return theSysRole.FindOfficeName();
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}
		/// <summary>
		/// 查询某科室信息
		/// </summary>
		public DataSet FindOfficeInfoByOfficeName(string OfficeName)
		{
			// OfficeName is forwarded unchanged; this layer does no trimming or case handling.
			try
			{	
				OfficeRules theSysRole = new OfficeRules();
				return theSysRole.FindOfficeInfoByOfficeName(OfficeName);
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}
		/// <summary>
		/// 查询科室ID
		/// </summary>
		public DataSet FindOfficeIdByOfficeName(string OfficeName)
		{
			// The result comes back as a DataSet, not as a single value, unlike
			// FindOfficeByOfficeID, which returns a string.
			try
			{	
				OfficeRules theSysRole = new OfficeRules();
				return theSysRole.FindOfficeIdByOfficeName(OfficeName);
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}

		/// <summary>
		/// 根据科室ID查询名称
		/// </summary>
		public DataSet FindAllNameByOfficeID(string officeid)
		{
			try
			{	
				// officeid is forwarded unchanged; compare FindExplanationByOfficeID, which
				// returns a string instead of a DataSet.
				OfficeRules theSysRole = new OfficeRules();
				return theSysRole.FindAllNameByOfficeID(officeid);
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}

        /// <summary>
        /// 查询符合officeType科室集合
        /// </summary>
        public DataSet FindOfficeByOfficeType(System.Collections.Generic.List<string> officeTypeList,bool AllOffice)
        {
            // A null or empty officeTypeList is not handled here; both arguments reach OfficeRules
            // unchanged.
            try
            {
                OfficeRules theSysRole = new OfficeRules();
                return theSysRole.FindOfficeByOfficeType(officeTypeList,AllOffice);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询所有检查科室
        /// </summary>
        public DataSet FindAllExaMineOffice()
        {
            // This method takes no parameters and uses the same try/catch layout as the rest, so
            // its failures also surface as LogonException.
            try
            {
                OfficeRules theSysRole = new OfficeRules();
                return theSysRole.FindAllExaMineOffice();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 查询所有科室信息 权限检验
		/// </summary>
		public DataSet FindALLOfficeByOperatorID(string operatorID)
		{
			try
			{	
				OfficeRules theSysRole = new OfficeRules();
				return theSysRole.FindALLOfficeByOperatorID(operatorID);
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}


		/// <summary>
		/// 查询临床科室 
		/// 用于用户管理
		/// </summary>
		public DataSet GetClinicalOffice()
		{
			// This method takes no parameters; OfficeRules.GetClinicalOffice decides which offices
			// count as clinical.
			try
			{	
				OfficeRules theSysRole = new OfficeRules();
				return theSysRole.GetClinicalOffice();
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}


		/// <summary>
		/// 查询操作员的科室 
		/// </summary>
		public DataSet FindByOperatorID(string operatorID)
		{
			// FindByOperatorID, FindALLOfficeByOperatorID and FindbyOperatorIDPurview all take an
			// operator ID but call separate OfficeRules methods. Choose among them by the rules
			// query needed, not by name.
			try
			{	
				OfficeRules theSysRole = new OfficeRules();
				return theSysRole.FindByOperatorID(operatorID);
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}


		/// <summary>
		/// 得到候诊科室 
		/// </summary>
		public DataSet GetUserByOffice()
		{
			// This method takes no parameters; its name mentions users, but the call goes to
			// OfficeRules.GetUserByOffice and returns that DataSet unchanged.
			try
			{	
				OfficeRules theSysRole = new OfficeRules();
				return theSysRole.GetUserByOffice();
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}

		/// <summary>
		/// 根据科室ID查询名称（不重复显示）
		/// </summary>
		public DataSet FindAllNameByDistinct()
		{
			// This method takes no office ID; the whole result comes from
			// OfficeRules.FindAllNameByDistinct.
			try
			{	
				OfficeRules theSysRole = new OfficeRules();
				return theSysRole.FindAllNameByDistinct();
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}

	}
}
