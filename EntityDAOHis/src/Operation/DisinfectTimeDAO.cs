/**********************************************
                   创建时间:2013-07-20 14:02:35 
***********************************************/
using System;
using System.Data;
using System.Collections;
using Sylatro;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using EntityData.His.Operation;
namespace EntityDAO.His.Operation
{
    /// <summary>
    /// DisinfectTimeDAO 的摘要说明
    /// </summary>
    public class DisinfectTimeDAO : IEntityDAO
    {
        /// <summary>
        /// Database access used by every method; it stays null when the parameterless constructor
        /// is used, so any call then fails and surfaces as a LogonException.
        /// </summary>
        private   IDataAccess  data;
        /// <summary>
        /// 构造函数
        /// </summary>
        public DisinfectTimeDAO()
        {

        }
        /// <summary>
        /// Use this constructor to get a working instance; the supplied IDataAccess runs all SQL
        /// issued by the methods below.
        /// </summary>
        public DisinfectTimeDAO(IDataAccess data)
        {
            this.data = data;
        }

        #region IEntityDAO Members
        /// <summary>
        /// 插入O_DISINFECTTIME表的数据
        /// </summary>
        public void insertEntity(DataSet  entityData)
        {
		try
		{
			    // GetChanges returns null when the DataSet has no added, modified or deleted rows,
			    // so an unchanged DataSet is a no-op; once any change exists, the loop below
			    // inserts every row of O_DISINFECTTIME whatever its RowState.
			    if (entityData.GetChanges()==null)
		            {
		                return;
		            }
		            SqlStruct ss=new SqlStruct();
		                        ss.SqlString = "INSERT INTO O_DISINFECTTIME (CODENO,SPELLNO,STROKENO,CUSTOMNO,DISINFECTTIME,DISINFECTTIMENO) values (@CODENO,@SPELLNO,@STROKENO,@CUSTOMNO,@DISINFECTTIME,@DISINFECTTIMENO)";
		          // Each ParamField pairs a SQL parameter with a column of the same name, in the
		          // same order as the VALUES list; DISINFECTTIMENO is part of the insert, so the
		          // row must already carry its value.
		          ss.ParamFields =  new ParamField[]{
		                                    new ParamField("@CODENO", "CODENO"),
		                                            new ParamField("@SPELLNO", "SPELLNO"),
		                                            new ParamField("@STROKENO", "STROKENO"),
		                                            new ParamField("@CUSTOMNO", "CUSTOMNO"),
		                                            new ParamField("@DISINFECTTIME", "DISINFECTTIME"),
		                                            new ParamField("@DISINFECTTIMENO", "DISINFECTTIMENO") };
		                int    result = 0;
		                    // Rows are inserted one at a time; if one insert reports zero affected
		                    // rows the loop stops, and this method issues no rollback for rows
		                    // inserted before it.
		                    foreach (DataRow dr in entityData.Tables["O_DISINFECTTIME"].Rows)
		            {
		                        result = data.ExecuteNonQuery(dr, ss);
		                        if (result == 0)
		                {
		                    // This throw happens inside the try, so the catch below wraps it in a
		                    // second LogonException carrying the same message.
		                    throw new LogonException("记录没有新增成功！");
		                }
		            }
		        }
		    catch(System.Exception e)
		        {
		          // Every failure, including a missing O_DISINFECTTIME table or a null data field,
		          // leaves the method as a LogonException with the original message and the cause
		          // as inner exception.
		          throw new LogonException(e.Message, e);
		      }
		}

