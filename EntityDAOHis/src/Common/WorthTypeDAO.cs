/*
 * Moves T_WORTH_TYPE rows between DataSets and the database through IDataAccess; each row has a
 * WORTHID key with code, spelling, custom, stroke and WORTH columns. insertEntity and deleteEntity
 * send fixed statements for rows of the T_WORTH_TYPE table. updateEntity reads only the pending
 * changes and chooses INSERT, DELETE or UPDATE from each row's RowState. Any write that affects
 * zero records throws, and every method wraps its failures in LogonException. Lookups fill a
 * WorthTypeData under the table name T_WORTH_TYPE, the same table name the write methods read
 * their rows from.
 */
using System;
using System.Data;
using EntityData.His.Common;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Common
{
    /// <summary>
    /// 职务类型数据访问对象(WorthTypeDAO)
    /// </summary>
    public class WorthTypeDAO : IEntityDAO
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used; every method below calls through
        /// it.
        /// </summary>
        private IDataAccess data;
        
        /// <summary>
        /// 无参构造函数
        /// </summary>
        public WorthTypeDAO()
        {
        }
        /// <summary>
        /// 特殊构造函数
        /// </summary>
        /// <param name="data">数据访问帮助实例</param>
        public WorthTypeDAO(IDataAccess data)
        {
            this.data = data;
        }
        /// <summary>
        /// 依据实体对象新增一条记录 
        /// </summary>
        /// <param name="entityData">实体对象</param>
        public void insertEntity(DataSet entityData)
		{
			try
			{				
                //SQL生成
                SqlStruct ss = new SqlStruct();
                // The placeholders and the ParamField list are in the same order, and each field
                // names the DataRow column its value comes from.
                ss.SqlString =  "INSERT INTO T_WORTH_TYPE (WORTHID,CODENO,SPELLNO,CUSTOMNO,STROKENO,WORTH) values (:WORTHID,:CODENO,:SPELLNO,:CUSTOMNO,:STROKENO,:WORTH)";
                ss.ParamFields = new ParamField[] {
                                                      new ParamField(":WORTHID", "WORTHID"),
                                                      new ParamField(":CODENO", "CODENO"),
                                                      new ParamField(":SPELLNO", "SPELLNO"),
                                                      new ParamField(":CUSTOMNO", "CUSTOMNO"),
                                                      new ParamField(":STROKENO", "STROKENO"),
                                                      new ParamField(":WORTH", "WORTH")
                                                  };
               //执行SQL语句
                int flag;
                // Only Added rows of the T_WORTH_TYPE table are inserted, and row states are left
                // unchanged.
                foreach(DataRow dr in entityData.Tables["T_WORTH_TYPE"].Rows)
                {
                    //判断插入操作
                    if (dr.RowState == DataRowState.Added)
                    {                                              
                        flag = data.ExecuteNonQuery(dr, ss);
                        // Zero affected records throws LogonException, which the catch below wraps
                        // in a second LogonException with the same message. Rows inserted before
                        // that point are not undone by this method.
                        if (flag == 0)
                        {
                            throw new LogonException("记录没有新增成功！");
                        }
                    }
                }
            }
            catch (Exception er)
            {
                throw new LogonException(er.Message, er);
            }
        }
        /// <summary>
        /// 依据实体对象修改一条记录 
        /// </summary>
        /// <param name="entityData">实体对象</param>
        public void updateEntity(DataSet entityData)
		{
			try
			{
				//SQL生成
                SqlStruct ss = new SqlStruct();                
                // GetChanges returns a copy that holds only changed rows, so the caller's
                // entityData keeps its RowState values. This method never calls AcceptChanges.
                DataSet changes = entityData.GetChanges();
                if (changes == null)
                {
                    return;
                }
                // The same SqlStruct is reused, and its text and fields are replaced in each case
                // before the row is sent.
                foreach(DataRow dr in changes.Tables["T_WORTH_TYPE"].Rows)
                {
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:	//判断插入操作
                            ss.SqlString = "INSERT INTO T_WORTH_TYPE (WORTHID,CODENO,SPELLNO,CUSTOMNO,STROKENO,WORTH) values (:WORTHID,:CODENO,:SPELLNO,:CUSTOMNO,:STROKENO,:WORTH)";
                            ss.ParamFields = new ParamField[] {										      
                                                                  new ParamField(":WORTHID", "WORTHID"),
                                                                  new ParamField(":CODENO", "CODENO"),
                                                                  new ParamField(":SPELLNO", "SPELLNO"),
                                                                  new ParamField(":CUSTOMNO", "CUSTOMNO"),
                                                                  new ParamField(":STROKENO", "STROKENO"),
                                                                  new ParamField(":WORTH", "WORTH")
                                                              };
                            //执行插入操作
                            int countI = data.ExecuteNonQuery(dr, ss);
                            if (countI == 0)
                            {
                                throw new LogonException("记录没有新增成功！");
                            }
                            break;
                        case DataRowState.Deleted:	//判断删除操作
                            ss.SqlString = "DELETE FROM T_WORTH_TYPE WHERE WORTHID=:WORTHID";
                            ss.ParamFields = new ParamField[] {
                                                                  new ParamField(":WORTHID", "WORTHID")
                                                              };
                            // A Deleted row's values cannot be read. RejectChanges on the copy
                            // restores WORTHID so it can be bound to the DELETE.
                            dr.RejectChanges();	//更改记录状态
                            int countD = data.ExecuteNonQuery(dr, ss);
                            if (countD == 0)
                            {
                                throw new LogonException("记录没有删除成功！");
                            }
                            break;
                        case DataRowState.Modified:		//判断修改操作
                            // WORTHID comes last in ParamFields, matching its place in the WHERE
                            // clause at the end of the statement.
                            ss.SqlString = "UPDATE T_WORTH_TYPE SET CODENO=:CODENO,SPELLNO=:SPELLNO,CUSTOMNO=:CUSTOMNO,STROKENO=:STROKENO,WORTH=:WORTH WHERE WORTHID=:WORTHID";
                            ss.ParamFields = new ParamField[] {
                                                                  new ParamField(":CODENO", "CODENO"),
                                                                  new ParamField(":SPELLNO", "SPELLNO"),
                                                                  new ParamField(":CUSTOMNO", "CUSTOMNO"),
                                                                  new ParamField(":STROKENO", "STROKENO"),
                                                                  new ParamField(":WORTH", "WORTH"),
                                                                  new ParamField(":WORTHID", "WORTHID")
                                                              };
                            //执行更新操作
			                int countU = data.ExecuteNonQuery(dr, ss);
			                // Each branch throws on zero affected records, for example an UPDATE
			                // whose WORTHID is no longer in the table. Rows processed earlier in
			                // the loop have already been sent.
			                if (countU == 0)
			                {
				                throw new LogonException("记录没有更新成功！");
			                }
                            break;
                    }   
                }
            }
            catch(Exception er)
            {
                throw new LogonException(er.Message, er);
            }
        }
        /// <summary>
        /// 依据实体对象删除一条记录 
        /// </summary>
        /// <param name="entityData">实体对象</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                //SQL生成
                SqlStruct ss = new SqlStruct();
                ss.SqlString =  "DELETE FROM T_WORTH_TYPE WHERE WORTHID=:WORTHID";
                ss.ParamFields = new ParamField[] {
                                                      new ParamField(":WORTHID", "WORTHID")
                                                  };
                //执行SQL语句	
                int flag;
                // Every row in the table is deleted by WORTHID, whatever its RowState. With two
                // rows where the second WORTHID is not in the table, the first row is deleted and
                // then LogonException is thrown.
                foreach(DataRow dr in entityData.Tables["T_WORTH_TYPE"].Rows)
                {
                    flag=data.ExecuteNonQuery(dr, ss);
                    if (flag==0)
                    {
                        throw new LogonException("记录没有删除成功！");
                    }
                }				
            }
            catch (Exception er)
            {
                throw new LogonException(er.Message, er);
            }
        }
        /// <summary>
        /// 根据主键值返回某条记录(单个主键)
        /// </summary>
        /// <param name="strKeyValue">查询返回记录集</param>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {				
                //SQL生成
                SqlStruct ss = new SqlStruct();
                string sql = "";
                QueryParameterCollection qpc;
                
                WorthTypeData outObject = new WorthTypeData();

                sql = "SELECT T_WORTH_TYPE.WORTHID,T_WORTH_TYPE.CODENO,T_WORTH_TYPE.SPELLNO,T_WORTH_TYPE.CUSTOMNO,T_WORTH_TYPE.STROKENO,T_WORTH_TYPE.WORTH from T_WORTH_TYPE WHERE WORTHID=:WORTHID";
                qpc = new QueryParameterCollection(1);
                // The WORTHID filter gives an empty result table when no row matches.
                qpc.Add(":WORTHID", strKeyValue);
                
                //定义参数变量并赋值
                data.ExecuteDataset(sql, qpc, outObject, "T_WORTH_TYPE");
                return outObject;
            }
            catch(Exception er)
            {
                throw new LogonException(er.Message, er);
            }
        }
        /// <summary>
        /// 根据主键值返回某条记录(多个主键)
        /// </summary>
        /// <param name="KeyValue">查询返回记录集</param>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {            
            try
            {				
                // SQL生成		
                SqlStruct ss = new SqlStruct();
                string sql = "";
                QueryParameterCollection qpc;
                WorthTypeData outObject = new WorthTypeData();
                sql = "SELECT T_WORTH_TYPE.WORTHID,T_WORTH_TYPE.CODENO,T_WORTH_TYPE.SPELLNO,T_WORTH_TYPE.CUSTOMNO,T_WORTH_TYPE.STROKENO,T_WORTH_TYPE.WORTH FROM T_WORTH_TYPE WHERE WORTHID=:WORTHID";
                qpc = new QueryParameterCollection(1);
                // Only the first element is used. An empty list throws
                // ArgumentOutOfRangeException, which is wrapped in LogonException.
                qpc.Add(":WORTHID", KeyValue[0]);
                data.ExecuteDataset(sql, qpc, outObject, "T_WORTH_TYPE");
                return outObject;									
            }
            catch(Exception er)
            {
                throw new LogonException(er.Message, er);
            }
        }
        /// <summary>
        /// 根据自定义联接查询返回结果集
        /// </summary>
        /// <param name="condition">查询条件</param>
        public DataSet FindByCustom(string condition)
        {
            try
            {				
                // Matches by prefix on SPELLNO or WORTH, trying the lower-case and the upper-case
                // form; a condition of "ab" binds "ab%" and "AB%" to both columns.
                string sql = "SELECT * FROM T_WORTH_TYPE WHERE SPELLNO like :SPELLLOWER or SPELLNO like :SPELLUPPER or WORTH like :WORTHLOWER or WORTH like :WORTHUPPER";
                QueryParameterCollection qpc = new QueryParameterCollection(4);
                // A null condition throws NullReferenceException from ToLower, which the catch
                // wraps.
                qpc.Add(":SPELLLOWER", condition.ToLower() + "%");
                qpc.Add(":SPELLUPPER", condition.ToUpper() + "%");
                qpc.Add(":WORTHLOWER", condition.ToLower() + "%");
                qpc.Add(":WORTHUPPER", condition.ToUpper() + "%");
                WorthTypeData outObject = new WorthTypeData();
                data.ExecuteDataset(sql, qpc, outObject, "T_WORTH_TYPE");
                return outObject;
            }
            catch(Exception er)
            {
                throw new LogonException(er.Message,er);
            }
        }
        /// <summary>
        /// 返回所有记录
        /// </summary>
        public DataSet FindAll()
        {
            try
            {
                // Returns all rows and columns, with no ordering.
                string sql = "SELECT * FROM T_WORTH_TYPE";
                WorthTypeData outObject = new WorthTypeData();
                data.ExecuteDataset(sql, outObject, "T_WORTH_TYPE");
                return outObject;
            }
            catch(Exception er)
            {
                throw new LogonException(er.Message,er);
            }
        }
	}
}
