/*
 * Reads and writes rows of T_CARD_AUTHUNIT_RECORD through a shared IDataAccess, using DataSets
 * whose table is named after that database table. insertEntity and deleteEntity run one fixed
 * statement for every row of that table. updateEntity looks only at pending changes and picks
 * INSERT, UPDATE or DELETE for each row from its RowState. Writes match rows on UNITID plus
 * TAKECARD_DATETIME, but the lookups filter on UNITID alone, so they can return several rows.
 * Every method turns a failure into a LogonException that carries the original exception as its
 * inner one.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using System.Collections;

using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;

namespace EntityDAO.His.CardClubManager
{
	/// <summary>
	/// T_CARD_AUTHUNIT_RECORD
	/// </summary>
	public class Card_AuthUnit_RecordDAO : IEntityDAO
	{
		/// <summary>
		/// Connection wrapper used by every method. Only the second constructor sets it, so an
		/// instance made with the parameterless constructor has nothing to run statements against.
		/// </summary>
		private IDataAccess data;

		public Card_AuthUnit_RecordDAO()
		{
		}

		public Card_AuthUnit_RecordDAO(IDataAccess data)
		{
			this.data = data;
		}

		#region IEntityDAO 成员

		public void insertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStru = new SqlStruct();
				sqlStru.SqlString = "INSERT INTO T_CARD_AUTHUNIT_RECORD (UNITID,TAKECARD_DATETIME,CARDSECTION_FROM,CARDSECTION_TO,OPERATOR) values (@UNITID,@TAKECARD_DATETIME,@CARDSECTION_FROM,@CARDSECTION_TO,@OPERATOR)";

				// Each ParamField pairs a statement placeholder with the DataRow column that
				// supplies its value. This lets ExecuteNonQuery(row, sqlStru) fill the same
				// statement from each row in turn.
				sqlStru.ParamFields = new ParamField[]
				{
					new ParamField("@UNITID", "UNITID"),
					new ParamField("@TAKECARD_DATETIME", "TAKECARD_DATETIME"),
					new ParamField("@CARDSECTION_FROM", "CARDSECTION_FROM"),
					new ParamField("@CARDSECTION_TO", "CARDSECTION_TO"),
					new ParamField("@OPERATOR", "OPERATOR")
				};

				// Every row in the table is inserted whatever its RowState. If the DataSet has no
				// table by this name, the lookup returns null and the failure surfaces as a
				// LogonException.
				foreach (DataRow row in entityData.Tables["T_CARD_AUTHUNIT_RECORD"].Rows)
				{
					this.data.ExecuteNonQuery(row, sqlStru);
				}
			}
			catch (Exception e)
			{
				// The message and the inner exception are kept, but callers must catch
				// LogonException rather than the provider's exception type.
				throw new LogonException(e.Message, e);
			}
		}

		public void updateEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStru = new SqlStruct();

				// GetChanges copies only added, modified and deleted rows, so unchanged rows are
				// skipped. When nothing has changed it returns null, which fails here and is
				// rethrown as LogonException.
				foreach (DataRow row in entityData.GetChanges().Tables["T_CARD_AUTHUNIT_RECORD"].Rows)
				{
					switch (row.RowState)
					{
						case DataRowState.Added:
							sqlStru.SqlString = "INSERT INTO T_CARD_AUTHUNIT_RECORD (UNITID,TAKECARD_DATETIME,CARDSECTION_FROM,CARDSECTION_TO,OPERATOR) values (@UNITID,@TAKECARD_DATETIME,@CARDSECTION_FROM,@CARDSECTION_TO,@OPERATOR)";

							sqlStru.ParamFields = new ParamField[]
				{
					new ParamField("@UNITID", "UNITID"),
					new ParamField("@TAKECARD_DATETIME", "TAKECARD_DATETIME"),
					new ParamField("@CARDSECTION_FROM", "CARDSECTION_FROM"),
					new ParamField("@CARDSECTION_TO", "CARDSECTION_TO"),
					new ParamField("@OPERATOR", "OPERATOR")
				};
							this.data.ExecuteNonQuery(row, sqlStru);
							break;
						case DataRowState.Deleted:
							sqlStru.SqlString = "DELETE T_CARD_AUTHUNIT_RECORD WHERE UNITID=@UNITID AND TAKECARD_DATETIME = @TAKECARD_DATETIME";

							sqlStru.ParamFields = new ParamField[]
				{
					new ParamField("@UNITID", "UNITID"),
					new ParamField("@TAKECARD_DATETIME", "TAKECARD_DATETIME")
				};

							// A deleted row's values cannot be read directly. RejectChanges
							// restores its original values so the key parameters can be filled. It
							// acts on the copy from GetChanges, not on entityData.
							row.RejectChanges();
							this.data.ExecuteNonQuery(row, sqlStru);
							break;
						case DataRowState.Modified:
							// Only the three data columns are rewritten. UNITID and
							// TAKECARD_DATETIME pick the row and are not changed.
							sqlStru.SqlString = "UPDATE T_CARD_AUTHUNIT_RECORD SET CARDSECTION_FROM=@CARDSECTION_FROM,CARDSECTION_TO=@CARDSECTION_TO, OPERATOR = @OPERATOR WHERE UNITID=@UNITID AND TAKECARD_DATETIME = @TAKECARD_DATETIME";

							sqlStru.ParamFields = new ParamField[]
				{
					new ParamField("@UNITID", "UNITID"),
					new ParamField("@TAKECARD_DATETIME", "TAKECARD_DATETIME"),
					new ParamField("@CARDSECTION_FROM", "CARDSECTION_FROM"),
					new ParamField("@CARDSECTION_TO", "CARDSECTION_TO"),
					new ParamField("@OPERATOR", "OPERATOR")
				};

							this.data.ExecuteNonQuery(row, sqlStru);
							break;
					}
				}
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStru = new SqlStruct();
				sqlStru.SqlString = "DELETE T_CARD_AUTHUNIT_RECORD WHERE UNITID=@UNITID AND TAKECARD_DATETIME = @TAKECARD_DATETIME";

				sqlStru.ParamFields = new ParamField[]
					{
						new ParamField("@UNITID", "UNITID"),
						new ParamField("@TAKECARD_DATETIME", "TAKECARD_DATETIME")
					};

				// Deletes by key for each row present in the table, so these rows must still carry
				// readable UNITID and TAKECARD_DATETIME values.
				foreach (DataRow row in entityData.Tables["T_CARD_AUTHUNIT_RECORD"].Rows)
				{
					this.data.ExecuteNonQuery(row, sqlStru);
				}
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

		public DataSet FindByPrimaryKey(Object strKeyValue)
		{
			try
			{
				SqlStruct sqlStru = new SqlStruct();
				string strSql = "";
				QueryParameterCollection param;

				EntityData.His.CardClubManager.Card_AuthUnit_RecordData dsBase = new EntityData.His.CardClubManager.Card_AuthUnit_RecordData();

				// Only UNITID is filtered, so every record for that unit comes back in the typed
				// DataSet.
				strSql = "SELECT UNITID,TAKECARD_DATETIME,CARDSECTION_FROM,CARDSECTION_TO,OPERATOR from T_CARD_AUTHUNIT_RECORD WHERE UNITID=@UNITID";
				param = new QueryParameterCollection(1);
				param.Add("@UNITID", strKeyValue);


				this.data.ExecuteDataset(strSql, param, dsBase, "T_CARD_AUTHUNIT_RECORD");
				return dsBase;
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				SqlStruct sqlStru = new SqlStruct();
				string strSql = "";
				QueryParameterCollection param;

				EntityData.His.CardClubManager.Card_AuthUnit_RecordData dsBase = new EntityData.His.CardClubManager.Card_AuthUnit_RecordData();

				strSql = "SELECT UNITID,TAKECARD_DATETIME,CARDSECTION_FROM,CARDSECTION_TO,OPERATOR from T_CARD_AUTHUNIT_RECORD WHERE UNITID=@UNITID";
				param = new QueryParameterCollection(1);
				// Only the first list element is used. An empty list throws, and the exception is
				// rethrown as LogonException.
				param.Add("@UNITID", KeyValue[0]);


				this.data.ExecuteDataset(strSql, param, dsBase, "T_CARD_AUTHUNIT_RECORD");
				return dsBase;
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}
		#endregion

		#region 自定义函数
		public DataSet GetAllUnitRecord(int UNITID)
		{
			string strSql = "";
			EntityData.His.CardClubManager.Card_AuthUnit_RecordData dsEntity = new EntityData.His.CardClubManager.Card_AuthUnit_RecordData();
			try
			{
				SqlStruct sqlStru = new SqlStruct();
				// This query uses ':' placeholders and leaves OPERATOR out of the select list, so
				// that column is not filled in the returned DataSet.
				strSql = @"SELECT UNITID,TAKECARD_DATETIME,CARDSECTION_FROM,CARDSECTION_TO  from T_CARD_AUTHUNIT_RECORD where UNITID = :UNITID ";
				QueryParameterCollection parameters = new QueryParameterCollection(1);
				parameters.Add(":UNITID", UNITID);
				this.data.ExecuteDataset(strSql, parameters, dsEntity, "T_CARD_AUTHUNIT_RECORD");
				return dsEntity;
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}
		#endregion
	}
}
