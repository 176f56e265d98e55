/*
 * Inserts every row of the T_ESCAPECHARGEMARK table in a caller's DataSet into the database,
 * through an injected IDataAccess; each ParamField pairs a placeholder with a column name of the
 * row.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using EntityData.His;
using Sylatro.Data;

namespace EntityDAO.His.Common
{


	/// <summary>
	/// 类名: EscapeChargeMarkDAO (逃费收费DAO)
	/// 属性: 存取T_ESCAPECHARGEMARK（逃费收费）实体数据
	/// 时间: 2009-8-28
	/// </summary>

	public class EscapeChargeMarkDAO
	{
        /// <summary>
        /// Null after the parameterless constructor, so insertEntity needs the IDataAccess
        /// constructor.
        /// </summary>
        private IDataAccess data = null;

		#region 构造函数

        public EscapeChargeMarkDAO()
		{
		}

        public EscapeChargeMarkDAO(IDataAccess data)
		{
            this.data = data;
		}
		#endregion

        #region 保存实体数据
        /// <summary>
        /// 保存实体数据
        /// </summary>
        /// <param name="entityData">包含数据的实体数据集DataSet</param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = "INSERT INTO T_ESCAPECHARGEMARK (INHOSID,CURRENTINHOSMARK,DETAILACCOUNTID,OPERATORID,OPERATEDATE,HOSORCLINIC) values (@INHOSID,@CURRENTINHOSMARK,@DETAILACCOUNTID,@OPERATORID,@OPERATEDATE,@HOSORCLINIC)"; 
                sqlStruct.ParamFields = new ParamField[]
				{
					new ParamField("@INHOSID", "INHOSID"),
					new ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK"),
					new ParamField("@DETAILACCOUNTID", "DETAILACCOUNTID"),
					new ParamField("@OPERATORID", "OPERATORID"),
					new ParamField("@OPERATEDATE", "OPERATEDATE"),
					new ParamField("@HOSORCLINIC", "HOSORCLINIC")
				};

                int Result = 0;
                // Every row is inserted whatever its RowState. The DataSet must contain a table
                // with exactly this name.
                foreach (DataRow dr in entityData.Tables["T_ESCAPECHARGEMARK"].Rows)
                {
                    Result = data.ExecuteNonQuery(dr, sqlStruct);
                    // A zero affected-row count stops the loop. Rows inserted before it are not
                    // undone by this method, and the catch below wraps this exception once more.
                    if (Result == 0)
                    {
                        throw new LogonException("记录没有新增成功！");
                    }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
		
	}
}
