/*
 * Business rules for field description records held in DataSets. Each method creates its own data
 * access from DataAccessFactory.instance, calls a FieldDescriptionTableDAO built on it, closes the
 * connection in finally and rewraps errors as LogonException. Insert, update and delete each run
 * in their own SingleTransaction and roll back on failure, while the find methods read without a
 * transaction. The class keeps no state, so every call stands on its own.
 */
using System;
using System.Data;
using System.Collections;

using Sylatro.Data;
using Sylatro.ExceptionManagement;

using EntityDAO.His.PatientCase.ReportCommon;

namespace BusinessRules.His.PatientCase.ReportCommon
{
	/// <summary>
	/// FieldDescriptionTableRules 业务逻辑。
	/// </summary>
	public class FieldDescriptionTableRules
	{

		#region 构造函数


		/// <summary>
		/// Sets nothing, since every method creates its own connection.
		/// </summary>
		public FieldDescriptionTableRules()
		{

		}


		#endregion


		/// <summary>
		/// 插入一实体数据。
		/// </summary>
		/// <param name="entityData">实体数据。</param>
		public  void insertEntity( DataSet entityData)
		{
			IDataAccess data  = DataAccessFactory.instance.CreateDataAccess() ; 
			data.Open();

			SingleTransaction txn = new SingleTransaction( data ) ;
			txn.Begin();

			try
			{

                // The next FIELDID is fetched on the same data access inside the transaction, so
                // fetching the serial number and inserting the row commit or roll back together.
                string maxNo = ReportIdAndFieldIdMaxNoDAO.GetMaxSerialNo(data, "FIELDID");

                // Only the first row of the first table gets the new FIELDID. A DataSet with no
                // tables or no rows throws here, inside the try, so the transaction rolls back and
                // the error is rewrapped.
                entityData.Tables[0].Rows[0]["FIELDID"] = maxNo;


				FieldDescriptionTableDAO objFieldDescriptionTableDAO = new FieldDescriptionTableDAO(data);

				objFieldDescriptionTableDAO.insertEntity( entityData );

				txn.Commit();
            }
            catch (Exception ee)
            {
                txn.Rollback();

				//在这里进行异常包装。统一异常类型。

				throw new LogonException(ee.Message, ee);
			}
			finally
			{
				data.Close();
			}
		}

		/// <summary>
		/// 按照数据集中的数据修改对应的语句（一行或者多行）。
		/// </summary>
		/// <param name="entityData">实体数据。</param>
		public void updateEntity( DataSet entityData)
		{
			IDataAccess data  = DataAccessFactory.instance.CreateDataAccess();

			data.Open();

			SingleTransaction txn = new SingleTransaction( data ) ;
			txn.Begin();

			try
			{
				FieldDescriptionTableDAO objFieldDescriptionTableDAO = new FieldDescriptionTableDAO(data);
				// The whole DataSet goes to the DAO in one call, so all of its rows commit or roll
				// back as one unit.
				objFieldDescriptionTableDAO.updateEntity( entityData );
				txn.Commit();
			}
			catch( Exception ee)
			{
				txn.Rollback();

				//在这里进行异常包装。统一异常类型。

				throw new LogonException(ee.Message, ee);
			}
			finally
			{
				data.Close();
			}
		}

		/// <summary>
		/// 按照数据集中的数据删除对应的语句（一行或多行）。
		/// </summary>
		/// <param name="entityData">实体数据。</param>
		public void deleteEntity( DataSet entityData)
		{
			IDataAccess data  = DataAccessFactory.instance.CreateDataAccess();

			data.Open();

			SingleTransaction txn = new SingleTransaction( data ) ;
			txn.Begin();

			try
			{
				FieldDescriptionTableDAO objFieldDescriptionTableDAO = new FieldDescriptionTableDAO(data);
				// As with updates, every row the DAO deletes shares this one transaction.
				objFieldDescriptionTableDAO.deleteEntity( entityData );
                txn.Commit();
			}
            catch( Exception ee )
            {
                txn.Rollback();

				//在这里进行异常包装。统一异常类型。

				throw new LogonException(ee.Message, ee);
			}
			finally
			{
				data.Close();
			}
		}



		/// <summary>
		/// 按照一个数据集（含FIELDDESCRIPTIONTABLE这个数据表）中的主键值查找FIELDDESCRIPTIONTABLE，返回包含这个表的数据集.
		/// </summary>
		/// <param name="strKeyValue">主键值。</param>
		public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
			IDataAccess data  = DataAccessFactory.instance.CreateDataAccess();

			data.Open();

			try
			{
				FieldDescriptionTableDAO objFieldDescriptionTableDAO = new FieldDescriptionTableDAO(data);
				// strKeyValue is passed on as an object unchanged, and the DAO decides how it is
				// matched.
				return  objFieldDescriptionTableDAO.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ee)
			{
				//在这里进行异常包装。统一异常类型。

				throw new LogonException(ee.Message, ee);
			}
			finally
			{
				data.Close();
			}
		}

		/// <summary>
		/// 按照一个数据集（含FIELDDESCRIPTIONTABLE这个数据表）中的主键值查找FIELDDESCRIPTIONTABLE，返回包含这个表的数据集.
		/// </summary>
		/// <param name="KeyValue">值为ArrayList类型，里面为查询中对应表的主键比如ID</param>
		public System.Data.DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			IDataAccess data  = DataAccessFactory.instance.CreateDataAccess();

			data.Open();

			try
			{
				FieldDescriptionTableDAO objFieldDescriptionTableDAO = new FieldDescriptionTableDAO(data);
				// All key values in the ArrayList go to the DAO in one call over one connection.
				return  objFieldDescriptionTableDAO.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ee)
			{
				//在这里进行异常包装。统一异常类型。

				throw new LogonException(ee.Message, ee);
			}
			finally
			{
				data.Close();
			}
		}

        public DataSet FindR_FieldDescriptionTableFieldsByName(string REPORTID)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

			data.Open();

			try
			{
                FieldDescriptionTableDAO dao = new FieldDescriptionTableDAO(data);
                // The DAO's DataSet is returned as it is; this method adds only the connection
                // handling and error wrapping.
                return dao.FindR_FieldDescriptionTableFieldsByName(REPORTID);
			}
			catch(Exception ee)
			{
				//在这里进行异常包装。统一异常类型。

				throw new LogonException(ee.Message, ee);
			}
			finally
			{
				data.Close();
			}
		}

        public DataSet GetField_TableSchemaInfo(string reportid)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            
            try
            {
                FieldDescriptionTableDAO objFieldDescriptionTableDAO = new FieldDescriptionTableDAO(data);
                // This uses the same read pattern: open, query by reportid, then close in finally.
                return objFieldDescriptionTableDAO.GetField_TableSchemaInfo(reportid);

            }
            catch (Exception ee)
            {

                //在这里进行异常包装。统一异常类型。

                throw new LogonException(ee.Message, ee);
            }
            finally
            {
                data.Close();
            }
        }
	}
}
