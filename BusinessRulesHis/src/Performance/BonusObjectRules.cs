/*
 * Each method gets a connection from DataAccessFactory, opens it, works through a DAO and closes
 * it in finally, rethrowing any exception as LogonException with the original kept as the inner
 * exception. The three write methods also run inside a SingleTransaction on that connection: it
 * begins before the DAO call, commits once the call returns and rolls back on an exception.
 * FindByPrimaryKey and updateEntity form a pair around the EXPCLASS column. The first turns the
 * stored code into display text for a caller, and the second turns that text back into a code
 * before saving.
 */
using System;
using System.Data;
using Sylatro.Data;
using EntityDAO.His.Performance;

namespace BusinessRules.His.Performance
{
	/// <summary>
	/// Bonus object settings; update, delete and key lookup work on the PER_EXPRESSIONS table
	/// through ExpressionsDAO, while insert uses BonusObjectDAO.
	/// </summary>
	public class BonusObjectRules
	{
		public BonusObjectRules()
		{
			
		}

		#region 基本的新建、修改、删除
		public void insertEntity(DataSet entityData)
		{
			IDataAccess Dal = DataAccessFactory.instance.CreateDataAccess();
			Dal.Open();
			// The transaction and the DAO share this one Dal, and Begin runs before the try, so a
			// failure in Begin is neither rolled back nor wrapped.
			SingleTransaction Tran = new SingleTransaction(Dal);
            Tran.Begin();
			try
			{
				BonusObjectDAO Bon = new BonusObjectDAO(Dal);
				Bon.insertEntity(entityData);
				Tran.Commit();
			}
			catch(Exception e)
			{
				// Rollback runs before the rethrow, and the finally block then closes the
				// connection on both the success and failure paths.
				Tran.Rollback();
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
			finally
			{
				Dal.Close();
			} 
		}

		public void updateEntity(DataSet entityData)
		{
			IDataAccess Dal = DataAccessFactory.instance.CreateDataAccess();
			Dal.Open();
			SingleTransaction Tran = new SingleTransaction(Dal);
			Tran.Begin();
			try
			{
				ExpressionsDAO Bon = new ExpressionsDAO(Dal);

                // The table must be named PER_EXPRESSIONS or this indexer returns null and the
                // loop throws.
                foreach (DataRow row in entityData.Tables["PER_EXPRESSIONS"].Rows)
                {
                    // Display text back to code: exactly "0--SQL" gives "0" and every other value,
                    // blanks included, gives "1".
                    if (row["EXPCLASS"].ToString().Trim() == "0--SQL")
                    {
                        row["EXPCLASS"] = "0";
                    }
                    else
                    {
                        row["EXPCLASS"] = "1";
                    }
                }

				// The DAO receives the rewritten rows, so EXPCLASS holds "0" or "1" here and not
				// the display text.
				Bon.updateEntity(entityData);
				Tran.Commit();
			}
			catch(Exception e)
			{
				Tran.Rollback();
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
			finally
			{
				Dal.Close();
			} 
		}

		public void deleteEntity(DataSet entityData)
		{
			IDataAccess Dal = DataAccessFactory.instance.CreateDataAccess();
			Dal.Open();
			SingleTransaction Tran = new SingleTransaction(Dal);
			Tran.Begin();
			try
			{
                ExpressionsDAO Bon = new ExpressionsDAO(Dal);
				// Unlike updateEntity, the rows go to the DAO unchanged, so EXPCLASS may still
				// hold the display text set by FindByPrimaryKey.
				Bon.deleteEntity(entityData);
				Tran.Commit();
			}
			catch(Exception e)
			{
				Tran.Rollback();
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
			finally
			{
				Dal.Close();
			} 
		}
		#endregion
		
		#region 通过主键获取EntityData
		public DataSet FindByPrimaryKey(Object strKeyValue)
		{
			IDataAccess Dal = DataAccessFactory.instance.CreateDataAccess();
			// Reads open no transaction; only the connection is opened and closed.
			Dal.Open();
			try
			{
                ExpressionsDAO bon = new ExpressionsDAO(Dal);
                DataSet dataset = new DataSet();
                dataset=  bon.FindByPrimaryKey(strKeyValue);

                // Code to display text: "0" becomes "0--SQL" and any other code "1--存储过程";
                // updateEntity reverses this, so both texts must stay in step.
                for (int i = 0; i < dataset.Tables["PER_EXPRESSIONS"].Rows.Count;i++ )
                    {
                        if (dataset.Tables["PER_EXPRESSIONS"].Rows[i]["EXPCLASS"].ToString().Trim() == "0")
                        {
                            dataset.Tables["PER_EXPRESSIONS"].Rows[i]["EXPCLASS"] = "0--SQL";
                        }
                        else
                        {
                            dataset.Tables["PER_EXPRESSIONS"].Rows[i]["EXPCLASS"] = "1--存储过程";
                        }

                }

                // The rows returned carry display text in EXPCLASS, so any save of them should
                // pass through updateEntity to get the codes back.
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

        /// <summary>
        /// 取得绩效考核对象信息
        /// </summary>
        /// <param name="ObjectID"></param>
        /// <returns></returns>
        public DataSet GetBonusObjectInfoByObjectID(int BonusType, string ObjectID)
        {
            IDataAccess Dal = DataAccessFactory.instance.CreateDataAccess();
            Dal.Open();
            try
            {
                BonusObjectDAO Bon = new BonusObjectDAO(Dal);
                DataSet dataset = new DataSet();
                // The result goes back exactly as the DAO built it, with none of the EXPCLASS
                // conversion that FindByPrimaryKey applies.
                dataset = Bon.GetBonusObjectInfoByObjectID(BonusType, ObjectID);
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

        /// <summary>
        /// 取得绩效考核用表信息
        /// </summary>
        /// <param name="BonusType"></param>
        /// <param name="ObjectID"></param>
        /// <returns></returns>
        public DataSet GetFormsTitleInfo(int BonusType, string ObjectID)
        {
            IDataAccess Dal = DataAccessFactory.instance.CreateDataAccess();
            Dal.Open();
            try
            {
                BonusObjectDAO Bon = new BonusObjectDAO(Dal);
                DataSet dataset = new DataSet();
                // Same pattern as GetBonusObjectInfoByObjectID: a plain read with BonusType and
                // ObjectID passed straight through to the DAO.
                dataset = Bon.GetFormsTitleInfo(BonusType, ObjectID);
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

		#endregion
		
	}
}
