/*
 * Business layer over FormsTitleDAO for report title records and their PER_FORMS_HEAD detail rows.
 * Each call opens its own IDataAccess, builds a DAO on it and closes the connection in a finally
 * block. The insert, update and both delete calls also wrap the DAO work in a SingleTransaction,
 * which commits after the DAO returns and rolls back on any exception. Insert allocates a new form
 * ID with PerformanceMaxId and writes it, a derived CODENO and a creation time into the title and
 * head rows before saving. Update derives the same fields for newly added head rows only. Every
 * failure is rethrown as LogonException holding the original exception.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityDAO.His.Performance;

namespace BusinessRules.His.Performance
{
    public class FormsTitleRules
    {
        public FormsTitleRules()
        {
        }
        /// <summary>
        /// 添加对象实体
        /// </summary>
        /// <param name="entityData">实体数据集</param>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction st = new SingleTransaction(dataAccess);
            st.Begin();
            // Kept as text because it is used two ways: converted to int for FORMSID and
            // concatenated as a string for CODENO.
            string MaxID = string.Empty;
            try
            {
                FormsTitleDAO dao = new FormsTitleDAO(dataAccess);

                // The ID is read on the transaction's connection before any row is written; a
                // value Convert.ToInt32 cannot parse throws FormatException and rolls the
                // transaction back.
                MaxID = PerformanceMaxId.GetMaxID(dataAccess, "PER_FORMS_TITLE", "报表主表编号");

                // Only the first title row gets the ID, so the DataSet is expected to hold a
                // single title. If the PER_FORMS_TITLE table is missing, the name lookup returns
                // null and this assignment throws, rolling back.
                entityData.Tables["PER_FORMS_TITLE"].Rows[0]["FORMSID"] = Convert.ToInt32(MaxID);
                foreach (DataRow dr in entityData.Tables["PER_FORMS_HEAD"].Rows)
                {
                    // Every head row is tied to the new title through FORMSID, overwriting any
                    // value it carried.
                    dr["FORMSID"] = Convert.ToInt32(MaxID);
                    // CODENO is the ID text followed by HEADID padded with zeros to at least two
                    // digits. ID 15 with HEADID 3 gives 1503, and with HEADID 12 gives 1512.
                    // PadLeft never shortens, so HEADID 123 gives 15123.
                    dr["CODENO"] = MaxID + dr["HEADID"].ToString().PadLeft(2, '0');
                    // Each row takes the local clock at the moment it is stamped.
                    dr["CREATEDATE"] = DateTime.Now;
                }
                // The DAO receives the whole DataSet only after all IDs, codes and dates are set,
                // inside the same transaction.
                dao.insertEntity(entityData);

                st.Commit();
            }
            catch (Exception e)
            {
                st.Rollback();
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 更新对象实体
        /// </summary>
        /// <param name="entityData">实体数据集</param>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction st = new SingleTransaction(dataAccess);
            st.Begin();
            try
            {
                FormsTitleDAO dao = new FormsTitleDAO(dataAccess);

                foreach (DataRow dr in entityData.Tables["PER_FORMS_HEAD"].Rows)
                {
                    // Only rows added since the DataSet was last accepted get a creation time and
                    // a code. Modified rows keep their stored CODENO and CREATEDATE.
                    if (dr.RowState == DataRowState.Added)
                    {
                        dr["CREATEDATE"] = DateTime.Now;
                        // The prefix is the FORMSID of the table's first row rather than of the
                        // current row, so all head rows are taken to belong to one form: FORMSID
                        // 15 with HEADID 4 gives 1504.
                        dr["CODENO"] = entityData.Tables["PER_FORMS_HEAD"].Rows[0]["FORMSID"].ToString() + dr["HEADID"].ToString().PadLeft(2, '0'); ;
                    }
                }
                dao.updateEntity( entityData);

                st.Commit();
            }
            catch (Exception e)
            {
                st.Rollback();
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 删除对象实体
        /// </summary>
        /// <param name="entityData">实体数据集</param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction st = new SingleTransaction(dataAccess);
            st.Begin();
            try
            {
                FormsTitleDAO dao = new FormsTitleDAO(dataAccess);
                // Deletion is driven by the DataSet handed in; DeleteFormsTitleInfo below deletes
                // by form ID instead.
                dao.deleteEntity(entityData);

                st.Commit();
            }
            catch (Exception e)
            {
                st.Rollback();
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据主键查找数据
        /// </summary>
        /// <param name="strKeyValue">实体数据编号</param>
        /// <returns>实体数据集</returns>
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                FormsTitleDAO dao = new FormsTitleDAO(dataAccess);
                // Returns the DAO's DataSet as is; the connection closes after the return value
                // has been computed.
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 删除对象
        /// </summary>
        /// <param name="formsId">报表主表编号</param>
        public void DeleteFormsTitleInfo(string formsId)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction st = new SingleTransaction(dataAccess);
            st.Begin();
            try
            {
                FormsTitleDAO dao = new FormsTitleDAO(dataAccess);
                // The form ID is passed as a string, unconverted, and the delete commits only if
                // the DAO call returns normally.
                dao.DeleteFormsTitleInfo(formsId);

                st.Commit();
            }
            catch (Exception e)
            {
                st.Rollback();
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查找所有的归档表
        /// </summary>
        public DataSet FindAll()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                FormsTitleDAO dao = new FormsTitleDAO(dataAccess);
                return dao.FindAll();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

          /// <summary>
        /// 查找所有的归档表
        /// </summary>
        public DataSet FindTitleAll()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                FormsTitleDAO dao = new FormsTitleDAO(dataAccess);
                return dao.FindTitleAll();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 返回名称相应的ID
        /// </summary>
        public int FindFormsType(string forms)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                FormsTitleDAO dao = new FormsTitleDAO(dataAccess);
                // FindFormsType returns the DAO's int result and FindFormsType2 its string result
                // for the same name argument.
                return dao.FindFormsType(forms);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

          /// <summary>
        /// 返回名称相应的ID
        /// </summary>
        public string FindFormsType2(string forms)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                FormsTitleDAO dao = new FormsTitleDAO(dataAccess);
                return dao.FindFormsType2(forms);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据归档表的类型查找数据
        /// </summary>
        public DataSet FindTitle(string FormsClass)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                FormsTitleDAO dao = new FormsTitleDAO(dataAccess);
                return dao.FindTitle(FormsClass);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        ///添加考核表的数据
        /// </summary>
        public void InsertCheckData(string BGMONTH, DateTime STARTTIME, DateTime ENDTIME, Int32 FORMSID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                FormsTitleDAO dao = new FormsTitleDAO(dataAccess);
                // The month label and the date range are passed to the DAO unchanged; this method
                // does not check them against each other.
                dao.InsertCheckData(BGMONTH, STARTTIME, ENDTIME, FORMSID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        public string FindFormsInfo(int formsID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                FormsTitleDAO dao = new FormsTitleDAO(dataAccess);
                // Returns whatever string the DAO produces for the numeric form ID, with no
                // conversion here.
                return dao.FindFormsInfo(formsID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
    }
}
