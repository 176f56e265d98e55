/*
 * Business rules for booking (bespeak) records. Each method opens a connection, works through
 * BespeakRecordDAO on it (and PatientInfoDAO when inserting), and closes it in finally.
 * insertEntity first links the booking's first row to a diagnosis ID, either taken from the
 * patient's first row or newly generated for it. Then, inside one transaction, it assigns booking
 * IDs, inserts the bookings and updates the patient record, so both tables commit or roll back
 * together. The other writes are single-DAO transactions and the reads use none; DAO failures are
 * rethrown as LogonException with the original as inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using EntityDAO.His.Inpatient;
using EntityDAO.His.Common;
using Sylatro.ExceptionManagement;
using System.Collections;

namespace BusinessRules.His.Inpatient
{
	/// <summary>
	/// BespeakRecordRules 的业务规则提供类
	/// 非http服务用于处理界面需求
	/// 注意:只能被服务类Ws_BespeakRecordRules所调用.
	/// </summary>
	/// <ClassVersion>1.0.0.0</ClassVersion>  
               
	#region 规则名称:BespeakRecordRules
	public class BespeakRecordRules
	{	
		/// <summary>
     	/// 构造函数
		/// </summary>
		public BespeakRecordRules()
		{}
		
		#region 数据修改操作方法

		/// <summary>
		/// 插入新实体数据
		/// </summary>
		/// <param name="bespeakRecordData">预约记录结果集</param>
		/// <param name="patientInfoData">病人信息结果集</param>
		public void insertEntity(  System.Data.DataSet bespeakRecordData,System.Data.DataSet patientInfoData)
		{
            // Only row 0 of each DataSet is read or given a DIAGNOSEID here, so both tables need
            // at least one row. An empty table throws before the try block, so that exception is
            // not wrapped in LogonException.
            string DIAGNOSEID = string.Empty;
            // A trimmed DIAGNOSEID of "0" means the patient has none yet. A DBNull value becomes
            // an empty string, so it takes the else branch instead.
            if (patientInfoData.Tables[0].Rows[0]["DIAGNOSEID"].ToString().Trim() == "0")
            {
                // A new diagnosis ID is generated before the transaction opens. It is written into
                // both the patient row and the booking row so that both refer to the same ID.
                DIAGNOSEID = InHosMaxSerialNo.GetMaxDiagnoseID();
                //重写列表冗余表和登记表数据
                patientInfoData.Tables[0].Rows[0].BeginEdit();
                patientInfoData.Tables[0].Rows[0]["DIAGNOSEID"] = DIAGNOSEID;
                patientInfoData.Tables[0].Rows[0].EndEdit();
                bespeakRecordData.Tables[0].Rows[0].BeginEdit();
                bespeakRecordData.Tables[0].Rows[0]["DIAGNOSEID"] = DIAGNOSEID;
                bespeakRecordData.Tables[0].Rows[0].EndEdit();
            }
            else
            {
                //重写预约记录
                DIAGNOSEID = patientInfoData.Tables[0].Rows[0]["DIAGNOSEID"].ToString().Trim();
                // The booking's first row is overwritten with the patient's trimmed ID, e.g. a
                // patient value of " 512 " puts "512" on the booking. Later booking rows keep
                // whatever DIAGNOSEID they already had.
                bespeakRecordData.Tables[0].Rows[0].BeginEdit();
                bespeakRecordData.Tables[0].Rows[0]["DIAGNOSEID"] = DIAGNOSEID;
                bespeakRecordData.Tables[0].Rows[0].EndEdit();
            }
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction t = new SingleTransaction(dataAccess);
			t.Begin();

			try
			{
				BespeakRecordDAO bespeakRecordDAOObj = new BespeakRecordDAO(dataAccess);
                // Each Added booking row gets its own ID, drawn through the same dataAccess that
                // holds the transaction and padded to ten characters ("123" becomes "0000000123").
                // Rows in other states keep their BESPEAKID.
                foreach (DataRow dr in bespeakRecordData.Tables[0].Rows)
                {
                    if (dr.RowState == DataRowState.Added)
                    {
                        string BESPEAKID = string.Empty;
                        BESPEAKID = InHosMaxSerialNo.GetMaxBespeakRecordID(dataAccess);
                        BESPEAKID = BESPEAKID.PadLeft(10, '0');
                        dr["BESPEAKID"] = BESPEAKID;
                    }
                }
				// Bookings are inserted before the patient row is updated. A failure in either
				// rolls back both, because they share transaction t.
				bespeakRecordDAOObj.insertEntity(bespeakRecordData);

                PatientInfoDAO patientInfoDAOObj = new PatientInfoDAO(dataAccess);
                patientInfoDAOObj.updateEntity(patientInfoData);

                t.Commit();

				
			}
			catch( Exception e )
			{
				// The rollback only affects the database: the DIAGNOSEID and BESPEAKID values
				// already written into the caller's DataSets stay in those rows.
				t.Rollback();
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();			}
		}

		/// <summary>
     	/// 更新实体数据
     	/// </summary>
		/// <param name="entityData">实体结果</param>
       	public void updateEntity( System.Data.DataSet entityData )
       	{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction t = new SingleTransaction(dataAccess);
			t.Begin();
			try
			{
				BespeakRecordDAO bespeakRecordDAOObj = new BespeakRecordDAO(dataAccess);
				
				// Only booking rows are saved here; patient information is not touched and no IDs
				// are assigned.
				bespeakRecordDAOObj.updateEntity(entityData);
				t.Commit();
			}
			catch( Exception e )
			{
				t.Rollback();
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
     	///  删除实体数据.
     	/// </summary>
		/// <param name="entityData">实体结果</param>
       	public void deleteEntity( DataSet entityData )
       	{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction t = new SingleTransaction(dataAccess);
			t.Begin();
			try
			{
				BespeakRecordDAO bespeakRecordDAOObj = new BespeakRecordDAO(dataAccess);
				
				// Deletes booking rows in their own transaction; no related patient data is
				// changed.
				bespeakRecordDAOObj.deleteEntity(entityData);
				t.Commit();
			}
			catch( Exception e )
			{
				t.Rollback();
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
      	}
		/// <summary>
		/// 通过主键获取实体数据集
		/// </summary>
		/// <param name="strKeyValue">主键值</param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey( object strKeyValue )
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			
			try
			{
				BespeakRecordDAO bespeakRecordDAOObj = new BespeakRecordDAO(dataAccess);
					
				// A single key lookup with no transaction; the connection closes in finally after
				// the result is returned.
				return bespeakRecordDAOObj.FindByPrimaryKey( strKeyValue );
			}
			catch( Exception e )
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 通过主键获取实体数据集
		/// </summary>
		/// <param name="KeyValue">主键集合</param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			
			try
			{
				BespeakRecordDAO bespeakRecordDAOObj = new BespeakRecordDAO(dataAccess);

				// The ArrayList of key values goes unchanged to the DAO's ArrayList overload.
				return bespeakRecordDAOObj.FindByPrimaryKey(KeyValue);
			}
			catch( Exception e )
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}

        /// <summary>
        /// 查询指定IC卡的病人信息
        /// </summary>
        /// <param name="cardID"></param>
        /// <returns></returns>
        public DataSet GetPatitentInfo(string cardID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                BespeakRecordDAO bespeakRecordDAOObj = new BespeakRecordDAO(dataAccess);

                // Looks up patient information by IC card ID through the booking DAO, with no
                // transaction.
                return bespeakRecordDAOObj.GetPatitentInfo(cardID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

		#endregion
	}
	#endregion
	
}
