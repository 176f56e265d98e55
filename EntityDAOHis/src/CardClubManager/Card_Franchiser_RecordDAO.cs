/*
 * Maps rows of the T_CARD_FRANCHISER_RECORD table between a DataSet and the database through the
 * injected IDataAccess. The write methods read the table named T_CARD_FRANCHISER_RECORD from the
 * given DataSet and run one parameterized statement per row. Each ParamField pairs a SQL
 * placeholder with the row column that supplies its value. Deletes, updates and lookups identify a
 * record by ACCOUNT_ID together with TAKECARD_DATETIME, and every method wraps any failure in a
 * LogonException that keeps the original message and inner exception.
 */
using System;
using System.Data;

using EntityData.His.CardClubManager;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using Sylatro.Data;

namespace EntityDAO.His.CardClubManager
{
	/// <summary>
    /// Auto-generated class
	/// </summary>
public class Card_Franchiser_RecordDAO : IEntityDAO
{
	/// <summary>
	/// Set only by the constructor that takes it; an instance built with the parameterless
	/// constructor keeps null here, so any method call fails and reaches the caller as a
	/// LogonException.
	/// </summary>
	private IDataAccess data;

	public Card_Franchiser_RecordDAO()
	{
	}

	public Card_Franchiser_RecordDAO(IDataAccess data)
		: this()
	{
		this.data = data;
	}

	/// <summary>
	/// Inserts every row of the table whatever its RowState, so the DataSet should hold only rows
	/// meant to be new; one SqlStruct is built once and reused for each row.
	/// </summary>
	public void insertEntity(System.Data.DataSet entityData)
	{
		try
		{
			SqlStruct insert = new SqlStruct();
			insert.SqlString = "INSERT INTO T_CARD_FRANCHISER_RECORD (ACCOUNT_ID,CARDID,CARDSECTION_FROM,CARDSECTION_TO,TAKECARD_DATETIME,MEMBERID,OPERATOR) values (@ACCOUNT_ID,@CARDID,@CARDSECTION_FROM,@CARDSECTION_TO,@TAKECARD_DATETIME,@MEMBERID,@OPERATOR)";
			insert.ParamFields = new ParamField[] { new ParamField("@ACCOUNT_ID", "ACCOUNT_ID"), new ParamField("@CARDID", "CARDID"), new ParamField("@CARDSECTION_FROM", "CARDSECTION_FROM"), new ParamField("@CARDSECTION_TO", "CARDSECTION_TO"), new ParamField("@TAKECARD_DATETIME", "TAKECARD_DATETIME"), new ParamField("@MEMBERID", "MEMBERID"), new ParamField("@OPERATOR", "OPERATOR") };
			foreach (DataRow row in entityData.Tables["T_CARD_FRANCHISER_RECORD"].Rows)
			{
				data.ExecuteNonQuery(row, insert);
			}
		}
		catch (Exception ex)
		{
			throw new LogonException(ex.Message, ex);
		}
	}

	public void updateEntity(System.Data.DataSet entityData)
	{
		try
		{
			SqlStruct sqlStruct = new SqlStruct();

			// GetChanges returns null when nothing was added, modified or deleted, so the method
			// returns without touching the database; the rows iterated below belong to that
			// changes copy, not to entityData itself.
			if (entityData.GetChanges() == null) return;
			foreach (DataRow row in entityData.GetChanges().Tables["T_CARD_FRANCHISER_RECORD"].Rows)
			{
				switch (row.RowState)
				{
					case DataRowState.Added:

						sqlStruct.SqlString = "INSERT INTO T_CARD_FRANCHISER_RECORD (ACCOUNT_ID,CARDID,CARDSECTION_FROM,CARDSECTION_TO,TAKECARD_DATETIME,MEMBERID,OPERATOR) values (@ACCOUNT_ID,@CARDID,@CARDSECTION_FROM,@CARDSECTION_TO,@TAKECARD_DATETIME,@MEMBERID,@OPERATOR)";
						sqlStruct.ParamFields = new ParamField[] { new ParamField("@ACCOUNT_ID", "ACCOUNT_ID"), new ParamField("@CARDID", "CARDID"), new ParamField("@CARDSECTION_FROM", "CARDSECTION_FROM"), new ParamField("@CARDSECTION_TO", "CARDSECTION_TO"), new ParamField("@TAKECARD_DATETIME", "TAKECARD_DATETIME"), new ParamField("@MEMBERID", "MEMBERID"), new ParamField("@OPERATOR", "OPERATOR") };
						data.ExecuteNonQuery(row, sqlStruct);

						break;

					case DataRowState.Deleted:

						sqlStruct.SqlString = "DELETE T_CARD_FRANCHISER_RECORD WHERE ACCOUNT_ID=@ACCOUNT_ID AND TAKECARD_DATETIME=@TAKECARD_DATETIME";
						sqlStruct.ParamFields = new ParamField[] { new ParamField("@ACCOUNT_ID", "ACCOUNT_ID"), new ParamField("@TAKECARD_DATETIME", "TAKECARD_DATETIME") };
						// A deleted row's current values cannot be read, so RejectChanges restores
						// its original values on the changes copy, letting ExecuteNonQuery bind
						// ACCOUNT_ID and TAKECARD_DATETIME; entityData still holds the row as
						// deleted.
						row.RejectChanges();
						data.ExecuteNonQuery(row, sqlStruct);

						break;

					case DataRowState.Modified:

						// ACCOUNT_ID and TAKECARD_DATETIME only locate the record and are not
						// themselves changed by this statement.
						sqlStruct.SqlString = "UPDATE T_CARD_FRANCHISER_RECORD SET CARDSECTION_FROM=@CARDSECTION_FROM,CARDSECTION_TO=@CARDSECTION_TO,MEMBERID=@MEMBERID , OPERATOR = @OPERATOR WHERE ACCOUNT_ID=@ACCOUNT_ID AND TAKECARD_DATETIME=@TAKECARD_DATETIME";
						sqlStruct.ParamFields = new ParamField[] { new ParamField("@ACCOUNT_ID", "ACCOUNT_ID"), new ParamField("@CARDID", "CARDID"), new ParamField("@CARDSECTION_FROM", "CARDSECTION_FROM"), new ParamField("@CARDSECTION_TO", "CARDSECTION_TO"), new ParamField("@TAKECARD_DATETIME", "TAKECARD_DATETIME"), new ParamField("@MEMBERID", "MEMBERID"), new ParamField("@OPERATOR", "OPERATOR") };
						data.ExecuteNonQuery(row, sqlStruct);

						break;
				}
			}
		}
		catch (Exception ex)
		{
			throw new LogonException(ex.Message, ex);
		}
	}

