/*
 * Reads and writes T_START_MONEY_SETTING rows, keyed by ID, through the IDataAccess given to the
 * constructor. The three write methods share one pattern. They build a SqlStruct whose ParamFields
 * tie each @ placeholder to a DataRow column, run it per row, and turn a zero affected-row count
 * or any other failure into a LogonException. updateEntity chooses its statement from each changed
 * row's RowState. The readers each fill the T_START_MONEY_SETTING table of a new typed
 * StartMoneySettingData, filtering by ID, by REBATEID, or by STARTMONEYTYPE 0 or 1. The type-1
 * readers can also match INHOSTIMES exactly or use it as an upper bound.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using EntityData.His.Common;
using Sylatro.ExceptionManagement;
namespace EntityDAO.His.Common
{	
	
	public class StartMoneySettingDAO : IEntityDAO
	{
		#region 公共构造函数
		/// <summary>
		/// Used by every method. It stays null with the parameterless constructor, so each method
		/// then fails inside its try and ends with a LogonException.
		/// </summary>
		private IDataAccess data;
		public StartMoneySettingDAO()
		{}

		public StartMoneySettingDAO(IDataAccess data)
		{
			this.data = data;
		}
	#endregion
	
		#region 接口实现
		/// <summary>
		/// 添加单条记录
		/// </summary>
		/// <param name="entityData">包含单条记录的DataSet</param>
		public void insertEntity(DataSet entityData)
		{
			try
			{			
				SqlStruct struPara = new SqlStruct();
				#region sql语句
				struPara.SqlString = @"INSERT INTO T_START_MONEY_SETTING (ID,REBATEID,STARTMONEYTYPE,STARTMONEY,INHOSTIMES,STARTISSTOP,STARTISSTOPDATE) values (@ID,@REBATEID,@STARTMONEYTYPE,@STARTMONEY,@INHOSTIMES,@STARTISSTOP,@STARTISSTOPDATE)";
				#endregion 

				#region 参数说明
				// The seven pairs bind each @ placeholder to the same-named column of the row
				// being inserted, and one SqlStruct serves every row.
				ParamField[] fields = new ParamField[7];
				fields[0]=new ParamField("@ID","ID");fields[1]=new ParamField("@REBATEID","REBATEID");fields[2]=new ParamField("@STARTMONEYTYPE","STARTMONEYTYPE");fields[3]=new ParamField("@STARTMONEY","STARTMONEY");fields[4]=new ParamField("@INHOSTIMES","INHOSTIMES");fields[5]=new ParamField("@STARTISSTOP","STARTISSTOP");fields[6]=new ParamField("@STARTISSTOPDATE","STARTISSTOPDATE");		
				#endregion
				struPara.ParamFields=fields;
				int row=0;
				// All rows of the table are inserted whatever their RowState. A row affecting
				// nothing throws, and inserts made earlier in the loop are not undone here.
				foreach(DataRow r in entityData.Tables["T_START_MONEY_SETTING"].Rows)
				{
					row=data.ExecuteNonQuery(r,struPara);
					if(row==0)
						throw new LogonException("记录没有新增成功！");				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}		
		}
		
		/// <summary>
		/// 更改单条记录
		/// </summary>
		/// <param name="entityData">包含单条记录的DataSet</param>
		public void updateEntity(DataSet entityData)
		{

			try
			{
				SqlStruct struPara = new SqlStruct();

				#region 参数说明
				ParamField[] fields;
				#endregion
				int row=0;
				// GetChanges gives a copy holding only added, deleted and modified rows, so
				// unchanged rows send nothing and the caller's row states are left alone. With no
				// pending changes it returns null, and the failure surfaces as a LogonException.
				foreach(DataRow r in entityData.GetChanges().Tables["T_START_MONEY_SETTING"].Rows)
				{
				switch(r.RowState)
				{
					case DataRowState.Added:
						struPara.SqlString = @"INSERT INTO T_START_MONEY_SETTING (ID,REBATEID,STARTMONEYTYPE,STARTMONEY,INHOSTIMES,STARTISSTOP,STARTISSTOPDATE) VALUES (@ID,@REBATEID,@STARTMONEYTYPE,@STARTMONEY,@INHOSTIMES,@STARTISSTOP,@STARTISSTOPDATE)";
						#region 生成sql语句
						fields = new ParamField[7];						
						fields[0]=new ParamField("@ID",	"ID");
						fields[1]=new ParamField("@REBATEID",	"REBATEID");
						fields[2]=new ParamField("@STARTMONEYTYPE",	"STARTMONEYTYPE");
						fields[3]=new ParamField("@STARTMONEY",	"STARTMONEY");
						fields[4]=new ParamField("@INHOSTIMES",	"INHOSTIMES");
						fields[5]=new ParamField("@STARTISSTOP",	"STARTISSTOP");
						fields[6]=new ParamField("@STARTISSTOPDATE",	"STARTISSTOPDATE");
						struPara.ParamFields=fields;
						row=data.ExecuteNonQuery(r,struPara);
						if(row==0)
							throw new LogonException("记录没有新增成功！");						
						break;
					#endregion
					case DataRowState.Deleted:
						struPara.SqlString ="DELETE FROM T_START_MONEY_SETTING WHERE ID=@ID";
						#region 生成sql语句
						fields = new ParamField[1];						
						fields[0]=new ParamField("@ID",	"ID");
						struPara.ParamFields=fields;
						// A Deleted row's values can't be read, so its original values are
						// restored on the copy before ID is read for the WHERE clause.
						r.RejectChanges();
						row=data.ExecuteNonQuery(r,struPara);
						if(row==0)
							throw new LogonException("记录没有删除成功！");						
						break;
					#endregion
					case DataRowState.Modified:
						// ID is only the WHERE key, so an update never changes it, while the six
						// other columns are overwritten from the row.
						struPara.SqlString = @"UPDATE T_START_MONEY_SETTING SET REBATEID=@REBATEID,STARTMONEYTYPE=@STARTMONEYTYPE,STARTMONEY=@STARTMONEY,INHOSTIMES=@INHOSTIMES,STARTISSTOP=@STARTISSTOP,STARTISSTOPDATE=@STARTISSTOPDATE WHERE ID=@ID";
						#region 生成sql语句
						fields = new ParamField[7];						
						fields[0]=new ParamField("@REBATEID",	"REBATEID");
						fields[1]=new ParamField("@STARTMONEYTYPE",	"STARTMONEYTYPE");
						fields[2]=new ParamField("@STARTMONEY",	"STARTMONEY");
						fields[3]=new ParamField("@INHOSTIMES",	"INHOSTIMES");
						fields[4]=new ParamField("@STARTISSTOP",	"STARTISSTOP");
						fields[5]=new ParamField("@STARTISSTOPDATE",	"STARTISSTOPDATE");
						fields[6]=new ParamField("@ID",	"ID");
						struPara.ParamFields=fields;
						row=data.ExecuteNonQuery(r,struPara);
						if(row==0)
							throw new LogonException("记录没有更新成功！");						
						break;
					#endregion
				}
				}
			}
			catch(Exception e)
			{
				// Every failure leaves as a LogonException with the original message and inner
				// exception. This includes the zero-row LogonExceptions thrown in the loop, which
				// get wrapped a second time.
				throw new LogonException(e.Message,e);
			}		

		}
		
		/// <summary>
		/// 删除单条记录
		/// </summary>
		/// <param name="entityData">包含单条记录的DataSet</param>
		public void deleteEntity(DataSet entityData)
		{
			
			try
			{
				SqlStruct struPara = new SqlStruct();
				#region sql语句
				struPara.SqlString = @"DELETE FROM T_START_MONEY_SETTING WHERE ID=@ID";
				#endregion 

				#region 参数说明
				ParamField[] fields = new ParamField[1];
				fields[0]=new ParamField("@ID","ID");
				#endregion
				struPara.ParamFields=fields;
				int row=0;
				// Each row's ID drives one DELETE, and the first row that removes nothing stops
				// the loop with a LogonException.
				foreach(DataRow r in entityData.Tables["T_START_MONEY_SETTING"].Rows)
				{
					row=data.ExecuteNonQuery(r,struPara);
					if(row==0)
						throw new LogonException("记录没有删除成功！");
				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}		

		}		
		
		/// <summary>
		/// 按主键查找记录
		/// </summary>
		/// <param name="strKeyValue">包含主键信息的object</param>
		/// <returns>包含相应记录的DataSet</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct struPara = new SqlStruct();
				string strSql="";

				QueryParameterCollection parameters;
				StartMoneySettingData objDataSet = new StartMoneySettingData();

                // The key object is bound to @ID as given. An ID with no record yields an empty
                // T_START_MONEY_SETTING table rather than an error.
                strSql = @"SELECT T_START_MONEY_SETTING.ID,T_START_MONEY_SETTING.REBATEID,T_START_MONEY_SETTING.STARTMONEYTYPE,T_START_MONEY_SETTING.STARTMONEY,T_START_MONEY_SETTING.INHOSTIMES,T_START_MONEY_SETTING.STARTISSTOP,T_START_MONEY_SETTING.STARTISSTOPDATE FROM T_START_MONEY_SETTING WHERE ID=@ID";
				#region SQL参数安排
				parameters = new QueryParameterCollection(1);
				parameters.Add("@ID",strKeyValue);
				#endregion
				data.ExecuteDataset(strSql,parameters,objDataSet,"T_START_MONEY_SETTING");
				return objDataSet;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}		

		}
		/// <summary>
		/// Only the first list element is used as the ID, and any others are ignored. An empty or
		/// null list throws inside the try and comes back as a LogonException.
		/// </summary>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				SqlStruct struPara = new SqlStruct();
				string strSql="";
				QueryParameterCollection parameters;
				StartMoneySettingData objDataSet = new StartMoneySettingData();
				strSql = @"SELECT T_START_MONEY_SETTING.ID,T_START_MONEY_SETTING.REBATEID,T_START_MONEY_SETTING.STARTMONEYTYPE,T_START_MONEY_SETTING.STARTMONEY,T_START_MONEY_SETTING.INHOSTIMES,T_START_MONEY_SETTING.STARTISSTOP,T_START_MONEY_SETTING.STARTISSTOPDATE FROM T_START_MONEY_SETTING WHERE ID=@ID";
				#region SQL参数安排
				parameters = new QueryParameterCollection(1);
				parameters.Add("@ID",KeyValue[0]);
				#endregion
				data.ExecuteDataset(strSql,parameters,objDataSet,"T_START_MONEY_SETTING");
				return objDataSet;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}		

		}
		#endregion	
    
		#region 一般方法

		/// <summary>
		/// 查找所有记录
		/// </summary>
        /// <returns>包含所有记录的DataSet</returns>
        public DataSet FindAll()
        {
            try
            {
                SqlStruct struPara = new SqlStruct();
                string strSql = "";
                StartMoneySettingData objDataSet = new StartMoneySettingData();

                // The join adds the rebate name under the alias REBATE and leaves out settings
                // whose REBATEID has no T_REBATETYPE row.
                strSql = @"SELECT T_START_MONEY_SETTING.*,T_REBATETYPE.REBATENAME As REBATE FROM T_START_MONEY_SETTING,T_REBATETYPE where T_START_MONEY_SETTING.REBATEID = T_REBATETYPE.REBATEID";
                data.ExecuteDataset(strSql, objDataSet, "T_START_MONEY_SETTING");
                return objDataSet;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }
        public DataSet GetClinicStartMoney(string rebateID)
        {
            try
            {
                SqlStruct struPara = new SqlStruct();
                string strSql = "";
                QueryParameterCollection parameters;
                StartMoneySettingData objDataSet = new StartMoneySettingData();
                // Only the rebate's rows with STARTMONEYTYPE 0 are returned, with no INHOSTIMES
                // filter. The GetInHos readers select type 1 instead.
                strSql = @"SELECT T_START_MONEY_SETTING.ID,T_START_MONEY_SETTING.REBATEID,T_START_MONEY_SETTING.STARTMONEYTYPE,T_START_MONEY_SETTING.STARTMONEY,T_START_MONEY_SETTING.INHOSTIMES,T_START_MONEY_SETTING.STARTISSTOP,T_START_MONEY_SETTING.STARTISSTOPDATE FROM T_START_MONEY_SETTING WHERE REBATEID=@REBATEID AND STARTMONEYTYPE=0";
                #region SQL参数安排
                parameters = new QueryParameterCollection(1);
                parameters.Add("@REBATEID", rebateID);
                #endregion
                data.ExecuteDataset(strSql, parameters, objDataSet, "T_START_MONEY_SETTING");
                return objDataSet;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }
        public DataSet GetInHosStartMoney(string rebateID, int inHosTimes)
        {
            try
            {
                SqlStruct struPara = new SqlStruct();
                string strSql = "";
                QueryParameterCollection parameters;
                StartMoneySettingData objDataSet = new StartMoneySettingData();
                // INHOSTIMES must equal the argument. With settings for 1, 3 and 5 and inHosTimes
                // 4, the table comes back empty.
                strSql = @"SELECT T_START_MONEY_SETTING.ID,T_START_MONEY_SETTING.REBATEID,T_START_MONEY_SETTING.STARTMONEYTYPE,T_START_MONEY_SETTING.STARTMONEY,T_START_MONEY_SETTING.INHOSTIMES,T_START_MONEY_SETTING.STARTISSTOP,T_START_MONEY_SETTING.STARTISSTOPDATE FROM T_START_MONEY_SETTING WHERE REBATEID=@REBATEID AND STARTMONEYTYPE=1 AND INHOSTIMES=@INHOSTIMES";
                #region SQL参数安排
                parameters = new QueryParameterCollection(2);
                parameters.Add("@REBATEID", rebateID);
                parameters.Add("@INHOSTIMES", inHosTimes);
                #endregion
                data.ExecuteDataset(strSql, parameters, objDataSet, "T_START_MONEY_SETTING");
                return objDataSet;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }
        public DataSet GetInHosStartMoney(string rebateID)
        {
            try
            {
                SqlStruct struPara = new SqlStruct();
                string strSql = "";
                QueryParameterCollection parameters;
                StartMoneySettingData objDataSet = new StartMoneySettingData();
                // Returns every type-1 setting for the rebate with no INHOSTIMES filter and no
                // ORDER BY, so row order is whatever the database yields.
                strSql = @"SELECT T_START_MONEY_SETTING.ID,T_START_MONEY_SETTING.REBATEID,T_START_MONEY_SETTING.STARTMONEYTYPE,T_START_MONEY_SETTING.STARTMONEY,T_START_MONEY_SETTING.INHOSTIMES,T_START_MONEY_SETTING.STARTISSTOP,T_START_MONEY_SETTING.STARTISSTOPDATE FROM T_START_MONEY_SETTING WHERE REBATEID=@REBATEID AND STARTMONEYTYPE=1";
                #region SQL参数安排
                parameters = new QueryParameterCollection(1);
                parameters.Add("@REBATEID", rebateID);
                #endregion
                data.ExecuteDataset(strSql, parameters, objDataSet, "T_START_MONEY_SETTING");
                return objDataSet;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }
        public DataSet GetInHosStartMoneyMaster(string rebateID, int inHosTimes)
        {
            try
            {
                SqlStruct struPara = new SqlStruct();
                string strSql = "";
                QueryParameterCollection parameters;
                StartMoneySettingData objDataSet = new StartMoneySettingData();
                // Keeps type-1 settings whose INHOSTIMES is at most the argument, largest first,
                // so row 0 is the closest threshold not above it. With settings for 1, 3 and 5 and
                // inHosTimes 4, rows come back as 3 then 1. With inHosTimes 0 the table is empty.
                strSql = @"SELECT T_START_MONEY_SETTING.ID,T_START_MONEY_SETTING.REBATEID,T_START_MONEY_SETTING.STARTMONEYTYPE,T_START_MONEY_SETTING.STARTMONEY,T_START_MONEY_SETTING.INHOSTIMES,T_START_MONEY_SETTING.STARTISSTOP,T_START_MONEY_SETTING.STARTISSTOPDATE FROM T_START_MONEY_SETTING WHERE REBATEID=@REBATEID AND STARTMONEYTYPE=1 AND INHOSTIMES<=@INHOSTIMES order by inhostimes desc";
                #region SQL参数安排
                parameters = new QueryParameterCollection(2);
                parameters.Add("@REBATEID", rebateID);
                parameters.Add("@INHOSTIMES", inHosTimes);
                #endregion
                data.ExecuteDataset(strSql, parameters, objDataSet, "T_START_MONEY_SETTING");
                return objDataSet;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }
		#endregion
	}
}
