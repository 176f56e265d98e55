/*
 * Exposes the inpatient medication-order record operations to remote callers. The class derives
 * from MarshalByRefObject, so under .NET remoting a client holds a proxy and each call runs where
 * the object lives. Each public method builds a fresh InHosLeechdomRecordRules object, forwards
 * its arguments unchanged and returns that object's result. Nothing is kept between calls, and the
 * facade itself imposes no call order. Exceptions from the rules layer are caught and rethrown as
 * LogonException with the original message and exception, except in FindSellAmount, which uses a
 * plain Exception. A few query methods switch the returned DataSet to binary remoting format
 * before returning it.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
using EntityData.His;
using BusinessRules.His;
namespace BusinessFacade.His.Inpatient
{
	/// <summary>
	/// 描 述：住院药剂单记录信息Facade
	/// 编写时间：2005-06-17
	/// </summary>
	public class InHosLeechdomRecordFacade : MarshalByRefObject
	{
		/// <summary>
		/// The constructor is empty because the class declares no fields, so any instance,
		/// including one activated remotely, behaves the same as any other.
		/// </summary>
		public InHosLeechdomRecordFacade()
		{

		}
		/// <summary>
		/// 插入实体数据
		/// </summary>
		public void insertEntity( DataSet entityData )
		{
			// The rules object is created inside the try. A failure while constructing it is
			// therefore wrapped the same way as a failure in the insert itself.
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules = new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// The DataSet is passed on untouched. Which tables and rows it must hold is
				// decided by the rules layer and is not checked here.
				entityRules.insertEntity( entityData );
			}
			catch( Exception e )
			{
				// Every exception type, including argument and database errors, becomes a
				// LogonException. Callers cannot tell failures apart by the caught type, but the
				// original exception is handed to the LogonException constructor along with its
				// message, so the cause travels with it.
				throw new	LogonException(e.Message,e);
			}
		}
		/// <summary>
		///更新实体
		/// </summary>
		public void updateEntity( DataSet entityData )
		{
			try
			{
				// A new rules instance is made for each call. Two updates through the same facade
				// instance share no in-memory rules state.
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules = new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				entityRules.updateEntity( entityData );
			}
			catch( Exception e )
			{
				// The same wrapping as in insertEntity applies, so an update failure and an insert
				// failure reach the caller as the same exception type.
				throw new	LogonException(e.Message,e);
			}
		}
		/// <summary>
		///更新实体
		/// </summary>
		public void updateMedicareInfo( DataSet entityData )
		{
			try
			{
				// updateMedicareInfo and updateEntity both take a DataSet but call different rules
				// methods. The method chosen, not the DataSet content, decides which update runs.
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules = new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				entityRules.updateMedicareInfo( entityData );
			}
			catch( Exception e )
			{
				// An exception from the medicare update is rethrown with its message unchanged.
				// Anything the rules layer reports in the message reaches the remote caller as is.
				throw new	LogonException(e.Message,e);
			}
		}
		/// <summary>
		///删除实体
		/// </summary>
		public void deleteEntity( DataSet entityData )
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules = new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// The rows to delete are found from the DataSet by the rules layer. An empty or
				// null DataSet reaches it unchanged, because this method does no checking.
				entityRules.deleteEntity( entityData );
			}
			catch( Exception e )
			{
				throw new	LogonException(e.Message,e);
			}
		}

		/// <summary>
		///根据主键查询实体数据
		/// </summary>
		public DataSet FindByPrimaryKey( object strKeyValue )
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules = new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// The key is typed object, so any key value passes through without conversion or a
				// null check at this layer.
				return entityRules.FindByPrimaryKey( strKeyValue );
			}
			catch( Exception e )
			{
				throw new	LogonException(e.Message,e);
			}
		}
		/// <summary>
		///根据键值数组查询数据
		/// </summary>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			// Overload resolution picks this version only when the argument's static type is
			// ArrayList. An ArrayList held in an object variable goes to the single-key overload
			// above.
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules = new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// The whole ArrayList is forwarded in one call. How the rules layer treats an
				// empty or duplicate-laden list is not decided here.
				return entityRules.FindByPrimaryKey( KeyValue );
			}
			catch( Exception e )
			{
				throw new	LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 获取未发送过的病人药剂数据
		/// 返回的数据表为：从药剂单主记录表关联单页表和药品列表表，其列包括：药剂单的全部列+药品名称
		/// 数据过滤条件：NeedSendLeechdomMark为false&药剂单当前处置科室校验标志为3
		/// 排序规则：住院号、药局ID、药剂单发送SEQID
		/// </summary>
		/// <param name="inHosId">住院号</param>
		/// <returns>未发送过的病人药剂数据</returns>
		public DataSet GetNoSendLeechdomData(string inHosId, string currMark)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules = new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// The result is kept in a local variable, rather than returned directly, so that
				// its RemotingFormat can be set first. currMark is forwarded unchanged, like
				// inHosId.
				DataSet ds = entityRules.GetNoSendLeechdomData(inHosId, currMark);
				// Binary format makes the DataSet serialize as binary rather than XML when it
				// crosses the remoting boundary, which keeps large results smaller. If the rules
				// layer returned null, this line throws and the catch reports it as a
				// LogonException.
				ds.RemotingFormat = SerializationFormat.Binary;
				return ds;	
			}
			catch( Exception e )
			{
				throw new	LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 根据病区药局查询病区药剂单
		/// </summary>
		/// <param name="inOffice">病区药局</param>
		/// <param name="pharmacyId">药局id</param>
		/// <returns>病区药剂单数据集</returns>
		public DataSet GetLeechdomByOffice(string inOffice,string pharmacyId)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// Both parameters are strings. Swapping the office and the pharmacy still compiles
				// but queries with the wrong values, so argument order must match the signature.
				return entityRules.GetLeechdomByOffice(inOffice,pharmacyId);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 根据住院号和MARK值从病患药剂单关系表中查询相关数据
		/// </summary>
		/// <param name="InHosID">住院流水号</param>
		/// <returns>病患药剂单关系表中相关数据集</returns>
		public DataSet GetInHosLeechdomByInHosID(string InHosID,string flag)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// This overload takes the flag as a string. The overload further down with an int
				// second argument calls a different rules method, so the static type of the second
				// argument decides which query runs.
				return entityRules.GetInHosLeechdomByInHosID(InHosID,flag);
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 根据住院明细账号，药剂单号获得发药项目的项目名称
		/// </summary>
		/// <param name="leechdomdetailno">药剂单明细号</param>
		/// <param name="clinictype">诊疗类型</param>
		/// <returns>包含药剂单发药项目的项目名称的数据集</returns>
		public DataSet GetInvoiceItemNameByLeechdomNO(string leechdomdetailno,int clinictype)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// clinictype travels as an int and leechdomdetailno as a string. Neither is parsed
				// or range-checked before the rules call.
				return entityRules.GetInvoiceItemNameByLeechdomNO( leechdomdetailno,clinictype);
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 根据住院号获取病人药剂单的相关数据(新增加医师诊断信息)
		/// </summary>
		/// <param name="InHosID">住院号</param>
		/// <returns>病人药剂单数据集</returns>
		public DataSet GetInHosLeechdomDataALLByInHosID(string InHosID)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// Only the inpatient number is sent from here. No mark or pharmacy argument
				// narrows this call at the facade level.
				return entityRules.GetInHosLeechdomDataALLByInHosID(InHosID);
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 根据住院号、药局ID和病区名查询病患药剂单
		/// </summary>
		/// <param name="inHosID">住院号</param>
		/// <param name="pharmacyId">药局ID</param>
		/// <param name="officeName">病区名</param>
		/// <returns>药剂单数据集</returns>
		public DataSet GetLeechdomByInHosIDPharmacyIdOfficeName(string inHosID,string pharmacyId,string officeName)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// All three arguments are strings in the order inpatient number, pharmacy ID,
				// office name. A mismatched order compiles silently.
				return entityRules.GetLeechdomByInHosIDPharmacyIdOfficeName(inHosID,pharmacyId,officeName);
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}
		
		/// <summary>
		/// 根据病区药局获得病患药剂单
		/// </summary>
		/// <param name="inHosID">住院号</param>
		/// <param name="pharmacyId">药局ID</param>
		/// <returns>病患药剂单数据集</returns>
		public DataSet GetLeechdomByInHosIDPharmacyId(string inHosID,string pharmacyId)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// This is the two-string version without the office name. The three-string
				// overload above is a separate rules call, not a wrapper around this one.
				return entityRules.GetLeechdomByInHosIDPharmacyId(inHosID,pharmacyId);
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 获得住院未发送药剂单,条件固定为临床药剂科校验标志为3&住院号为指定的值&药剂单单页未发送且单页编号为指定值。
		/// </summary>
		public DataSet getLeechdomData( string inHosID,string mxzh )
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// C# is case-sensitive, so this lower-case getLeechdomData is a different method
				// from the GetLeechdomData overloads below. Callers must match the casing to reach
				// this version rather than GetLeechdomData(string, string).
				return entityRules.getLeechdomData(inHosID,mxzh);
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 获得病患药剂单及药品信息
		/// 描述：当科室药房ID为空时，返回指定住院号的病患历史药剂单和药品名称的集合；否则返回未发送药剂单和药品名称的集合
		/// </summary>
		/// <param name="inHosID">住院号</param>
		/// <param name="PharmacyId">科室药房ID</param>
		/// <returns>病患药剂单及药品信息</returns>
		public DataSet GetLeechdomData(string inHosID, string PharmacyId)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// This has the same parameter types as getLeechdomData above. Only the casing of
				// the name separates the two calls.
				return entityRules.GetLeechdomData(inHosID,PharmacyId);			
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 获得病患药剂单及药品信息
		/// 描述：如果科室药房ID和病区名称为空时，返回指定住院号的历史病患药剂单和药品名称的集合
		///		　如果科室药房ID和病区名称不为空，首先查找相关的药剂单，
		///    如果找不到，则返回未发送药剂单的集合;如果找到则返回相关的集合
		/// </summary>
		/// <param name="inHosID">住院号</param>
		/// <param name="PharmacyId">科室药房ID</param>
		/// <param name="officeName">病区名称</param>
		/// <returns>病患药剂单及药品信息</returns>
		public DataSet GetLeechdomData(string inHosID, string PharmacyId, string officeName)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules
					=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// The branching between historical and unsent records described above is carried
				// out by the rules layer. This facade passes all three strings on, including null
				// or empty ones, without testing them.
				return entityRules.GetLeechdomData(inHosID,PharmacyId,officeName);			
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 根据病区信息查询病患药剂信息
		/// </summary>
		/// <param name="officeName">病区名称</param>
		/// <param name="PharmacyId">药局id</param>
		/// <returns>病患药剂信息</returns>
		public DataSet GetLeechdomByOfficePharmacy(string officeName,string PharmacyId)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules
					=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// The office name comes first and the pharmacy ID second, which is the reverse of
				// GetLeechdomByInHosIDPharmacyIdOfficeName, where the office name is last.
				return entityRules.GetLeechdomByOfficePharmacy(officeName,PharmacyId);			
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 描述：获得指定住院号、明细帐号的药剂单及药品的集合
		/// </summary>
		public DataSet FindLeechdomInfo( string inHosID,string detailAccountID)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// Both identifiers are strings and are forwarded as given. There is no mark
				// argument, unlike FindLeechdomInfoByAccountID below.
				return entityRules.FindLeechdomInfo(inHosID,detailAccountID);	
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 获得指定住院号、明细帐号的药剂信息
		/// </summary>
		public DataSet FindLeechdomInfoByAccountID(string inHosID,int currentInHosMark,string detailAccountID)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// currentInHosMark sits between the two string arguments, so calls differ from
				// FindLeechdomInfo by that int in the middle position.
				return entityRules.FindLeechdomInfoByAccountID(inHosID,currentInHosMark,detailAccountID);	
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 获得指定 病区（药局ID）和药房（药房id）的未发送药剂信息
		/// </summary>
		/// <param name="strOfficeId">药局ID</param>
		/// <param name="strPharmacyId">药房ID</param>
		/// <param name="intState">药剂单状态</param>
		/// <returns>病患药剂信息</returns>
		public DataSet GetPatientInfoByOfficeIDPharmacyID( string strOfficeId,string strPharmacyId,int intState)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// intState is forwarded as is. A later overload adds a fourth int,
				// leaveHosLeechdom, and forwards it to the matching rules overload.
				return entityRules.GetPatientInfoByOfficeIDPharmacyID(strOfficeId,strPharmacyId,intState);	
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 获得指定病区（药局ID）和药房（药房id）的 【未发送药剂信息】
		/// </summary>
		public DataSet GetLeechdomByOfficeIdPharmacyId( string strOfficeId,string strPharmacyId,int intState)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// This is paired with the four-argument overload further down, which also carries
				// leaveHosLeechdom. The argument count decides which rules method runs.
				return entityRules.GetLeechdomByOfficeIdPharmacyId(strOfficeId,strPharmacyId,intState);	
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 获得指定住院号、药局、药房的药剂的明细帐号信息
		/// </summary>
		public DataSet GetDetailIdByInHosIdOfficeIdPharmacyId( string strInHosId,string strOfficeId,string strPharmacyId,int intState)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// The three strings are inpatient number, office, then pharmacy, followed by the
				// state. The five-argument overload later adds leaveHosLeechdom.
				return entityRules.GetDetailIdByInHosIdOfficeIdPharmacyId(strInHosId,strOfficeId,strPharmacyId,intState);	
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 获得指定住院号、病区（药局ID）、药房（药房id）药剂信息
		/// </summary>
		public DataSet GetLeechdomData( string inHosId,string officeId,string pharmacyId,int state)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// This four-argument GetLeechdomData differs from the two- and three-string
				// overloads by its int state. The compiler selects it only when an int is supplied
				// last.
				return entityRules.GetLeechdomData(inHosId,officeId,pharmacyId,state);	
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 获得指定住院号、药剂单状态的病区药剂信息
		/// </summary>
		public DataSet FindOfficeByInHosId( string inHosId, int state)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// state is an int passed straight through. The three-argument overload further
				// down adds leaveHosLeechdom.
				return entityRules.FindOfficeByInHosId(inHosId, state);	
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 根据住院流水号从住院药剂单记录表中获取住院药剂单数据
		/// </summary>
		/// <param name="InHosID">住院流水号</param>
		/// <returns>住院药剂单数据集</returns>
		public DataSet GetInHosLeechdomByInHosID(string InHosID)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// Three methods share this name: this one with only the inpatient number, one with
				// a string flag, and one with an int mark. Each calls its own rules overload.
				return entityRules.GetInHosLeechdomByInHosID(InHosID);
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 根据住院流水号从住院药剂单记录表中获取住院药剂单数据
		/// </summary>
		/// <param name="InHosID">住院流水号</param>
		/// <returns>住院药剂单数据集</returns>
		public DataSet GetInHosLeechdomByInHosIDMerge(string InHosID)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// This has the same single-argument shape as GetInHosLeechdomByInHosID. Only the
				// rules method called differs.
				return entityRules.GetInHosLeechdomByInHosIDMerge(InHosID);
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 根据住院流水号查询住院药剂单记录信息
		/// </summary>
		/// <param name="InHosID">住院流水号</param>
		/// <returns>住院药剂单记录信息集</returns>
		public DataSet FindInHosLeechdomInfo(string InHosID)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// The inpatient number is the sole filter passed from here. The result DataSet is
				// returned in whatever format the rules layer produced.
				return entityRules.FindInHosLeechdomInfo(InHosID );
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 根据住院流水号从住院药剂单记录表中获取住院药剂单数据
		/// </summary>
		/// <param name="InHosID">住院流水号</param>
		/// <returns>住院药剂单数据集</returns>
		public DataSet GetInHosLeechdomByInHosIDX(string InHosID)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// Like the methods above it, this takes one string and calls a separately named
				// rules method. Renaming either side breaks the link, because the call is resolved
				// by exact name.
				return entityRules.GetInHosLeechdomByInHosIDX(InHosID);
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 根据住院流水号和当前住院标记从住院药剂单记录表中获取住院药剂单数据
		/// </summary>
		/// <param name="InHosID">住院流水号</param>
		/// <param name="CurrentInHosMark">当前住院标记</param>
		/// <returns>住院药剂单数据集</returns>
		public DataSet GetInHosLeechdomByInHosID(string InHosID,int CurrentInHosMark)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// This int-mark overload, like GetNoSendLeechdomData, switches the result to
				// binary remoting format. The string-flag and single-argument overloads of the
				// same name return the DataSet without this change.
				DataSet ds = entityRules.GetInHosLeechdomByInHosID(InHosID,CurrentInHosMark);
				// A null result makes this assignment throw. The catch then turns that into a
				// LogonException rather than returning null to the caller.
				ds.RemotingFormat = SerializationFormat.Binary;
				return ds;            	
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 描述：获得指定住院号、明细帐号的项目的药剂信息
		/// </summary>
		public double FindLeechdomInfoByMedicareClass( string inHosID,int currentInHosMark,string detailAccountID,string medicareClass)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// This returns a double rather than a DataSet, so no remoting format change
				// applies. A failure surfaces as a LogonException, never as a default value such
				// as 0.
				return entityRules.FindLeechdomInfoByMedicareClass(inHosID,currentInHosMark,detailAccountID,medicareClass);	
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 通过应用编号和药局编码获取药剂单信息
		/// </summary>
		/// <param name="applyId">应用编号</param>
		/// <param name="pharmacyId">药局编码</param>
		/// <returns>药剂单信息</returns>
		public DataSet FindLeechdomInfoByApplyIdPharmacyId(string applyId,string pharmacyId)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// applyId and pharmacyId are both strings. The single-argument
				// FindLeechdomInfoByApplyId below omits the pharmacy.
				return entityRules.FindLeechdomInfoByApplyIdPharmacyId(applyId,pharmacyId);	
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 通过应用编码获取药剂单信息
		/// </summary>
		/// <param name="applyId">应用编码</param>
		/// <returns>药剂单信息</returns>
		public DataSet FindLeechdomInfoByApplyId(string applyId)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// Only applyId is forwarded. Narrowing by pharmacy needs the two-argument method
				// above.
				return entityRules.FindLeechdomInfoByApplyId(applyId);	
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 根据申请单ID查找病患药剂单
		/// </summary>
		/// <param name="applyId">申请编码</param>
		/// <returns>病患药剂单</returns>
		public DataSet FindPatientLeechdomInfoByApplyId(string applyId)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// This is another applyId-only lookup. It calls a different rules method from
				// FindLeechdomInfoByApplyId, so the two can return differently shaped data.
				return entityRules.FindPatientLeechdomInfoByApplyId(applyId);	
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 通过申请编码查询长期医嘱药剂单
		/// </summary>
		/// <param name="applyId">申请编码</param>
		/// <returns>长期医嘱药剂单</returns>
		public DataSet FindLongTermMedOrdApplyIdLeechdomInfo(string applyId)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// The long-term, temporary, Jmd and all-records lookups below each take just
				// applyId. Which records are selected depends only on the rules method called.
				return entityRules.FindLongTermMedOrdApplyIdLeechdomInfo(applyId);	
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 通过申请编码查询临时医嘱药剂单
		/// </summary>
		/// <param name="applyId">申请编码</param>
		/// <returns>临时医嘱药剂单</returns>
		public DataSet FindTempMedOrdApplyIdLeechdomInfo(string applyId)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// The shape matches FindLongTermMedOrdApplyIdLeechdomInfo. Only the rules method
				// differs.
				return entityRules.FindTempMedOrdApplyIdLeechdomInfo(applyId);	
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 通过申请编码查询基药图药剂单
		/// </summary>
		/// <param name="applyId">申请编码</param>
		/// <returns>基药图药剂单</returns>
		public DataSet FindJmdApplyIdLeechdomInfo(string applyId)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// This forwards applyId to the Jmd variant of the rules lookup. The Jmd name is
				// used here as it stands.
				return entityRules.FindJmdApplyIdLeechdomInfo(applyId);	
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 通过申请编码查询所有药剂单
		/// </summary>
		/// <param name="applyId">申请编码</param>
		/// <returns>所有药剂单信息</returns>
		public DataSet FindApplyIdAllLeechdomInfo(string applyId)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// This single-argument FindApplyIdAllLeechdomInfo has two- and three-argument
				// overloads later that add leechdomConfig and leaveHosLeechdom.
				return entityRules.FindApplyIdAllLeechdomInfo(applyId);	
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 根据药局、生成药剂单时间查询院内药剂和院外药剂的药剂数量
		/// </summary>
		/// <param name="pharmacyId">药局</param>
		/// <param name="startTime">开始时间</param>
		/// <param name="endTime">结束时间</param>
		/// <returns>取药数量</returns>
		public DataSet FindInHosAndOutHosRecipeAmount(string pharmacyId,string startTime,string endTime)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// The start and end times are strings and are passed unparsed, so their format
				// must be what the rules layer expects. The antibacterial statistics methods below
				// take DateTime instead.
				return entityRules.FindInHosAndOutHosRecipeAmount(pharmacyId,startTime,endTime);	
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 通过申请编码、药剂单状态、执行类型和专科药剂科室ID查询是否为专科药剂单和执行类型对应的药剂信息
		/// </summary>
		/// <param name="applyId">申请编码</param>
		/// <param name="state">药剂单状态</param>
		/// <param name="execType"> 执行类型</param>
		/// <param name="leechdomConfig">专科药剂科室ID</param>
		/// <returns>专科药剂信息</returns>
		public DataSet FindKfOrNotKfLeechdomInfo(string applyId,int state,string execType,string leechdomConfig)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// execType and leechdomConfig are strings and state is an int. A five-argument
				// overload further down adds leaveHosLeechdom.
				return entityRules.FindKfOrNotKfLeechdomInfo(applyId,state,execType,leechdomConfig);	
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 通过申请编码、药剂单状态、药剂单来源类型和临床药剂科室ID查询临时和长期医嘱相应药剂信息
		/// </summary>
		/// <param name="applyId">申请编码</param>
		/// <param name="state">药剂单状态</param>
		/// <param name="leechSourceType">药剂单来源类型</param>
		/// <param name="leechdomConfig">临床药剂科室ID</param>
		/// <returns>长期或临时医嘱药剂信息</returns>
		public DataSet FindLongTermOrTempMedOrdLeechdomInfo(string applyId,int state,string leechSourceType,string leechdomConfig)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// This has the same shape as FindKfOrNotKfLeechdomInfo, with leechSourceType in
				// the execType position. A five-argument overload with leaveHosLeechdom follows
				// later.
				return entityRules.FindLongTermOrTempMedOrdLeechdomInfo(applyId,state,leechSourceType,leechdomConfig);	
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 通过申请编码、药剂单状态、药剂单来源类型和临床药剂科室ID查询临时和长期医嘱相应药剂信息和药剂明细
		/// </summary>
		/// <param name="applyId">申请编码</param>
		/// <param name="state">药剂单状态</param>
		/// <param name="leechSourceType">药剂单来源类型</param>
		/// <param name="leechdomConfig">临床药剂科室ID</param>
		/// <param name="leaveHosLeechdom">离院带药剂</param>
		/// <param name="LeechdomSign">药剂标识</param>
		/// <returns>长期或临时医嘱药剂信息</returns>
		public DataSet FindLongOrTempMedOrdDetailInfo(string applyId,int state,string leechSourceType,string leechdomConfig,int leaveHosLeechdom,string LeechdomSign)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// Six arguments are forwarded in order. The two ints, state and leaveHosLeechdom,
				// are separated by strings, so a misplaced int is caught by the compiler only if
				// the types differ at that position.
				return entityRules.FindLongOrTempMedOrdDetailInfo(applyId,state,leechSourceType,leechdomConfig,leaveHosLeechdom,LeechdomSign);	
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 通过申请编码、药剂单状态、是否基药图和基药图药剂科室ID查询是否基药图药剂单药剂信息
		/// </summary>
		/// <param name="applyId">申请编码</param>
		/// <param name="state">药剂单状态</param>
		/// <param name="isJmd">是否基药图</param>
		/// <param name="leechdomConfig">临床药剂科室ID</param>
		/// <returns>是否基药图或临时医嘱药剂信息</returns>
		public DataSet FindJmdOrNotJmdApplyIdLeechdomInfo(string applyId,int state,bool isJmd,string leechdomConfig)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// isJmd is a bool, which makes this signature distinct from
				// FindKfOrNotKfLeechdomInfo despite the same argument count.
				return entityRules.FindJmdOrNotJmdApplyIdLeechdomInfo(applyId,state,isJmd,leechdomConfig);	
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 通过申请编码、药剂科室ID查询药剂信息
		/// </summary>
		/// <param name="applyId">申请编码</param>
		/// <param name="leechdomConfig">药剂科室ID</param>
		/// <returns>所有药剂信息</returns>
		public DataSet FindApplyIdAllLeechdomInfo(string applyId,string leechdomConfig)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// This two-argument overload adds leechdomConfig to the applyId-only version
				// above. The three-argument version later adds leaveHosLeechdom.
				return entityRules.FindApplyIdAllLeechdomInfo(applyId,leechdomConfig);	
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}
		
		/// <summary>
		/// 生成住院药剂单成功后更改药剂单转入事务编号，并且标记上传
		/// </summary>
		/// <param name="inHosID">住院流水号</param>
		/// <param name="currentInHosMark">当前住院标记</param>
		/// <param name="detailAccountID">明细账号</param>
		/// <param name="leechdomNo">药剂单号</param>
		/// <param name="leechdomState">药剂单状态</param>
		/// <param name="transNumber">转入事务编号</param>
		/// <param name="upLoadTime">服务器转人时间</param>
		public void UpdateTransNumberAndUpLoadTime(string inHosID,int currentInHosMark,
			string detailAccountID, string leechdomNo, int leechdomState, string transNumber,string upLoadTime)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules
					=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// This is a void update, so success is signalled only by returning without an
				// exception. upLoadTime travels as a string, not a DateTime.
				entityRules.UpdateTransNumberAndUpLoadTime(inHosID,currentInHosMark,detailAccountID,
					leechdomNo,leechdomState,transNumber,upLoadTime);			
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 生成住院药剂单成功后更改药剂单转入事务编号，并且标记上传
		/// </summary>
		/// <param name="inHosID">住院流水号</param>
		/// <param name="currentInHosMark">当前住院标记</param>
		/// <param name="detailAccountID">明细账号</param>
		/// <param name="leechdomNo">药剂单号</param>
		/// <param name="leechdomState">药剂单状态</param>
		/// <param name="transNumber">转入事务编号</param>
		/// <param name="upLoadTime">服务器转人时间</param>
		public void UpdateTransNumberAndUpLoadTime(string inHosID,int currentInHosMark,
			string detailAccountID, string leechdomNo, int leechdomState, string transNumber,string upLoadTime,decimal discountdefray)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules
					=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// This overload adds discountdefray as a decimal, keeping an exact decimal amount
				// across the call. It calls the rules layer's eight-argument version, while the
				// overload above calls the seven-argument one.
				entityRules.UpdateTransNumberAndUpLoadTime(inHosID, currentInHosMark, detailAccountID,
					leechdomNo, leechdomState, transNumber, upLoadTime, discountdefray);
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 查询病患药剂单记录
		/// </summary>
		/// <param name="inHosID">住院流水号</param>
		/// <param name="currentInHosMark">当前住院标记</param>
		/// <param name="detailAccountID">明细账号</param>
		/// <returns>病患药剂单记录</returns>
		public DataSet FindLeechdomRecord(string inHosID,int currentInHosMark,
			string detailAccountID,string leechdomNo,int leechdomState)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules
					=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// This takes the same leading identifiers as UpdateTransNumberAndUpLoadTime but
				// returns the matching records instead of changing them.
				return entityRules.FindLeechdomRecord(inHosID,currentInHosMark,detailAccountID,
					leechdomNo,leechdomState);			
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 获得指定 病区（药局ID）和药房（药房id）的未发送药剂信息
		/// </summary>
		/// <param name="strOfficeId">药局ID</param>
		/// <param name="strPharmacyId">药房ID</param>
		/// <param name="intState">药剂单状态</param>
		/// <param name="leaveHosLeechdom">离院带药剂</param>
		/// <returns>病患药剂信息</returns>
		public DataSet GetPatientInfoByOfficeIDPharmacyID( string strOfficeId,string strPharmacyId,int intState, int leaveHosLeechdom)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// The leaveHosLeechdom overload of GetPatientInfoByOfficeIDPharmacyID forwards all
				// four values to the matching four-argument rules method.
				return entityRules.GetPatientInfoByOfficeIDPharmacyID(strOfficeId,strPharmacyId,intState, leaveHosLeechdom);	
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 获得指定病区（药局ID）和药房（药房id）的 【未发送药剂信息】
		/// </summary>
		public DataSet GetLeechdomByOfficeIdPharmacyId( string strOfficeId,string strPharmacyId,int intState,int leaveHosLeechdom)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// This is the leaveHosLeechdom variant of GetLeechdomByOfficeIdPharmacyId. The
				// three-argument version earlier calls a different rules overload.
				return entityRules.GetLeechdomByOfficeIdPharmacyId(strOfficeId,strPharmacyId,intState, leaveHosLeechdom);	
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 获得指定住院号、药局、药房的药剂的明细帐号信息
		/// </summary>
		public DataSet GetDetailIdByInHosIdOfficeIdPharmacyId( string strInHosId,string strOfficeId,string strPharmacyId,int intState, int leaveHosLeechdom)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// Five arguments: three strings, then state, then leaveHosLeechdom. Both ints are
				// adjacent, so swapping them compiles without warning.
				return entityRules.GetDetailIdByInHosIdOfficeIdPharmacyId(strInHosId,strOfficeId,strPharmacyId,intState, leaveHosLeechdom);	
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 获得指定住院号、病区（药局ID）、药房（药房id）药剂信息
		/// </summary>
		public DataSet GetLeechdomData( string inHosId,string officeId,string pharmacyId,int state, int leaveHosLeechdom)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// This five-argument GetLeechdomData has the same parameter list as
				// FindNotSendInfo below. The two are told apart only by name.
				return entityRules.GetLeechdomData(inHosId,officeId,pharmacyId,state,leaveHosLeechdom);	
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 通过申请编码、药剂单状态、执行类型和专科药剂科室ID查询是否为专科药剂单和执行类型对应的药剂信息
		/// </summary>
		/// <param name="applyId">申请编码</param>
		/// <param name="state">药剂单状态</param>
		/// <param name="execType"> 执行类型</param>
		/// <param name="leechdomConfig">专科药剂科室ID</param>
		/// <param name="leaveHosLeechdom">离院带药剂</param>
		/// <returns>专科药剂信息</returns>
		public DataSet FindKfOrNotKfLeechdomInfo(string applyId,int state,string execType,string leechdomConfig, int leaveHosLeechdom)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// This adds leaveHosLeechdom as a trailing int. Its other arguments and their
				// order match the four-argument FindKfOrNotKfLeechdomInfo.
				return entityRules.FindKfOrNotKfLeechdomInfo(applyId,state,execType,leechdomConfig, leaveHosLeechdom);	
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 通过申请编码、药剂单状态、药剂单来源类型和临床药剂科室ID查询临时和长期医嘱相应药剂信息
		/// </summary>
		/// <param name="applyId">申请编码</param>
		/// <param name="state">药剂单状态</param>
		/// <param name="leechSourceType">药剂单来源类型</param>
		/// <param name="leechdomConfig">临床药剂科室ID</param>
		/// <param name="leaveHosLeechdom">离院带药剂</param>
		/// <returns>长期或临时医嘱药剂信息</returns>
		public DataSet FindLongTermOrTempMedOrdLeechdomInfo(string applyId,int state,string leechSourceType,string leechdomConfig, int leaveHosLeechdom)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// This trailing-int overload of FindLongTermOrTempMedOrdLeechdomInfo is forwarded
				// unchanged to the rules layer.
				return entityRules.FindLongTermOrTempMedOrdLeechdomInfo(applyId,state,leechSourceType,leechdomConfig, leaveHosLeechdom);	
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 通过申请编码、药剂单状态、是否基药图和基药图药剂科室ID查询是否基药图药剂单药剂信息
		/// </summary>
		/// <param name="applyId">申请编码</param>
		/// <param name="state">药剂单状态</param>
		/// <param name="isJmd">是否基药图</param>
		/// <param name="leechdomConfig">临床药剂科室ID</param>
		/// <param name="leaveHosLeechdom">离院带药剂</param>
		/// <returns>是否基药图或临时医嘱药剂信息</returns>
		public DataSet FindJmdOrNotJmdApplyIdLeechdomInfo(string applyId,int state,bool isJmd,string leechdomConfig, int leaveHosLeechdom)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// bool isJmd is followed by the config string and the leaveHosLeechdom int. The
				// order mirrors the four-argument version with one int added.
				return entityRules.FindJmdOrNotJmdApplyIdLeechdomInfo(applyId,state,isJmd,leechdomConfig, leaveHosLeechdom);	
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 通过申请编码、药剂科室ID查询药剂信息
		/// </summary>
		/// <param name="applyId">申请编码</param>
		/// <param name="leechdomConfig">药剂科室ID</param>
		/// <param name="leaveHosLeechdom">离院带药剂</param>
		/// <returns>所有药剂信息</returns>
		public DataSet FindApplyIdAllLeechdomInfo(string applyId,string leechdomConfig, int leaveHosLeechdom)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// This three-argument overload carries applyId, leechdomConfig and
				// leaveHosLeechdom, and completes the set of FindApplyIdAllLeechdomInfo overloads.
				return entityRules.FindApplyIdAllLeechdomInfo(applyId,leechdomConfig, leaveHosLeechdom);	
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 获得指定住院号、药剂单状态的病区药剂信息
		/// </summary>
		public DataSet FindOfficeByInHosId( string inHosId, int state, int leaveHosLeechdom)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// This adds leaveHosLeechdom to FindOfficeByInHosId. Both int arguments are passed
				// as given.
				return entityRules.FindOfficeByInHosId(inHosId, state, leaveHosLeechdom);	
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 查询指定日期范围的抗菌药物使用统计
		/// </summary>
		/// <param name="startTime">开始时间</param>
		/// <param name="endTime">结束时间</param>
		/// <param name="type">统计类型，1，是抗菌药物，0，全部药物</param>
		public DataSet FindAutibacterialUseStat(DateTime startTime,DateTime endTime,string type)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// The dates arrive as DateTime and type as a string, so the documented values
				// travel as text. Nothing here checks that type is one of them.
				return entityRules.FindAutibacterialUseStat(startTime,endTime,type);	
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}
		
		/// <summary>
		/// 抗菌药物使用频度统计
		/// </summary>
		/// <param name="startTime">开始时间</param>
		/// <param name="endTime">结束时间</param>
		/// <param name="type">统计类型，1，是抗菌药物，0，全部药物</param>
		/// <param name="userate">使用频度百分比 A-原始值，B-百分比值</param>
		/// <param name="number">统计数</param>
		public DataSet FindAutibacterialFameStat(DateTime startTime,DateTime endTime,string type,string userate,int number)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// userate is a string and number an int. Both are forwarded with the dates and
				// type for the rules layer to interpret.
				return entityRules.FindAutibacterialFameStat(startTime,endTime,type,userate,number);	
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}                     
		}
		/// <summary>
		/// 查询切定科室使用抗菌药物的费用
		/// </summary>
		public DataSet FindOfficeUseAutibacterialMoney(DateTime startTime,DateTime endTime,string officeID,string type)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// The arguments are two DateTime bounds, then officeID and type as strings. The
				// office narrows the query that the rules layer runs.
				return entityRules.FindOfficeUseAutibacterialMoney(startTime,endTime,officeID,type);	
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 统计住院病人越权使用抗生素情况
		/// </summary>
		public DataSet FindAutibacterialOverStepAuthorityStat(DateTime startTime,DateTime endTime,string type)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// This takes the same DateTime range and type string as FindAutibacterialUseStat
				// but calls a different rules statistic.
				return entityRules.FindAutibacterialOverStepAuthorityStat(startTime,endTime,type);	
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}

		}

		/// <summary>
		/// 根据需要来获取该药剂科室还没发药的病人药剂数据
		/// </summary>
		public DataSet FindNotSendInfo( string inHosId,string officeId,string pharmacyId,int state,int leaveHosLeechdom)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// The parameter list is identical to the five-argument GetLeechdomData. Only the
				// called rules method, FindNotSendInfo, differs.
				return entityRules.FindNotSendInfo(inHosId,officeId,pharmacyId,state, leaveHosLeechdom);	
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}

		}
		/// <summary>
		/// 查询病患药剂单记录
		/// </summary>
		/// <param name="inHosID">住院流水号</param>
		/// <param name="detailAccountID">明细账号</param>
		/// <returns>病患药剂单记录</returns>
		public DataSet FindEcipeRecord(string inHosID, string detailAccountID, int leechdomSate, int sendLeechdomMark)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules
					=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// leechdomSate and sendLeechdomMark are ints forwarded as given, together with the
				// two string identifiers.
				return entityRules.FindEcipeRecord(inHosID, detailAccountID, leechdomSate, sendLeechdomMark);			
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 查找处方信息
		/// </summary>
		public DataSet FindEcipeListRecord(string inHosID, string StoreRoomID)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules
					=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// StoreRoomID is the second string. It is passed on unchanged with the inpatient
				// number.
				return entityRules.FindEcipeListRecord(inHosID,  StoreRoomID);			
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 获取指定住院号，已经发药，但还没有上传记费的处方内容。
		/// </summary>
		/// <param name="InHosID">住院号</param>
		public DataSet FindLeechdomDataNotUp(string InHosID)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules
					=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// The result is held so it can be switched to binary remoting format before it is
				// returned.
				DataSet ds = entityRules.FindLeechdomDataNotUp(InHosID);
				// Binary format keeps this DataSet compact across the remoting boundary. A null
				// result throws here and is reported as a LogonException.
				ds.RemotingFormat = SerializationFormat.Binary;
				return ds;
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 获取指定住院号，已经发药，但还没有上传记费的处方内容。
		/// </summary>
		/// <param name="InHosID">住院号</param>
		/// <param name="dateTime">日期时间</param>
		public DataSet FindLeechdomDataNotUp(string InHosID, string dateTime)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules
					=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// This overload adds dateTime as a string and otherwise follows the
				// single-argument version, including the switch to binary format.
				DataSet ds = entityRules.FindLeechdomDataNotUp(InHosID, dateTime);
				ds.RemotingFormat = SerializationFormat.Binary;
				return ds;
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 查找对应药剂的销售数量
		/// </summary>
		public DataSet FindSellAmount(string leechdomno,DateTime sDate,DateTime eDate)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules
					=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				// The product name and the two DateTime bounds are forwarded. The result is
				// returned without a format change.
				return entityRules.FindSellAmount(leechdomno,sDate,eDate);
			}
			catch(Exception e)
			{
				// Unlike every other method here, this one rethrows a plain Exception rather than
				// a LogonException. A caller catching only LogonException will not catch failures
				// from FindSellAmount.
				throw new Exception(e.Message,e);
			}

		}

		/// <summary>
		/// This calls the rules layer's GetInHosLeechdomRecordByInHosID, a separate method from
		/// GetInHosLeechdomByInHosID despite the similar name. The result is returned without a
		/// format change, and failures become LogonException.
		/// </summary>
		public DataSet GetInHosLeechdomRecordByInHosID(string InHosID)
		{
			try
			{
				BusinessRules.His.Inpatient.InHosLeechdomRecordRules entityRules=new BusinessRules.His.Inpatient.InHosLeechdomRecordRules();
				return entityRules.GetInHosLeechdomRecordByInHosID(InHosID);
			}
			catch(Exception ex)
			{
				throw new	LogonException(ex.Message,ex);
			}
		}
	}
}
