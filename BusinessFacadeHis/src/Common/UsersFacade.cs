/*
 * Serves user, doctor, nurse and office lookups, plus user insert, update and delete, by
 * forwarding each call to a UsersRules object and returning its result unchanged. There are no
 * fields, so calls share no state. Most methods create UsersRules inside the try. A few office and
 * department lookups create it before the try, so an exception from that constructor escapes
 * unwrapped. Errors come back in two shapes. Earlier methods use a LogonException with the
 * original as its inner exception. From FindOperationNurse on, all but the last two throw a plain
 * Exception that still keeps the inner exception.
 */
using System;
using System.Data;
using System.Collections;
using BusinessRules.His.Common;

using Sylatro.ExceptionManagement;
namespace BusinessFacade.His.Common
{
	/// <summary>
	/// MarshalByRefObject lets a caller in another application domain use this instance by
	/// reference. Since the class holds no per-call data, an instance carries nothing from one call
	/// to the next.
	/// </summary>
	public class UsersFacade:MarshalByRefObject
	{

		public UsersFacade()
		{
		}

		/// <summary>
		/// Passes the whole DataSet to UsersRules.insertEntity. Which tables and rows are needed,
		/// and any checks on them, are decided there, not here.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				UsersRules usersRules=new UsersRules();
				usersRules.insertEntity(entityData);

			}
			catch(Exception ex)
			 
