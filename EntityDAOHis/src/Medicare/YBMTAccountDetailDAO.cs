/*
 * Maps rows of the YBMTACCOUNTDETAIL table to and from YBMTAccountDetailData entities through an
 * injected IDataAccess. Inserts and updates copy all 33 entity properties into a
 * QueryParameterCollection and run ExecuteNonQuery, returning the affected row count; the list
 * overloads add up the counts across entities. Reads build a SELECT, either the default 33-column
 * query or caller SQL with WHERE and ORDER BY text appended, and turn each row into an entity
 * through GetData. MTACCOUNTDETAILNO is the key for Update, Delete and GetByPrimaryKey. Each
 * method that reaches the database rethrows any exception as a LogonException that keeps the
 * original as its inner exception.
 */
using System;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Data;
using SystemFramework.NewCommon;

namespace EntityDAO.His.Medicare
{
    /// <summary>
    /// Holds no state except the data access object, so one instance can serve any number of calls
    /// in sequence.
    /// </summary>
    public class YBMTAccountDetailDAO
    {
	    /// <summary>
	    /// Every query and command in the class goes through this object; the class never opens,
	    /// closes or disposes it.
	    /// </summary>
	    private IDataAccess data;
	    /// <summary>
	    /// The argument is stored without a null check. A null value only shows up on the first
	    /// database call, as a NullReferenceException inside that call's try block, and so it
	    /// reaches the caller wrapped in a LogonException.
	    /// </summary>
	    public YBMTAccountDetailDAO(IDataAccess data)
	    {
		    this.data = data;
	    }

	    /// <summary>
	    /// All readers in this class use this overload, so no per-row callback runs.
	    /// </summary>
	    private EntityData.His.Medicare.YBMTAccountDetailData GetData(IDataReader reader)
        {
            return GetData(reader, null);
        }

