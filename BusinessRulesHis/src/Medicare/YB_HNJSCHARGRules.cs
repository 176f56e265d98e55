/*
 * Rules layer for YB_HNJSCHARG. The insert, update, delete and query methods each open a fresh
 * connection from DataAccessFactory.instance, pass it to a YB_HNJSCHARGDAO and close it in
 * finally. The three writes are wrapped in a SingleTransaction, and every failure inside a try is
 * rethrown as LogonException. InhosDetailInvoice goes further: on one connection it reads the
 * invoice detail for an in-hospital stay through the DAO and the privilege list through
 * InhosMedicalAlgorithm. It then merges the charge rows and the medicine rows into one
 * eight-column text table. Charge rows can carry a discount computed from the privilege list, and
 * medicine rows never do.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

using EntityDAO.His;
using EntityDAO.His.Medicare;

namespace BusinessRules.His.Medicare
{
    /// <summary>
    /// YB_HNJSCHARG 费用目录对照规则层
    /// </summary>
    public class YB_HNJSCHARGRules
    {
        /// <summary>
        /// 增
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess Connection = DataAccessFactory.instance.CreateDataAccess();
            Connection.Open();
            SingleTransaction sqlTran = new SingleTransaction(Connection);
            // Begin runs before the try, so a failure in starting the transaction escapes without
            // the LogonException wrapping and without the Close in finally.
            sqlTran.Begin();
            try
            {
                YB_HNJSCHARGDAO Dao = new YB_HNJSCHARGDAO(Connection);
                Dao.InsertEntity(entityData);
                // The insert is committed only when the DAO call returns normally; any exception
                // rolls it back instead and is then wrapped.
                sqlTran.Commit();
            }
            catch (Exception ex)
            {
                sqlTran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                Connection.Close();
            }
        }

        /// <summary>
        /// 改
        /// </summary>
        /// <param name="entityData"></param>
        public void UpdateEntity(DataSet entityData)
        {
            IDataAccess Connection = DataAccessFactory.instance.CreateDataAccess();
            Connection.Open();
            SingleTransaction sqlTran = new SingleTransaction(Connection);
            sqlTran.Begin();
            try
            {
                YB_HNJSCHARGDAO Dao = new YB_HNJSCHARGDAO(Connection);
                // Same commit-or-rollback sequence as insertEntity, applied to the DAO's
                // UpdateEntity.
                Dao.UpdateEntity(entityData);
                sqlTran.Commit();
            }
            catch (Exception ex)
            {
                sqlTran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                Connection.Close();
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess Connection = DataAccessFactory.instance.CreateDataAccess();
            Connection.Open();
            SingleTransaction sqlTran = new SingleTransaction(Connection);
            sqlTran.Begin();
            try
            {
                YB_HNJSCHARGDAO Dao = new YB_HNJSCHARGDAO(Connection);
                // Same commit-or-rollback sequence as insertEntity, applied to the DAO's
                // deleteEntity.
                Dao.deleteEntity(entityData);
                sqlTran.Commit();
            }
            catch (Exception ex)
            {
                sqlTran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                Connection.Close();
            }
        }


        /// <summary>
        /// 查询单条数据
        /// </summary>
        /// <returns></returns>
        public DataSet SelectEntity(string InhosID, int CURRENTINHOSMARK)
        {
            IDataAccess Connection = DataAccessFactory.instance.CreateDataAccess();
            Connection.Open();
            try
            {
                YB_HNJSCHARGDAO Dao = new YB_HNJSCHARGDAO(Connection);
                // A read-only call with no transaction; InhosID and CURRENTINHOSMARK are passed to
                // the DAO unchanged.
                return Dao.SelectEntity(InhosID, CURRENTINHOSMARK);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                Connection.Close();
            }
        }

        /// <summary>
        /// 查询所有数据
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll()
        {
            IDataAccess Connection = DataAccessFactory.instance.CreateDataAccess();
            Connection.Open();
            try
            {
                YB_HNJSCHARGDAO Dao = new YB_HNJSCHARGDAO(Connection);
                return Dao.FindAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                Connection.Close();
            }
        }

        /// <summary>
        /// 住院详细收费发票信息查询[明细项目]
        /// </summary>
        /// <returns></returns>
        public DataSet GetInvoiceInfo(string INHOSID, int INHOSTIMES)
        {
            IDataAccess Connection = DataAccessFactory.instance.CreateDataAccess();
            Connection.Open();
            try
            {


                YB_HNJSCHARGDAO Dao = new YB_HNJSCHARGDAO(Connection);
                // Returns the DAO's DataSet unchanged. InhosDetailInvoice below makes this same
                // DAO call and reads its "Chargeinfo1" and "Medicineinfo" tables.
                return Dao.GetInvoiceInfo(INHOSID, INHOSTIMES);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                Connection.Close();
            }
        }
        /// <summary>
        /// 住院详细收费发票信息查询[汇总项目]
        /// </summary>
        /// <returns></returns>
        public DataSet InhosDetailInvoice(string INHOSID, int INHOSTIMES)
        {
            IDataAccess Connection = DataAccessFactory.instance.CreateDataAccess();
            Connection.Open();
            try
            {
                // The result is a new DataSet holding a single table named "mytable", whose
                // columns are addressed by the Chinese names added below.
                DataSet dataSet = new DataSet();
                DataTable dataTable = new DataTable("mytable");
                DataColumn dataColumn;

                EntityDAO.His.Medicare.YB_HNJSCHARGDAO Dao = new YB_HNJSCHARGDAO(Connection);
                // Both DAOs share the one open connection, so the invoice query and the privilege
                // query run on it one after the other before finally closes it.
                EntityDAO.His.Medicare.InhosMedicalAlgorithm Dao2 = new InhosMedicalAlgorithm(Connection);
                DataSet temp_dataset = Dao.GetInvoiceInfo(INHOSID, INHOSTIMES);

                // Only Tables[0] of this result is used, through its PRIVILEGEITEM column (matched
                // against CHARGEITEM) and its PRIVILEGEITEMSCAL column (the multiplier).
                DataSet set = Dao2.Getprivilegename2();

                #region 设置数据列名

                dataColumn = new DataColumn();
                // Every column is typed System.String, so the numbers copied in, the computed
                // discount among them, are stored in their text form.
                dataColumn.DataType = System.Type.GetType("System.String");
                dataColumn.ColumnName = "收费项目";
                dataTable.Columns.Add(dataColumn);

                dataColumn = new DataColumn();
                dataColumn.DataType = System.Type.GetType("System.String");
                dataColumn.ColumnName = "费用名称";
                dataTable.Columns.Add(dataColumn);

                dataColumn = new DataColumn();
                dataColumn.DataType = System.Type.GetType("System.String");
                dataColumn.ColumnName = "费用数量";
                dataTable.Columns.Add(dataColumn);

                dataColumn = new DataColumn();
                dataColumn.DataType = System.Type.GetType("System.String");
                dataColumn.ColumnName = "费用单价";
                dataTable.Columns.Add(dataColumn);

                dataColumn = new DataColumn();
                dataColumn.DataType = System.Type.GetType("System.String");
                dataColumn.ColumnName = "费用金额";
                dataTable.Columns.Add(dataColumn);
                /* 
                 * 对于优惠金额，如果收费项目是农合项目、医保类别为一般
                 * 且单价小于100，则优惠金额=金额*折扣比
                 */
                dataColumn = new DataColumn();
                dataColumn.DataType = System.Type.GetType("System.String");
                dataColumn.ColumnName = "优惠金额";
                dataTable.Columns.Add(dataColumn);

                dataColumn = new DataColumn();
                dataColumn.DataType = System.Type.GetType("System.String");
                dataColumn.ColumnName = "规格";
                dataTable.Columns.Add(dataColumn);

                dataColumn = new DataColumn();
                dataColumn.DataType = System.Type.GetType("System.String");
                dataColumn.ColumnName = "医保类别";
                dataTable.Columns.Add(dataColumn);
                #endregion

                #region 装载收费数据
                // If the DAO result has no such table, the indexer yields null and the loop throws
                // a NullReferenceException, which the catch turns into a LogonException.
                foreach (DataRow temp_dr in temp_dataset.Tables["Chargeinfo1"].Rows)
                {
                    DataRow each_dr = dataTable.NewRow();
                    string checktype = temp_dr["CHECKTYPE"].ToString();
                    // DBNull.ToString() returns the empty string, so a null CHECKTYPE and an empty
                    // one both show as 自费.
                    if (checktype == "" || checktype.Equals(string.Empty)) { checktype = "自费"; }//医保类别为空，则置成"自费"
                    each_dr["收费项目"] = temp_dr["SUMMARY"];
                    each_dr["费用名称"] = temp_dr["CHARGEITEM"];
                    each_dr["费用数量"] = temp_dr["AMOUNT"];
                    each_dr["费用单价"] = temp_dr["UNITPRICE"];
                    each_dr["费用金额"] = temp_dr["MONEY"];
                    each_dr["规格"] = temp_dr["UNIT"];
                    each_dr["医保类别"] = checktype;
                    // Each charge row starts with a discount of 0, which is replaced only when a
                    // matching privilege row is found below.
                    each_dr["优惠金额"] = 0;
                    // Only charge kinds whose text contains 农合 are looked up in the privilege
                    // list.
                    if (temp_dr["CHARGEKIND"].ToString().Contains("农合"))
                    {
                        foreach (DataRow dr in set.Tables[0].Rows)
                        {
                            // The test reads the raw CHECKTYPE, not the 自费 replacement, and needs
                            // equal item names, a unit price under 100 and a CHECKTYPE containing
                            // 一般. For example, MONEY 50, UNITPRICE 25 and PRIVILEGEITEMSCAL 0.2
                            // give 50 × 0.2 = 10. The loop never breaks, so if several privilege
                            // rows match, the last one sets the value. UNITPRICE is converted only
                            // after the names match, and a DBNull there makes Convert.ToDecimal
                            // throw.
                            if (temp_dr["CHARGEITEM"].ToString() == dr["PRIVILEGEITEM"].ToString() && Convert.ToDecimal(temp_dr["UNITPRICE"]) < 100 && temp_dr["CHECKTYPE"].ToString().Contains("一般"))
                                each_dr["优惠金额"] = Convert.ToDecimal(temp_dr["MONEY"]) * Convert.ToDecimal(dr["PRIVILEGEITEMSCAL"]);
                        }
                    }
                    dataTable.Rows.Add(each_dr);
                }
                #endregion

                #region 装载药品数据
                // Medicine rows fill the same columns that the charge rows filled, taking
                // LEECHDOMCLASS, TRADENAME and SPECS where charges used SUMMARY, CHARGEITEM and
                // UNIT, and they follow all the charge rows.
                foreach (DataRow temp_dr in temp_dataset.Tables["Medicineinfo"].Rows)
                {
                    DataRow each_dr = dataTable.NewRow();
                    // MEDICARECLASS plays the part that CHECKTYPE plays for charges, with the same
                    // fallback to 自费 when it is empty.
                    string checktype = temp_dr["MEDICARECLASS"].ToString();
                    if (checktype == "" || checktype.Equals(string.Empty)) { checktype = "自费"; }//医保类别为空，则置成"自费"

                    each_dr["收费项目"] = temp_dr["LEECHDOMCLASS"];
                    each_dr["费用名称"] = temp_dr["TRADENAME"];
                    each_dr["费用数量"] = temp_dr["AMOUNT"];
                    each_dr["费用单价"] = temp_dr["UNITPRICE"];
                    each_dr["费用金额"] = temp_dr["MONEY"];
                    each_dr["规格"] = temp_dr["SPECS"];
                    each_dr["医保类别"] = checktype;
                    // 优惠金额 is never set for medicine rows, so they keep the column default,
                    // DBNull, rather than 0.
                    dataTable.Rows.Add(each_dr);
                }
                #endregion

                // The table is added to the DataSet only after both loops finish, so an exception
                // partway through returns nothing.
                dataSet.Tables.Add(dataTable);
                return dataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                Connection.Close();
            }
        }
        
    }
}
