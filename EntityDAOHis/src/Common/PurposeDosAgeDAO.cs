/*
 * Maps T_PURPOSE_DOSAGE rows, each tying a CLASSPURPOSE and PURPOSEDOSAGE pair to
 * LEECHDOMPURPOSENO and DOSAGENO values, to and from DataSets. The write methods walk the
 * T_PURPOSE_DOSAGE table of a given DataSet and, per row, send a SqlStruct of statement and
 * placeholder-to-column pairs, with that row, to the IDataAccess supplied at construction. They
 * throw when a statement reports zero affected rows. Rows are addressed by the two-column pair
 * CLASSPURPOSE and PURPOSEDOSAGE. The read methods fill a new PurposeDosAgeData by that pair, by
 * DOSAGENO or by PURPOSEDOSAGE, and a scalar lookup returns one PURPOSEDOSAGE for a DOSAGENO. Any
 * exception leaves as a LogonException with the original inside.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using System.Collections;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{
    /// <summary>
    /// 名称：PurposeDosAgeDAO
    /// 创建时间：2009-06-11
    /// 描述：项目用法与剂型关系的 数据库访问实体对象
    /// </summary>
	public class PurposeDosAgeDAO : Sylatro.Framework.IEntityDAO
	{
        /// <summary>
        /// 数据访问变量
        /// </summary>
        private Sylatro.Data.IDataAccess data = null;
        /// <summary>
        /// 构造函数
        /// </summary>
		public PurposeDosAgeDAO()
		{
            
		}

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="data"></param>
        public PurposeDosAgeDAO(Sylatro.Data.IDataAccess data)
        {
            // Only this constructor supplies the IDataAccess that every data method relies on; the
            // parameterless one leaves it null.
            this.data = data;
        }
		
        #region 成员方法

        /// <summary>
        /// 新增方法
        /// </summary>
        /// <param name="entityData"></param>
		public void insertEntity(DataSet entityData)
		{
            try
            {
                SqlStruct sqlDo = new SqlStruct();
                sqlDo.SqlString = "INSERT INTO T_PURPOSE_DOSAGE (CLASSPURPOSE,PURPOSEDOSAGE,LEECHDOMPURPOSENO,DOSAGENO) values (:CLASSPURPOSE,:PURPOSEDOSAGE,:LEECHDOMPURPOSENO,:DOSAGENO)";

                sqlDo.ParamFields = new ParamField[]{ 
					new ParamField(":CLASSPURPOSE", "CLASSPURPOSE"),
					new ParamField(":PURPOSEDOSAGE", "PURPOSEDOSAGE"),
					new ParamField(":LEECHDOMPURPOSENO", "LEECHDOMPURPOSENO"),
					new ParamField(":DOSAGENO", "DOSAGENO") };
                int result;
                // Rows in any state other than Added are passed over, so a dataset with no new
                // rows causes no statement at all.
                foreach (DataRow entityRow in entityData.Tables["T_PURPOSE_DOSAGE"].Rows)
                {

                    if (entityRow.RowState == DataRowState.Added)
                    {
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
        /// 编辑方法
        /// </summary>
        /// <param name="entityData"></param>
		public void updateEntity(DataSet entityData)
		{
            try
            {


                SqlStruct sqlDo = new SqlStruct();
                int result;
                // GetChanges returns a copy holding the changed rows, so this loop and the
                // RejectChanges below act on that copy. The caller's DataSet keeps its row states,
                // including its Deleted rows, after this returns.
                foreach (DataRow entityRow in entityData.GetChanges().Tables["T_PURPOSE_DOSAGE"].Rows)
                {

                    // Each case replaces both the statement and the parameter list on the shared
                    // sqlDo before running it; the default branch ignores any state not listed.
                    switch (entityRow.RowState)
                    {
                        case DataRowState.Added:
                            sqlDo.SqlString = "INSERT INTO T_PURPOSE_DOSAGE (CLASSPURPOSE,PURPOSEDOSAGE,LEECHDOMPURPOSENO,DOSAGENO) values (:CLASSPURPOSE,:PURPOSEDOSAGE,:LEECHDOMPURPOSENO,:DOSAGENO)";
                            sqlDo.ParamFields = new ParamField[]{ 
					new ParamField(":CLASSPURPOSE", "CLASSPURPOSE"),
					new ParamField(":PURPOSEDOSAGE", "PURPOSEDOSAGE"),
					new ParamField(":LEECHDOMPURPOSENO", "LEECHDOMPURPOSENO"),
					new ParamField(":DOSAGENO", "DOSAGENO") };
                            result = data.ExecuteNonQuery(entityRow, sqlDo);
                            if (result == 0)
                            {
                                throw new LogonException("记录没有新增成功！");
                            }
                            break;
                        case DataRowState.Deleted:


                            // Rows are identified by CLASSPURPOSE and PURPOSEDOSAGE together; both
                            // must match for the delete to count a row.
                            sqlDo.SqlString = "DELETE FROM T_PURPOSE_DOSAGE WHERE CLASSPURPOSE=:CLASSPURPOSE AND PURPOSEDOSAGE=:PURPOSEDOSAGE";
                            sqlDo.ParamFields = new ParamField[] { 
					new ParamField(":CLASSPURPOSE", "CLASSPURPOSE"),
					new ParamField(":PURPOSEDOSAGE", "PURPOSEDOSAGE") };
                            // A Deleted row has no current values, so this restores the copy's
                            // original values to make the two key columns readable.
                            entityRow.RejectChanges();
                            result = data.ExecuteNonQuery(entityRow, sqlDo);
                            if (result == 0)
                            {
                                throw new LogonException("记录没有删除成功！");
                            }
                            break;
                        case DataRowState.Modified:


                            // Only LEECHDOMPURPOSENO and DOSAGENO are set, so the key pair never
                            // changes through this statement. The parameter list follows the
                            // statement's order, with the key pair last.
                            sqlDo.SqlString = "UPDATE T_PURPOSE_DOSAGE SET LEECHDOMPURPOSENO=:LEECHDOMPURPOSENO,DOSAGENO=:DOSAGENO WHERE CLASSPURPOSE=:CLASSPURPOSE AND PURPOSEDOSAGE=:PURPOSEDOSAGE";
                            sqlDo.ParamFields = new ParamField[] { 
					new ParamField(":LEECHDOMPURPOSENO", "LEECHDOMPURPOSENO"),
					new ParamField(":DOSAGENO", "DOSAGENO"),
					new ParamField(":CLASSPURPOSE", "CLASSPURPOSE"),
					new ParamField(":PURPOSEDOSAGE", "PURPOSEDOSAGE") };
                            result = data.ExecuteNonQuery(entityRow, sqlDo);
                            if (result == 0)
                            {
                                throw new LogonException("记录没有更新成功！");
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

        /// <summary>
        /// 删除方法
        /// </summary>
        /// <param name="entityData"></param>
		public void deleteEntity(DataSet entityData)
		{
            try
            {
                SqlStruct sqlDo = new SqlStruct();
                sqlDo.SqlString = "DELETE FROM T_PURPOSE_DOSAGE WHERE CLASSPURPOSE=:CLASSPURPOSE AND PURPOSEDOSAGE=:PURPOSEDOSAGE";
                sqlDo.ParamFields = new ParamField[]{ 
					new ParamField(":CLASSPURPOSE", "CLASSPURPOSE"),
					new ParamField(":PURPOSEDOSAGE", "PURPOSEDOSAGE") };
                int result;
                // Every row in the table is sent to the DELETE regardless of its RowState, each
                // addressed by its CLASSPURPOSE and PURPOSEDOSAGE values; a pair matching nothing
                // yields 0 and stops the loop.
                foreach (DataRow entityRow in entityData.Tables["T_PURPOSE_DOSAGE"].Rows)
                {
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
		/// 通过主键返回一行数据
		/// </summary>
		/// <param name="strKeyValue"></param>
		/// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                return null;

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }


        /// <summary>
        /// 通过主键返回一行数据
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {

            try
            {
                SqlStruct sqlDo = new SqlStruct();
                string strSql = "";

                strSql = "SELECT T_PURPOSE_DOSAGE.CLASSPURPOSE,T_PURPOSE_DOSAGE.PURPOSEDOSAGE,T_PURPOSE_DOSAGE.LEECHDOMPURPOSENO,T_PURPOSE_DOSAGE.DOSAGENO from T_PURPOSE_DOSAGE WHERE CLASSPURPOSE=:CLASSPURPOSE AND PURPOSEDOSAGE=:PURPOSEDOSAGE";
                QueryParameterCollection colParams = new QueryParameterCollection(2);

                // KeyValue[0] binds to CLASSPURPOSE and KeyValue[1] to PURPOSEDOSAGE, so callers
                // must pass the pair in that order. A list with fewer than two items throws
                // ArgumentOutOfRangeException, which leaves as a LogonException; any items beyond
                // the second are ignored.
                colParams.Add(":CLASSPURPOSE", KeyValue[0]);
                colParams.Add(":PURPOSEDOSAGE", KeyValue[1]);

                PurposeDosAgeData dsEntity = new PurposeDosAgeData();

                // Fills the typed dataset's T_PURPOSE_DOSAGE table with the rows matching both
                // columns; with no match, the dataset is still returned.
                data.ExecuteDataset(strSql, colParams, dsEntity, "T_PURPOSE_DOSAGE");
                return dsEntity;

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);

            }


        }
		
        /// <summary>
		/// 查找对象所有数据（返回所有对象集）
		/// </summary>
		/// <returns></returns>
		public DataSet FindAll()
		{
			try
			{
                // Returns the whole table, all columns, in no set order.
                string strSql=@"SELECT * FROM T_PURPOSE_DOSAGE";
                PurposeDosAgeData dsEntity = new PurposeDosAgeData();
                data.ExecuteDataset(strSql, dsEntity, "T_PURPOSE_DOSAGE");
                return dsEntity;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}

		}

        /// <summary>
        /// 根据剂型获得用法
        /// </summary>
        /// <param name="DosAgeNo">剂型编号</param>
        /// <returns>剂型用法</returns>
        public string GetPurDosAgeByDosNo(string DosAgeNo)
        {
            try
            {
                SqlStruct sqlDo = new SqlStruct();
                // A scalar query hands back a single value, so when several rows share DOSAGENO
                // only one PURPOSEDOSAGE is returned, and the query sets no order to pick which
                // one. FindAllByDosNo returns all of them.
                string strSql = @"SELECT PURPOSEDOSAGE FROM T_PURPOSE_DOSAGE WHERE DOSAGENO = :DOSAGENO";
                QueryParameterCollection paramList = new QueryParameterCollection(1);
                paramList.Add(":DOSAGENO", DosAgeNo as object);
                return data.ExecuteScalar(strSql, paramList).ToString();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 通过剂型编码查找所有该剂型对应的用法
        /// </summary>
        /// <param name="DosAgeNo">剂型编码</param>
        /// <returns>剂型用法</returns>
        public DataSet FindAllByDosNo(string DosAgeNo)
        {
            try
            {
                SqlStruct sqlDo = new SqlStruct();
                // Same filter as GetPurDosAgeByDosNo, but returns every matching row with all its
                // columns.
                string strSql = @"SELECT * FROM T_PURPOSE_DOSAGE WHERE DOSAGENO = :DOSAGENO";
                QueryParameterCollection paramList = new QueryParameterCollection(1);
                paramList.Add(":DOSAGENO", DosAgeNo as object);
                PurposeDosAgeData dsEntity = new PurposeDosAgeData();
                data.ExecuteDataset(strSql, paramList, dsEntity, "T_PURPOSE_DOSAGE");
                return dsEntity;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 通过用法查找对应剂型
        /// </summary>
        /// <param name="PurDosNo">用法</param>
        /// <returns>剂型</returns>
        public DataSet FindDosAgeNoByPurDosNo(string PurDosNo)
        {
            try
            {
                // Reverse lookup matching PURPOSEDOSAGE alone, whatever the CLASSPURPOSE, so one
                // value can return several rows with different DOSAGENO values.
                string strSql = @"SELECT * FROM T_PURPOSE_DOSAGE WHERE PURPOSEDOSAGE = :PURPOSEDOSAGE";
                QueryParameterCollection paramList = new QueryParameterCollection(1);
                paramList.Add(":PURPOSEDOSAGE", PurDosNo as object);
                PurposeDosAgeData dsEntity = new PurposeDosAgeData();
                data.ExecuteDataset(strSql, paramList, dsEntity, "T_PURPOSE_DOSAGE");
                return dsEntity;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
	}
}
