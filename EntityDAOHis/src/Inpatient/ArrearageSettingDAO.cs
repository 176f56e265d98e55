/*
 * Inserts the rows of the H_ARREARAGESETTING table in a DataSet into the database through an
 * IDataAccess, running one parameterized INSERT per row and turning any failure into a
 * LogonException.
 */
using System;
using Sylatro.Framework;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Inpatient
{
    public class ArrearageSettingDAO : IEntityDAO
    {
        /// <summary>
        /// Set only by the constructor that takes it, and insertEntity uses it for every row.
        /// </summary>
        private IDataAccess data;

        public ArrearageSettingDAO()
        {
        }

        public ArrearageSettingDAO(IDataAccess data)
        {
            this.data = data;
        }

        #region IEntityDAO 成员

        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(System.Data.DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();

                sqlStruct.SqlString = "INSERT INTO H_ARREARAGESETTING (INHOSID,CURRENTINHOSMARK,OPERATEDATE,OPERATORID,SETINGMONEY) VALUES (:INHOSID,:CURRENTINHOSMARK,:OPERATEDATE,:OPERATORID,:SETINGMONEY)";
                // Each entry pairs a placeholder in the statement with a column of the same name.
                sqlStruct.ParamFields = new ParamField[]{
					new ParamField(":INHOSID","INHOSID"),
					new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
					new ParamField(":OPERATEDATE","OPERATEDATE"),
					new ParamField(":OPERATORID","OPERATORID"),
					new ParamField(":SETINGMONEY","SETINGMONEY")
				};
                int rowAffect;
                // The table must be named exactly this; if it is missing, Tables returns null and
                // reading Rows throws. An empty table runs no SQL and returns normally.
                foreach (DataRow row in entityData.Tables["H_ARREARAGESETTING"].Rows)
                {
                    rowAffect = data.ExecuteNonQuery(row, sqlStruct);
                    // Zero affected rows counts as failure, and rows already inserted earlier in
                    // the loop are not undone here.
                    if (rowAffect == 0)
                    {
                        throw new LogonException("数据插入失败!");
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Every exception, including the one thrown above, is rethrown as a LogonException
                // with the same message.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(System.Data.DataSet entityData)
        {
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="entityData"></param> 
        public void deleteEntity(System.Data.DataSet entityData)
        {
        }

        /// <summary>
        /// 根据主键查询
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            return null;
        }

        #endregion
    }
}
