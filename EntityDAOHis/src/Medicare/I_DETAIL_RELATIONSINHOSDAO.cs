/*
 * Reads and writes rows of the I_DETAIL_RELATIONSINHOS table through an injected IDataAccess,
 * keyed by REDETAIL_ID. The DataSet-based insert, update and delete methods each build one
 * parameterized statement and run it once for each row of the DataSet table named
 * I_DETAIL_RELATIONSINHOS. The Find methods fill a new DataSet under that same table name, so a
 * result can be edited and passed back to the write methods. Every method catches exceptions and
 * throws them on again with the same type.
 */
using System;
using System.Data;
using Sylatro.Data;

namespace EntityDAO.His.Medicare
{
    public class I_DETAIL_RELATIONSINHOSDAO : Sylatro.Framework.IEntityDAO
    {
        /// <summary>
        /// Every method calls through this field; only the constructor that takes an IDataAccess
        /// sets it.
        /// </summary>
        private IDataAccess data;
        /// <summary>
        /// Leaves data unassigned, so any method called on an instance built this way reaches a
        /// null data field.
        /// </summary>
        public I_DETAIL_RELATIONSINHOSDAO()
        {
        }

        public I_DETAIL_RELATIONSINHOSDAO(IDataAccess data)
        {
            this.data = data;
        }