        /// <summary>
        /// Columns are looked up by name, so any custom SQL passed to GetAll, Get or
        /// GetByPrimaryKey must return all 33 columns read here. A missing column makes the
        /// reader's name lookup throw, and the caller receives that as a LogonException. A column
        /// holding NULL is skipped, so that property keeps the value the entity constructor gave
        /// it.
        /// </summary>
        private EntityData.His.Medicare.YBMTAccountDetailData GetData(IDataReader reader, Action<IDataReader, EntityData.His.Medicare.YBMTAccountDetailData> action)
        {
	        EntityData.His.Medicare.YBMTAccountDetailData entity = new EntityData.His.Medicare.YBMTAccountDetailData();
            // DBNull.Value is a single shared instance, so this reference comparison is enough to
            // detect a SQL NULL. Every column below is checked the same way before it is
            // converted.
            if (reader["RETURNSELFMONEY"] != DBNull.Value)
            {
                // Convert.ToDecimal throws if the column holds a value it cannot convert, such as
                // non-numeric text, and that exception ends the whole read.
                entity.Returnselfmoney=Convert.ToDecimal(reader["RETURNSELFMONEY"]);
            }
            if (reader["SELFMONEY"] != DBNull.Value)
            {
                entity.Selfmoney=Convert.ToDecimal(reader["SELFMONEY"]);
            }
            if (reader["MTACCOUNTDETAILNO"] != DBNull.Value)
            {
                // Text columns are copied with ToString, so a numeric key column would also be
                // accepted here and turned into its text form.
                entity.Mtaccountdetailno=reader["MTACCOUNTDETAILNO"].ToString();
            }
            if (reader["CLINICRECIPEID"] != DBNull.Value)
            {
                entity.Clinicrecipeid=reader["CLINICRECIPEID"].ToString();
            }
            if (reader["RECIPELISTNUM"] != DBNull.Value)
            {
                // Convert.ToInt32 on a decimal value rounds to the nearest even number rather than
                // truncating. For example, 2.5 becomes 2 and 3.5 becomes 4. A value outside the
                // Int32 range throws an OverflowException.
                entity.Recipelistnum=Convert.ToInt32(reader["RECIPELISTNUM"]);
            }
            if (reader["ITEMID"] != DBNull.Value)
            {
                entity.Itemid=reader["ITEMID"].ToString();
            }
            if (reader["TOTALAMOUNT"] != DBNull.Value)
            {
                entity.Totalamount=Convert.ToDecimal(reader["TOTALAMOUNT"]);
            }
            if (reader["TOTALMONEY"] != DBNull.Value)
            {
                entity.Totalmoney=Convert.ToDecimal(reader["TOTALMONEY"]);
            }
            if (reader["DIAGNOSEID"] != DBNull.Value)
            {
                entity.Diagnoseid=reader["DIAGNOSEID"].ToString();
            }
            if (reader["REGISTERID"] != DBNull.Value)
            {
                entity.Registerid=reader["REGISTERID"].ToString();
            }
            if (reader["MTAPPLYNO"] != DBNull.Value)
            {
                entity.Mtapplyno=reader["MTAPPLYNO"].ToString();
            }
            if (reader["RECORDMAKE"] != DBNull.Value)
            {
                entity.Recordmake=Convert.ToInt32(reader["RECORDMAKE"]);
            }
            if (reader["OPERATRTIME"] != DBNull.Value)
            {
                // Convert.ToDateTime accepts a DateTime column as it is, but a text column has to
                // parse under the current culture or the read fails.
                entity.Operatrtime=Convert.ToDateTime(reader["OPERATRTIME"]);
            }
            if (reader["RECIPETIME"] != DBNull.Value)
            {
                entity.Recipetime=Convert.ToDateTime(reader["RECIPETIME"]);
            }
            if (reader["RETURNYKA056"] != DBNull.Value)
            {
                // These amount columns are read in the same way as RETURNSELFMONEY above: NULL
                // leaves the property unset, and any other value must convert to decimal.
                entity.Returnyka056=Convert.ToDecimal(reader["RETURNYKA056"]);
            }
            if (reader["RETURNYKA096"] != DBNull.Value)
            {
                entity.Returnyka096=Convert.ToDecimal(reader["RETURNYKA096"]);
            }
            if (reader["RETURNYKA057"] != DBNull.Value)
            {
                entity.Returnyka057=Convert.ToDecimal(reader["RETURNYKA057"]);
            }
            if (reader["RETURNYKA299"] != DBNull.Value)
            {
                entity.Returnyka299=Convert.ToDecimal(reader["RETURNYKA299"]);
            }
            if (reader["RETURNYKA111"] != DBNull.Value)
            {
                entity.Returnyka111=Convert.ToDecimal(reader["RETURNYKA111"]);
            }
            if (reader["RECIPETYPE"] != DBNull.Value)
            {
                entity.Recipetype=reader["RECIPETYPE"].ToString();
            }
            if (reader["CANCELMAKE"] != DBNull.Value)
            {
                // CANCELMAKE and DIAGNOSENO are converted to Int32 with the same rounding and
                // overflow behaviour as RECIPELISTNUM.
                entity.Cancelmake=Convert.ToInt32(reader["CANCELMAKE"]);
            }
            if (reader["DIAGNOSENO"] != DBNull.Value)
            {
                entity.Diagnoseno=Convert.ToInt32(reader["DIAGNOSENO"]);
            }
            if (reader["LASTOPERATOR"] != DBNull.Value)
            {
                entity.Lastoperator=reader["LASTOPERATOR"].ToString();
            }
            if (reader["ITEM1"] != DBNull.Value)
            {
                entity.Item1=reader["ITEM1"].ToString();
            }
            if (reader["ITEM2"] != DBNull.Value)
            {
                entity.Item2=reader["ITEM2"].ToString();
            }
            if (reader["ITEMNAME"] != DBNull.Value)
            {
                entity.Itemname=reader["ITEMNAME"].ToString();
            }
            if (reader["UNITPRICE"] != DBNull.Value)
            {
                entity.Unitprice=Convert.ToDecimal(reader["UNITPRICE"]);
            }
            if (reader["SPECS"] != DBNull.Value)
            {
                entity.Specs=reader["SPECS"].ToString();
            }
            if (reader["UNIT"] != DBNull.Value)
            {
                entity.Unit=reader["UNIT"].ToString();
            }
            if (reader["ITEM3"] != DBNull.Value)
            {
                entity.Item3=reader["ITEM3"].ToString();
            }
            if (reader["ITEM4"] != DBNull.Value)
            {
                entity.Item4=reader["ITEM4"].ToString();
            }
            if (reader["ITEM5"] != DBNull.Value)
            {
                entity.Item5=reader["ITEM5"].ToString();
            }
            if (reader["SUMMARY"] != DBNull.Value)
            {
                entity.Summary=reader["SUMMARY"].ToString();
            }
            // The callback runs only after every column has been copied, so it can read the other
            // columns in the row or overwrite any property set above.
            if (action != null)
            {
                action(reader, entity);
            }
            // AcceptChange runs last, so it sees the entity with all columns copied in and any
            // callback edits applied.
            entity.AcceptChange();
            return entity;
        }