			{ throw new LogonException(ex.Message,ex); }
		}



		/// <summary>
		/// Same pass-through for updates. An error reaches the caller as a LogonException with the
		/// original message and inner exception.
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				UsersRules usersRules=new UsersRules();
				usersRules.updateEntity(entityData);
			}
			catch(Exception ex)
			 
			{ throw new LogonException(ex.Message,ex); }
		}




		/// <summary>
		/// Deletes whatever UsersRules.deleteEntity takes from the DataSet. The facade filters no
		/// rows before the call.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				UsersRules usersRules=new UsersRules();
				usersRules.deleteEntity(entityData);
			}
			catch(Exception ex)
			 
			{ throw new LogonException(ex.Message,ex); }
		}




		/// <summary>
		/// Single-key lookup. The key stays typed as object, so its expected type is whatever
		/// UsersRules.FindByPrimaryKey accepts.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				UsersRules usersRules=new UsersRules();
				return(usersRules.FindByPrimaryKey(strKeyValue));
			}
			catch(Exception ex)
			 
			{ throw new LogonException(ex.Message,ex); }
		}

	  /// <summary>
	  /// The compiler picks this overload when the argument's static type is ArrayList. The same
	  /// list held in an object variable would go to the single-key overload above instead.
	  /// </summary>
	  public DataSet FindByPrimaryKey(ArrayList KeyValue)
	  {
		  try
		  {
			  UsersRules usersRules=new UsersRules();
			  return(usersRules.FindByPrimaryKey(KeyValue));
		  }
		  catch(Exception ex)
	 
		  { throw new LogonException(ex.Message,ex); }
	  }
		public DataSet FindAll()
		{
			try
			{
				UsersRules usersRules=new UsersRules();
				return(usersRules.FindAll());
			}
			catch(Exception ex)
			 
			{ throw new LogonException(ex.Message,ex); }
		}


	  public DataSet FindAllByWorkkind()
	  {
		  try
		  {
			  UsersRules usersRules=new UsersRules();
			  return(usersRules.FindAllByWorkkind());
		  }
		  catch(Exception ex)
			 
		  { throw new LogonException(ex.Message,ex); }
	  }

	  /// <summary>
	  /// Filters by a string department value, whereas FindUsersByVestDept below takes an int
	  /// department mark. Neither value is converted here.
	  /// </summary>
	  public DataSet GetOffice(string VestDept)
	  {
		  try
		  {
			  UsersRules usersRules=new UsersRules();
			  return(usersRules.GetOffice(VestDept));
		  }
		  catch(Exception ex)
	 
		  { throw new LogonException(ex.Message,ex); }
	  }

	  public DataSet GetVestDept()
	  {
		  try
		  {
			  UsersRules usersRules=new UsersRules();
			  return(usersRules.GetVestDept());
		  }
		  catch(Exception ex)
	 
		  { throw new LogonException(ex.Message,ex); }	 
	  }

	  public DataSet FindUsersByVestDept(int iDepartmentMark)
	  {
		  try
		  {
			  UsersRules usersRules=new UsersRules();
			  return(usersRules.FindUsersByVestDept(iDepartmentMark));
		  }
		  catch(Exception ex)
		  { throw new LogonException(ex.Message,ex); }	 
	  }

	  /// <summary>
	  /// 根据条件取记录。
	  /// </summary>
	  /// <param name="condition"></param>
	  /// <returns></returns>
	  public DataSet FindByCustom(string condition)
	  {
		  // UsersRules is built before the try, so a failure in its constructor is not wrapped;
		  // only the query call is.
		  UsersRules usersRules=new UsersRules();
		  // On failure the caller sees the fixed message 数据提取失败 ("data extraction failed") instead
		  // of the original text. The original is still reachable through InnerException.
		  try
		  {
			  return(usersRules.FindByCustom(condition));
		  }
		  catch(Exception ex)
		  { throw new LogonException("数据提取失败！",ex); }	 
	  }
			  
	  /// <summary>
	  /// 通过科室获取相应的用户信息
	  /// </summary>
	  /// <param name="condition"></param>
	  /// <returns></returns>
	  public DataSet FindByOffice(string condition)
	  {
		  // As in FindByCustom, the rules object is created outside the try, but here the original
		  // message is kept.
		  UsersRules usersRules=new UsersRules();
		  try
		  {
			  return(usersRules.FindByOffice(condition));
		  }
		  catch(Exception ex)
		  { throw new LogonException(ex.Message,ex); }
	  }	 


    /// <summary>
    /// 通过科室获取相应的用户信息
    /// </summary>
    /// <param name="OfficeID"></param>
    /// <returns></returns>
    public DataSet FindByOfficeID(string OfficeID)
    {
      // Takes an office ID where FindByOffice takes a condition string. It also creates the rules
      // object before the try.
      UsersRules usersRules = new UsersRules();
      try
      {
        return (usersRules.FindByOfficeID(OfficeID));
      }
      catch (Exception ex)
      { throw new LogonException(ex.Message, ex); }
    }
	  /// <summary>
	  /// 通过权限获取用户信息
	  /// </summary>
	  /// <param name="condition"></param>
	  /// <returns></returns>
	  public DataSet FindByVestDept(string condition)
	  {
		  // The condition string is forwarded unchanged, with the rules object again created
		  // outside the try.
		  UsersRules usersRules=new UsersRules();
		  try
		  {
			  return(usersRules.FindByVestDept(condition));
		  }
		  catch(Exception ex)
		  { throw new LogonException(ex.Message,ex); }
	  }			  

		public DataSet FindOfficeByUserName(string UsersName)
		{
			// The user name goes to the rules layer as given, with no trimming or check for empty.
			UsersRules usersRules=new UsersRules();	
			try
			{
				return(usersRules.FindOfficeByUserName(UsersName));
			}
			catch(Exception ex)
			{			throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 获得监护人的所有信息
		/// </summary>
		/// <returns></returns>
		public DataSet FindAllByCautioner()
		{			
			try
			{
				UsersRules userRules = new UsersRules();
				return userRules.FindAllByCautioner();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

	  public string GetUserNameByID(string UsersID)
	  {
		  try
		  {
			  // The name is returned as a string straight from UsersRules. No null or empty check
			  // is made here, so an unknown ID yields whatever that method returns.
			  UsersRules usersRules=new UsersRules();
			  return(usersRules.GetUserNameByID(UsersID));
		  }
		  catch(Exception ex)
	 
		  { throw new LogonException(ex.Message,ex); }
	  }

    /// <summary>
    /// 缺省医师
    /// </summary>
    /// <param name="operatorID"></param>
    /// <returns></returns>
    public DataSet FindRoleDoctor(string operatorID)
    {
      try
      {
        UsersRules usersRules = new UsersRules();
        return (usersRules.FindRoleDoctor(operatorID));
      }
      catch (Exception ex)
      {
        throw new LogonException(ex.Message, ex);
      }
    }
	 

		/// <summary>
		/// 过滤操作用户 仅仅可以操作险种变更
		/// </summary>
		/// <returns></returns>
		public DataSet FindAllRsUserFilter()
		{
			try
			{
				UsersRules usersRules=new UsersRules();
				return(usersRules.FindAllRsUserFilter());
			}
			catch(Exception error)
			{
				throw new LogonException(error.Message,error);
			}
		
		}



	  public decimal GetUserPledgeMoney(string UsersName)
	  {
		  try
		  {
			  // The pledge amount comes back as a decimal unchanged. No rounding, and no default
			  // for a missing user, is applied here.
			  UsersRules usersRules=new UsersRules();
			  return(usersRules.GetUserPledgeMoney(UsersName));
		  }
		  catch(Exception ex)
	 
		  { throw new LogonException(ex.Message,ex); }
	  }

        /// <summary>
        /// 根据OperatorID获取医生列表
        /// </summary>
        /// <param name="OperatorID"></param>
        /// <returns></returns>
        public DataSet FindMedOrdDoctor(string OperatorID)
        {
            try
            {
                UsersRules ur = new UsersRules();
                return ur.FindMedOrdDoctor(OperatorID);

            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

		/// <summary>
		/// 根据用户ID取用户信息
		/// </summary>
		/// <param name="OperatroNo">用户ID</param>
		/// <returns></returns>
		public DataSet FindByUserID(string OperatroNo) 
		{
			try
			{
				UsersRules ur = new UsersRules();
				return ur.FindByUserID(OperatroNo);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
			
		/// <summary>
		/// 获取医生列表数据记录。
		/// </summary>
		/// <returns></returns>
		public DataSet FindDoctor()
		{
			try
			{
				// FindDoctor, FindDoctorByOffice and FindDoctorByOfficeID share one summary. They
				// differ only in the filter sent on: none, an office name, or an office ID.
				UsersRules ur =new UsersRules();
				return ur.FindDoctor();
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}

		/// <summary>
		/// 获取医生列表数据记录。
		/// </summary>
		/// <returns></returns>
		public DataSet FindDoctorByOffice(string officeName)
		{
			try
			{
				UsersRules ur =new UsersRules();
				return ur.FindDoctorByOffice(officeName);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		/// <summary>
		/// 获取医生列表数据记录。
		/// </summary>
		/// <returns></returns>
		public DataSet FindDoctorByOfficeID(string officeID)
		{
			try
			{
				UsersRules ur =new UsersRules();
				// Chosen when only an office ID is given. The two-argument overload further down
				// also takes a user ID.
				return ur.FindDoctorByOfficeID(officeID);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		/// <summary>
		/// 获取所有医生信息
		/// </summary>
		/// <returns></returns>
		public DataSet FindAllDoctorInfo()
		{
			try
			{
				UsersRules ur =new UsersRules();
				return ur.FindAllDoctorInfo();
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}

		/// <summary>
		/// 获取用户信息
		/// </summary>
		/// <param name="userID"></param>
		/// <returns></returns>
		public DataSet FindByUserInfo(string userID)
		{
			try 
			{
				UsersRules ur = new UsersRules();
				return ur.FindByUserInfo(userID);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}

    /// <summary>
    /// 门诊取药出库 医生列表
    /// </summary>
    /// <returns></returns>
    public DataSet FindClinicDoctor()
    {
      try
      {
        UsersRules ur = new UsersRules();
        return ur.FindClinicDoctor();
      }
      catch (Exception exp)
      {
        throw new LogonException(exp.Message, exp);
      }
    }
    /// <summary>
    /// 门诊取药出库 医生列表
    /// </summary>
    /// <returns></returns>
    public DataSet FindClinicDoctor(string strname, string operatorid)
    {
      try
      {
        // Both FindClinicDoctor overloads reach the UsersRules method of the same name with
        // exactly the arguments they receive, strname first and then operatorid.
        UsersRules ur = new UsersRules();
        return ur.FindClinicDoctor(strname, operatorid);
      }
      catch (Exception exp)
      {
        throw new LogonException(exp.Message, exp);
      }
    }
    /// <summary>
    /// 取相应类型的医生(护士)
    /// </summary>
    /// <param name="workKind"></param>
    /// <returns></returns>
    public DataSet FindUserInfo(string workKind)
    {
      try
      {
        UsersRules ur = new UsersRules();
        return ur.FindUserInfo(workKind);
      }
      catch (Exception exp)
      {
        throw new LogonException(exp.Message, exp);
      }
    }
    public DataSet FindUserInfoForLike(string workKind)
    {
      try
      {
        // Takes the same workKind argument as FindUserInfo but calls a separate rules method. Any
        // pattern characters must come from the caller, since nothing is added here.
        UsersRules ur = new UsersRules();
        return ur.FindUserInfoForLike(workKind);
      }
      catch (Exception exp)
      {
        throw new LogonException(exp.Message, exp);
      }
    }


    public DataSet FindUserInfo(string workKind, string officeid)
    {
      try
      {
        // Adds an office filter, passing workKind first and officeid second.
        UsersRules ur = new UsersRules();
        return ur.FindUserInfo(workKind, officeid);
      }
      catch (Exception exp)
      {
        throw new LogonException(exp.Message, exp);
      }
    }
    public DataSet FindUsers(string officeType, string workKind)
    {
      try
      {
        UsersRules ur = new UsersRules();
        // Argument order here is officeType then workKind. For FindUserInfo the order is workKind
        // then officeid, so swapping the strings still compiles but sends each value into the
        // other's place.
        return ur.FindUsers(officeType, workKind);
      }
      catch (Exception exp)
      {
        throw new LogonException(exp.Message, exp);
      }
    }

    public DataSet FindMainDoctor()
    {
      try
      {
        UsersRules ur = new UsersRules();
        return ur.FindMainDoctor();
      }
      catch (Exception exp)
      {
        throw new LogonException(exp.Message, exp);
      }
    }
    /// <summary>
    /// 获取科室手术员信息
    /// </summary>
    /// <param name="officeid"></param>
    /// <returns></returns>
    public DataSet FindUserOperatorInfo(string workKind, string officeid)
    {
      try
      {
        // The summary names only officeid, but workKind comes first and is passed through ahead of
        // it.
        UsersRules ur = new UsersRules();
        return ur.FindUserOperatorInfo(workKind, officeid);
      }
      catch (Exception exp)
      {
        throw new LogonException(exp.Message, exp);
      }
    }

    /// <summary>
    /// 查询手术护士
    /// </summary>
    /// <returns></returns>
    public DataSet FindOperationNurse()
    {
      // A failure here becomes a plain Exception rather than a LogonException. The inner exception
      // is kept, but a caller that catches only LogonException will not catch it.
      try
      {
        UsersRules ur = new UsersRules();
        return ur.FindOperationNurse();
      }
      catch (Exception ex)
      {
        throw new Exception(ex.Message, ex);
      }
    }

    /// <summary>
    /// 通过权限获取用户信息
    /// </summary>
    /// <returns></returns>
    public DataSet FindAllUsersByPrescriptionRight()
    {
        try
        {
            // Parameterless overload. The overload taking officeID, lower down, forwards that
            // value to the matching UsersRules overload.
            UsersRules usersRules = new UsersRules();
            return (usersRules.FindAllUsersByPrescriptionRight());
        }
        catch (Exception ex)
        {
            throw new Exception(ex.Message, ex);
        }
    }

    /// <summary>
    /// 查询医生信息
    /// </summary>
    /// <returns></returns>
    public DataSet FindDoctorExaminesInfo(string officeid)
    {
      try
      {
        UsersRules ur = new UsersRules();
        // The office ID is forwarded unchanged; errors again surface as a plain Exception with the
        // inner exception attached.
        return ur.FindDoctorExaminesInfo(officeid);
      }
      catch (Exception ex)
      {
        throw new Exception(ex.Message, ex);
      }
    }

    #region 修改医师多职称

    /// <summary>
    /// UpdatebyKey
    /// </summary>
    /// <param name="keyValue"></param>
    /// <param name="values"></param>
    /// <returns></returns>
    public int UpdatebyKey(string keyValue, Hashtable values)
    {
      try
      {
        UsersRules ur = new UsersRules();
        // Returns the int from UsersRules.UpdatebyKey as is. Neither the key nor the Hashtable of
        // values is checked here, so an empty Hashtable is passed on unchanged.
        return ur.UpdatebyKey(keyValue, values);
      }
      catch (Exception ex)
      {
        throw new Exception(ex.Message, ex);
      }
    }

    #endregion

    #region 查询医师信息

    /// <summary>
    /// 查询医师信息
    /// </summary>
    /// <param name="officeId"></param>
    /// <returns></returns>
    public DataSet FindDoctorInfo(string officeId, string registerTypeId)
    {
      try
      {
        UsersRules ur = new UsersRules();
        // Both filters are forwarded in the order officeId, then registerTypeId.
        return ur.FindDoctorInfo(officeId, registerTypeId);
      }
      catch (Exception ex)
      {
        throw new Exception(ex.Message, ex);
      }
    }

    #endregion

    #region 辅助查询
    /// <summary>
    /// 解析 通过医师姓名、科室ID获取医师ID
    /// </summary>
    /// <param name="UserName"></param>
    /// <param name="OfficeId"></param>
    /// <returns></returns>
    public DataSet FindUserIdByUserName(string UserName,string OfficeId)
    {
        try
        {
            UsersRules urule = new UsersRules();
            // UserName goes first and OfficeId second. The DataSet is returned without picking a
            // single ID out of it.
            return urule.FindUserIdByUserName(UserName, OfficeId);
        }
        catch(Exception ex)
        {
            throw new Exception(ex.Message, ex);
        }
    }

    /// <summary>
    /// 解析：查询录入人的法定签章人姓名
    /// </summary>
    /// <param name="strUserID"></param>
    /// <returns></returns>
    public DataSet FindExamineNameByUseID(string strUserID)
    {
        try
        {
            UsersRules usersRules = new UsersRules();
            return (usersRules.FindExamineNameByUseID(strUserID));
        }
        catch (Exception ex)
        {
            throw new Exception(ex.Message, ex);
        }
    }

    /// <summary>
    /// 解析：查询用户名(医师名或护士名等)
    /// </summary>
    /// <param name="userID"></param>
    /// <returns></returns>
    public DataSet FindUserNameByUserID(string userID)
    {
        try
        {
            UsersRules usersRules = new UsersRules();
            return (usersRules.FindUserNameByUserID(userID));
        }
        catch (Exception ex)
        {
            throw new Exception(ex.Message, ex);
        }
    }

    /// <summary>
    /// 解析 通过科室ID获取科室用户
    /// </summary>
    /// <param name="strOfficeID"></param>
    /// <returns></returns>
    public DataSet FindUserByOfficeID(string strOfficeID)
    {
        try
        {
            UsersRules usersRules = new UsersRules();
            // Single-argument overload. FindUserByOfficeID(strOfficeID, workKind) below adds a
            // work-kind filter.
            return (usersRules.FindUserByOfficeID(strOfficeID));
        }
        catch (Exception ex)
        {
            throw new Exception(ex.Message, ex);
        }
    }

    /// <summary>
    /// 根据科室ID、用户ID和法定签文人姓名，修改ExamineName
    /// </summary>
    /// <param name="strOfficeID"></param>
    /// <param name="strUserID"></param>
    /// <param name="strExamineName"></param>
    /// <returns></returns>
    public int UpdateExamineByOfficeIDAndUserID(string strOfficeID, string strUserID, string strExamineName)
    {
        try
        {
            UsersRules usersRules = new UsersRules();
            // The three strings go in as office ID, user ID and examine name. The int returned by
            // the rules update is passed back unchanged.
            return (usersRules.UpdateExamineByOfficeIDAndUserID(strOfficeID, strUserID, strExamineName));
        }
        catch (Exception ex)
        {
            throw new Exception(ex.Message, ex);
        }
    }

    /// <summary>
    /// 描述:通过权限获取用户信息
    /// </summary>
    /// <param name="officeID"></param>
    /// <returns></returns>
    public DataSet FindAllUsersByPrescriptionRight(string officeID)
    {
        try
        {
            UsersRules usersRules = new UsersRules();
            return (usersRules.FindAllUsersByPrescriptionRight(officeID));
        }
        catch (Exception ex)
        {
            throw new Exception(ex.Message, ex);
        }
    }


    /// <summary>
    /// 根据OfficeId和workKind获得医师信息
    /// </summary>
    /// <param name="strOfficeID"></param>
    /// <param name="workKind"></param>
    /// <returns></returns>
    public DataSet FindUserByOfficeID(string strOfficeID, string workKind)
    {
        try
        {
            UsersRules usersRules = new UsersRules();
            // Overload adding workKind after the office ID. It wraps errors in a plain Exception
            // like its single-argument counterpart.
            return (usersRules.FindUserByOfficeID(strOfficeID, workKind));
        }
        catch (Exception ex)
        {
            throw new Exception(ex.Message, ex);
        }
    }


    /// <summary>
    /// 解析：查询处方签名
    /// </summary>
    /// <param name="operatorid"></param>
    /// <returns></returns>
    public string FindUserNameByOperatorId(string operatorid)
    {
        try
        {
            UsersRules usersRules = new UsersRules();
            // Returns a string rather than the DataSet that FindUserNameByUserID gives.
            return usersRules.FindUserNameByOperatorId(operatorid);
        }
        catch (Exception ex)
        {
            throw new Exception(ex.Message, ex);
        }
    }
    /// <summary>
    /// 获取病区
    /// </summary>
    /// <param name="UserID"></param>
    /// <returns></returns>
    public string FindControlAreaByUserID(string UserID)
    {
        try
        {
            UsersRules rule = new UsersRules();
            // The area value comes back as a plain string straight from the rules layer, with no
            // null or empty check here.
            return rule.FindControlAreaByUserID(UserID);
        }
        catch (Exception ex)
        {
            throw new Exception(ex.Message, ex);
        }
    }

		/// <summary>
    /// 获取科室医生
    /// </summary>
    /// <param name="officeID"></param>
    /// <returns></returns>
    public DataSet FindDoctorByOfficeID(string userID, string officeID)
    {
        try
        {
            // Keeps LogonException wrapping, unlike most of its neighbours in this region. The
            // user ID is passed before the office ID.
            UsersRules usersRules = new UsersRules();
            return (usersRules.FindDoctorByOfficeID(userID, officeID));
        }
        catch (Exception ex)
        { throw new LogonException(ex.Message, ex); }
    }

        #endregion

        public DataSet FindDoctorByOfficeIDRoot(string operationID)
        {
            try
            {
                // Forwards to UsersRules.FindUserByOfficeIDRoot, whose name differs from this
                // facade method's. The single argument is named operationID here.
                UsersRules usersRules = new UsersRules();
                return (usersRules.FindUserByOfficeIDRoot(operationID));
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
	}
}
