/*
 * Reads and writes the R_DOCTORGETMONEYBASE table, whose rows hold a GETMONEY amount per OFFICEID
 * and ROLE pair, through the IDataAccess passed to the constructor. insertEntity and updateEntity
 * execute one SqlStruct statement per DataRow, mapping SQL parameters to same-named columns.
 * FindDoctorGetMoney reads the table joined to T_OFFICE to add the office name. Errors are
 * rethrown as LogonException with the original kept as the inner exception.
 */
#region using System;
using System;
using System.Linq;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;
using EntityData.His.PatientCase.Report_BaseData.DorreNo;
#endregion

namespace EntityDAO.His.PatientCase.Report_BaseData.DorreNo
{
    /// <summary>
    /// 医师薪资DAO
    /// </summary>
    public class DoctorGetMoneyDAO : IEntityDAO
    {
        #region 属性及构造

        /// <summary>
        /// 数据访问层
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// 构造方法
        /// </summary>
        public DoctorGetMoneyDAO()
        {
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="data">a DataAccess using default database.</param>
        public DoctorGetMoneyDAO(IDataAccess data)
        {
            // The parameterless constructor leaves this null, so the query methods need an
            // instance built with this one.
            this.data = data;
        }

        #endregion

        #region IEntityDAO Members

        /// <summary>
        /// where a record's PK=strKeyValue
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            return null;
        }

        /// <summary>
        /// 插入业务内容
        /// </summary>
        /// <param name="entityData">A DataSet validated row by row holds data to be inserted into database.</param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = @"INSERT INTO R_DOCTORGETMONEYBASE(OFFICEID,ROLE,GETMONEY) VALUES (@OFFICEID,@ROLE,@GETMONEY)";
                sqlStruct.ParamFields = new ParamField[]
					        {
						        new ParamField("@OFFICEID","OFFICEID"),

									new ParamField("@ROLE","ROLE"),

						        new ParamField("@GETMONEY","GETMONEY")
					        };
                // Each row of the R_DOCTORGETMONEYBASE table is inserted, regardless of its
                // RowState.
                foreach (DataRow dr in entityData.Tables["R_DOCTORGETMONEYBASE"].Rows)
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
        /// 修改业务内容（修改到数据表R_DOCTORGETMONEYBASE中）
        /// </summary>
        /// <param name="entityData">为到数据库修改而生成的逐个记录验证的数据集</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                // GetChanges returns null when there are no pending changes, so the DataSet must
                // contain changed rows.
                foreach (DataRow dr in entityData.GetChanges().Tables["R_DOCTORGETMONEYBASE"].Rows)
                {
                    // The pair OFFICEID and ROLE identifies the row and only GETMONEY is written;
                    // every changed row is sent through this UPDATE, whatever its RowState.
                    sqlStruct.SqlString = @"UPDATE R_DOCTORGETMONEYBASE SET GETMONEY = @GETMONEY WHERE OFFICEID=@OFFICEID AND ROLE=@ROLE";
                    sqlStruct.ParamFields = new ParamField[]
					        {
						        new ParamField("@OFFICEID","OFFICEID"),
						        new ParamField("@ROLE","ROLE"),
						        new ParamField("@GETMONEY","GETMONEY")
					        };
                    int i = data.ExecuteNonQuery(dr, sqlStruct);
                    // A row that matches no OFFICEID and ROLE pair stops the loop at that row, and
                    // the catch below wraps this exception again with the same message.
                    if (i == 0)
                    {
                        throw new Sylatro.ExceptionManagement.LogonException("记录没有更新成功！");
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
        /// <param name="entityData">A DataSet validated row by row holds data to be deleted from database.</param>
        public void deleteEntity(DataSet entityData)
        {
        }

        /// <summary>
        /// 查询医师薪资基础数据
        /// </summary>
        /// <returns>DoctorGetMoneyData</returns>
        public DoctorGetMoneyData FindDoctorGetMoney()
        {
            try
            {
                string strSql = string.Empty;
                DoctorGetMoneyData returnValue = new DoctorGetMoneyData();
                // The inner join with T_OFFICE adds the OFFICE name column and drops salary rows
                // whose OFFICEID has no office; the result is loaded into the R_DOCTORGETMONEYBASE
                // table of the returned DoctorGetMoneyData.
                strSql = @"SELECT RI.*,T.OFFICE FROM R_DOCTORGETMONEYBASE AS RI,T_OFFICE T WHERE RI.OFFICEID = T.OFFICEID ";
                this.data.ExecuteDataset(strSql, returnValue, "R_DOCTORGETMONEYBASE");
                return returnValue;
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        #endregion
    }
}
