/*
 * Maps rows of the T_CHECK_TYPE table in a DataSet to INSERT, UPDATE and DELETE statements, and
 * fills new CheckTypeData sets from SELECT queries. Every statement runs through the IDataAccess
 * given to the second constructor, so an instance made without one fails on first use. Each
 * ParamField pairs a SQL parameter with the column name to read from the DataRow passed to
 * ExecuteNonQuery. Write methods treat zero affected rows as failure, and every method rethrows
 * any exception as a LogonException carrying the original message.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{
    /// <summary>
    /// 检查类型表(T_CHECK_TYPE),数据访问层,对基本表(T_CHECK_TYPE)进行数据库访问操作
    /// </summary>
    public class CheckTypeDAO:IEntityDAO 
    {
        /// <summary>
        /// Every method dereferences this field; the parameterless constructor leaves it unset.
        /// </summary>
        private IDataAccess data;

        #region 建构函数
        public CheckTypeDAO()
        {
	    }
	    /// <summary>
	    /// Supplies the IDataAccess that every method in this class runs its statements through.
	    /// </summary>
	    public CheckTypeDAO(IDataAccess data)
	    {
            this.data = data;
	    }
        #endregion

        #region 接口方法
        /// <summary>
        /// Every row in T_CHECK_TYPE is inserted regardless of RowState; a zero count stops the
        /// loop with earlier inserts already executed.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                // One statement and parameter list are built once and reused for each row in the
                // loop below.
                sqlStruct.SqlString = "INSERT INTO T_CHECK_TYPE (CHECKID,CODENO,SPELLNO,CUSTOMNO,CHECKTYPE) values (@CHECKID,@CODENO,@SPELLNO,@CUSTOMNO,@CHECKTYPE)";
				sqlStruct.ParamFields = new ParamField[]
				{
					new ParamField("@CHECKID","CHECKID"),
					new ParamField("@CODENO","CODENO"),
					new ParamField("@SPELLNO","SPELLNO"),
					new ParamField("@CUSTOMNO","CUSTOMNO"),
					new ParamField("@CHECKTYPE","CHECKTYPE")
			    };
                // A row already marked Deleted cannot give its current values, so such a row fails
                // here too.
                foreach (DataRow datarow in entityData.Tables["T_CHECK_TYPE"].Rows)
                {
                    int intInsert=data.ExecuteNonQuery(datarow, sqlStruct);
                    // ExecuteNonQuery returns the affected count: 1 passes, 0 throws, and nothing
                    // in this class undoes the rows inserted before it.
                    if (intInsert == 0)
                    {
                        throw new Sylatro.ExceptionManagement.LogonException("检查类型没有新增成功！");
                    }
                }
            }
            catch (Exception e)
            {
                // A zero-count LogonException thrown above also lands here and is wrapped in a
                // second LogonException with the same message.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        public void updateEntity(DataSet entityData)
        {
            try
            {
                // One SqlStruct is shared by all rows; each case sets both SqlString and
                // ParamFields before executing, so no statement from an earlier row carries over.
                SqlStruct sqlStruct = new SqlStruct();
                // A dataset with nothing pending has no changes to write and returns here.
                DataSet changes = entityData.GetChanges();
                if (changes == null) return;
                // If the changes hold no T_CHECK_TYPE table, the indexer yields null and the
                // loop's exception is wrapped below.
                foreach (DataRow datarow in changes.Tables["T_CHECK_TYPE"].Rows)
                {
                  // Rows in any other state, such as Unchanged, match no case and are skipped.
                  switch(datarow.RowState)
                  {
					case DataRowState.Added:
												sqlStruct.SqlString = "INSERT INTO T_CHECK_TYPE (CHECKID,CODENO,SPELLNO,CUSTOMNO,CHECKTYPE) values (@CHECKID,@CODENO,@SPELLNO,@CUSTOMNO,@CHECKTYPE)";
						sqlStruct.ParamFields = new ParamField[]
						{
							new ParamField("@CHECKID","CHECKID"),
							new ParamField("@CODENO","CODENO"),
							new ParamField("@SPELLNO","SPELLNO"),
							new ParamField("@CUSTOMNO","CUSTOMNO"),
							new ParamField("@CHECKTYPE","CHECKTYPE")
						};
					    // For a row added with CHECKID 5, this runs one INSERT; an affected count
					    // of 0 throws.
					    int intAdd=data.ExecuteNonQuery(datarow, sqlStruct);
                        if (intAdd == 0)
                        {
                            throw new Sylatro.ExceptionManagement.LogonException("检查类型没有新增成功！");
                        }
					    break;
					case DataRowState.Deleted:
												sqlStruct.SqlString = "DELETE FROM T_CHECK_TYPE WHERE CHECKID=@CHECKID";
						sqlStruct.ParamFields = new ParamField[]
						{
							new ParamField("@CHECKID","CHECKID")
						};
						// Restores original values so CHECKID can be read from a Deleted row; this
						// acts on the GetChanges copy, not the caller's rows.
						datarow.RejectChanges();
						// Runs against the original CHECKID, so a row whose key was edited before
						// deletion deletes by its old key.
						int intDel=data.ExecuteNonQuery(datarow, sqlStruct);
                        if (intDel == 0)
                        {
                            throw new Sylatro.ExceptionManagement.LogonException("检查类型没有删除成功！");
                        }
                        break;
					 // CHECKID is the key and is not updated; changing it makes the WHERE miss and
					 // throw.
					 case DataRowState.Modified:
						// For a row whose CODENO changed, the UPDATE writes all four columns from
						// current values; if no row has that CHECKID the count is 0 and it throws.
						sqlStruct.SqlString = "UPDATE T_CHECK_TYPE SET CODENO=@CODENO,SPELLNO=@SPELLNO,CUSTOMNO=@CUSTOMNO,CHECKTYPE=@CHECKTYPE WHERE CHECKID=@CHECKID";
						sqlStruct.ParamFields = new ParamField[]
						{
							new ParamField("@CODENO","CODENO"),
							new ParamField("@SPELLNO","SPELLNO"),
							new ParamField("@CUSTOMNO","CUSTOMNO"),
							new ParamField("@CHECKTYPE","CHECKTYPE"),
							new ParamField("@CHECKID","CHECKID")
						};
                      int intUp = data.ExecuteNonQuery(datarow, sqlStruct);
                      if (intUp == 0)
                      {
                          throw new Sylatro.ExceptionManagement.LogonException("检查类型没有更新成功！");
                      }
                      break;
				  }
                }
            }
            catch (Exception e)
            {
                // Nothing here calls AcceptChanges on entityData, so after success its rows keep
                // their pending states and a second call would send the same statements again.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

	    /// <summary>
	    /// Deletes by CHECKID for every row in the table, whatever its RowState; rows already
	    /// marked Deleted cannot supply CHECKID and the call fails.
	    /// </summary>
	    public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
				// The statement binds only CHECKID, so the other columns of each row are not read.
				sqlStruct.SqlString = "DELETE FROM T_CHECK_TYPE WHERE CHECKID=@CHECKID";
				sqlStruct.ParamFields = new ParamField[]
				{
					new ParamField("@CHECKID","CHECKID")
				};
                foreach (DataRow datarow in entityData.Tables["T_CHECK_TYPE"].Rows)
                {
                    // A row whose CHECKID matches nothing in the database gives 0 and throws,
                    // leaving earlier deletes in place.
                    int intDel=data.ExecuteNonQuery(datarow, sqlStruct);
                    if (intDel == 0)
                    {
                        throw new Sylatro.ExceptionManagement.LogonException("检查类型没有删除成功！");
                    }
                }
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
	    /// <summary>
	    /// Fills a fresh CheckTypeData under the table name T_CHECK_TYPE with the five listed
	    /// columns for the given key.
	    /// </summary>
	    public DataSet FindByPrimaryKey(object strKeyValue)//根据主键查找
        {
            try
            {
				SqlStruct sqlStruct = new SqlStruct();
			    string strSql="";
				QueryParameterCollection sqlParams;
				CheckTypeData entityData=new CheckTypeData();
				strSql="SELECT T_CHECK_TYPE.CHECKID,T_CHECK_TYPE.CODENO,T_CHECK_TYPE.SPELLNO,T_CHECK_TYPE.CUSTOMNO,T_CHECK_TYPE.CHECKTYPE"; //共5列
				strSql=strSql+" from T_CHECK_TYPE";
				strSql=strSql+" WHERE CHECKID=@CHECKID";
				sqlParams=new QueryParameterCollection(1);
				// The key object is passed through as the parameter value without conversion.
				sqlParams.Add("@CHECKID",strKeyValue);
				data.ExecuteDataset(strSql, sqlParams, (DataSet)entityData, "T_CHECK_TYPE");
				return entityData;
			}
            catch(Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
	    /// <summary>
	    /// Only index 0 is used as CHECKID; an empty list throws.
	    /// </summary>
	    public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)//根据主键查找多个值时进行查找
        {
            try
            {
				SqlStruct sqlStruct = new SqlStruct();
			    string strSql="";
				QueryParameterCollection sqlParams;
				CheckTypeData entityData=new CheckTypeData();
				strSql="SELECT T_CHECK_TYPE.CHECKID,T_CHECK_TYPE.CODENO,T_CHECK_TYPE.SPELLNO,T_CHECK_TYPE.CUSTOMNO,T_CHECK_TYPE.CHECKTYPE"; //共5列
				strSql=strSql+" from T_CHECK_TYPE";
				strSql=strSql+" WHERE CHECKID=@CHECKID";
				sqlParams=new QueryParameterCollection(1);
				// Indexing KeyValue[0] on an empty ArrayList throws ArgumentOutOfRangeException,
				// which the catch wraps.
				sqlParams.Add("@CHECKID",KeyValue[0]);
				data.ExecuteDataset(strSql, sqlParams, (DataSet)entityData, "T_CHECK_TYPE");
				return entityData;
			}
            catch(Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
		/// <summary>
		/// Loads the whole table into a new CheckTypeData; select * takes columns in the table's
		/// order rather than the fixed five-column list used by FindByPrimaryKey.
		/// </summary>
		public DataSet FindAll()
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				string strSql="";
				CheckTypeData entityData=new CheckTypeData();
				strSql="select * from T_CHECK_TYPE";
				// With no parameters, this uses the ExecuteDataset overload that takes no
				// QueryParameterCollection.
				data.ExecuteDataset(strSql, (DataSet)entityData, "T_CHECK_TYPE");
				return entityData;
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}
        /// <summary>
        /// 得到该检查类型的主键信息
        /// </summary>
        /// <param name="CheckType"></param>
        /// <returns></returns>
        public DataSet HNFindCheckIDBytype(string CheckType)
        {
            try
            {
			 // Only CHECKID is selected, so the other columns of the returned table stay unfilled;
			 // every row whose CHECKTYPE equals the argument is returned.
			 string strSql = "select CHECKID from T_CHECK_TYPE where CHECKTYPE=@CHECKTYPE";
			CheckTypeData entityData=new CheckTypeData();
            QueryParameterCollection sqlParams = new QueryParameterCollection(1);
            sqlParams.Add("@CHECKTYPE", CheckType);
            data.ExecuteDataset(strSql, sqlParams, (DataSet)entityData, "T_CHECK_TYPE");
            return entityData;
            }
            catch (Exception e)
            {
                // A lookup error surfaces as a LogonException with the original exception as
                // inner.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        #endregion
    }
}
