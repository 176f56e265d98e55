/*
 * Stores and queries supplier payables in T_LEECHDOM_COPE through the IDataAccess given to the
 * constructor. insertEntity writes one payable, both FindforPayment overloads list payables with
 * nonzero MONEY joined to supplier name and bank details from T_STOCK_UNIT, and getPaymentMoney
 * reads the MONEY of one payable. Errors are rethrown as LogonException.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Storeroom
{
	/// <summary>
	/// LeechdomCopeDAO 的摘要说明。
	/// </summary>
	public class LeechdomCopeDAO : Sylatro.Framework.IEntityDAO
	{
		private IDataAccess data;
		
		/// <summary>
		/// Leaves data null; any method that then queries fails with a NullReferenceException
		/// wrapped as LogonException.
		/// </summary>
		public LeechdomCopeDAO()
		{
		}

		public LeechdomCopeDAO(IDataAccess IData)
		{
			data = IData;
		}

		#region IEntityDAO 成员

		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			return null;
		}

		public void insertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct objStruct = new SqlStruct();
				objStruct.SqlString = "INSERT INTO T_LEECHDOM_COPE (COPEID,STOCKUNITID,INVOICENO,INVOICEDATE,INVOICEMONEY,PAYMONEY,MONEY) VALUES (@COPEID,@STOCKUNITID,@INVOICENO,@INVOICEDATE,@INVOICEMONEY,@PAYMONEY,@MONEY)";
				ParamField[] param = new ParamField[7];
				param[0] = new ParamField("@COPEID", "COPEID");
				param[1] = new ParamField("@STOCKUNITID", "STOCKUNITID");
				param[2] = new ParamField("@INVOICENO", "INVOICENO");
				param[3] = new ParamField("@INVOICEDATE", "INVOICEDATE");
				param[4] = new ParamField("@INVOICEMONEY", "INVOICEMONEY");
				param[5] = new ParamField("@PAYMONEY", "PAYMONEY");
				param[6] = new ParamField("@MONEY", "MONEY");
				objStruct.ParamFields = param;
				// Only the first row of the first table is written; an empty table throws and is
				// wrapped. A zero count throws LogonException, which the catch below wraps once
				// more.
				int i = data.ExecuteNonQuery(entityData.Tables[0].Rows[0],objStruct);
				if (i==0)
				{
					throw new LogonException("插入没有成功");

				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public void updateEntity(DataSet entityData)
		{
		}

		public void deleteEntity(DataSet entityData)
		{
		}

		/// <summary>
		/// 财务付款
		/// </summary>
		/// <returns></returns>
		public DataSet FindforPayment()
		{
			string strSql;
			EntityData.His.Storeroom.LeechdomCopeData eData = new EntityData.His.Storeroom.LeechdomCopeData();
			try
			{
                // Lists only payables whose MONEY is not 0, with the supplier's name, bank and
                // account.
                strSql = "SELECT A.COPEID,A.STOCKUNITID,B.UNITNAME,B.BANK,B.ACCOUNTS,A.INVOICENO,A.INVOICEDATE,A.INVOICEMONEY,A.PAYMONEY,A.MONEY FROM T_LEECHDOM_COPE A,T_STOCK_UNIT B WHERE A.STOCKUNITID=B.STOCKUNITID AND A.MONEY<>0";
				data.ExecuteDataset(strSql,eData,"T_LEECHDOM_COPE");
				return eData;

			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}

		}

		/// <summary>
		/// 财务付款
		/// </summary>
		/// <returns></returns>
		public DataSet FindforPayment(string unitType)
		{
			string strSql;
			EntityData.His.Storeroom.LeechdomCopeData eData = new EntityData.His.Storeroom.LeechdomCopeData();
			try
			{
				string strWhere = string.Empty;
				// "药品" keeps suppliers whose CUSTOMNO is not '04', and "医材" keeps those whose
				// CUSTOMNO is '04'.
				if ("药品" == unitType)
				{
					strWhere = " B.CUSTOMNO <> '04'";
				}
				if ("医材" == unitType)
				{
					strWhere = " B.CUSTOMNO = '04'";
				}
				strSql = "SELECT A.COPEID,A.STOCKUNITID,B.UNITNAME,B.BANK,B.ACCOUNTS,A.INVOICENO,A.INVOICEDATE,A.INVOICEMONEY,A.PAYMONEY,A.MONEY FROM T_LEECHDOM_COPE A,T_STOCK_UNIT B WHERE A.STOCKUNITID=B.STOCKUNITID AND A.MONEY<>0 AND " + strWhere;
				data.ExecuteDataset(strSql,eData,"T_LEECHDOM_COPE");
				return eData;

			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}

		}


		public decimal getPaymentMoney(string copeID)
		{
			try
			{
				string strSql = "SELECT MONEY FROM T_LEECHDOM_COPE WHERE COPEID=:COPEID";
				QueryParameterCollection qs = new QueryParameterCollection(1);
				QueryParameter q = new QueryParameter(":COPEID",copeID);
				qs.Add(q);
				// Convert.ToDecimal turns a null result into 0, while a DBNull value throws
				// InvalidCastException, which is wrapped below.
				decimal d = Convert.ToDecimal(data.ExecuteScalar(strSql,qs));
				return d;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}


		#endregion
	}
}
