/*
 * Maintains T_MATERIALMAXID, one serial counter per MATERIALNO, and hands out numbers from it. The
 * IEntityDAO members insert, update, delete and fetch counter rows, running one parameterized
 * statement per DataRow through the data source passed to the constructor. Both GetMaxSerialNo
 * overloads first increment MAXID and then read it back, so the value returned is the newly
 * reserved number. FindMaxId only reads MAXID+1 and changes nothing. The static overloads use the
 * given data source or open their own, not the instance field.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
namespace EntityDAO.His.Storeroom
{
    /// <summary>
    /// 批准文号最大序列号维护
    /// </summary>
	public class MaterialMaxIdDAO : IEntityDAO
	{
        /// <summary>
        /// Null when the parameterless constructor is used; every instance method relies on it.
        /// </summary>
        IDataAccess data;

		public MaterialMaxIdDAO()
		{
		}

        public MaterialMaxIdDAO(IDataAccess data)
            : this()
        {
            this.data = data;
        }

        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct struSql = new SqlStruct();
                // Each ParamField binds a parameter to the row column of the same name, so the
                // table rows must have MARK, MATERIALNO and MAXID columns.
                struSql.SqlString = "INSERT INTO T_MATERIALMAXID (MARK,MATERIALNO,MAXID) values (@MARK,@MATERIALNO,@MAXID)";
                struSql.ParamFields = new ParamField[]
                {
                    new ParamField("@MARK","MARK"),
                    new ParamField("@MATERIALNO","MATERIALNO"),
                    new ParamField("@MAXID","MAXID")
                };

                foreach (DataRow dr in entityData.Tables["T_MATERIALMAXID"].Rows)
                {
                    data.ExecuteNonQuery(dr, struSql);
                }
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct struSql = new SqlStruct();
                // GetChanges returns a copy holding only changed rows, and null if nothing
                // changed, so callers must pass a DataSet with pending changes for this loop to
                // run.
                foreach (DataRow dr in entityData.GetChanges().Tables["T_MATERIALMAXID"].Rows)
                {
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:
                            struSql.SqlString = "INSERT INTO T_MATERIALMAXID (MARK,MATERIALNO,MAXID) values (@MARK,@MATERIALNO,@MAXID)";
                            struSql.ParamFields = new ParamField[]
                            {
                                new ParamField("@MARK","MARK"),
                                new ParamField("@MATERIALNO","MATERIALNO"),
                                new ParamField("@MAXID","MAXID")
                            };
                            data.ExecuteNonQuery(dr, struSql);
                            break;
                        case DataRowState.Deleted:
                            struSql.SqlString = "DELETE T_MATERIALMAXID WHERE MATERIALNO=@MATERIALNO";
                            struSql.ParamFields = new ParamField[]
                            {
                                new ParamField("@MATERIALNO","MATERIALNO")
                            };
                            // A Deleted row's current values cannot be read; RejectChanges
                            // restores the original values on the copy so MATERIALNO can be bound
                            // to the delete.
                            dr.RejectChanges();
                            data.ExecuteNonQuery(dr, struSql);
                            break;
                        case DataRowState.Modified:
                            struSql.SqlString = "UPDATE T_MATERIALMAXID SET MARK=@MARK,MAXID=@MAXID WHERE MATERIALNO=@MATERIALNO";
                            struSql.ParamFields = new ParamField[]
                            {
                                new ParamField("@MARK","MARK"),
                                new ParamField("@MAXID","MAXID"),
                                new ParamField("@MATERIALNO","MATERIALNO")
                            };
                            data.ExecuteNonQuery(dr, struSql);
                            break;
                        // Unchanged rows are skipped.
                        default:
                            break;
                    }
                }
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct struSql = new SqlStruct();
                struSql.SqlString = "DELETE T_MATERIALMAXID WHERE MATERIALNO=@MATERIALNO";
                struSql.ParamFields = new ParamField[]
                {
                    new ParamField("@MATERIALNO","MATERIALNO")
                };
                // Every row in the table is deleted by MATERIALNO, whatever its row state.
                foreach (DataRow dr in entityData.Tables["T_MATERIALMAXID"].Rows)
                {
                    data.ExecuteNonQuery(dr, struSql);
                }
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct struSql = new SqlStruct();
                string strSql = "";
                EntityData.His.Storeroom.MaterialMaxIdData entitydata = new EntityData.His.Storeroom.MaterialMaxIdData();

                strSql = "SELECT T_MATERIALMAXID.MARK,T_MATERIALMAXID.MATERIALNO,T_MATERIALMAXID.MAXID from T_MATERIALMAXID WHERE MATERIALNO=@MATERIALNO";
                QueryParameterCollection pc = new QueryParameterCollection(1);
                pc.Add("@MATERIALNO", strKeyValue);
                data.ExecuteDataset(strSql, pc, entitydata, "T_MATERIALMAXID");
                return entitydata;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// Only the first element of the list is used as the key.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                SqlStruct struSql = new SqlStruct();
                string strSql = "";
                EntityData.His.Storeroom.MaterialMaxIdData entitydata = new EntityData.His.Storeroom.MaterialMaxIdData();

                strSql = "SELECT T_MATERIALMAXID.MARK,T_MATERIALMAXID.MATERIALNO,T_MATERIALMAXID.MAXID from T_MATERIALMAXID WHERE MATERIALNO=@MATERIALNO";
                QueryParameterCollection pc = new QueryParameterCollection(1);
                pc.Add("@MATERIALNO", KeyValue[0]);
                data.ExecuteDataset(strSql, pc, entitydata, "T_MATERIALMAXID");
                return entitydata;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 取得批准文号已使用的最大批次
        /// </summary>
        /// <param name="data">数据源对象</param>
        /// <param name="MaterialNo">批准文号</param>
        /// <returns></returns>
        public static string GetMaxSerialNo(IDataAccess data, string MaterialNo)
        {
            try
            {
                string strVal;
                // Incrementing first reserves the number: with MAXID 4 the row becomes 5 and 5 is
                // returned.
                string strSql = "UPDATE T_MATERIALMAXID SET MAXID=MAXID+1 WHERE MATERIALNO= @MATERIALNO ";
                QueryParameterCollection pc = new QueryParameterCollection(1);
                pc.Add("@MATERIALNO", MaterialNo);
                int result = data.ExecuteNonQuery(strSql, pc);
                // No row was updated, so the MATERIALNO has no counter yet; it is created at 1,
                // and that becomes the returned value.
                if (result == 0)
                {
                    //新增序列号记录
                    strSql = "INSERT INTO T_MATERIALMAXID(MATERIALNO,MAXID)";
                    strSql += " VALUES(@MATERIALNO, 1)";
                    data.ExecuteNonQuery(strSql, pc);
                }
                //取得最大序列号
                strSql = "SELECT MAXID FROM T_MATERIALMAXID WHERE MATERIALNO=@MATERIALNO";
                // The read uses the same connection as the update; the method opens no transaction
                // of its own, so isolation from other callers depends on the caller's transaction.
                strVal = data.ExecuteScalar(strSql, pc).ToString();
                return strVal;
            }
            catch (Exception exp)
            {
                throw new LogonException("获取最大序列号失败！原因：\r\n" + exp.Message, exp);
            }
        }

        public static string GetMaxSerialNo(string MaterialNo)
        {
            string strVal, strSql;
            // Opens a separate connection with its own transaction, so the increment is committed
            // independently of any work the caller has in progress.
            IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            SingleTransaction trans = new SingleTransaction(data);

            trans.Begin();

            try
            {

                strSql = "UPDATE T_MATERIALMAXID SET MAXID=MAXID+1 WHERE MATERIALNO= @MATERIALNO ";
                QueryParameterCollection pc = new QueryParameterCollection(1);
                pc.Add(":MATERIALNO", MaterialNo);
                int result = data.ExecuteNonQuery(strSql, pc);
                // Unlike the overload above, a missing counter row is not created; it throws,
                // which rolls back and reports the failure.
                if (result == 0)
                {
                    throw new LogonException("更新没有成功");
                }
                //取得最大序列号
                strSql = "SELECT MAXID FROM T_MATERIALMAXID WHERE MATERIALNO=:MATERIALNO";
                strVal = data.ExecuteScalar(strSql, pc).ToString();
                trans.Commit();
                return strVal;
            }
            catch (Exception exp)
            {
                trans.Rollback();
                throw new LogonException("获取最大序列号失败！原因：\r\n" + exp.Message, exp);
            }
            finally
            {
                // Closed on both success and failure, after the commit or rollback.
                data.Close();
            }
        }

        /// <summary>
        /// Previews the next serial without reserving it: MAXID 4 yields "5", and a MATERIALNO with
        /// no row yields "1".
        /// </summary>
        public string FindMaxId(string materialNo)
        {
            string strSql = "";
            string strVal = "";
            DataSet ds = new DataSet();

            try
            {
                //取得下一个序列号
                strSql = "SELECT MAXID+1 AS MAXID FROM T_MATERIALMAXID WHERE MATERIALNO = @MATERIALNO";
                QueryParameterCollection planIDpara = new QueryParameterCollection();
                planIDpara.Add("@MATERIALNO", materialNo);

                ds = data.ExecuteDataset(strSql, planIDpara, ds);
                // An empty result means no counter exists yet, so numbering would start at 1.
                if (0 == ds.Tables[0].Rows.Count)
                {
                    return "1";
                }

                strVal = ds.Tables[0].Rows[0]["MAXID"].ToString();

                return strVal;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
    }
}
