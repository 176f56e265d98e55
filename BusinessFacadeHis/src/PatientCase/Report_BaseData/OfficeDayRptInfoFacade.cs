/*
 * Each public method is a thin pass-through to OfficeDayRptInfoRules for an office's daily report
 * data: it builds a new rules object, hands it the caller's arguments unchanged, and returns
 * whatever the rules object returns. No field is kept, so nothing is shared between calls and the
 * methods can be called in any order. Deriving from MarshalByRefObject lets a caller in another
 * application domain use an instance through a proxy. Any exception raised while building or
 * calling the rules object reaches the caller as a LogonException.
 */
using System;
using System.Data;

namespace BusinessFacade.His.PatientCase.Report_BaseData
{
	/// <summary>
	/// 类OfficeDayRptInfoFacade 的概要说明。
	/// </summary>
	public class OfficeDayRptInfoFacade : MarshalByRefObject
	{
		/// <summary>
		/// 功    能		往数据库插入一条记录
		/// 开发时间	2007-05-21
		/// 参    数	    DataSet 实体数据集
		/// 返 回 值		无
		/// </summary>
		public void insertEntity( DataSet entityData )
		{
			try
			{
				// A new rules instance is created on every call and dropped when the method
				// returns, so nothing set on one instance is seen by a later call.
				BusinessRules.His.PatientCase.Report_BaseData.OfficeDayRptInfoRules officeDayRptInfoRules = new BusinessRules.His.PatientCase.Report_BaseData.OfficeDayRptInfoRules();
				officeDayRptInfoRules.insertEntity( entityData );
			}
			catch(Exception ex)
			{
				// The original message is copied into the new LogonException and the caught
				// exception is kept as its inner exception. A caller catching LogonException
				// therefore receives every failure, including database or argument errors, and can
				// still read the original exception and its stack trace.
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}		
		}

		/// <summary>
		/// 功    能		往数据库插修改一条记录
		/// 开发时间	2007-05-21
		/// 参    数	    DataSet 实体数据集
		/// 返 回 值		无
		/// </summary>
		public void updateEntity( DataSet entityData )
		{
			try
			{
				BusinessRules.His.PatientCase.Report_BaseData.OfficeDayRptInfoRules officeDayRptInfoRules = new BusinessRules.His.PatientCase.Report_BaseData.OfficeDayRptInfoRules();
				officeDayRptInfoRules.updateEntity( entityData );
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}		
		}

		/// <summary>
		/// 功    能		往数据库插删一条记录
		/// 开发时间	2007-05-21
		/// 参    数	    DataSet 实体数据集
		/// 返 回 值		无
		/// </summary>
		public void deleteEntity( DataSet entityData )
		{
			try
			{
				BusinessRules.His.PatientCase.Report_BaseData.OfficeDayRptInfoRules officeDayRptInfoRules = new BusinessRules.His.PatientCase.Report_BaseData.OfficeDayRptInfoRules();
				officeDayRptInfoRules.deleteEntity( entityData );
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}		
		}