	    /// <summary>
        /// Insert the specified record
        /// </summary>
        public Int32 Insert(EntityData.His.Medicare.YBMTAccountDetailData entity)
        {
		    // Any failure, from building parameters to running the command, is caught below and
		    // rethrown.
		    try
		    {
			    // The column list and the VALUES list must keep the same order and the same count
			    // of 33. Parameters are added by name below, so when a column is added, its name
			    // must be added both here and in the p.Add calls.
			    const string sqlText = "INSERT INTO YBMTACCOUNTDETAIL (RETURNSELFMONEY,SELFMONEY,MTACCOUNTDETAILNO,CLINICRECIPEID,RECIPELISTNUM,ITEMID,TOTALAMOUNT,TOTALMONEY,DIAGNOSEID,REGISTERID,MTAPPLYNO,RECORDMAKE,OPERATRTIME,RECIPETIME,RETURNYKA056,RETURNYKA096,RETURNYKA057,RETURNYKA299,RETURNYKA111,RECIPETYPE,CANCELMAKE,DIAGNOSENO,LASTOPERATOR,ITEM1,ITEM2,ITEMNAME,UNITPRICE,SPECS,UNIT,ITEM3,ITEM4,ITEM5,SUMMARY) VALUES (@RETURNSELFMONEY,@SELFMONEY,@MTACCOUNTDETAILNO,@CLINICRECIPEID,@RECIPELISTNUM,@ITEMID,@TOTALAMOUNT,@TOTALMONEY,@DIAGNOSEID,@REGISTERID,@MTAPPLYNO,@RECORDMAKE,@OPERATRTIME,@RECIPETIME,@RETURNYKA056,@RETURNYKA096,@RETURNYKA057,@RETURNYKA299,@RETURNYKA111,@RECIPETYPE,@CANCELMAKE,@DIAGNOSENO,@LASTOPERATOR,@ITEM1,@ITEM2,@ITEMNAME,@UNITPRICE,@SPECS,@UNIT,@ITEM3,@ITEM4,@ITEM5,@SUMMARY)";
                // The key MTACCOUNTDETAILNO is supplied by the caller along with every other
                // column; this method does not generate it.
                QueryParameterCollection p = new QueryParameterCollection();
	            p.Add("@RETURNSELFMONEY", entity.Returnselfmoney);
	            p.Add("@SELFMONEY", entity.Selfmoney);
	            p.Add("@MTACCOUNTDETAILNO", entity.Mtaccountdetailno);
	            p.Add("@CLINICRECIPEID", entity.Clinicrecipeid);
	            p.Add("@RECIPELISTNUM", entity.Recipelistnum);
	            p.Add("@ITEMID", entity.Itemid);
	            p.Add("@TOTALAMOUNT", entity.Totalamount);
	            p.Add("@TOTALMONEY", entity.Totalmoney);
	            p.Add("@DIAGNOSEID", entity.Diagnoseid);
	            p.Add("@REGISTERID", entity.Registerid);
	            p.Add("@MTAPPLYNO", entity.Mtapplyno);
	            p.Add("@RECORDMAKE", entity.Recordmake);
	            p.Add("@OPERATRTIME", entity.Operatrtime);
	            p.Add("@RECIPETIME", entity.Recipetime);
	            p.Add("@RETURNYKA056", entity.Returnyka056);
	            p.Add("@RETURNYKA096", entity.Returnyka096);
	            p.Add("@RETURNYKA057", entity.Returnyka057);
	            p.Add("@RETURNYKA299", entity.Returnyka299);
	            p.Add("@RETURNYKA111", entity.Returnyka111);
	            p.Add("@RECIPETYPE", entity.Recipetype);
	            p.Add("@CANCELMAKE", entity.Cancelmake);
	            p.Add("@DIAGNOSENO", entity.Diagnoseno);
	            p.Add("@LASTOPERATOR", entity.Lastoperator);
	            p.Add("@ITEM1", entity.Item1);
	            p.Add("@ITEM2", entity.Item2);
	            p.Add("@ITEMNAME", entity.Itemname);
	            p.Add("@UNITPRICE", entity.Unitprice);
	            p.Add("@SPECS", entity.Specs);
	            p.Add("@UNIT", entity.Unit);
	            p.Add("@ITEM3", entity.Item3);
	            p.Add("@ITEM4", entity.Item4);
	            p.Add("@ITEM5", entity.Item5);
	            p.Add("@SUMMARY", entity.Summary);
                // The value returned is whatever ExecuteNonQuery reports for this one-row INSERT.
                return data.ExecuteNonQuery(sqlText, p);
            }
		    catch (Exception ex)
		    {
                    // Only the message and the inner exception are kept. Callers that need the
                    // database error must inspect InnerException.
                    throw new LogonException(ex.Message, ex);
            }
	    }

