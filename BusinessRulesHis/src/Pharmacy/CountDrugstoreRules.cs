/*
 * Saves and loads drugstore stock-limit and ban-sell settings, translating the BANSELL column
 * between the display text "是"/"否" and the stored "1"/"0". Each update takes a DataSet whose first
 * table goes to CountDrugstoreDAO and whose second table, when it has rows, goes to
 * LeechdomQuotaDAO. Both writes run inside one transaction that is rolled back on any failure. The
 * store-room reads convert BANSELL to display text and call AcceptChanges, so the conversion does
 * not appear as pending row edits.
 */
using System;
using System.Data;
using Sylatro.Data;
using EntityDAO.His.Storeroom;

namespace BusinessRules.His.Pharmacy
{
	public class CountDrugstoreRules
	{
		public CountDrugstoreRules()
		{
			
		}

		/// <summary>
		/// Expects at least two tables, with table 0 holding store rows and table 1 holding quota
		/// rows; if Tables[1] is missing, the call throws before any connection is opened.
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
            DataSet storedata = new DataSet();

            foreach (DataRow row in entityData.Tables[0].Rows)
            {
                // Only text that equals "是" after trimming becomes "1"; any other value, including
                // empty, becomes "0". These edits change the caller's own rows.
                if (row["BANSELL"].ToString().Trim() == "是")
                {
                    row["BANSELL"] = "1";
                }
                else
                {
                    row["BANSELL"] = "0";
                }

                // Copies the storage lower limit into the amount lower limit, so both columns are
                // written with the same value.
                row["AMOUNTLOWERLIMIT"] = row["STORAGELOWERLIMIT"];
            }

            // Copy is required because a DataTable can belong to only one DataSet; adding
            // entityData's own table would throw.
            storedata.Tables.Add(entityData.Tables[0].Copy());

            DataSet leechdomdata = new DataSet();

            leechdomdata.Tables.Add(entityData.Tables[1].Copy());
			IDataAccess Dal = DataAccessFactory.instance.CreateDataAccess();
			Dal.Open();
			SingleTransaction Tran = new SingleTransaction(Dal);
			Tran.Begin();
			try
			{
				CountDrugstoreDAO cdao = new CountDrugstoreDAO(Dal);
                cdao.UpdateBansell(storedata);
                LeechdomQuotaDAO ldao = new LeechdomQuotaDAO(Dal);
                // An empty second table skips the quota DAO, but the store update is still
                // committed.
                if (leechdomdata.Tables[0].Rows.Count > 0)
                    ldao.updateEntity(leechdomdata);

				Tran.Commit();
			}
			catch(Exception e)
			{
				// Rollback also undoes the store update when the quota update fails, so either
				// both tables are saved or neither is.
				Tran.Rollback();
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
			finally
			{
				Dal.Close();
			} 
        }

        /// <summary>
        /// 更新药品
        /// </summary>
        /// <param name="entityData"></param>
        public void updateMedicEntity(DataSet entityData)
        {
            // Performs the same two-table save as updateEntity, but through
            // UpdateMedicStoreroomBansell, and passes BANSELL on without conversion.
            DataSet storedata = new DataSet();

            foreach (DataRow row in entityData.Tables[0].Rows)
            {
                row["AMOUNTLOWERLIMIT"] = row["STORAGELOWERLIMIT"];
            }

            storedata.Tables.Add(entityData.Tables[0].Copy());

            DataSet leechdomdata = new DataSet();

            leechdomdata.Tables.Add(entityData.Tables[1].Copy());
            IDataAccess Dal = DataAccessFactory.instance.CreateDataAccess();
            Dal.Open();
            SingleTransaction Tran = new SingleTransaction(Dal);
            Tran.Begin();
            try
            {
                CountDrugstoreDAO cdao = new CountDrugstoreDAO(Dal);
                cdao.UpdateMedicStoreroomBansell(storedata);
                LeechdomQuotaDAO ldao = new LeechdomQuotaDAO(Dal);
                if (leechdomdata.Tables[0].Rows.Count > 0)
                    ldao.updateEntity(leechdomdata);

                Tran.Commit();
            }
            catch (Exception e)
            {
                Tran.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                Dal.Close();
            }
        }

		public DataSet FindByCustom(string strValue, string StoreRoomID)
		{
			DataSet dataset=null;
			IDataAccess Dal = DataAccessFactory.instance.CreateDataAccess();
			Dal.Open();
			try
			{
				CountDrugstoreDAO dao = new CountDrugstoreDAO(Dal);
				dataset= dao.FindByCustom(strValue, StoreRoomID);
				return dataset;
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
			finally
			{
				Dal.Close();
			}
		}

		public DataSet FindAllByStoreRoomID(string storeRoomID)
		{
			DataSet dataset=null;
			IDataAccess Dal = DataAccessFactory.instance.CreateDataAccess();
			Dal.Open();
			try
			{
				CountDrugstoreDAO dao = new CountDrugstoreDAO(Dal);
                dataset = dao.FindAllByStoreRoomID(storeRoomID);
                foreach (DataRow row in dataset.Tables[0].Rows)
                {
                    // Only an exact "1" is shown as "是"; any other value, including DBNull, is
                    // shown as "否".
                    if (row["BANSELL"].ToString() == "1")
                    {
                        row["BANSELL"] = "是";
                    }
                    else
                    {
                        row["BANSELL"] = "否";
                    }
                }
                // AcceptChanges marks the converted rows as unchanged, so the display text is not
                // treated as pending edits.
                dataset.AcceptChanges();
				return dataset;
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
			finally
			{
				Dal.Close();
			}
		}

        public DataSet FindAllByMedicStoreRoomID(string storeRoomID)
        {
            DataSet dataset = null;
            IDataAccess Dal = DataAccessFactory.instance.CreateDataAccess();
            Dal.Open();
            try
            {
                CountDrugstoreDAO dao = new CountDrugstoreDAO(Dal);
                dataset = dao.FindAllByMedicStoreRoomID(storeRoomID);
                foreach (DataRow row in dataset.Tables[0].Rows)
                {
                    // This check compares against the display text: values that already read "是"
                    // after trimming are left alone, and everything else becomes "否".
                    if (row["BANSELL"].ToString().Trim() != "是")
                    {
                        row["BANSELL"] = "否";
                    }
                }
                dataset.AcceptChanges();
                return dataset;
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                Dal.Close();
            }
        }
	}
}
