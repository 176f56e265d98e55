/*
 * Keeps R_BUSINESSINCOMEMAINTENANCE in step with DataSet rows; each row holds a
 * FIRSTPAGECHARGEITEM key with its FORMULAR and FORMULAR_CH values. The write methods describe a
 * statement with SqlStruct, pairing each SQL parameter with the DataRow column that supplies it,
 * and run it once per row through the stored IDataAccess. insertEntity and deleteEntity act on
 * every row of the table, while updateEntity picks INSERT, UPDATE or DELETE per changed row from
 * its RowState. The finders load results into a BusinessIncomeMaintenanceData under the table name
 * R_BUSINESSINCOMEMAINTENANCE.
 */
#region using System;
using System;
using System.Collections;
using System.Linq;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using EntityData.His.PatientCase.Report_BaseData;
#endregion

namespace EntityDAO.His.PatientCase.Report_BaseData
{
    /// <summary>
    /// 病案首页费用子项目维护DAO
    /// </summary>
    public class BusinessIncomeMaintenanceDAO : IEntityDAO
    {
        #region 属性、构造

        /// <summary>
        /// 数据访问层
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// 构造方法
        /// </summary>
        public BusinessIncomeMaintenanceDAO()
        {
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="data">a DataAccess using default database.</param>
        public BusinessIncomeMaintenanceDAO(IDataAccess data)
        {
            // The parameterless constructor leaves this field null, so only instances built with
            // this constructor can run queries.
            this.data = data;
        }
        #endregion

        #region IEntityDAO Members

        /// <summary>
        /// 插入业务内容
        /// </summary>
        /// <param name="entityData">A DataSet validated row by row holds data to be inserted into database.</param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // Each ParamField names a SQL parameter and the DataRow column that supplies its
                // value for the row being executed.
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = @"INSERT INTO R_BUSINESSINCOMEMAINTENANCE (FIRSTPAGECHARGEITEM,FORMULAR,FORMULAR_CH) values (@FIRSTPAGECHARGEITEM,@FORMULAR,@FORMULAR_CH)";
                sqlStruct.ParamFields = new ParamField[]
					        {
						        new ParamField("@FIRSTPAGECHARGEITEM","FIRSTPAGECHARGEITEM"),
						        new ParamField("@FORMULAR","FORMULAR"),
						        new ParamField("@FORMULAR_CH","FORMULAR_CH")
					        };
                // Every row of the R_BUSINESSINCOMEMAINTENANCE table is inserted whatever its
                // RowState, one statement per row; a DataSet without a table of that name makes
                // the lookup return null and the loop throws.
                foreach (DataRow dr in entityData.Tables["R_BUSINESSINCOMEMAINTENANCE"].Rows)
                {
                    data.ExecuteNonQuery(dr, sqlStruct);
                }
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 修改业务内容
        /// </summary>
        /// <param name="entityData">有数据修改的数据集</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                // One SqlStruct is reused for all rows, so every branch sets both SqlString and
                // ParamFields before executing.
                SqlStruct sqlStruct = new SqlStruct();
                // GetChanges returns only added, modified and deleted rows, and it returns null
                // when nothing has changed, so the DataSet must hold pending changes before this
                // is called.
                foreach (DataRow dr in entityData.GetChanges().Tables["R_BUSINESSINCOMEMAINTENANCE"].Rows)
                {
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:
                            sqlStruct.SqlString = @"INSERT INTO R_BUSINESSINCOMEMAINTENANCE (FIRSTPAGECHARGEITEM,FORMULAR,FORMULAR_CH) values (@FIRSTPAGECHARGEITEM,@FORMULAR,@FORMULAR_CH)";
                            sqlStruct.ParamFields = new ParamField[]
					                    {
						                    new ParamField("@FIRSTPAGECHARGEITEM","FIRSTPAGECHARGEITEM"),
						                    new ParamField("@FORMULAR","FORMULAR"),
						                    new ParamField("@FORMULAR_CH","FORMULAR_CH")
					                    };
                            data.ExecuteNonQuery(dr, sqlStruct);
                            break;
                        case DataRowState.Deleted:
                            sqlStruct.SqlString = @"DELETE FROM R_BUSINESSINCOMEMAINTENANCE WHERE FIRSTPAGECHARGEITEM=@FIRSTPAGECHARGEITEM";
                            sqlStruct.ParamFields = new ParamField[]
					                    {
						                    new ParamField("@FIRSTPAGECHARGEITEM","FIRSTPAGECHARGEITEM")
					                    };
                            // The current values of a Deleted row cannot be read in ADO.NET;
                            // RejectChanges restores the row with its original values so
                            // FIRSTPAGECHARGEITEM can be read for the DELETE.
                            dr.RejectChanges();
                            data.ExecuteNonQuery(dr, sqlStruct);
                            break;
                        case DataRowState.Modified:
                            // FIRSTPAGECHARGEITEM serves only as the key in this statement, so
                            // only the two formula columns are changed.
                            sqlStruct.SqlString = @"UPDATE R_BUSINESSINCOMEMAINTENANCE SET FORMULAR=@FORMULAR,FORMULAR_CH=@FORMULAR_CH WHERE FIRSTPAGECHARGEITEM=@FIRSTPAGECHARGEITEM";
                            sqlStruct.ParamFields = new ParamField[]
					                    {
						                    new ParamField("@FIRSTPAGECHARGEITEM","FIRSTPAGECHARGEITEM"),
						                    new ParamField("@FORMULAR","FORMULAR"),
						                    new ParamField("@FORMULAR_CH","FORMULAR_CH")
					                    };
                            data.ExecuteNonQuery(dr, sqlStruct);
                            break;
                    }
                }
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 删除业务内容
        /// </summary>
        /// <param name="entityData">需要删除的数据集</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                // Every row in the table is deleted by its FIRSTPAGECHARGEITEM key, one statement
                // per row, regardless of RowState.
                sqlStruct.SqlString = @"DELETE R_BUSINESSINCOMEMAINTENANCE WHERE FIRSTPAGECHARGEITEM=@FIRSTPAGECHARGEITEM";
                sqlStruct.ParamFields = new ParamField[]
					                    {
						                    new ParamField("@FIRSTPAGECHARGEITEM","FIRSTPAGECHARGEITEM")
					                    };
                foreach (DataRow dr in entityData.Tables["R_BUSINESSINCOMEMAINTENANCE"].Rows)
                {
                    data.ExecuteNonQuery(dr, sqlStruct);
                }
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// where a record's PK=strKeyValue
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        /// <returns>符合条件的结果集</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSql = "";
                QueryParameterCollection pc;
                BusinessIncomeMaintenanceData returnValue = new BusinessIncomeMaintenanceData();
                strSql = @"SELECT R_BUSINESSINCOMEMAINTENANCE.FIRSTPAGECHARGEITEM,R_BUSINESSINCOMEMAINTENANCE.FORMULAR,R_BUSINESSINCOMEMAINTENANCE.FORMULAR_CH from R_BUSINESSINCOMEMAINTENANCE " +
                                "WHERE FIRSTPAGECHARGEITEM=@FIRSTPAGECHARGEITEM";
                pc = new QueryParameterCollection(1);
                pc.Add("@FIRSTPAGECHARGEITEM", strKeyValue);
                data.ExecuteDataset(strSql, pc, returnValue, "R_BUSINESSINCOMEMAINTENANCE"); return returnValue;
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// where a record's PK=strKeyValue
        /// </summary>
        /// <param name="KeyValue">主键值列表</param>
        /// <returns>符合条件的结果集</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSql = "";
                QueryParameterCollection pc;
                BusinessIncomeMaintenanceData returnValue = new BusinessIncomeMaintenanceData();
                strSql = @"SELECT R_BUSINESSINCOMEMAINTENANCE.FIRSTPAGECHARGEITEM,R_BUSINESSINCOMEMAINTENANCE.FORMULAR,R_BUSINESSINCOMEMAINTENANCE.FORMULAR_CH from R_BUSINESSINCOMEMAINTENANCE " +
                                "WHERE FIRSTPAGECHARGEITEM=@FIRSTPAGECHARGEITEM";
                pc = new QueryParameterCollection(1);
                // Only the first element is used: a list of "A" and "B" looks up "A" alone; an
                // empty list throws, and the error is rethrown as LogonException.
                pc.Add("@FIRSTPAGECHARGEITEM", KeyValue[0]);
                data.ExecuteDataset(strSql, pc, returnValue, "R_BUSINESSINCOMEMAINTENANCE"); return returnValue;
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 查询所有病案首页费用子项目
        /// </summary>
        /// <returns>所有病案首页费用子项目信息数据集</returns>
        public DataSet FindALLFirstPageItemsDAO()
        {
            // Unlike the other methods this one has no try/catch, so database errors reach the
            // caller unwrapped.
            string strSql = string.Empty;
            BusinessIncomeMaintenanceData returnValue = new BusinessIncomeMaintenanceData();
            strSql = @"SELECT * FROM R_BUSINESSINCOMEMAINTENANCE";
            this.data.ExecuteDataset(strSql, returnValue, "R_BUSINESSINCOMEMAINTENANCE");
            return returnValue;
        }
        #endregion
    }
}
