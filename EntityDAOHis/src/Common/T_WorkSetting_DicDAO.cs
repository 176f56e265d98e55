/*
 * Reads and writes T_WORKSETTING_DIC, whose rows are keyed by WORKSETTINGID and carry a name,
 * default and reference values, a stop flag, a control type and a creation time. Row writes take a
 * DataSet whose T_WORKSETTING_DIC table carries row states and build a SqlStruct of statement and
 * placeholder-to-column pairs. They send it row by row to the IDataAccess from the constructor,
 * throwing when a statement reports zero affected rows. Lookups by key or by WORKSETTINGNAME fill
 * a plain DataSet, while FindAll fills the typed T_WorkSetting_DicData under the table's name. Two
 * helpers pass caller-written SQL text straight to the data access layer, one returning rows, the
 * other an affected count. Every method wraps any exception into a LogonException carrying the
 * same message.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;

namespace EntityDAO.His.Common
{
	// 类名：T_WorkSetting_DicDAO
	// 描述：字典管理-科室权限参数字典 数据对象类
	// 创建时间：2009-06-10

	public class T_WorkSetting_DicDAO : Sylatro.Framework.IEntityDAO
    {


        #region 构造函数
        /// <summary>
        /// 数据访问变量
        /// </summary>
        private Sylatro.Data.IDataAccess data = null;
        /// <summary>
        /// 构造函数
        /// </summary>
        public T_WorkSetting_DicDAO()
        {

        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="data"></param>
        public T_WorkSetting_DicDAO(Sylatro.Data.IDataAccess data)
        {
            // Only this constructor supplies the IDataAccess that every other member calls
            // through; the parameterless one leaves it null.
            this.data = data;
        }
        #endregion

        #region IEntityDAO 成员
        /// <summary>
        /// 通过主键返回一行数据
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                DataSet dsEntity = new DataSet();
                QueryParameterCollection paramList = new QueryParameterCollection(1);
                // The placeholder here uses the @ prefix, as do the insert and the statements in
                // updateEntity; the name passed to Add below must match the one in this text
                // exactly.
                string strSql = @" SELECT * FROM T_WORKSETTING_DIC WHERE WORKSETTINGID=@WORKSETTINGID";
                paramList.Add("@WORKSETTINGID", strKeyValue);
                // No table name is passed, so the filled table's name is left to the data access
                // layer, unlike FindAll, which names it T_WORKSETTING_DIC. The dataset is returned
                // even when no row matches.
                data.ExecuteDataset(strSql, paramList, dsEntity);
                return dsEntity;

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlDo = new SqlStruct();
                sqlDo.SqlString = "DELETE FROM T_WORKSETTING_DIC WHERE WORKSETTINGID=:WORKSETTINGID";
                sqlDo.ParamFields = new ParamField[]{ new ParamField(":WORKSETTINGID", "WORKSETTINGID") };
                int result;
                // Takes a copy of only the table's changed rows, so Unchanged rows are not deleted
                // here. Because the rows are copies, the RejectChanges below leaves the caller's
                // rows in their existing states.
                foreach (DataRow entityRow in entityData.Tables["T_WORKSETTING_DIC"].GetChanges().Rows)
                {
                    // Restores the copy's original values so a Deleted row's WORKSETTINGID can be
                    // read for the DELETE.
                    entityRow.RejectChanges();
                    result = data.ExecuteNonQuery(entityRow, sqlDo);
                    if (result == 0)
                    {
                        throw new LogonException("记录没有删除成功！");
                    }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }



        }


        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlDo = new SqlStruct();
                // CREATETIME is written only by this INSERT and the Added case of updateEntity;
                // the UPDATE leaves it out, so it keeps its insert-time value.
                sqlDo.SqlString = @"INSERT INTO T_WORKSETTING_DIC(WORKSETTINGID,WORKSETTINGNAME,CODENO,SPELLNO,DEFAULTVALUE,WORKSETTINGTYPE,REFERENCEVALUE,STOPFLAG,REMARK,CONTROLTYPE,CREATETIME) VALUES(@WORKSETTINGID,@WORKSETTINGNAME,@CODENO,@SPELLNO,@DEFAULTVALUE,@WORKSETTINGTYPE,@REFERENCEVALUE,@STOPFLAG,@REMARK,@CONTROLTYPE,@CREATETIME)";
                sqlDo.ParamFields = new ParamField[]{ 
					new ParamField("@WORKSETTINGID", "WORKSETTINGID"),
					new ParamField("@WORKSETTINGNAME", "WORKSETTINGNAME"),
					new ParamField("@CODENO", "CODENO"),
					new ParamField("@SPELLNO", "SPELLNO"),
					new ParamField("@DEFAULTVALUE", "DEFAULTVALUE"),
					new ParamField("@WORKSETTINGTYPE", "WORKSETTINGTYPE"),
					new ParamField("@REFERENCEVALUE", "REFERENCEVALUE"),
					new ParamField("@STOPFLAG", "STOPFLAG"),
					new ParamField("@REMARK", "REMARK"),
					new ParamField("@CONTROLTYPE", "CONTROLTYPE"),
					new ParamField("@CREATETIME", "CREATETIME") };
                int result;
                // Rows in any state other than Added are skipped, and a zero count on any inserted
                // row stops the remaining rows.
                foreach (DataRow entityRow in entityData.Tables["T_WORKSETTING_DIC"].Rows)
                {
                    if (entityRow.RowState == DataRowState.Added)
                    {
                        result = 0;
                        result = data.ExecuteNonQuery(entityRow, sqlDo);
                        if (result == 0)
                        {
                            throw new LogonException("记录没有新增成功！");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// Applies every pending change in one pass: each changed row is inserted, deleted or
        /// updated according to its RowState. The loop works on a GetChanges copy, so the caller's
        /// DataSet keeps its row states afterwards.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlDo = new SqlStruct();
                int result;
                
                foreach (DataRow entityRow in entityData.GetChanges().Tables["T_WORKSETTING_DIC"].Rows)
                {

                    // The shared sqlDo gets a fresh statement and parameter list in each case; the
                    // short messages thrown here reach the caller wrapped in a LogonException,
                    // like those of insertEntity and deleteEntity.
                    switch (entityRow.RowState)
                    {    
                        case DataRowState.Added:

                            sqlDo.SqlString = @"INSERT INTO T_WORKSETTING_DIC(WORKSETTINGID,WORKSETTINGNAME,CODENO,SPELLNO,DEFAULTVALUE,WORKSETTINGTYPE,REFERENCEVALUE,STOPFLAG,REMARK,CONTROLTYPE,CREATETIME) VALUES(@WORKSETTINGID,@WORKSETTINGNAME,@CODENO,@SPELLNO,@DEFAULTVALUE,@WORKSETTINGTYPE,@REFERENCEVALUE,@STOPFLAG,@REMARK,@CONTROLTYPE,@CREATETIME)";
                            sqlDo.ParamFields = new ParamField[]{ 
					new ParamField("@WORKSETTINGID", "WORKSETTINGID"),
					new ParamField("@WORKSETTINGNAME", "WORKSETTINGNAME"),
					new ParamField("@CODENO", "CODENO"),
					new ParamField("@SPELLNO", "SPELLNO"),
					new ParamField("@DEFAULTVALUE", "DEFAULTVALUE"),
					new ParamField("@WORKSETTINGTYPE", "WORKSETTINGTYPE"),
					new ParamField("@REFERENCEVALUE", "REFERENCEVALUE"),
					new ParamField("@STOPFLAG", "STOPFLAG"),
					new ParamField("@REMARK", "REMARK"),
					new ParamField("@CONTROLTYPE", "CONTROLTYPE"),
					new ParamField("@CREATETIME", "CREATETIME") };
                            result = data.ExecuteNonQuery(entityRow, sqlDo);
                            if (result == 0)
                            {
                                throw new LogonException("没有新增成功！");
                            }
                            break;
                        case DataRowState.Deleted:
                            sqlDo.SqlString = " DELETE FROM T_WORKSETTING_DIC WHERE WORKSETTINGID=@WORKSETTINGID";
                            sqlDo.ParamFields = new ParamField[] { 
					new ParamField("@WORKSETTINGID", "WORKSETTINGID") };
                            // RejectChanges on the copied Deleted row restores its original
                            // WORKSETTINGID so the DELETE has a key to bind.
                            entityRow.RejectChanges();
                            result = data.ExecuteNonQuery(entityRow, sqlDo);
                            if (result == 0)
                            {
                                throw new LogonException("没有删除成功！");
                            }
                            break;
                        case DataRowState.Modified:

                            // WORKSETTINGID sits only in the WHERE clause and CREATETIME is
                            // absent, so neither changes on update; the parameter list keeps the
                            // statement's order, with the key last.
                            sqlDo.SqlString = @"UPDATE T_WORKSETTING_DIC SET WORKSETTINGNAME=@WORKSETTINGNAME,CODENO=@CODENO,SPELLNO=@SPELLNO,DEFAULTVALUE=@DEFAULTVALUE,WORKSETTINGTYPE=@WORKSETTINGTYPE,REFERENCEVALUE=@REFERENCEVALUE,STOPFLAG=@STOPFLAG,REMARK=@REMARK,CONTROLTYPE=@CONTROLTYPE WHERE WORKSETTINGID=@WORKSETTINGID";
                            sqlDo.ParamFields = new ParamField[]{ 
					
					new ParamField("@WORKSETTINGNAME", "WORKSETTINGNAME"),
					new ParamField("@CODENO", "CODENO"),
					new ParamField("@SPELLNO", "SPELLNO"),
					new ParamField("@DEFAULTVALUE", "DEFAULTVALUE"),
					new ParamField("@WORKSETTINGTYPE", "WORKSETTINGTYPE"),
					new ParamField("@REFERENCEVALUE", "REFERENCEVALUE"),
					new ParamField("@STOPFLAG", "STOPFLAG"),
					new ParamField("@REMARK", "REMARK"),
					new ParamField("@CONTROLTYPE", "CONTROLTYPE"),
					new ParamField("@WORKSETTINGID", "WORKSETTINGID") };
                            result = data.ExecuteNonQuery(entityRow, sqlDo);
                            if (result == 0)
                            {
                                throw new LogonException("没有更新成功！");
                            }
                            break;
                        default:
                            break;
                    }


                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 成员方法
        /// <summary>
        /// 按名字进行查找
        /// </summary>
        /// <param name="AttributeName"></param>
        /// <returns></returns>
        public System.Data.DataSet FindByAttributeName(string AttributeName)
        {
            try
            {
                DataSet dsEntity = new DataSet();
                QueryParameterCollection paramList = new QueryParameterCollection(1);
                // WORKSETTINGNAME is not the key, so this exact-match filter may return any number
                // of rows, including none.
                string strSql = @" SELECT * FROM T_WORKSETTING_DIC WHERE WORKSETTINGNAME=@WORKSETTINGNAME";
                paramList.Add("@WORKSETTINGNAME", AttributeName as object);
                data.ExecuteDataset(strSql, paramList, dsEntity);
                return dsEntity;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 公用方法
        /// <summary>
        /// 查找对象所有数据（返回所有对象集）
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll()
        {
            try
            {
                /*
                 *根据数据库本身的特性，编写SQL语句
                 * 一般情况下请不要筛选字段，要在客户端显示的字段筛选放在客户端筛选，这样做的目的 是为了
                 * 重用,FindAll方式是返回数据集，若返回的DATASET存到SESSIOIN里面可以做数据的过滤
                 */
                EntityData.His.Common.T_WorkSetting_DicData dsEntity = new EntityData.His.Common.T_WorkSetting_DicData();
                string strSql = @" SELECT * FROM T_WORKSETTING_DIC";
                // Fills under the name T_WORKSETTING_DIC, which FindByPrimaryKey and
                // FindByAttributeName leave unset on their plain DataSets.
                data.ExecuteDataset(strSql, dsEntity, "T_WORKSETTING_DIC");
                return dsEntity;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }


        /// <summary>
        /// 通过Sql语句查询数据
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        public DataSet GetDataSetBySql(string strSql)
        {
            try
            {
                DataSet ds=new DataSet();
                // Runs the caller's statement text exactly as given, with no parameters, and
                // returns whatever tables it produces in a new untyped DataSet.
                data.ExecuteDataset(strSql,ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        public int ExecuteSql(string strSql)
        {
            try
            {
                // Runs caller-written SQL text with no parameters and returns the count
                // ExecuteNonQuery reports; unlike the row-based writes above, a count of 0 is
                // returned rather than thrown.
                int res = data.ExecuteNonQuery(strSql);
                return res;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		

        #endregion
    }
}