	    /// <summary>
        /// Insert the specified records
        /// </summary>
        public Int32 Insert(EntityList<EntityData.His.Medicare.YBMTAccountDetailData> entitys)
        {
		    // Each entity is inserted with its own command, and this method opens no transaction
		    // of its own. If the third entity fails, the first two inserts have already been run
		    // through data, and the running count is lost because the exception replaces the
		    // return value.
		    try
		    {
			    const string sqlText = "INSERT INTO YBMTACCOUNTDETAIL (RETURNSELFMONEY,SELFMONEY,MTACCOUNTDETAILNO,CLINICRECIPEID,RECIPELISTNUM,ITEMID,TOTALAMOUNT,TOTALMONEY,DIAGNOSEID,REGISTERID,MTAPPLYNO,RECORDMAKE,OPERATRTIME,RECIPETIME,RETURNYKA056,RETURNYKA096,RETURNYKA057,RETURNYKA299,RETURNYKA111,RECIPETYPE,CANCELMAKE,DIAGNOSENO,LASTOPERATOR,ITEM1,ITEM2,ITEMNAME,UNITPRICE,SPECS,UNIT,ITEM3,ITEM4,ITEM5,SUMMARY) VALUES (@RETURNSELFMONEY,@SELFMONEY,@MTACCOUNTDETAILNO,@CLINICRECIPEID,@RECIPELISTNUM,@ITEMID,@TOTALAMOUNT,@TOTALMONEY,@DIAGNOSEID,@REGISTERID,@MTAPPLYNO,@RECORDMAKE,@OPERATRTIME,@RECIPETIME,@RETURNYKA056,@RETURNYKA096,@RETURNYKA057,@RETURNYKA299,@RETURNYKA111,@RECIPETYPE,@CANCELMAKE,@DIAGNOSENO,@LASTOPERATOR,@ITEM1,@ITEM2,@ITEMNAME,@UNITPRICE,@SPECS,@UNIT,@ITEM3,@ITEM4,@ITEM5,@SUMMARY)";
                // Running total of the per-entity counts. For three entities that each affect one
                // row, r ends at 3. An empty list returns 0 without touching the database.
                Int32 r = 0;
			    foreach (EntityData.His.Medicare.YBMTAccountDetailData entity in entitys)
			    {
				    // A new collection is built for each entity so that parameter names from the
				    // previous iteration are not added twice.
				    QueryParameterCollection p = new QueryParameterCollection();
	                p.Add("@RETURNSELFMONEY", entity.Returnselfmoney);
	                p.Add("@SELFMONEY", entity.Selfmoney);
	                p.Add("@MTACCOUNTDETAILNO", entity.Mtaccountdetailno);
	                p.Add("@CLINICRECIPEID", entity.Clinicrecipeid);
	                p.Add("@RECIPELISTNUM", entity.Recipelistnum);
	                p.Add("@ITEMID", entity.Itemid);
	                p.Add("@TOTALAMOUNT", entity.Totalamount);
	                p.Add("@TOTALMONEY", entity.Totalmoney);
	                p.Add("@DIAGNOSEID", entity.Diagnoseid);
	                p.Add("@REGISTERID", entity.Registerid);
	                p.Add("@MTAPPLYNO", entity.Mtapplyno);
	                p.Add("@RECORDMAKE", entity.Recordmake);
	                p.Add("@OPERATRTIME", entity.Operatrtime);
	                p.Add("@RECIPETIME", entity.Recipetime);
	                p.Add("@RETURNYKA056", entity.Returnyka056);
	                p.Add("@RETURNYKA096", entity.Returnyka096);
	                p.Add("@RETURNYKA057", entity.Returnyka057);
	                p.Add("@RETURNYKA299", entity.Returnyka299);
	                p.Add("@RETURNYKA111", entity.Returnyka111);
	                p.Add("@RECIPETYPE", entity.Recipetype);
	                p.Add("@CANCELMAKE", entity.Cancelmake);
	                p.Add("@DIAGNOSENO", entity.Diagnoseno);
	                p.Add("@LASTOPERATOR", entity.Lastoperator);
	                p.Add("@ITEM1", entity.Item1);
	                p.Add("@ITEM2", entity.Item2);
	                p.Add("@ITEMNAME", entity.Itemname);
	                p.Add("@UNITPRICE", entity.Unitprice);
	                p.Add("@SPECS", entity.Specs);
	                p.Add("@UNIT", entity.Unit);
	                p.Add("@ITEM3", entity.Item3);
	                p.Add("@ITEM4", entity.Item4);
	                p.Add("@ITEM5", entity.Item5);
	                p.Add("@SUMMARY", entity.Summary);
                    // Adds this entity's affected row count to the total before moving on to the
                    // next entity.
                    r += data.ExecuteNonQuery(sqlText, p);
			    }
                return r;
		    }
		    catch (Exception ex)
		    {
                    throw new LogonException(ex.Message, ex);
            }
	    }

