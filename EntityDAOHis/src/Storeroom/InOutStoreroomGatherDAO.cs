/*
 * Reads and writes the summary rows of table T_INOUTSTOREROOMGATHER. Each row holds an office, a
 * gather class, a start and end time, and buy, wholesale and retail prices. The IEntityDAO methods
 * work on a DataSet table of that name through the IDataAccess given to the constructor, binding
 * each row's columns to named placeholders through ParamField. The other query and delete methods
 * open their own connection from DataAccessFactory and close it in finally. Every method rethrows
 * any failure as a LogonException that keeps the original message and inner exception.
 */
using System;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;

using EntityData.His.Storeroom;

namespace EntityDAO.His.Storeroom
{
	/// <summary>
	/// 本类实现了类 InOutStoreroomGatherData 的数据库存取操作。
	/// 实现了接口  Sylatro.Framework.IEntityDAO 定义的方法；
	/// 针对表 T_INOUTSTOREROOMGATHER 完成数据的插入、修改、删除以及根据主键查询等功能。
	/// 
	/// </summary>
	public class InOutStoreroomGatherDAO: Sylatro.Framework.IEntityDAO
	{
		// 数据库访问类的对象
		private Sylatro.Data.IDataAccess data;

		/// <summary>
		/// 构造函数
		/// </summary>
		public InOutStoreroomGatherDAO()
		{			
		}