		/// <summary>
		/// 功    能		根据主键查找记录
		/// 开发时间	2007-05-21
		/// 参    数	    strKeyValue：主键值
		/// 返 回 值		DataSet：查出的实体数据集
		/// </summary>
		public DataSet FindByPrimaryKey( object strKeyValue )
		{
			try
			{
				BusinessRules.His.PatientCase.Report_BaseData.OfficeDayRptInfoRules officeDayRptInfoRules = new BusinessRules.His.PatientCase.Report_BaseData.OfficeDayRptInfoRules();
				return officeDayRptInfoRules.FindByPrimaryKey( strKeyValue );
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// The key list is forwarded as given. How its entries map to key columns, and what an
		/// empty or null list does, is decided by the rules layer.
		/// </summary>
		public DataSet FindByPrimaryKey_OtherInfo(System.Collections.Generic.List<string> strKeyValue )
		{
			try
			{
				BusinessRules.His.PatientCase.Report_BaseData.OfficeDayRptInfoRules officeDayRptInfoRules = new BusinessRules.His.PatientCase.Report_BaseData.OfficeDayRptInfoRules();
				return officeDayRptInfoRules.FindByPrimaryKey_OtherInfo( strKeyValue );
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// This overload is chosen when a DataTable and a flag are passed along with the DataSet.
		/// All three values are forwarded unchanged, and the table and flag take effect only
		/// through the rules layer.
		/// </summary>
		public void updateEntity(DataSet entityData,DataTable tb,bool isMod)
		{
			try
			{
				BusinessRules.His.PatientCase.Report_BaseData.OfficeDayRptInfoRules officeDayRptInfoRules = new BusinessRules.His.PatientCase.Report_BaseData.OfficeDayRptInfoRules();
				officeDayRptInfoRules.updateEntity(entityData,tb,isMod );
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}		
		}

		/// <summary>
		/// The bool comes straight from the rules layer. A failed lookup does not yield false: it
		/// raises a LogonException.
		/// </summary>
		public bool HaveByPrimaryKey(System.Collections.Generic.List<string> strKeyValue )
		{
			try
			{
				BusinessRules.His.PatientCase.Report_BaseData.OfficeDayRptInfoRules officeDayRptInfoRules = new BusinessRules.His.PatientCase.Report_BaseData.OfficeDayRptInfoRules();
				return officeDayRptInfoRules.HaveByPrimaryKey( strKeyValue );
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// The overload is picked from the argument's compile-time type. For example, a
		/// List&lt;string&gt; held in an object variable binds to FindByPrimaryKey(object) instead
		/// of this method.
		/// </summary>
		public DataSet FindByPrimaryKey( System.Collections.Generic.List<string> strKeyValue )
		{
			try
			{
				BusinessRules.His.PatientCase.Report_BaseData.OfficeDayRptInfoRules officeDayRptInfoRules = new BusinessRules.His.PatientCase.Report_BaseData.OfficeDayRptInfoRules();
				return officeDayRptInfoRules.FindByPrimaryKey( strKeyValue );
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public DataSet OfficeGetInOrOutInfo(DateTime iRPTDATE, string iOFFICEID )
		{
			try
			{
				BusinessRules.His.PatientCase.Report_BaseData.OfficeDayRptInfoRules officeDayRptInfoRules = new BusinessRules.His.PatientCase.Report_BaseData.OfficeDayRptInfoRules();
				// The DateTime is forwarded with its time of day intact, and any trimming to a
				// date happens in the rules layer.
				return officeDayRptInfoRules.OfficeGetInOrOutInfo(iRPTDATE,iOFFICEID);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 功    能		根据入院号查找记录
		/// 开发时间	2007-05-21
		/// 参    数	    iInhosid：入院号
		/// 返 回 值		DataSet：查出的实体数据集
		/// </summary>
		public DataSet GetDataByInhosid( string iInhosid )
		{
			try
			{
				BusinessRules.His.PatientCase.Report_BaseData.OfficeDayRptInfoRules officeDayRptInfoRules = new BusinessRules.His.PatientCase.Report_BaseData.OfficeDayRptInfoRules();
				return officeDayRptInfoRules.GetDataByInhosid(iInhosid);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 功    能		获取病房上一日转入/转出病人人数
		/// 开发时间	2007-05-24
		/// 参    数		报表日期、病区编号     
		/// 返 回 值		int：病区转入/转出病人人数
		/// </summary>
		public int GetOldCount_Other( DateTime iRPTDATE, string iOFFICEID )
		{
			try
			{
				BusinessRules.His.PatientCase.Report_BaseData.OfficeDayRptInfoRules officeDayRptInfoRules = new BusinessRules.His.PatientCase.Report_BaseData.OfficeDayRptInfoRules();
				// The count is returned exactly as the rules layer computes it, and this layer
				// adds no default.
				return officeDayRptInfoRules.GetOldCount_Other(iRPTDATE, iOFFICEID);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据条件获取数据
		/// </summary>
		/// <param name="condition">条件</param>
		/// <param name="Params">参数</param>
		/// <returns></returns>
		public DataSet GetDataByPara(string condition,params object[] Params)
		{
			try
			{
				BusinessRules.His.PatientCase.Report_BaseData.OfficeDayRptInfoRules officeDayRptInfoRules = new BusinessRules.His.PatientCase.Report_BaseData.OfficeDayRptInfoRules();
				// When the caller passes no values after the condition, C# builds an empty Params
				// array, so the rules layer receives an array of length zero rather than null. An
				// explicit null passed as the only extra argument arrives as null.
				return officeDayRptInfoRules.GetDataByPara(condition,Params);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}		
		}

		//根据条件获取数据
		public DataTable GetSameInOrOutInfoData(DataTable dt,DateTime dateTime, string Type)
		{
			try
			{
				BusinessRules.His.PatientCase.Report_BaseData.OfficeDayRptInfoRules officeDayRptInfoRules = new BusinessRules.His.PatientCase.Report_BaseData.OfficeDayRptInfoRules();
				// The table, date and type string are forwarded unchanged, and the returned
				// DataTable is whatever the rules layer produces.
				return officeDayRptInfoRules.GetSameInOrOutInfoData(dt,dateTime,Type);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}		
		}
	}
}
