namespace BusinessFacade.His.ClinicDoctor
{
	using System;
	using System.Data;
	using BusinessRules.His.ClinicDoctor;
	using Sylatro.ExceptionManagement;

	/// <summary>
	///		Summary description for ClinicEmrFacade.
	/// </summary>
	//MarshalByRefObject:声明应用程序的域边界跨越时，通过引用传送对象
	
	//通过引用封送诊所程序的对象
	public class ClinicEmrFacade : MarshalByRefObject
	{
		/// <summary>
		/// Remote callers get a proxy to this instance because the class derives from
		/// MarshalByRefObject, so every call below runs in the server's application domain.
		/// </summary>
		public ClinicEmrFacade()
		{
		}
		
		///   <summary>
		///		Insert an ClinicEmr into DB
		///		插入ClinicEmr到DB
		///   </summary>
		///		<parameters>
		///		<param name="entityData">a ClinicEmr entity to be inserted into DB</param>      
		///		</parameters>
		///<returns>没有返回值</returns>
		public void insertEntity(DataSet entityData)
		{
			// Every failure from the rules layer is rewrapped as LogonException, keeping the
			// original message and the inner exception, so remote callers see one exception type.
			try
			{
				// A new rules object is made per call; the facade keeps no state between calls.
				ClinicEmrRules entityRules = new ClinicEmrRules();
				entityRules.insertEntity(entityData);
			}	
			catch(Exception e)
			{
			//对LogonException异常的管理
				throw new LogonException(e.Message, e);
			}
		}
		
		
		///   <summary>
		///		Update a ClinicEmr from DB
		///		更新一条ClinicEmr的DB 
		///   </summary>
		///		<parameters>
		///		<param name="entityData">a ClinicEmr entity to be updated</param>      
		///		</parameters>
		///<returns>没有返回值</returns>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				ClinicEmrRules entityRules = new ClinicEmrRules();
				entityRules.updateEntity(entityData);
			}	
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}
		
		
		///   <summary>
		///		Delete an ClinicEmr from DB
		///		删除一条ClinicEmr从DB
		///   </summary>
		///		<parameters>
		///		<param name="entityData">an ClinicEmr entity to be deleteed</param>      
		///		</parameters>
		///<returns>没有返回值</returns>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				ClinicEmrRules entityRules = new ClinicEmrRules();
				entityRules.deleteEntity(entityData);
			}	
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}
		
		
		///   <summary>
		///		Find an ClinicEmr by id from DB
		///		发现一个ClinicEmr用ID从DB
		///   </summary>
		///		<parameters>
		///		<param name="strKeyValue">the Id of ClinicEmr</param>      
		///		</parameters>
		///<returns>返回结果集</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			// The object overload catches any key that is not statically a string; a string
			// argument binds to the string overload below.
			try
			{
				ClinicEmrRules entityRules = new ClinicEmrRules();
				return entityRules.FindByPrimaryKey(strKeyValue);
			}	
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// Compile-time overload resolution picks this overload for a string key, so the object
		/// version is reached only for other key types.
		/// </summary>
		public DataSet FindByPrimaryKey(string KeyValue)
		{
			try
			{
				ClinicEmrRules entityRules = new ClinicEmrRules();
				return entityRules.FindByPrimaryKey(KeyValue);
			}	
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

		public DataSet FindByRegisterID( string strCoordinatorId )
		{
			try
			{
				ClinicEmrRules entityRules = new ClinicEmrRules();
				return entityRules.FindByRegisterID( strCoordinatorId );
			}			
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

		public DataSet FindCompletedEmr( string strDay )
		{
			try
			{
				ClinicEmrRules entityRules = new ClinicEmrRules();
				return entityRules.FindCompletedEmr( strDay );
			}			
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// Creates a new ID through the rules layer on every call; a failed attempt surfaces as
		/// LogonException like every other method.
		/// </summary>
		public string GetNewClinicEmrPadID()
		{
			try
			{
				ClinicEmrRules entityRules = new ClinicEmrRules();
				return entityRules.GetNewClinicEmrPadID();
			}			
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}
		/// <summary>
		/// pageBegin and pageEnd are passed through unchanged, so their range and whether the ends
		/// are inclusive are decided by the rules layer.
		/// </summary>
		public DataSet FindClinicEmrQC(string dateStart, string dateEnd, string Officeid, string DoctorID, string PatientName, int pageBegin, int pageEnd)
		{
			try
			{
				ClinicEmrRules entityRules = new ClinicEmrRules();
				return entityRules.FindClinicEmrQC(dateStart, dateEnd, Officeid, DoctorID, PatientName, pageBegin, pageEnd);
			}			
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}
		/// <summary>
		/// Same query name with one argument; overloads are told apart only by the number of string
		/// parameters.
		/// </summary>
		public DataSet FindClinicEmrQC(string doctorid)
		{
			try
			{
				ClinicEmrRules entityRules = new ClinicEmrRules();
				return entityRules.FindClinicEmrQC(doctorid);
			}			
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}
		/// <summary>
		/// Two strings select this overload, so argument order (Diagnoseid, then Registerid) must
		/// match, since both are plain strings.
		/// </summary>
		public DataSet FindClinicEmrQC(string Diagnoseid, string Registerid)
		{
			try
			{
				ClinicEmrRules entityRules = new ClinicEmrRules();
				return entityRules.FindClinicEmrQC(Diagnoseid, Registerid);
			}			
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

	}
}