	    /// <summary>
        /// Update the specified record
        /// </summary>
        public Int32 Update(EntityData.His.Medicare.YBMTAccountDetailData entity)
        {
		    try
		    {
			    // Every column except MTACCOUNTDETAILNO is overwritten, so a property that was
			    // never loaded or set on the entity is written back with its current value.
			    const string sqlText = "UPDATE YBMTACCOUNTDETAIL SET RETURNSELFMONEY=@RETURNSELFMONEY,SELFMONEY=@SELFMONEY,CLINICRECIPEID=@CLINICRECIPEID,RECIPELISTNUM=@RECIPELISTNUM,ITEMID=@ITEMID,TOTALAMOUNT=@TOTALAMOUNT,TOTALMONEY=@TOTALMONEY,DIAGNOSEID=@DIAGNOSEID,REGISTERID=@REGISTERID,MTAPPLYNO=@MTAPPLYNO,RECORDMAKE=@RECORDMAKE,OPERATRTIME=@OPERATRTIME,RECIPETIME=@RECIPETIME,RETURNYKA056=@RETURNYKA056,RETURNYKA096=@RETURNYKA096,RETURNYKA057=@RETURNYKA057,RETURNYKA299=@RETURNYKA299,RETURNYKA111=@RETURNYKA111,RECIPETYPE=@RECIPETYPE,CANCELMAKE=@CANCELMAKE,DIAGNOSENO=@DIAGNOSENO,LASTOPERATOR=@LASTOPERATOR,ITEM1=@ITEM1,ITEM2=@ITEM2,ITEMNAME=@ITEMNAME,UNITPRICE=@UNITPRICE,SPECS=@SPECS,UNIT=@UNIT,ITEM3=@ITEM3,ITEM4=@ITEM4,ITEM5=@ITEM5,SUMMARY=@SUMMARY WHERE MTACCOUNTDETAILNO=@MTACCOUNTDETAILNO";
                // The key parameter is added last, but because parameters are matched by name,
                // that order does not need to follow their position in the SQL.
                QueryParameterCollection p = new QueryParameterCollection();
	            p.Add("@RETURNSELFMONEY", entity.Returnselfmoney);
	            p.Add("@SELFMONEY", entity.Selfmoney);
	            p.Add("@CLINICRECIPEID", entity.Clinicrecipeid);
	            p.Add("@RECIPELISTNUM", entity.Recipelistnum);
	            p.Add("@ITEMID", entity.Itemid);
	            p.Add("@TOTALAMOUNT", entity.Totalamount);
	            p.Add("@TOTALMONEY", entity.Totalmoney);
	            p.Add("@DIAGNOSEID", entity.Diagnoseid);
	            p.Add("@REGISTERID", entity.Registerid);
	            p.Add("@MTAPPLYNO", entity.Mtapplyno);
	            p.Add("@RECORDMAKE", entity.Recordmake);
	            p.Add("@OPERATRTIME", entity.Operatrtime);
	            p.Add("@RECIPETIME", entity.Recipetime);
	            p.Add("@RETURNYKA056", entity.Returnyka056);
	            p.Add("@RETURNYKA096", entity.Returnyka096);
	            p.Add("@RETURNYKA057", entity.Returnyka057);
	            p.Add("@RETURNYKA299", entity.Returnyka299);
	            p.Add("@RETURNYKA111", entity.Returnyka111);
	            p.Add("@RECIPETYPE", entity.Recipetype);
	            p.Add("@CANCELMAKE", entity.Cancelmake);
	            p.Add("@DIAGNOSENO", entity.Diagnoseno);
	            p.Add("@LASTOPERATOR", entity.Lastoperator);
	            p.Add("@ITEM1", entity.Item1);
	            p.Add("@ITEM2", entity.Item2);
	            p.Add("@ITEMNAME", entity.Itemname);
	            p.Add("@UNITPRICE", entity.Unitprice);
	            p.Add("@SPECS", entity.Specs);
	            p.Add("@UNIT", entity.Unit);
	            p.Add("@ITEM3", entity.Item3);
	            p.Add("@ITEM4", entity.Item4);
	            p.Add("@ITEM5", entity.Item5);
	            p.Add("@SUMMARY", entity.Summary);
	            // Selects the row to change. If no row has this key, nothing is updated and the
	            // method returns 0 rather than throwing.
	            p.Add("@MTACCOUNTDETAILNO", entity.Mtaccountdetailno);
                // Usually 1 for an existing key and 0 for an unknown one, unless the table allows
                // duplicate keys.
                return data.ExecuteNonQuery(sqlText, p);
            }
		    catch (Exception ex)
		    {
                    throw new LogonException(ex.Message, ex);
            }
	    }

