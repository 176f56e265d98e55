/*
 * Inserts and reads T_PRECARD rows through an IDataAccess supplied to the constructor.
 * insertEntity runs one parameterised insert per row of the DataSet's T_PRECARD table. The two
 * finders fill a new PreCardData, either with every row ordered by OPERATEDATE or with rows inside
 * a date window. Every failure, including an insert that affects no row, reaches the caller as a
 * LogonException wrapping the original message.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using EntityData.His.CardClubManager;


namespace EntityDAO.His.CardClubManager
{
	public partial class PreCardDAO
	{
		/// <summary>
		/// The parameterless constructor leaves this unset, so the queries here rely on the
		/// IDataAccess overload having been used.
		/// </summary>
		private IDataAccess data;
		
		// construct functions
		public PreCardDAO(){}
		
		public PreCardDAO(IDataAccess data)
		{
			this.data=data;
		}
		
		// logic function prototypes
		public void insertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct struSqlStruct=new SqlStruct();
				struSqlStruct.SqlString="INSERT INTO T_PRECARD (CARDID,OPERATORID,OPERATEDATE) values (:CARDID,:OPERATORID,:OPERATEDATE)";
				// Each ParamField pairs a SQL placeholder with the DataRow column that supplies
				// its value for each row.
				struSqlStruct.ParamFields=new ParamField[]{new ParamField(":CARDID","CARDID"),
							 new ParamField(":OPERATORID","OPERATORID"),
							 new ParamField(":OPERATEDATE","OPERATEDATE")};

				int returnValue=0;		
				foreach(DataRow row in entityData.Tables["T_PRECARD"].Rows)
				{
					// Zero affected rows counts as failure, so the loop stops at that row and
					// later rows are not attempted.
					returnValue = data.ExecuteNonQuery(row,struSqlStruct);
					if(returnValue==0)				
					{
						throw new LogonException("数据插入失败!");
					}
				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);   
			}
		}

		public DataSet FindAll()
		{
			try
			{
				string sqlStr;
				PreCardData data=new PreCardData();
				sqlStr="SELECT * FROM T_PRECARD " 
					+ " ORDER BY OPERATEDATE";
				this.data.ExecuteDataset(sqlStr,data,"T_PRECARD");
				return data;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}


		/// <summary>
		/// FindByOperateDate：由操作日期
		///			       获取代发卡记录
		/// </summary>
		/// <returns>PreCardData</returns>
		public DataSet FindByOperateDate(DateTime startTime,DateTime endTime)
		{
			try
			{
				string sqlStr;
				QueryParameterCollection queryParameterCollection;
				PreCardData preCardData=new PreCardData();

				// The lower bound is exclusive and the upper bound inclusive, so a row stamped
				// exactly at startTime is skipped and one exactly at endTime is returned;
				// back-to-back windows never return the same row twice.
				sqlStr = "SELECT * FROM T_PRECARD WHERE OPERATEDATE > :STARTTIME AND OPERATEDATE <= :ENDTIME";
				queryParameterCollection = new QueryParameterCollection(2);
				queryParameterCollection.Add(":STARTTIME",startTime);
				queryParameterCollection.Add(":ENDTIME",endTime);
				data.ExecuteDataset(sqlStr,queryParameterCollection,preCardData,"T_PRECARD");
				return preCardData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		
	}
}
