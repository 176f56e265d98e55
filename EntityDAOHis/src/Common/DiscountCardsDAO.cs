/*
 * Reads and writes discount-card rules in table T_DISCOUNTCARDS through the IDataAccess given to
 * the constructor, passing data as DataSets whose table is named T_DISCOUNTCARDS. Write methods
 * run one parameterised statement per row, and each ParamField pairs an SQL parameter with a
 * column name. Read methods create a new DiscountCardsData and have the data access fill its
 * T_DISCOUNTCARDS table. The parameterless constructor leaves the data access null, so calls on an
 * instance built that way fail. Every failure is rethrown as LogonException, keeping the original
 * message and the original exception as its inner exception.
 */
using System;
using System.Data;
using System.Data.OleDb;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using Sylatro.Data;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{
	public class DiscountCardsDAO:IEntityDAO
	{
        public DiscountCardsDAO()
        {
        }	
		public DiscountCardsDAO(IDataAccess data)
		{
			this.data = data;
		}

		/// <summary>
		/// Shared by every method. Nothing in this class opens or closes it or starts a
		/// transaction, so the caller controls the connection state and any transaction.
		/// </summary>
		private IDataAccess data;

		#region IEntityDAO 成员

		/// <summary>
		/// Inserts every row of the T_DISCOUNTCARDS table, whatever its RowState, with one
		/// statement object reused for all rows. If the table is missing, the Tables lookup gives
		/// null and the failure surfaces as LogonException. If a row fails, the rows before it have
		/// already been executed.
		/// </summary>
		public void insertEntity(System.Data.DataSet entityData)
		{
			try
			{
				SqlStruct ss = new SqlStruct();
				ss.SqlString = @"INSERT INTO T_DISCOUNTCARDS (CARDTYPEID,DISABLE,DISCOUNTRATE,FEETYPEID,ID,ITEMID,OPERATEDATE,OPERATORID,USEOFREGIONAL,DISCOUNTTYPE) values (@CARDTYPEID,@DISABLE,@DISCOUNTRATE,@FEETYPEID,@ID,@ITEMID,@OPERATEDATE,@OPERATORID,@USEOFREGIONAL,@DISCOUNTTYPE)";
				ss.ParamFields = new ParamField[] 
						   {
							   new ParamField("@CARDTYPEID","CARDTYPEID" ),
							   new ParamField("@DISABLE","DISABLE" ),
							   new ParamField("@DISCOUNTRATE","DISCOUNTRATE" ),
							   new ParamField("@FEETYPEID","FEETYPEID" ),
							   new ParamField("@ID","ID" ),
							   new ParamField("@ITEMID","ITEMID" ),
							   new ParamField("@OPERATEDATE","OPERATEDATE" ),
							   new ParamField("@OPERATORID","OPERATORID" ),
							   new ParamField("@USEOFREGIONAL","USEOFREGIONAL" ),
							   new ParamField("@DISCOUNTTYPE","DISCOUNTTYPE" )
						   };
				foreach(DataRow row in entityData.Tables["T_DISCOUNTCARDS"].Rows)
				{
					data.ExecuteNonQuery(row , ss);
				}
			}
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
		}

		/// <summary>
		/// Writes only pending changes. GetChanges copies the changed rows, and each row's state
		/// chooses INSERT, DELETE or UPDATE. Nothing here accepts the caller's DataSet afterwards,
		/// so its rows keep their states.
		/// </summary>
		public void updateEntity(System.Data.DataSet entityData)
		{
			try
			{
				SqlStruct ss = new SqlStruct();
				// GetChanges returns null when there are no changes, so this early return keeps
				// the Tables lookup below from failing.
				if (!entityData.HasChanges()) return;
				foreach (DataRow row in entityData.GetChanges().Tables["T_DISCOUNTCARDS"].Rows)
				{
					switch(row.RowState)
					{
						case DataRowState.Added:
							ss.SqlString = @"INSERT INTO T_DISCOUNTCARDS (CARDTYPEID,DISABLE,DISCOUNTRATE,FEETYPEID,ID,ITEMID,OPERATEDATE,OPERATORID,USEOFREGIONAL,DISCOUNTTYPE) values (@CARDTYPEID,@DISABLE,@DISCOUNTRATE,@FEETYPEID,@ID,@ITEMID,@OPERATEDATE,@OPERATORID,@USEOFREGIONAL,@DISCOUNTTYPE)";
							ss.ParamFields = new ParamField[] 
							{
								new ParamField("@CARDTYPEID","CARDTYPEID" ),
								new ParamField("@DISABLE","DISABLE" ),
								new ParamField("@DISCOUNTRATE","DISCOUNTRATE" ),
								new ParamField("@FEETYPEID","FEETYPEID" ),
								new ParamField("@ID","ID" ),
								new ParamField("@ITEMID","ITEMID" ),
								new ParamField("@OPERATEDATE","OPERATEDATE" ),
								new ParamField("@OPERATORID","OPERATORID" ),
								new ParamField("@USEOFREGIONAL","USEOFREGIONAL" ),
								new ParamField("@DISCOUNTTYPE","DISCOUNTTYPE" )
							};
							data.ExecuteNonQuery(row , ss);
							break;
						case DataRowState.Deleted:
							ss.SqlString = @"DELETE FROM T_DISCOUNTCARDS WHERE ID=@ID";
							ss.ParamFields = new ParamField[] 
							{
								new ParamField("@ID","ID" )
							};
							// The current values of a Deleted row cannot be read. RejectChanges
							// restores its original values so that ID is readable for the WHERE
							// clause. This acts on the copy made by GetChanges, not on the
							// caller's row.
							row.RejectChanges();
							data.ExecuteNonQuery(row , ss);
							break;
						case DataRowState.Modified:
							// ID is never changed here; it only selects the row. @ID is listed
							// last in the parameters, matching its place in the statement.
							ss.SqlString = @"UPDATE T_DISCOUNTCARDS SET CARDTYPEID=@CARDTYPEID,DISABLE=@DISABLE,DISCOUNTRATE=@DISCOUNTRATE,FEETYPEID=@FEETYPEID,ITEMID=@ITEMID,OPERATEDATE=@OPERATEDATE,OPERATORID=@OPERATORID,USEOFREGIONAL=@USEOFREGIONAL,DISCOUNTTYPE=@DISCOUNTTYPE WHERE ID=@ID";
							ss.ParamFields = new ParamField[] 
							{
								new ParamField("@CARDTYPEID","CARDTYPEID" ),
								new ParamField("@DISABLE","DISABLE" ),
								new ParamField("@DISCOUNTRATE","DISCOUNTRATE" ),
								new ParamField("@FEETYPEID","FEETYPEID" ),
								new ParamField("@ITEMID","ITEMID" ),
								new ParamField("@OPERATEDATE","OPERATEDATE" ),
								new ParamField("@OPERATORID","OPERATORID" ),
								new ParamField("@USEOFREGIONAL","USEOFREGIONAL" ),
								new ParamField("@DISCOUNTTYPE","DISCOUNTTYPE" ),
								new ParamField("@ID","ID" )
							};
							data.ExecuteNonQuery(row , ss);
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
		/// Deletes by ID every row of the T_DISCOUNTCARDS table in the DataSet, regardless of
		/// RowState, so the rows passed in name the cards to remove.
		/// </summary>
		public void deleteEntity(System.Data.DataSet entityData)
		{
			try
			{
				SqlStruct ss = new SqlStruct();
				ss.SqlString = @"DELETE FROM T_DISCOUNTCARDS WHERE ID=@ID";
				ss.ParamFields = new ParamField[] 
				{
					new ParamField("@ID","ID" )
				};
				foreach(DataRow row in entityData.Tables["T_DISCOUNTCARDS"].Rows)
				{
					data.ExecuteNonQuery(row , ss);
				}
			}
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
		}

		/// <summary>
		/// Returns a new DiscountCardsData holding all columns of the rows whose ID equals the key.
		/// An unknown key gives an empty table, not null.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct ss = new SqlStruct();
				string sqlStr = "";
				QueryParameterCollection parm;
				EntityData.His.Common.DiscountCardsData resultData = new EntityData.His.Common.DiscountCardsData();
				
				sqlStr = "SELECT * from T_DISCOUNTCARDS WHERE ID=@ID";
				parm= new QueryParameterCollection(1);
				parm.Add("@ID" , strKeyValue);
				data.ExecuteDataset(sqlStr , parm , resultData , "T_DISCOUNTCARDS");

				return resultData;
			}
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
		}

		/// <summary>
		/// Runs the same lookup, but takes the key from the first list element only and ignores the
		/// rest. An empty list raises ArgumentOutOfRangeException, which is rethrown as
		/// LogonException.
		/// </summary>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				SqlStruct ss = new SqlStruct();
				string sqlStr = "";
				QueryParameterCollection parm;
                EntityData.His.Common.DiscountCardsData resultData = new EntityData.His.Common.DiscountCardsData();
				
				sqlStr = "SELECT * from T_DISCOUNTCARDS WHERE ID=@ID";
				parm= new QueryParameterCollection(1);
				parm.Add("@ID" , KeyValue[0]);
				data.ExecuteDataset(sqlStr , parm , resultData , "T_DISCOUNTCARDS");

				return resultData;
			}
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
		}

		/// <summary>
		/// Lists the card rules with display names from the lookup tables. Both halves of the union
		/// inner-join card type, charge kind and operator, so a rule that lacks a match in any of
		/// these tables is left out.
		/// </summary>
		public DataSet FindAll()
		{
			try
			{	
				string sqlStr = "";
				EntityData.His.Common.DiscountCardsData resultData = new EntityData.His.Common.DiscountCardsData();

				// The first branch takes CHARGEITEM from D_SUMMARY_INFO through ITEMID. The second
				// branch covers DISCOUNTTYPE '摘要' rows and returns their ITEMID as CHARGEITEM
				// without that join. A '摘要' row whose ITEMID also matches D_SUMMARY_INFO meets
				// both branches, and UNION ALL returns it twice. ORDER BY ID sorts the combined
				// result.
				sqlStr = " SELECT T_DISCOUNTCARDS.CARDTYPEID,T_DISCOUNTCARDS.DISABLE,T_DISCOUNTCARDS.DISCOUNTRATE "
						 +" ,T_DISCOUNTCARDS.FEETYPEID,T_DISCOUNTCARDS.ID,T_DISCOUNTCARDS.ITEMID,T_DISCOUNTCARDS.OPERATEDATE "
						 +" ,T_DISCOUNTCARDS.OPERATORID,T_DISCOUNTCARDS.USEOFREGIONAL, "
						 +" T_CARD_TYPES.TYPE_NAME,S_CHARGE_KIND.CHARGEKIND,D_SUMMARY_INFO.CHARGEITEM,T_OPERATOR.OPERATORNAME,T_DISCOUNTCARDS.DISCOUNTTYPE "
						 +" FROM T_DISCOUNTCARDS,T_CARD_TYPES,S_CHARGE_KIND,D_SUMMARY_INFO,T_OPERATOR "
						 +" WHERE T_DISCOUNTCARDS.CARDTYPEID = T_CARD_TYPES.TYPE_NO "
						 +" AND T_DISCOUNTCARDS.FEETYPEID = S_CHARGE_KIND.CHARGEKINDID "
						 +" AND T_DISCOUNTCARDS.ITEMID = D_SUMMARY_INFO.ITEMID "
						 +" AND T_DISCOUNTCARDS.OPERATORID = T_OPERATOR.OPERATORID "
						 +" UNION ALL "
						 +" SELECT T_DISCOUNTCARDS.CARDTYPEID,T_DISCOUNTCARDS.DISABLE,T_DISCOUNTCARDS.DISCOUNTRATE "
						 +" ,T_DISCOUNTCARDS.FEETYPEID,T_DISCOUNTCARDS.ID,T_DISCOUNTCARDS.ITEMID,T_DISCOUNTCARDS.OPERATEDATE "
						 +" ,T_DISCOUNTCARDS.OPERATORID,T_DISCOUNTCARDS.USEOFREGIONAL, "
						 +" T_CARD_TYPES.TYPE_NAME,S_CHARGE_KIND.CHARGEKIND,T_DISCOUNTCARDS.ITEMID AS CHARGEITEM,T_OPERATOR.OPERATORNAME,T_DISCOUNTCARDS.DISCOUNTTYPE "
						 +" FROM T_DISCOUNTCARDS,T_CARD_TYPES,S_CHARGE_KIND,T_OPERATOR "
						 +" WHERE T_DISCOUNTCARDS.CARDTYPEID = T_CARD_TYPES.TYPE_NO "
						 +" AND T_DISCOUNTCARDS.FEETYPEID = S_CHARGE_KIND.CHARGEKINDID "
						 +" AND T_DISCOUNTCARDS.OPERATORID = T_OPERATOR.OPERATORID "
						 +" AND T_DISCOUNTCARDS.DISCOUNTTYPE = '摘要' "
						 +" ORDER BY ID ";
                data.ExecuteDataset(sqlStr, resultData, "T_DISCOUNTCARDS");
				return resultData;
			}
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
		}

		/// <summary>
		/// Returns every row with DISABLE = 0, with no lookup names joined in.
		/// </summary>
		public DataSet FindEnableAll()
		{
			try
			{
				string sqlStr = "";
				EntityData.His.Common.DiscountCardsData resultData = new EntityData.His.Common.DiscountCardsData();

				sqlStr = " SELECT * FROM T_DISCOUNTCARDS WHERE DISABLE = 0";
				
				data.ExecuteDataset(sqlStr , resultData , "T_DISCOUNTCARDS");
				
				return resultData;
			}
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
		}

		/// <summary>
		/// Finds enabled rules for one card type and one charge kind that match summary.
		/// </summary>
		public DataSet FindEnableAllBySummary(string CardTypeID,string ChargeKindID,string summary,string DiscountType)
		{
			try
			{
				SqlStruct ss = new SqlStruct();
				string sqlStr = "";
				QueryParameterCollection parm;
				EntityData.His.Common.DiscountCardsData resultData = new EntityData.His.Common.DiscountCardsData();

                // The comparison is ordinal and case-sensitive, and a null DiscountType takes the
                // else branch. This branch runs only the direct match, comparing summary with the
                // ITEMID of '摘要' rows.
                if (DiscountType == "收费项目")
                {
                    sqlStr = " SELECT T_DISCOUNTCARDS.*,T_DISCOUNTCARDS.ITEMID AS CHARGEITEM FROM T_DISCOUNTCARDS "
                                + " WHERE T_DISCOUNTCARDS.DISCOUNTTYPE = '摘要' AND DISABLE = 0 "
                                + " AND T_DISCOUNTCARDS.ITEMID = @SUMMARY AND T_DISCOUNTCARDS.CARDTYPEID = @CARDTYPEID AND T_DISCOUNTCARDS.FEETYPEID = @CHARGEKINDID";
                }
                else
                {
                    // Here summary is also looked up as D_SUMMARY_INFO.SUMMARY, and rules whose
                    // ITEMID points at a matching summary entry are added to the direct matches.
                    // Both halves reuse the same three parameters.
                    sqlStr = " SELECT T_DISCOUNTCARDS.*,D_SUMMARY_INFO.CHARGEITEM FROM T_DISCOUNTCARDS,D_SUMMARY_INFO "
                        + " WHERE T_DISCOUNTCARDS.ITEMID = D_SUMMARY_INFO.ITEMID AND DISABLE = 0 "
                        + " AND D_SUMMARY_INFO.SUMMARY = @SUMMARY AND T_DISCOUNTCARDS.CARDTYPEID = @CARDTYPEID AND T_DISCOUNTCARDS.FEETYPEID = @CHARGEKINDID "
                        + " UNION ALL "
                        + " SELECT T_DISCOUNTCARDS.*,T_DISCOUNTCARDS.ITEMID AS CHARGEITEM FROM T_DISCOUNTCARDS "
                        + " WHERE T_DISCOUNTCARDS.DISCOUNTTYPE = '摘要' AND DISABLE = 0 "
                        + " AND T_DISCOUNTCARDS.ITEMID = @SUMMARY AND T_DISCOUNTCARDS.CARDTYPEID = @CARDTYPEID AND T_DISCOUNTCARDS.FEETYPEID = @CHARGEKINDID";
                }

				// Example for the else branch: CardTypeID "1", ChargeKindID "2" and summary "X"
				// return rules of type 1 and kind 2 whose summary entry reads X, plus '摘要' rules
				// with ITEMID X.
				parm = new QueryParameterCollection(1);
				parm.Add("@CARDTYPEID",CardTypeID);
				parm.Add("@CHARGEKINDID",ChargeKindID);
				parm.Add("@SUMMARY",summary);				

				data.ExecuteDataset(sqlStr , parm , resultData , "T_DISCOUNTCARDS");
				
				return resultData;
			}
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
		}
		#endregion
	}
}