	    /// <summary>
        /// Update the specified records
        /// </summary>
        public Int32 Update(EntityList<EntityData.His.Medicare.YBMTAccountDetailData> entitys)
        {
		    // Updates the entities one at a time and adds up their counts. An unknown key adds 0,
		    // so a returned total lower than the list size shows that some entities matched no
		    // row.
		    try
		    {
			    const string sqlText = "UPDATE YBMTACCOUNTDETAIL SET RETURNSELFMONEY=@RETURNSELFMONEY,SELFMONEY=@SELFMONEY,CLINICRECIPEID=@CLINICRECIPEID,RECIPELISTNUM=@RECIPELISTNUM,ITEMID=@ITEMID,TOTALAMOUNT=@TOTALAMOUNT,TOTALMONEY=@TOTALMONEY,DIAGNOSEID=@DIAGNOSEID,REGISTERID=@REGISTERID,MTAPPLYNO=@MTAPPLYNO,RECORDMAKE=@RECORDMAKE,OPERATRTIME=@OPERATRTIME,RECIPETIME=@RECIPETIME,RETURNYKA056=@RETURNYKA056,RETURNYKA096=@RETURNYKA096,RETURNYKA057=@RETURNYKA057,RETURNYKA299=@RETURNYKA299,RETURNYKA111=@RETURNYKA111,RECIPETYPE=@RECIPETYPE,CANCELMAKE=@CANCELMAKE,DIAGNOSENO=@DIAGNOSENO,LASTOPERATOR=@LASTOPERATOR,ITEM1=@ITEM1,ITEM2=@ITEM2,ITEMNAME=@ITEMNAME,UNITPRICE=@UNITPRICE,SPECS=@SPECS,UNIT=@UNIT,ITEM3=@ITEM3,ITEM4=@ITEM4,ITEM5=@ITEM5,SUMMARY=@SUMMARY WHERE MTACCOUNTDETAILNO=@MTACCOUNTDETAILNO";
                Int32 r = 0;
			    // An empty list returns 0. A failure partway through the list discards the running
			    // total and rethrows as a LogonException.
			    foreach (EntityData.His.Medicare.YBMTAccountDetailData entity in entitys)
			    {
				    QueryParameterCollection p = new QueryParameterCollection();
	                p.Add("@RETURNSELFMONEY", entity.Returnselfmoney);
	                p.Add("@SELFMONEY", entity.Selfmoney);
	                p.Add("@CLINICRECIPEID", entity.Clinicrecipeid);
	                p.Add("@RECIPELISTNUM", entity.Recipelistnum);
	                p.Add("@ITEMID", entity.Itemid);
	                p.Add("@TOTALAMOUNT", entity.Totalamount);
	                p.Add("@TOTALMONEY", entity.Totalmoney);
	                p.Add("@DIAGNOSEID", entity.Diagnoseid);
	                p.Add("@REGISTERID", entity.Registerid);
	                p.Add("@MTAPPLYNO", entity.Mtapplyno);
	                p.Add("@RECORDMAKE", entity.Recordmake);
	                p.Add("@OPERATRTIME", entity.Operatrtime);
	                p.Add("@RECIPETIME", entity.Recipetime);
	                p.Add("@RETURNYKA056", entity.Returnyka056);
	                p.Add("@RETURNYKA096", entity.Returnyka096);
	                p.Add("@RETURNYKA057", entity.Returnyka057);
	                p.Add("@RETURNYKA299", entity.Returnyka299);
	                p.Add("@RETURNYKA111", entity.Returnyka111);
	                p.Add("@RECIPETYPE", entity.Recipetype);
	                p.Add("@CANCELMAKE", entity.Cancelmake);
	                p.Add("@DIAGNOSENO", entity.Diagnoseno);
	                p.Add("@LASTOPERATOR", entity.Lastoperator);
	                p.Add("@ITEM1", entity.Item1);
	                p.Add("@ITEM2", entity.Item2);
	                p.Add("@ITEMNAME", entity.Itemname);
	                p.Add("@UNITPRICE", entity.Unitprice);
	                p.Add("@SPECS", entity.Specs);
	                p.Add("@UNIT", entity.Unit);
	                p.Add("@ITEM3", entity.Item3);
	                p.Add("@ITEM4", entity.Item4);
	                p.Add("@ITEM5", entity.Item5);
	                p.Add("@SUMMARY", entity.Summary);
	                p.Add("@MTACCOUNTDETAILNO", entity.Mtaccountdetailno);
                    // Each entity's update runs fully before the next entity's parameters are
                    // built.
                    r += data.ExecuteNonQuery(sqlText, p);
			    }
                return r;
		    }
		    catch (Exception ex)
		    {
                    throw new LogonException(ex.Message, ex);
            }
	    }

