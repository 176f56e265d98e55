/*
 * Passes DataSets and keys from callers to BoneNurseDAO. Each public method opens a fresh
 * connection from the data-access factory, gives it to a new BoneNurseDAO, makes one DAO call and
 * closes the connection in a finally block. Insert, update and delete run inside a
 * SingleTransaction that commits after the DAO call or rolls back on an exception. The two key
 * lookups and FindBoneNurseInfo run without a transaction. Exceptions raised inside the try blocks
 * are rethrown as LogonException, with the original as the inner exception. Before writing,
 * insertEntity gives each row a generated BONEID.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using SystemFramework.NewCommon;
using EntityDAO.His.Doctor;
using EntityData.His.Doctor;
using IBusinessRules.His.Doctor;
using EntityDAO.His.Common;

namespace BusinessRules.His.Doctor
{
	public class BoneNurseRules
	{
		public BoneNurseRules()
		{
		}

		#region Override Function

		/// <summary>
		/// 插入记录
		/// </summary>
		/// <param name="entityData">更改的数据</param>
		public void insertEntity(DataSet entityData)
		{
			// Only the first table is numbered, and a table with no rows gets no IDs. If the
			// DataSet has no tables, the library's index error is raised here, before any
			// connection is opened, and it is not wrapped.
			foreach (DataRow Row1 in entityData.Tables[0].Rows)
			{  
				Row1.BeginEdit();
				// The generated number is left-padded with zeros to ten characters, so "57"
				// becomes "0000000057". A value that is already ten or more characters long is
				// kept as is. These edits happen before the transaction starts, so the rows keep
				// their new IDs even if the insert below is rolled back.
				Row1["BONEID"] = EMaxValueDAO.GetMaxNo("R_BONENURSE").PadLeft(10,'0');
				Row1.EndEdit();
			}

			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction trans = new SingleTransaction(dataAccess);
			trans.Begin();

			try
			{
				BoneNurseDAO dao = new BoneNurseDAO(dataAccess);
				dao.insertEntity(entityData);
				trans.Commit();
			}
			catch(System.Exception ex)
			{
				trans.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 修改记录
		/// </summary>
		/// <param name="entityData">更改的数据</param>
		public void updateEntity(DataSet entityData)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction trans = new SingleTransaction(dataAccess);
			trans.Begin();

			try
			{
				BoneNurseDAO dao = new BoneNurseDAO(dataAccess);
				dao.updateEntity(entityData);
				trans.Commit();
			}
			catch(System.Exception ex)
			{
				trans.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 删除记录
		/// </summary>
		/// <param name="entityData">删除的记录</param>
		public void deleteEntity(DataSet entityData)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction trans = new SingleTransaction(dataAccess);
			trans.Begin();

			try
			{
				BoneNurseDAO dao = new BoneNurseDAO(dataAccess);
				dao.deleteEntity(entityData);
				trans.Commit();
			}
			catch(System.Exception ex)
			{
				trans.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 按条件查找记录
		/// </summary>
		/// <param name="strKeyValue">键值</param>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			
			try
			{
				BoneNurseDAO dao = new BoneNurseDAO(dataAccess);
				// The DataSet is produced before the finally block closes the connection, so the
				// caller receives the DAO's result after Close has run.
				return dao.FindByPrimaryKey(strKeyValue);
			}
			catch(System.Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 按条件查找记录
		/// </summary>
		/// <param name="KeyValue">键值</param>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				BoneNurseDAO dao = new BoneNurseDAO(dataAccess);
				return dao.FindByPrimaryKey(KeyValue);
			}
			catch(System.Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		#endregion

		public DataSet FindBoneNurseInfo(string InhosID)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				BoneNurseDAO dao = new BoneNurseDAO(dataAccess);
				return dao.FindBoneNurseInfo(InhosID);
			}
			catch(System.Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}
	}
}
