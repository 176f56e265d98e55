/*
 * Manages self-defined report tables and their field definitions through SelfDescriptionTableDAO
 * and FieldDescriptionTableDAO, opening a fresh connection for each call and closing it in
 * finally. Insert is the only method that touches both DAOs. It assigns one REPORTID to the report
 * row, copies it into every field row, gives each field row its own FIELDID, and inserts the
 * report row before the fields, all in one transaction. Update and delete touch only the
 * report-table DAO inside a transaction. The remaining methods are read-only lookups. Every
 * exception is rethrown as LogonException with the original as the inner exception.
 */
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using System;
using System.Data;
using System.Collections;
using EntityDAO.His.PatientCase.ReportCommon;
namespace BusinessRules.His.PatientCase.ReportCommon
{
	/// <summary>
	/// SelfDescriptionTableRules 的摘要说明。
	/// </summary>
	public class SelfDescriptionTableRules
	{
		public SelfDescriptionTableRules()
		{
		}
		#region 自定义表数据增删改查

		/// <summary>
		/// 插入数据
		/// </summary>
		/// <param name="dsT1">自定义表数据集</param>
		/// <param name="dsT2">自定义字段数据集</param>
		public   void insertEntiy(DataSet dsT1,DataSet dsT2)
		{
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            SingleTransaction st = new SingleTransaction(da);
            st.Begin();
			try
			{
				// The report id is generated on the transactional connection, so a later failure
				// rolls it back together with the inserts.
				string maxNo_F = ReportIdAndFieldIdMaxNoDAO.GetMaxSerialNo(da,"REPORTID");
				// Only the first row of dsT1's first table receives the id. An empty table throws
				// here, and the catch block rolls back.
				dsT1.Tables[0].Rows[0]["REPORTID"] = maxNo_F;

				//自定义字段表另一表被同时插入
				foreach(DataRow drRecord in dsT2.Tables[0].Rows)//对每一条记录
				{
					// Every field row is tied to the same report id as the parent row. This keeps
					// the parent and child keys consistent within one insert.
					drRecord["REPORTID"] = maxNo_F; //与父表建立主外键关系
                    // A separate FIELDID is generated for each field row, so three field rows mean
                    // three serial lookups.
                    drRecord["FIELDID"] = ReportIdAndFieldIdMaxNoDAO.GetMaxSerialNo(da, "FIELDID"); 
				}
				
				//先插入自定义的表信息
				SelfDescriptionTableDAO myEntiy1 = new SelfDescriptionTableDAO(da);
				// The report row is inserted before the field rows that refer to its REPORTID.
				myEntiy1.insertEntity(dsT1);
				//插入自定义字段信息
				FieldDescriptionTableDAO myEntiy2 = new FieldDescriptionTableDAO(da);
				// The field rows are inserted in the same transaction, so a failure here also
				// undoes the report row inserted above.
				myEntiy2.insertEntity(dsT2);
                // The commit happens only after both inserts succeed.
                st.Commit();
			}
			catch(Exception e)
			{
                st.Rollback();
				throw new LogonException(e.Message, e); 
			}
            finally
            {
                da.Close();
            }
		}

		/// <summary>
		/// 更新数据
		/// </summary>
		/// <param name="entityData">自定义表数据集</param>
		public   void updateEntity(DataSet entityData)
		{
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            SingleTransaction st = new SingleTransaction(da);
            st.Begin();
			try
			{
                // Only the report-table DataSet is written here. Field definitions in
                // FieldDescriptionTableDAO are not touched by this method.
                SelfDescriptionTableDAO myEntiy1 = new SelfDescriptionTableDAO(da);
				myEntiy1.updateEntity(entityData);
                st.Commit();
			}
			catch(Exception e)
			{
                st.Rollback();
				throw new LogonException(e.Message, e); 
			}
            finally
            {
                da.Close();
            }
		}

		/// <summary>
		/// 删除数据
		/// </summary>
		/// <param name="entityData">自定义表数据集</param>
		public   void deleteEntity(DataSet entityData)
		{
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            SingleTransaction st = new SingleTransaction(da);
            st.Begin();
			try
			{
                // Delete also goes only through SelfDescriptionTableDAO. This method issues no
                // separate call for field rows.
                SelfDescriptionTableDAO myEntiy1 = new SelfDescriptionTableDAO(da);
				myEntiy1.deleteEntity(entityData);
                st.Commit();
			}
			catch(Exception e)
			{
                st.Rollback();
				throw new LogonException(e.Message, e); 
			}
            finally
            {
                da.Close();
            }
		}

		/// <summary>
		/// 按照传入的KEY值取得指定一组数据集
		/// </summary>
		/// <param name="strKeyValue"></param>
		/// <returns></returns>
		public   DataSet FindByPrimaryKey(object strKeyValue)
		{
            // A read with a single key object. No transaction is started, and the connection is
            // closed in finally after the DAO returns.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
			try
			{
                SelfDescriptionTableDAO myEntiy1 = new SelfDescriptionTableDAO(da);
				return myEntiy1.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e); 
			}
            finally
            {
                da.Close();
            }
		}
		/// <summary>
		/// 按照REPORTID取得报表表记录
		/// </summary>
		/// <param name="KeyValue"></param>
		/// <returns></returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
            // An ArrayList overload that is forwarded unchanged to the DAO's ArrayList lookup.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
			try
			{
                SelfDescriptionTableDAO myEntiy1 = new SelfDescriptionTableDAO(da);
				return myEntiy1.FindByPrimaryKey(KeyValue);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e); 
			}
            finally
            {
                da.Close();
            }
		}

		/// <summary>
		/// Forwards the report name unchanged. Matching rules are applied by the DAO, not by this
		/// layer.
		/// </summary>
		public   DataSet FindReportByName(string reportName)
		{
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open(); 
			try
			{
                SelfDescriptionTableDAO myEntiy1 = new SelfDescriptionTableDAO(da);
				return myEntiy1.FindReportByName(reportName);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e); 
			}
            finally
            {
                da.Close();
            }
		}

		public DataSet GetTableSchemaInfo(string reportname)
        {
            // Same per-call connection pattern as the other reads. The DataSet comes straight from
            // the DAO's GetTableSchemaInfo.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
			try
			{
                SelfDescriptionTableDAO myEntiy1 = new SelfDescriptionTableDAO(da);
				return myEntiy1.GetTableSchemaInfo(reportname);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e); 
			}
            finally
            {
                da.Close();
            }
		}

        public DataSet GetSelf_TableSchemaInfo(string reportname)
        {
            // Delegates to the DAO's GetSelf_TableSchemaInfo with a name argument. The
            // parameterless overload further down calls the DAO without one.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                SelfDescriptionTableDAO myEntiy1 = new SelfDescriptionTableDAO(da);
                return myEntiy1.GetSelf_TableSchemaInfo(reportname);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        public DataSet GetSelf_TableSchemaInfoByChineseName(string reportname)
        {
            // Passes the name to a separate DAO method, GetSelf_TableSchemaInfoByChineseName,
            // rather than to GetSelf_TableSchemaInfo.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                SelfDescriptionTableDAO myEntiy1 = new SelfDescriptionTableDAO(da);
                return myEntiy1.GetSelf_TableSchemaInfoByChineseName(reportname);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }


        public DataSet GetSelf_TableSchemaInfo()
        {
            // The parameterless overload calls the DAO method of the same name with no arguments.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                SelfDescriptionTableDAO myEntiy1 = new SelfDescriptionTableDAO(da);
                return myEntiy1.GetSelf_TableSchemaInfo();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }
		#endregion
	}
}