	    /// <summary>
        /// Delete the specified record
        /// </summary>
        public Int32 Delete(string mtaccountdetailno)
        {
		    // Removes rows by key and returns the count reported by ExecuteNonQuery; an unknown
		    // key gives 0.
		    try
		    {
			    const string sqlText = "DELETE FROM YBMTACCOUNTDETAIL WHERE MTACCOUNTDETAILNO=@MTACCOUNTDETAILNO";
                QueryParameterCollection p=new QueryParameterCollection();
	            p.Add("@MTACCOUNTDETAILNO", mtaccountdetailno);
                return data.ExecuteNonQuery(sqlText, p);
		    }
		    catch (Exception ex)
		    {
                throw new LogonException(ex.Message, ex);
            }
	    }

	    /// <summary>
	    /// Reads every row with the default column list and no ordering.
	    /// </summary>
	    public EntityList<EntityData.His.Medicare.YBMTAccountDetailData> GetAll()
        {
	        return GetAll(null, null);
        }
        /// <summary>
        /// isOrderBy decides what context means. For example, GetAll(true, "OPERATRTIME DESC")
        /// appends " ORDER BY OPERATRTIME DESC" to the default SELECT, while GetAll(false, sql)
        /// runs sql unchanged.
        /// </summary>
        public EntityList<EntityData.His.Medicare.YBMTAccountDetailData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
                return GetAll(context, null);
            else
                return GetAll(null, context);
        }
	    /// <summary>
	    /// Both arguments are optional; null or empty falls back to the default SELECT with no
	    /// ordering.
	    /// </summary>
	    public EntityList<EntityData.His.Medicare.YBMTAccountDetailData> GetAll(string orderBy, string sqlText)
        {
		    try
		    {
                EntityList<EntityData.His.Medicare.YBMTAccountDetailData> entitys = new EntityList<EntityData.His.Medicare.YBMTAccountDetailData>();
                // The caller's text is appended without the ORDER BY keyword, so it should hold
                // only the column list, for example "RECIPETIME, RECIPELISTNUM".
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // A custom sqlText still gets the ORDER BY text appended, so it must end where an
                // ORDER BY clause is allowed.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT RETURNSELFMONEY,SELFMONEY,MTACCOUNTDETAILNO,CLINICRECIPEID,RECIPELISTNUM,ITEMID,TOTALAMOUNT,TOTALMONEY,DIAGNOSEID,REGISTERID,MTAPPLYNO,RECORDMAKE,OPERATRTIME,RECIPETIME,RETURNYKA056,RETURNYKA096,RETURNYKA057,RETURNYKA299,RETURNYKA111,RECIPETYPE,CANCELMAKE,DIAGNOSENO,LASTOPERATOR,ITEM1,ITEM2,ITEMNAME,UNITPRICE,SPECS,UNIT,ITEM3,ITEM4,ITEM5,SUMMARY FROM YBMTACCOUNTDETAIL" + orderBy : sqlText + orderBy;
			    // The using block disposes the reader even when GetData throws in the middle of
			    // the results.
			    using (IDataReader reader = data.ExecuteReader(sqlText))
			    {
			        // Rows are added in the order the reader returns them, so without an ORDER BY
			        // the order is up to the database.
			        while (reader.Read())
			        {
                        EntityData.His.Medicare.YBMTAccountDetailData entity = GetData(reader);
                        entitys.Add(entity);
			        }
			    }
			    // A query with no rows returns an empty list, never null.
			    return entitys;
		    }
		    catch (Exception ex)
		    {
                throw new LogonException(ex.Message, ex);
            }
	    }