        #region 添加
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // One SqlStruct serves all rows. Each ParamField pairs a @parameter with the row
                // column of the same name.
                SqlStruct ss = new SqlStruct();
                ss.SqlString = "INSERT INTO I_DETAIL_RELATIONSINHOS(OPTYPE, REDETAIL_ID, DETAILACCOUNTID, LEECHDOMNO, OPERATORDATE, INHOSID, INHOSTIMES, MRMO_0, DIAGNOSEID ) values ( @OPTYPE, @REDETAIL_ID, @DETAILACCOUNTID, @LEECHDOMNO, @OPERATORDATE, @INHOSID, @INHOSTIMES, @MRMO_0, @DIAGNOSEID)";
                ss.ParamFields = new ParamField[]{
					new ParamField("@OPTYPE","OPTYPE"), 
					new ParamField("@REDETAIL_ID","REDETAIL_ID"), 
					new ParamField("@DETAILACCOUNTID","DETAILACCOUNTID"), 
					new ParamField("@LEECHDOMNO","LEECHDOMNO"), 
					new ParamField("@OPERATORDATE","OPERATORDATE"), 
					new ParamField("@INHOSID","INHOSID"), 
					new ParamField("@INHOSTIMES","INHOSTIMES"), 
					new ParamField("@MRMO_0","MRMO_0"), 
					new ParamField("@DIAGNOSEID","DIAGNOSEID")
				};
                // The table is looked up by name, so a DataSet without I_DETAIL_RELATIONSINHOS
                // gives null here and the loop throws. An empty table runs no statement.
                foreach (DataRow dr in entityData.Tables["I_DETAIL_RELATIONSINHOS"].Rows)
                {
                    data.ExecuteNonQuery(dr, ss);
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region 修改
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct ss = new SqlStruct();
                // REDETAIL_ID is both set and matched from the same row value, so this cannot
                // change a row's key. Rows whose key has no match in the database are left
                // unchanged.
                ss.SqlString = "UPDATE I_DETAIL_RELATIONSINHOS SET OPTYPE=@OPTYPE,REDETAIL_ID=@REDETAIL_ID,DETAILACCOUNTID=@DETAILACCOUNTID,LEECHDOMNO=@LEECHDOMNO,OPERATORDATE=@OPERATORDATE,INHOSID=@INHOSID,INHOSTIMES=@INHOSTIMES,MRMO_0=@MRMO_0,DIAGNOSEID=@DIAGNOSEID where  REDETAIL_ID=@REDETAIL_ID ";
                ss.ParamFields = new ParamField[]{
					new ParamField("@OPTYPE","OPTYPE"), 
					new ParamField("@REDETAIL_ID","REDETAIL_ID"), 
					new ParamField("@DETAILACCOUNTID","DETAILACCOUNTID"), 
					new ParamField("@LEECHDOMNO","LEECHDOMNO"), 
					new ParamField("@OPERATORDATE","OPERATORDATE"), 
					new ParamField("@INHOSID","INHOSID"), 
					new ParamField("@INHOSTIMES","INHOSTIMES"), 
					new ParamField("@MRMO_0","MRMO_0"), 
					new ParamField("@DIAGNOSEID","DIAGNOSEID")
				};
                foreach (DataRow dr in entityData.Tables["I_DETAIL_RELATIONSINHOS"].Rows)
                {
                    data.ExecuteNonQuery(dr, ss);
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region 删除
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct ss = new SqlStruct();
                // Only the REDETAIL_ID column of each row is read, whatever the other columns
                // hold.
                ss.SqlString = "DELETE FROM I_DETAIL_RELATIONSINHOS  where REDETAIL_ID=@REDETAIL_ID  ";
                ss.ParamFields = new ParamField[]{
					new ParamField("@REDETAIL_ID","REDETAIL_ID")
				};
                foreach (DataRow dr in entityData.Tables["I_DETAIL_RELATIONSINHOS"].Rows)
                {
                    data.ExecuteNonQuery(dr, ss);
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 数据集(根据主键)

        /// <summary>
        /// 根据实体对象的REDETAIL_ID获取实体
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                string sqlText = "";
                sqlText = @"SELECT OPTYPE,REDETAIL_ID,DETAILACCOUNTID,LEECHDOMNO,OPERATORDATE,INHOSID,INHOSTIMES,MRMO_0,DIAGNOSEID from I_DETAIL_RELATIONSINHOS WHERE REDETAIL_ID=@REDETAIL_ID";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                // Only the first element is used. An empty list throws before the query runs, and
                // extra elements are ignored.
                parameters.Add("@REDETAIL_ID", KeyValue[0]);
                DataSet ds = new DataSet();
                // The table is filled under the name the write methods look up, so the result can
                // be edited and handed back to updateEntity or deleteEntity.
                data.ExecuteDataset(sqlText, parameters, ds, "I_DETAIL_RELATIONSINHOS");
                return ds;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 根据实体对象的REDETAIL_ID获取实体
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                string sqlText = @"SELECT OPTYPE,REDETAIL_ID,DETAILACCOUNTID,LEECHDOMNO,OPERATORDATE,INHOSID,INHOSTIMES,MRMO_0,DIAGNOSEID FROM I_DETAIL_RELATIONSINHOS  WHERE  REDETAIL_ID=@REDETAIL_ID";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add("@REDETAIL_ID", strKeyValue);
                DataSet ds = new DataSet();
                data.ExecuteDataset(sqlText, parameters, ds, "I_DETAIL_RELATIONSINHOS");
                return ds;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region 数据集(所有数据)
        /// <summary>
        /// 获取所有I_DETAIL_RELATIONSINHOS信息
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet FindAll()
        {
            try
            {
                string sqlText = "";
                // Has no filter, so the whole table is loaded into one DataSet.
                sqlText = @"SELECT OPTYPE,REDETAIL_ID,DETAILACCOUNTID,LEECHDOMNO,OPERATORDATE,INHOSID,INHOSTIMES,MRMO_0,DIAGNOSEID from I_DETAIL_RELATIONSINHOS";
                DataSet ds = new DataSet();
                data.ExecuteDataset(sqlText, ds, "I_DETAIL_RELATIONSINHOS");
                return ds;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        #endregion 

        #region 删除(根据主键)
        /// <summary>
        /// 根据I_DETAIL_RELATIONSINHOS的实体对象的REDETAIL_ID删除实体
        /// </summary>
        public void DeleteByPrimaryKey(object strKeyValue)
        {
            try
            {
                string sqlText = @"Delete FROM I_DETAIL_RELATIONSINHOS  WHERE  REDETAIL_ID=@REDETAIL_ID";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add("@REDETAIL_ID", strKeyValue);
                // Has the same effect as deleteEntity for one key, but takes the key value
                // directly instead of reading it from a DataSet row.
                data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