        /// <summary>
        /// 更新O_DISINFECTTIME表的数据（增、删、改）
        /// </summary>
        public void updateEntity(DataSet  entityData)
        {
            try
            {
                SqlStruct ss=new SqlStruct();
                // Only changed rows are visited; if nothing changed, GetChanges returns null and
                // the Tables access throws, which the catch turns into a LogonException. One
                // SqlStruct is shared by all cases, so each case sets both SqlString and
                // ParamFields before executing.
                foreach (DataRow dr in entityData.GetChanges().Tables["O_DISINFECTTIME"].Rows)
                {
                    // Rows in any other state, such as Unchanged, match no case and are skipped.
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:
                            ss.SqlString = "INSERT INTO O_DISINFECTTIME (CODENO,SPELLNO,STROKENO,CUSTOMNO,DISINFECTTIME,DISINFECTTIMENO) values (@CODENO,@SPELLNO,@STROKENO,@CUSTOMNO,@DISINFECTTIME,@DISINFECTTIMENO)";
                             ss.ParamFields =  new ParamField[]{
                                                        new ParamField("@CODENO", "CODENO"),
                                                                new ParamField("@SPELLNO", "SPELLNO"),
                                                                new ParamField("@STROKENO", "STROKENO"),
                                                                new ParamField("@CUSTOMNO", "CUSTOMNO"),
                                                                new ParamField("@DISINFECTTIME", "DISINFECTTIME"),
                                                                new ParamField("@DISINFECTTIMENO", "DISINFECTTIMENO") };
                            int    result = data.ExecuteNonQuery(dr, ss);
                            if (result == 0)
                            {
                                throw new LogonException("记录没有新增成功！");
                            }
                            break;
                        case DataRowState.Deleted:
                            // Deletion matches on DISINFECTTIMENO alone, so every table row with
                            // that value is removed; the count check below only rejects a count of
                            // zero.
                            ss.SqlString = "DELETE FROM O_DISINFECTTIME WHERE DISINFECTTIMENO=@DISINFECTTIMENO";
                                            ss.ParamFields =  new ParamField[] { new ParamField("@DISINFECTTIMENO", "DISINFECTTIMENO")};
				                             // A deleted DataRow's current values cannot be read,
				                             // so RejectChanges restores the row returned by
				                             // GetChanges to its original values before they are
				                             // bound.
				                             dr.RejectChanges();
				                             int    result1  = data.ExecuteNonQuery(dr, ss);
                            if (result1 == 0)
                            {
                                throw new LogonException("记录没有删除成功！");
                            }
                            break;
                        case DataRowState.Modified:
                            // DISINFECTTIMENO appears only in the WHERE clause, so this case never
                            // changes a key; the row's current key value is what gets looked up,
                            // and a key that matches nothing raises the zero-count exception.
                            ss.SqlString = "UPDATE O_DISINFECTTIME SET CODENO=@CODENO,SPELLNO=@SPELLNO,STROKENO=@STROKENO,CUSTOMNO=@CUSTOMNO,DISINFECTTIME=@DISINFECTTIME WHERE DISINFECTTIMENO=@DISINFECTTIMENO";
                              ss.ParamFields =  new ParamField[]{
                                                        new ParamField("@CODENO", "CODENO"),
                                                                new ParamField("@SPELLNO", "SPELLNO"),
                                                                new ParamField("@STROKENO", "STROKENO"),
                                                                new ParamField("@CUSTOMNO", "CUSTOMNO"),
                                                                new ParamField("@DISINFECTTIME", "DISINFECTTIME"),
                                                                new ParamField("@DISINFECTTIMENO", "DISINFECTTIMENO") };
                                 int    result2  = data.ExecuteNonQuery(dr, ss);
                            if (result2 == 0)
                            {
                                throw new LogonException("记录没有更新成功！");
                            }
                            break; 
                            }
                 }
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 删除O_DISINFECTTIME表的数据
        /// </summary>
        public void deleteEntity(DataSet  entityData)
        {
            try
            {
                SqlStruct ss = new SqlStruct();
                 // Unlike updateEntity, this statement is run for every row in the table whatever
                 // its RowState.
                 ss.SqlString = "DELETE FROM O_DISINFECTTIME WHERE DISINFECTTIMENO=@DISINFECTTIMENO";
                    ss.ParamFields =  new ParamField[] { new ParamField("@DISINFECTTIMENO", "DISINFECTTIMENO")};
                int result = 0;
                // A zero row count for any key ends the loop with an exception; this method issues
                // no rollback for keys already deleted.
                foreach (DataRow dr in entityData.Tables["O_DISINFECTTIME"].Rows)
                {
                    result = data.ExecuteNonQuery(dr, ss);
                    if (result == 0)
                    {
                        throw new LogonException("记录没有删除成功！");
                    }
                }

            }
           catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据传入的参数返回符合条件的数据
        /// </summary>
        /// <param name="strKeyValue">String键值</param>
        /// <returns>返回符合条件的数据</returns>
        public   DataSet FindByPrimaryKey(object  strKeyValue)
        {
            try
            {
                SqlStruct ss = new SqlStruct();
                string strSQL = "";
                QueryParameterCollection param;
                // A fresh DisinfectTimeData is filled on each call, under the same table name
                // O_DISINFECTTIME that the write methods read from.
                DisinfectTimeData ds= new DisinfectTimeData();
                strSQL = "SELECT O_DISINFECTTIME.CODENO,O_DISINFECTTIME.SPELLNO,O_DISINFECTTIME.STROKENO,O_DISINFECTTIME.CUSTOMNO,O_DISINFECTTIME.DISINFECTTIME,O_DISINFECTTIME.DISINFECTTIMENO from O_DISINFECTTIME WHERE DISINFECTTIMENO=@DISINFECTTIMENO";
			          param =  new QueryParameterCollection(1);
                            // The key object is bound unchanged to @DISINFECTTIMENO.
                            param.Add("@DISINFECTTIMENO", strKeyValue); 
                data.ExecuteDataset(strSQL,param , ds, "O_DISINFECTTIME");
                return ds;
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据传入的参数返回符合条件的数据
        /// </summary>
        /// <param name="KeyValue">ArrayList键值</param>
        /// <returns>返回符合条件的数据</returns>
        public   DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct ss = new SqlStruct();
                string strSQL = "";
                QueryParameterCollection param;
                DisinfectTimeData ds= new DisinfectTimeData();
                strSQL = "SELECT O_DISINFECTTIME.CODENO,O_DISINFECTTIME.SPELLNO,O_DISINFECTTIME.STROKENO,O_DISINFECTTIME.CUSTOMNO,O_DISINFECTTIME.DISINFECTTIME,O_DISINFECTTIME.DISINFECTTIMENO from O_DISINFECTTIME WHERE DISINFECTTIMENO=@DISINFECTTIMENO";
			          param =  new QueryParameterCollection(1);
                            // Only the first element is used; an empty list makes the indexer
                            // throw ArgumentOutOfRangeException, which surfaces as a
                            // LogonException.
                            param.Add("@DISINFECTTIMENO", KeyValue[0]);  
                data.ExecuteDataset(strSQL,param , ds, "O_DISINFECTTIME");
                return ds;
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 从O_DISINFECTTIME表中读取出所有数据
        /// </summary>
        /// <returns>返回符合条件的DataSet</returns>
        public  DataSet FindAll()
        {
            try
            {
                // SELECT * returns whatever columns the table has, unlike the explicit column
                // lists in the key lookups.
                string strSQL = "SELECT * FROM O_DISINFECTTIME ";
                DisinfectTimeData ds= new DisinfectTimeData();
                data.ExecuteDataset(strSQL, ds, "O_DISINFECTTIME");
                return ds;
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        #endregion
    }
  	
}