	    public EntityList<EntityData.His.Medicare.YBMTAccountDetailData> Get(string whereClause)
        {
	        return Get(whereClause, null, null);
        }
	    /// <summary>
	    /// Same switch as GetAll(bool, string): context becomes the ORDER BY text when isOrderBy is
	    /// true, and the full SQL otherwise.
	    /// </summary>
	    public EntityList<EntityData.His.Medicare.YBMTAccountDetailData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
                return Get(whereClause, context, null);
            else
                return Get(whereClause, null, context);
        }
	    /// <summary>
	    /// Combines the parts as sqlText + whereClause + orderBy. For example, Get("CANCELMAKE=0",
	    /// "RECIPETIME", null) produces the default SELECT followed by " WHERE CANCELMAKE=0 ORDER
	    /// BY RECIPETIME".
	    /// </summary>
	    public EntityList<EntityData.His.Medicare.YBMTAccountDetailData> Get(string whereClause, string orderBy, string sqlText)
        {
		    try
		    {
                EntityList<EntityData.His.Medicare.YBMTAccountDetailData> entitys = new EntityList<EntityData.His.Medicare.YBMTAccountDetailData>();
                // The WHERE keyword is added here, so callers pass only the condition. A null or
                // empty condition reads the whole table.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // When sqlText is given, the WHERE text is appended to it. Custom SQL must
                // therefore end where a WHERE can follow and must not already contain its own
                // WHERE.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT RETURNSELFMONEY,SELFMONEY,MTACCOUNTDETAILNO,CLINICRECIPEID,RECIPELISTNUM,ITEMID,TOTALAMOUNT,TOTALMONEY,DIAGNOSEID,REGISTERID,MTAPPLYNO,RECORDMAKE,OPERATRTIME,RECIPETIME,RETURNYKA056,RETURNYKA096,RETURNYKA057,RETURNYKA299,RETURNYKA111,RECIPETYPE,CANCELMAKE,DIAGNOSENO,LASTOPERATOR,ITEM1,ITEM2,ITEMNAME,UNITPRICE,SPECS,UNIT,ITEM3,ITEM4,ITEM5,SUMMARY FROM YBMTACCOUNTDETAIL" + whereClause + orderBy : sqlText + whereClause + orderBy;
			    // This query passes no parameters, so any values in whereClause have to be written
			    // into the string itself.
			    using (IDataReader reader = data.ExecuteReader(sqlText))
			    {
			        while (reader.Read())
			        {
                        EntityData.His.Medicare.YBMTAccountDetailData entity = GetData(reader);
                        entitys.Add(entity);
			        }
			    }
			    return entitys;
		    }
		    catch (Exception ex)
		    {
                throw new LogonException(ex.Message, ex);
            }
	    }

	    /// <summary>
	    /// Looks up one row by MTACCOUNTDETAILNO using the default parameterised SELECT.
	    /// </summary>
	    public EntityData.His.Medicare.YBMTAccountDetailData GetByPrimaryKey(string mtaccountdetailno)
        {
            return GetByPrimaryKey(mtaccountdetailno, null);
        }

	    public EntityData.His.Medicare.YBMTAccountDetailData GetByPrimaryKey(string mtaccountdetailno, string sqlText)
        {
		    try
		    {
                // Stays null when no row matches, which is how callers tell that the key was not
                // found.
                EntityData.His.Medicare.YBMTAccountDetailData entity = null;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT RETURNSELFMONEY,SELFMONEY,MTACCOUNTDETAILNO,CLINICRECIPEID,RECIPELISTNUM,ITEMID,TOTALAMOUNT,TOTALMONEY,DIAGNOSEID,REGISTERID,MTAPPLYNO,RECORDMAKE,OPERATRTIME,RECIPETIME,RETURNYKA056,RETURNYKA096,RETURNYKA057,RETURNYKA299,RETURNYKA111,RECIPETYPE,CANCELMAKE,DIAGNOSENO,LASTOPERATOR,ITEM1,ITEM2,ITEMNAME,UNITPRICE,SPECS,UNIT,ITEM3,ITEM4,ITEM5,SUMMARY FROM YBMTACCOUNTDETAIL WHERE MTACCOUNTDETAILNO=@MTACCOUNTDETAILNO" : sqlText;
                QueryParameterCollection p=new QueryParameterCollection();
	            p.Add("@MTACCOUNTDETAILNO", mtaccountdetailno);
			    using (IDataReader reader = data.ExecuteReader(sqlText, p))
			    {
			        // If more than one row comes back, each one is converted and the last row read
			        // replaces the earlier ones.
			        while (reader.Read())
			        {
			            entity = GetData(reader);
			        }
			    }
			    // Returns null for an unknown key instead of throwing.
			    return entity;
		    }
		    catch (Exception ex)
		    {
                throw new LogonException(ex.Message, ex);
            }
	    }
    }
}