		/// <summary>
		/// 构造函数。
		/// </summary>
		/// <param name="data"> 数据库访问类的对象</param>
		public InOutStoreroomGatherDAO(Sylatro.Data.IDataAccess data)
		{
			// The field is set only here; the parameterless constructor leaves it null, so
			// insertEntity, updateEntity, deleteEntity(DataSet) and both FindByPrimaryKey
			// overloads need an instance built with this constructor.
			this.data = data;
		}
		#region IEntityDAO 成员
		/// <summary>
		/// 插入。
		/// </summary>
		/// <param name="entityData">数据集对象</param>
		public void insertEntity(System.Data.DataSet entityData) 
		{
			try
			{				
				// One SqlStruct serves every row; each ParamField pairs a placeholder with the
				// DataRow column whose value is bound to it on each execution.
				Sylatro.Data.SqlStruct ss=new SqlStruct();
				ss.SqlString="INSERT INTO T_INOUTSTOREROOMGATHER (BUYPRICE,ENDTIME,GATHERCLASS,ID,LEECHDOMCLASS,OFFICEID,OPERATORID,OPERATTIME,RETAILPRICE,STARTTIME,WHOLESALEPRICE,DOSAGETYPE) values (:BUYPRICE,:ENDTIME,:GATHERCLASS,:ID,:LEECHDOMCLASS,:OFFICEID,:OPERATORID,:OPERATTIME,:RETAILPRICE,:STARTTIME,:WHOLESALEPRICE,:DOSAGETYPE)";				
				ss.ParamFields=new ParamField[]
				{
					new ParamField(":BUYPRICE","BUYPRICE"),
					new ParamField(":ENDTIME","ENDTIME"),
					new ParamField(":GATHERCLASS","GATHERCLASS"),
					new ParamField(":ID","ID"),
					new ParamField(":LEECHDOMCLASS","LEECHDOMCLASS"),
					new ParamField(":OFFICEID","OFFICEID"),
					new ParamField(":OPERATORID","OPERATORID"),
					new ParamField(":OPERATTIME","OPERATTIME"),
					new ParamField(":RETAILPRICE","RETAILPRICE"),
					new ParamField(":STARTTIME","STARTTIME"),
					new ParamField(":WHOLESALEPRICE","WHOLESALEPRICE"),
					new ParamField(":DOSAGETYPE","DOSAGETYPE")
				};
				// Every row in the table is inserted whatever its RowState, so the table should
				// hold only rows meant to be added. If the DataSet has no table of this name, the
				// lookup yields null and the resulting exception is wrapped below.
				foreach (DataRow dr in entityData.Tables["T_INOUTSTOREROOMGATHER"].Rows)
				{
					// Each row is sent in its own call; if one fails, the loop stops, and the rows
					// before it have already been executed.
					this.data.ExecuteNonQuery(dr,ss);
				}
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 修改。
		/// </summary>
		/// <param name="entityData">数据集对象。</param>
		public void updateEntity(System.Data.DataSet entityData) 
		{
			try
			{
				SqlStruct ss=new SqlStruct();
				// GetChanges returns a copy holding only the changed rows, so unchanged rows issue
				// no SQL and edits to the copy leave entityData untouched. This method does not
				// call AcceptChanges, so entityData keeps its pending row states.
				foreach (DataRow dr in entityData.GetChanges().Tables["T_INOUTSTOREROOMGATHER"].Rows)
				{
					// The switch has no default branch, so a row state other than the three below
					// sends nothing.
					switch (dr.RowState)
					{
						case DataRowState.Added:
							// Like insertEntity, this INSERT writes the ID column, so added rows
							// must already carry their ID.
							ss.SqlString="INSERT INTO T_INOUTSTOREROOMGATHER (BUYPRICE,ENDTIME,GATHERCLASS,ID,LEECHDOMCLASS,OFFICEID,OPERATORID,OPERATTIME,RETAILPRICE,STARTTIME,WHOLESALEPRICE,DOSAGETYPE) values (:BUYPRICE,:ENDTIME,:GATHERCLASS,:ID,:LEECHDOMCLASS,:OFFICEID,:OPERATORID,:OPERATTIME,:RETAILPRICE,:STARTTIME,:WHOLESALEPRICE,:DOSAGETYPE)";
							
							ss.ParamFields=new ParamField[]
							{
								new ParamField(":BUYPRICE","BUYPRICE"),
								new ParamField(":ENDTIME","ENDTIME"),
								new ParamField(":GATHERCLASS","GATHERCLASS"),
								new ParamField(":ID","ID"),
								new ParamField(":LEECHDOMCLASS","LEECHDOMCLASS"),
								new ParamField(":OFFICEID","OFFICEID"),
								new ParamField(":OPERATORID","OPERATORID"),
								new ParamField(":OPERATTIME","OPERATTIME"),
								new ParamField(":RETAILPRICE","RETAILPRICE"),
								new ParamField(":STARTTIME","STARTTIME"),
								new ParamField(":WHOLESALEPRICE","WHOLESALEPRICE"),
								new ParamField(":DOSAGETYPE","DOSAGETYPE")
							};
							this.data.ExecuteNonQuery(dr,ss);
							break;
						// The DELETE keys on ID alone, so a deleted row removes at most the rows
						// sharing that ID.
						case DataRowState.Deleted:
							ss.SqlString="DELETE T_INOUTSTOREROOMGATHER WHERE ID=:ID";
							ss.ParamFields=new ParamField[]
							{
								new ParamField(":ID","ID")
							};
							// A row in Deleted state cannot have its current values read.
							// RejectChanges restores this copy's row to its original values so :ID
							// binds to the ID it was loaded with; only the GetChanges copy is
							// affected.
							dr.RejectChanges();
							this.data.ExecuteNonQuery(dr,ss);
							break;
						case DataRowState.Modified:
							// ID is left out of SET and used only in WHERE, so this statement
							// cannot change a row's key.
							ss.SqlString="UPDATE T_INOUTSTOREROOMGATHER SET BUYPRICE=:BUYPRICE,ENDTIME=:ENDTIME,GATHERCLASS=:GATHERCLASS,LEECHDOMCLASS=:LEECHDOMCLASS,OFFICEID=:OFFICEID,OPERATORID=:OPERATORID,OPERATTIME=:OPERATTIME,RETAILPRICE=:RETAILPRICE,STARTTIME=:STARTTIME,WHOLESALEPRICE=:WHOLESALEPRICE,DOSAGETYPE=:DOSAGETYPE WHERE ID=:ID";
							
							// The list keeps :ID even though ID is not in SET, because the WHERE
							// clause needs it.
							ss.ParamFields=new ParamField[]
							{
								new ParamField(":BUYPRICE","BUYPRICE"),
								new ParamField(":ENDTIME","ENDTIME"),
								new ParamField(":GATHERCLASS","GATHERCLASS"),
								new ParamField(":ID","ID"),
								new ParamField(":LEECHDOMCLASS","LEECHDOMCLASS"),
								new ParamField(":OFFICEID","OFFICEID"),
								new ParamField(":OPERATORID","OPERATORID"),
								new ParamField(":OPERATTIME","OPERATTIME"),
								new ParamField(":RETAILPRICE","RETAILPRICE"),
								new ParamField(":STARTTIME","STARTTIME"),
								new ParamField(":WHOLESALEPRICE","WHOLESALEPRICE"),
								new ParamField(":DOSAGETYPE","DOSAGETYPE")
							};
							this.data.ExecuteNonQuery(dr,ss);
							break;
					}
				}
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 删除。
		/// </summary>
		/// <param name="entityData">数据集对象</param>
		public void deleteEntity(System.Data.DataSet entityData) 
		{
			try
			{
				SqlStruct ss=new SqlStruct();
				// Every row in the table is bound by ID whatever its state. A row already marked
				// Deleted would throw when its ID is read, so the rows passed here must still be
				// readable.
				ss.SqlString="DELETE T_INOUTSTOREROOMGATHER WHERE ID=:ID";
				ss.ParamFields=new ParamField[]
				{
					new ParamField(":ID","ID")
				};
				foreach (DataRow dr in entityData.Tables["T_INOUTSTOREROOMGATHER"].Rows)
				{
					this.data.ExecuteNonQuery(dr,ss);
				}
			}
			catch(Exception ex)
			{						
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 根据主键查询T_INOUTSTOREROOMGATHER。
		/// </summary>
		/// <param name="strKeyValue">主键的值</param>
		/// <returns>查询出来的数据集对象</returns>
		public DataSet FindByPrimaryKey(object strKeyValue) 
		{
			try
			{
				SqlStruct ss=new SqlStruct();
				string strSql="";
				QueryParameterCollection ParamList;
				// The typed InOutStoreroomGatherData is filled under the table name below; when no
				// row matches, the table is simply empty.
				InOutStoreroomGatherData ds=new InOutStoreroomGatherData();
				strSql="SELECT T_INOUTSTOREROOMGATHER.BUYPRICE,T_INOUTSTOREROOMGATHER.ENDTIME,T_INOUTSTOREROOMGATHER.GATHERCLASS,T_INOUTSTOREROOMGATHER.ID,T_INOUTSTOREROOMGATHER.LEECHDOMCLASS,T_INOUTSTOREROOMGATHER.OFFICEID,T_INOUTSTOREROOMGATHER.OPERATORID,T_INOUTSTOREROOMGATHER.OPERATTIME,T_INOUTSTOREROOMGATHER.RETAILPRICE,T_INOUTSTOREROOMGATHER.STARTTIME,T_INOUTSTOREROOMGATHER.WHOLESALEPRICE,T_INOUTSTOREROOMGATHER.DOSAGETYPE from T_INOUTSTOREROOMGATHER WHERE ID=:ID";
				ParamList=new QueryParameterCollection(1);
				// The key object is bound as given, without conversion.
				ParamList.Add(":ID",strKeyValue);
				this.data.ExecuteDataset(strSql,ParamList,ds,"T_INOUTSTOREROOMGATHER");
				return ds;
			}
			catch(Exception ex)
			{						
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 根据主键查询T_INOUTSTOREROOMGATHER
		/// </summary>
		/// <param name="KeyValue">关键字类型的一维数组，存放的是关键字的数值</param>
		/// <returns>返回数据集的对象</returns>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue) 
		{ 
			try
			{
				SqlStruct ss=new SqlStruct();
				string strSql="";
				QueryParameterCollection ParamList;
				InOutStoreroomGatherData ds=new InOutStoreroomGatherData();
				strSql="SELECT T_INOUTSTOREROOMGATHER.BUYPRICE,T_INOUTSTOREROOMGATHER.ENDTIME,T_INOUTSTOREROOMGATHER.GATHERCLASS,T_INOUTSTOREROOMGATHER.ID,T_INOUTSTOREROOMGATHER.LEECHDOMCLASS,T_INOUTSTOREROOMGATHER.OFFICEID,T_INOUTSTOREROOMGATHER.OPERATORID,T_INOUTSTOREROOMGATHER.OPERATTIME,T_INOUTSTOREROOMGATHER.RETAILPRICE,T_INOUTSTOREROOMGATHER.STARTTIME,T_INOUTSTOREROOMGATHER.WHOLESALEPRICE,T_INOUTSTOREROOMGATHER.DOSAGETYPE from T_INOUTSTOREROOMGATHER WHERE ID=:ID";
				ParamList=new QueryParameterCollection(1);
				// Only the first element is used and any others are ignored; an empty list throws
				// ArgumentOutOfRangeException, which is wrapped below.
				ParamList.Add(":ID",KeyValue[0]);
                this.data.ExecuteDataset(strSql, ParamList, ds, "T_INOUTSTOREROOMGATHER");
				return ds;
			}
			catch(Exception ex)
			{						
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}

		}

		#endregion

        /// <summary>
        /// 行政办公室 辅建编中心 全部科室中 药品汇总表中 查询上次结账时间。
        /// </summary>
        /// <returns></returns>
        public object GetLastGatherTime(string Officed)
        {
            //创建一个数据库访问对象,并建立连接
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            // The local data shadows the field, so this method and those after it work without the
            // constructor-supplied access object. Each call opens and closes its own connection.
            data.Open();
            try
            {
                string strSql = "SELECT max(ENDTIME) from T_INOUTSTOREROOMGATHER  where OfficeId=:OfficeId";
                QueryParameterCollection ParamList = new QueryParameterCollection(1);
                // A null office id is sent as an empty string rather than as a database null.
                ParamList.Add(":OfficeId", Officed ?? string.Empty);
                DataSet ds = data.ExecuteDataset(strSql, ParamList);
                // MAX always yields exactly one row. When the office has no rows, the cell is
                // DBNull.Value, so callers must test for it before casting to a date.
                return ds.Tables[0].Rows[0][0];
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 药剂科、药房、全部科室 药品汇总明细表 查询时间跨段
        /// </summary>
        public DataSet GetGatherTimeSpan(string OfficeID)
        {
            //创建一个数据库访问对象,并建立连接
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                string strSql = string.Empty;
                // Both branches return the same two columns: ENDTIME and a text column TimeSpan
                // joining start and end with " ---  ". SQL Server style 20 renders a 19-character
                // "yyyy-mm-dd hh:mi:ss" value. The other branch casts to varchar(19) and
                // concatenates with ||.
                if (PersistenceProperty.DatabaseType == DatabaseType.SqlServer)//判断数据库类型
                {
                    // DISTINCT collapses the many rows of one period into a single entry. Ordering
                    // by ENDTIME descending puts the latest period in row 0.
                    strSql = "SELECT distinct ENDTIME,(Convert(varchar,STARTTIME,20) + ' ---  ' + Convert(varchar,ENDTIME,20)) AS  TimeSpan  from T_INOUTSTOREROOMGATHER where OfficeId=:OfficeId order by ENDTIME desc";
                }
                else
                {
                    strSql = "SELECT distinct ENDTIME,(CAST(STARTTIME AS varchar(19)) || ' ---  ' || CAST(ENDTIME AS VARCHAR(19))) AS  TimeSpan from T_INOUTSTOREROOMGATHER where OfficeId=:OfficeId order by ENDTIME desc";
                }
                QueryParameterCollection ParamList = new QueryParameterCollection(1);
                ParamList.Add(":OfficeId", OfficeID ?? string.Empty);
                return data.ExecuteDataset(strSql, ParamList);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 根据库房ID取得 上次结账时间点的 本结余dataset 库房汇总时
        /// </summary>
        /// <param name="StoreRoomID">库房ID</param>
        /// <returns>上月结余的dataset</returns>
        public DataSet GetLastBalance(string StoreRoomID)
        {
            //创建一个数据库访问对象,并建立连接
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DataSet ds = new DataSet();
                // Selects only the '本期结余' rows for the office at that office's latest ENDTIME. The
                // subquery takes the maximum over all gather classes, so if the latest period has
                // no '本期结余' rows, the result is empty. The three aliased columns repeat the price
                // columns under display names.
                string strSql = "SELECT  T_INOUTSTOREROOMGATHER.*,BUYPRICE as 购入价,WHOLESALEPRICE as 批发价,RETAILPRICE as 零售价 from T_INOUTSTOREROOMGATHER where GATHERCLASS='本期结余' and  OfficeId=:StoreRoomID and ENDTIME=(SELECT MAX(ENDTIME) FROM T_INOUTSTOREROOMGATHER WHERE OfficeId=:MaxStoreRoomID)";
                QueryParameterCollection ParamList = new QueryParameterCollection(2);
                // The same id is bound twice under two names, one for the outer filter and one for
                // the MAX subquery; both must stay equal or the end time would come from another
                // office.
                ParamList.Add(":StoreRoomID", StoreRoomID ?? string.Empty);
                ParamList.Add(":MaxStoreRoomID", StoreRoomID ?? string.Empty);
                return data.ExecuteDataset(strSql, ParamList, ds);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 取得 上次结账时间点的 本结余dataset 全部科室汇总时
        /// </summary>
        /// <returns>上月结余的dataset</returns>
        public DataSet GetLastBalance()
        {
            //创建一个数据库访问对象,并建立连接
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                // Same selection as the overload above, but the office is the fixed value '全部科室'
                // in both the outer filter and the subquery, so no parameters are bound.
                string strSql = "SELECT  T_INOUTSTOREROOMGATHER.*,BUYPRICE AS 购入价,WHOLESALEPRICE AS 批发价,RETAILPRICE AS 零售价 FROM T_INOUTSTOREROOMGATHER WHERE GATHERCLASS='本期结余' AND OFFICEID = '全部科室' AND ENDTIME=(SELECT MAX(ENDTIME) FROM T_INOUTSTOREROOMGATHER WHERE OFFICEID = '全部科室')";
                return data.ExecuteDataset(strSql);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 获得打印表的列标题
        /// </summary>
        /// <returns></returns>
        public DataSet GetPrintColumnName()
        {
            //创建一个数据库访问对象,并建立连接
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                // Returns one row per distinct gather class, sorted, so the column titles follow
                // that sort order.
                string strSql = "select distinct GATHERCLASS from  T_INOUTSTOREROOMGATHER order by GATHERCLASS";
                return data.ExecuteDataset(strSql);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 获得打印时需要的数据
        /// </summary>
        /// <param name="StoreRoomID"> 药剂科有输入 全部科室 无输入</param>
        /// <param name="EndTime"></param>
        /// <param name="MaterialFlag"></param>
        /// <returns></returns>
        public DataSet GetPrintDataTable(string StoreRoomID, DateTime EndTime, bool MaterialFlag)
        {
            //创建一个数据库访问对象,并建立连接
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DataSet ds = new DataSet();
                // Returns every gather class for the office and end time, ordered by LEECHDOMCLASS
                // and then GATHERCLASS.
                string strSql = "select T_INOUTSTOREROOMGATHER.* from T_INOUTSTOREROOMGATHER  where T_INOUTSTOREROOMGATHER.OfficeID=:StoreRoomID and EndTime=:EndTime order by LEECHDOMCLASS,GATHERCLASS";
                QueryParameterCollection ParamList = new QueryParameterCollection(2);
                // Unlike the methods above, a null id is passed as is rather than turned into an
                // empty string.
                ParamList.Add(":StoreRoomID", StoreRoomID);
                ParamList.Add(":EndTime", EndTime);
                return data.ExecuteDataset(strSql, ParamList, ds);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 获得打印需要的数据
        /// </summary>
        /// <param name="StoreRoomID">药剂科有该条件 全部科室没有该条件</param>
        /// <param name="EndTime"></param>
        /// <returns></returns>
        public DataSet GetPrintDataTable(string StoreRoomID, DateTime EndTime)
        {
            //创建一个数据库访问对象,并建立连接
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                // Reads T_INOUTLEECHDOMGATHER, not this class's table. It joins each row to
                // T_Codex_Detail by detail number and then to T_Codex by leechdomNo. Gather rows
                // with no matching detail and codex entry, or with a null LEECHDOMCLASS, drop out.
                // Rows are ordered by leechdomNo, then GATHERCLASS.
                string strSql = "select T_INOUTLEECHDOMGATHER.*,LEECHDOMCLASS,TRADENAME as CURRENCYNAME,SPECS,UNIT,PACK  from T_INOUTLEECHDOMGATHER ,T_Codex_Detail,T_Codex where  T_INOUTLEECHDOMGATHER.leechdomNo=T_Codex_Detail.LEECHDOMDETAILNO and  T_Codex.leechdomNo=T_Codex_Detail.leechdomNo and T_INOUTLEECHDOMGATHER.OfficeID=:StoreRoomID and EndTime=:EndTime and LEECHDOMCLASS is not  null  order by T_INOUTLEECHDOMGATHER.leechdomNo,GATHERCLASS";
                QueryParameterCollection ParamList = new QueryParameterCollection(2);
                ParamList.Add(":StoreRoomID", StoreRoomID);
                ParamList.Add(":EndTime", EndTime);
                return data.ExecuteDataset(strSql, ParamList);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 删除表
        /// </summary>
        /// <param name="StoreRoomID"></param>
        /// <param name="EndTime"></param>
        /// <returns></returns>
        public int deleteEntity(string StoreRoomID, DateTime EndTime)
        {
            //创建一个数据库访问对象,并建立连接
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                // Deletes in one statement every row for the office at that end time, across all
                // gather classes, as opposed to deleteEntity(DataSet), which deletes by ID.
                string strSql = "DELETE  from T_INOUTSTOREROOMGATHER  where OfficeID=:StoreRoomID and EndTime=:EndTime";
                QueryParameterCollection ParamList = new QueryParameterCollection(2);
                ParamList.Add(":StoreRoomID", StoreRoomID);
                ParamList.Add(":EndTime", EndTime);
                // The int returned is whatever ExecuteNonQuery reports for the statement.
                return data.ExecuteNonQuery(strSql, ParamList);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
	}
}
