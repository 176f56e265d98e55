/*
 * Stores and reads rows of H_INHOSPERSONPAYREPORTDETIALS through the IDataAccess given to the
 * constructor. Each row holds a CHARGEID, an OPERATORID, a CHARGEMONEY amount, a CHARGENAME and a
 * CHARGETYPE. The DataSet-based methods work on a table named INHOSPERSONPAYREPORTDETIALS, while
 * the two lookups fill a table named after the database table. Deletes match on CHARGEID,
 * CHARGENAME and OPERATORID, updates only on CHARGEID and CHARGENAME, and DeleteEntity only on
 * OPERATORID and CHARGEID. Each query or update method rethrows any failure as a LogonException
 * wrapping the original.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Inpatient{
    /// <summary>
    ///类InhosPersonPayReportDetialsDAO的数据访问类.
    ///通过应用GetGenericCode.exe自动生成。
    ///
    ///创建时间:2007年09月26日星期三
    /// </summary>
    public class InhosPersonPayReportDetialsDAO:IEntityDAO {
        
        /// <summary>
        /// Only the constructor that takes an IDataAccess sets this field, and every statement runs
        /// through it. After the parameterless constructor it is left unset.
        /// </summary>
        private IDataAccess data;
        /// <summary>
        /// 构造函数
        /// </summary>
        public InhosPersonPayReportDetialsDAO()
        {
        }
        
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="data">数据库访问</param>
        public InhosPersonPayReportDetialsDAO(IDataAccess data)
        {
            this.data = data;
        }
        /// <summary>
        /// 添加操作。
        /// </summary>
        /// <param name="entityData">数据实体</param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sql = new SqlStruct();
                // Each row of the table is inserted whatever its RowState, including Unchanged
                // rows. All five columns are bound from the row by name.
                sql.SqlString = "INSERT INTO H_INHOSPERSONPAYREPORTDETIALS (CHARGEID,OPERATORID,CHARGEMONEY,CHARGENAME,CHARGETYPE) values (@CHARGEID,@OPERATORID,@CHARGEMONEY,@CHARGENAME,@CHARGETYPE)";
                sql.ParamFields = new ParamField[] {
                    new ParamField("@CHARGEID",      "CHARGEID"),
                    new ParamField("@OPERATORID",    "OPERATORID"),
                    new ParamField("@CHARGEMONEY",   "CHARGEMONEY"),
                    new ParamField("@CHARGENAME",    "CHARGENAME"),
                    new ParamField("@CHARGETYPE",    "CHARGETYPE")
                };

                // The table is looked up by name without the H_ prefix of the database table. If
                // the DataSet has no such table, the indexer yields null and the loop throws,
                // which is rethrown as LogonException.
                foreach (DataRow row in entityData.Tables["INHOSPERSONPAYREPORTDETIALS"].Rows)
                {
                    data.ExecuteNonQuery(row, sql);
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #region 更新操作
        /// <summary>
        /// 更新操作。
        /// </summary>
        /// <param name="entityData">数据实体</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sql = new SqlStruct();
                // The caller must pass a DataSet with at least one pending change. Otherwise
                // GetChanges returns null, the loop throws, and the error is rethrown as
                // LogonException.
                foreach (DataRow row in entityData.GetChanges().Tables["INHOSPERSONPAYREPORTDETIALS"].Rows)
                {
                    switch (row.RowState)
                    {
                        //添加
                        case DataRowState.Added:
                            // This insert writes the same columns as insertEntity, OPERATORID included.
                            sql.SqlString = "INSERT INTO H_INHOSPERSONPAYREPORTDETIALS (CHARGEID,OPERATORID,CHARGEMONEY,CHARGENAME,CHARGETYPE) values (@CHARGEID,@OPERATORID,@CHARGEMONEY,@CHARGENAME,@CHARGETYPE)";
                            sql.ParamFields = new ParamField[] {
                                new ParamField("@CHARGEID",      "CHARGEID"),
                                new ParamField("@OPERATORID",    "OPERATORID"),
				                new ParamField("@CHARGEMONEY",   "CHARGEMONEY"),
				                new ParamField("@CHARGENAME",    "CHARGENAME"),
				                new ParamField("@CHARGETYPE",    "CHARGETYPE")
				            };
                            data.ExecuteNonQuery(row, sql);
                            break;

                        //delete
                        case DataRowState.Deleted:
                            // The delete matches on all three columns. Two operators who recorded
                            // the same CHARGEID and CHARGENAME are therefore handled separately,
                            // and only this row's operator entry is removed.
                            sql.SqlString = "DELETE H_INHOSPERSONPAYREPORTDETIALS WHERE CHARGEID=@CHARGEID AND CHARGENAME=@CHARGENAME AND OPERATORID=@OPERATORID";
                            sql.ParamFields = new ParamField[] {
                                new ParamField("@CHARGEID",      "CHARGEID"),
				                new ParamField("@CHARGENAME",    "CHARGENAME"),
				                new ParamField("@OPERATORID",    "OPERATORID")
				            };
                            // A deleted row's values cannot be read, so RejectChanges restores it
                            // first to bind its key columns; afterwards the row stays in
                            // the copy from GetChanges as Unchanged.
                            row.RejectChanges();
                            data.ExecuteNonQuery(row, sql);
                            break;

                        //修改
                        case DataRowState.Modified:
                            // The update finds stored rows by CHARGEID and CHARGENAME only,
                            // without OPERATORID. It therefore changes CHARGEMONEY and CHARGETYPE
                            // on every stored row sharing those two values, whichever operator
                            // recorded them.
                            sql.SqlString = "UPDATE H_INHOSPERSONPAYREPORTDETIALS SET CHARGEMONEY=@CHARGEMONEY,CHARGETYPE=@CHARGETYPE WHERE CHARGEID=@CHARGEID AND CHARGENAME=@CHARGENAME";
                            sql.ParamFields = new ParamField[] {
				                new ParamField("@CHARGEMONEY",   "CHARGEMONEY"),
				                new ParamField("@CHARGETYPE",    "CHARGETYPE"),
				                new ParamField("@CHARGEID",      "CHARGEID"),
				                new ParamField("@CHARGENAME",    "CHARGENAME")
				            };
                            data.ExecuteNonQuery(row, sql);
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
  
        #region 删除操作
        /// <summary>
        /// 删除操作。
        /// </summary>
        /// <param name="entityData">数据实体</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sql = new SqlStruct();
                // Unlike updateEntity, this runs the three-column delete for every row of the
                // table whatever its RowState. The key values are bound from each row.
                sql.SqlString = "DELETE H_INHOSPERSONPAYREPORTDETIALS WHERE CHARGEID=@CHARGEID AND CHARGENAME=@CHARGENAME AND OPERATORID=@OPERATORID";
				sql.ParamFields = new ParamField[]{					
						new ParamField("@CHARGEID",      "CHARGEID"),
						new ParamField("@CHARGENAME",    "CHARGENAME"),
						new ParamField("@OPERATORID",    "OPERATORID")
					};
       
                    foreach (DataRow row in entityData.Tables["INHOSPERSONPAYREPORTDETIALS"].Rows)
                    {
                        data.ExecuteNonQuery(row, sql);
                    }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        /// <summary>
        /// 按ID 查找H_INHOSPERSONPAYREPORTDETIALS
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        /// <returns>数据集</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct sql = new SqlStruct();
                string strSql = "";
                // OPERATORID is not among the returned columns. Because CHARGEID alone is matched,
                // several rows can come back, one for each CHARGENAME and OPERATORID combination
                // sharing that id.
                strSql = "SELECT H_INHOSPERSONPAYREPORTDETIALS.CHARGEID,H_INHOSPERSONPAYREPORTDETIALS.CHARGEMONEY,H_INHOSPERSONPAYREPORTDETIALS.CHARGENAME,H_INHOSPERSONPAYREPORTDETIALS.CHARGETYPE from H_INHOSPERSONPAYREPORTDETIALS WHERE CHARGEID=@CHARGEID";
				// The capacity is 2, but only one parameter is added.
				QueryParameterCollection qp = new QueryParameterCollection(2);
				// The single key value is bound to CHARGEID.
				qp.Add("@CHARGEID", strKeyValue);
                EntityData.His.Inpatient.InhosPersonPayReportDetialsData ds = new EntityData.His.Inpatient.InhosPersonPayReportDetialsData();
                data.ExecuteDataset(strSql, qp, ds, "H_INHOSPERSONPAYREPORTDETIALS");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// 按组合主键 查找H_INHOSPERSONPAYREPORTDETIALS
        /// </summary>
        /// <param name="KeyValue">主键值（CHARGEID, OPERATORID）</param>
        /// <returns>数据集</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct sql = new SqlStruct();
                string strSql = "";
                strSql = "SELECT H_INHOSPERSONPAYREPORTDETIALS.CHARGEID,H_INHOSPERSONPAYREPORTDETIALS.CHARGEMONEY,H_INHOSPERSONPAYREPORTDETIALS.CHARGENAME,H_INHOSPERSONPAYREPORTDETIALS.CHARGETYPE from H_INHOSPERSONPAYREPORTDETIALS WHERE CHARGEID=@CHARGEID AND OPERATORID=@OPERATORID";
				QueryParameterCollection qp = new QueryParameterCollection(2);
				// KeyValue must hold CHARGEID at index 0 and OPERATORID at index 1. With fewer
				// than two elements, indexing throws ArgumentOutOfRangeException, which is
				// rethrown as LogonException.
				qp.Add("@CHARGEID", KeyValue[0]);
				qp.Add("@OPERATORID",KeyValue[1]);
                EntityData.His.Inpatient.InhosPersonPayReportDetialsData ds = new EntityData.His.Inpatient.InhosPersonPayReportDetialsData();
                data.ExecuteDataset(strSql, qp, ds, "H_INHOSPERSONPAYREPORTDETIALS");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #region 删除操作
        /// <summary>
        /// 删除操作。
        /// </summary>
        /// <param name="operatorID">操作员ID</param>
        /// <param name="chargeID">收费ID</param>
        public void DeleteEntity(string operatorID,string chargeID)
        {
            try
            {
                // The placeholders here use the ':' prefix where the other statements use '@', and
                // the collection keys carry the same prefix. The statement removes every row of
                // that operator and charge id, whatever its CHARGENAME.
                string strSql = "DELETE FROM H_INHOSPERSONPAYREPORTDETIALS WHERE OPERATORID=:OPERATORID AND CHARGEID=:CHARGEID";
                QueryParameterCollection qpc = new QueryParameterCollection(2);
                qpc.Add(":OPERATORID", operatorID);
                qpc.Add(":CHARGEID", chargeID);

                data.ExecuteNonQuery(strSql, qpc);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
    }

}