	/// <summary>
	/// Issues one delete per row, removing the database record that matches that row's ACCOUNT_ID
	/// and TAKECARD_DATETIME.
	/// </summary>
	public void deleteEntity(System.Data.DataSet entityData)
	{
		try
		{
			SqlStruct delete = new SqlStruct();
			delete.SqlString = "DELETE T_CARD_FRANCHISER_RECORD WHERE ACCOUNT_ID=@ACCOUNT_ID AND TAKECARD_DATETIME=@TAKECARD_DATETIME";
			delete.ParamFields = new ParamField[] { new ParamField("@ACCOUNT_ID", "ACCOUNT_ID"), new ParamField("@TAKECARD_DATETIME", "TAKECARD_DATETIME") };
			foreach (DataRow row in entityData.Tables["T_CARD_FRANCHISER_RECORD"].Rows)
			{
				data.ExecuteNonQuery(row, delete);
			}
		}
		catch (Exception ex)
		{
			throw new LogonException(ex.Message, ex);
		}
	}

	public DataSet FindByPrimaryKey(object strKeyValue)
	{
		try
		{
			string strSqlText = "";
			QueryParameterCollection coll;
			Card_Franchiser_RecordData fd = new Card_Franchiser_RecordData();

            strSqlText = "SELECT T_CARD_FRANCHISER_RECORD.CARDID,T_CARD_FRANCHISER_RECORD.CARDSECTION_FROM,T_CARD_FRANCHISER_RECORD.CARDSECTION_TO,T_CARD_FRANCHISER_RECORD.TAKECARD_DATETIME from T_CARD_FRANCHISER_RECORD WHERE ACCOUNT_ID=@ACCOUNT_ID AND TAKECARD_DATETIME=@TAKECARK_DATETIME";

			coll = new QueryParameterCollection(2);
			coll.Add("@ACCOUNT_ID", strKeyValue);
			coll.Add("@TAKECARK_DATETIME", strKeyValue);
			data.ExecuteDataset(strSqlText, coll, fd, "T_CARD_FRANCHISER_RECORD");
			return fd;
		}
		catch (Exception ex)
		{
			throw new LogonException(ex.Message, ex);
		}
	}

	/// <summary>
	/// KeyValue[0] supplies ACCOUNT_ID and KeyValue[1] the take-card time; a list with fewer than
	/// two elements makes the ArrayList indexer throw, which reaches the caller as a
	/// LogonException.
	/// </summary>
	public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
	{
		try
		{
			string strSqlText = "";
			QueryParameterCollection coll;
			Card_Franchiser_RecordData fd = new Card_Franchiser_RecordData();

            strSqlText = "SELECT T_CARD_FRANCHISER_RECORD.CARDID,T_CARD_FRANCHISER_RECORD.CARDSECTION_FROM,T_CARD_FRANCHISER_RECORD.CARDSECTION_TO,T_CARD_FRANCHISER_RECORD.TAKECARD_DATETIME from T_CARD_FRANCHISER_RECORD WHERE ACCOUNT_ID=@ACCOUNT_ID AND TAKECARD_DATETIME=@TAKECARK_DATETIME";

			coll = new QueryParameterCollection(2);
			coll.Add("@ACCOUNT_ID", KeyValue[0]);
			coll.Add("@TAKECARK_DATETIME", KeyValue[1]);
			data.ExecuteDataset(strSqlText, coll, fd, "T_CARD_FRANCHISER_RECORD");
			return fd;
		}
		catch (Exception ex)
		{
			throw new LogonException(ex.Message, ex);
		}
	}
}

}
