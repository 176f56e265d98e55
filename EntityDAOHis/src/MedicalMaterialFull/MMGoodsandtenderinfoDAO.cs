/*
 * Maps rows of MM_GOODSANDTENDERINFO, keyed by GOODSID, to MMGoodsandtenderinfoData entities and
 * back through an injected IDataAccess. Insert, Update and Delete build parameterized statements
 * from an entity or a key and pass back what ExecuteNonQuery returns. GetAll, Get and
 * GetByPrimaryKey run a select and turn each reader row into an entity through the private
 * GetData, which copies every non-null column and then calls AcceptChange. Get alone left-joins
 * four lookup tables and also fills four name properties. Every public method wraps any exception
 * in LogonException and keeps the original as its inner exception.
 */
using System;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;

using SystemFramework.NewCommon;
using EntityData.His.MedicalMaterialFull;

namespace EntityDAO.His.MedicalMaterialFull
{
    /// <summary>
    /// Holds no state besides the data access object, so one instance can serve many calls. It
    /// never opens connections itself and leaves connection handling to whatever IDataAccess it was
    /// given.
    /// </summary>
    public class MMGoodsandtenderinfoDAO
    {
        /// <summary>
        /// Every query and command goes through this object; the constructor sets it once and
        /// nothing replaces it.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// Stores the object as given, with no null check. A null only shows up on the first query,
        /// as a LogonException, because each use of data sits inside a try block.
        /// </summary>
        public MMGoodsandtenderinfoDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// Overload with no custom mapping; every reader loop in this class calls this one, so only
        /// the 48 table columns are mapped.
        /// </summary>
        private MMGoodsandtenderinfoData GetData(IDataReader reader)
        {
            return GetData(reader, null);
        }

        /// <summary>
        /// Builds one entity from the reader's current row, so the caller must already have called
        /// Read. Each of the 48 columns is looked up by name, so the reader must expose every one
        /// of them even when its value is null; a DBNull leaves the property at its default. 32
        /// text columns go through ToString, 9 flag and state columns through Convert.ToInt32, the
        /// 2 prices through Convert.ToDecimal and the 5 time columns through Convert.ToDateTime.
        /// </summary>
        private MMGoodsandtenderinfoData GetData(IDataReader reader, Action<IDataReader, MMGoodsandtenderinfoData> action)
        {
            // A new entity per row, so no two rows share an instance.
            MMGoodsandtenderinfoData entity = new MMGoodsandtenderinfoData();

            if (reader["GOODSID"] != DBNull.Value)
            {
                // Goodsid is the value that Update, Delete and GetByPrimaryKey match rows on.
                entity.Goodsid = reader["GOODSID"].ToString();
            }
            if (reader["GOODSNAME"] != DBNull.Value)
            {
                entity.Goodsname = reader["GOODSNAME"].ToString();
            }
            if (reader["GENERICNAME"] != DBNull.Value)
            {
                entity.Genericname = reader["GENERICNAME"].ToString();
            }
            if (reader["GNSPEELNO"] != DBNull.Value)
            {
                entity.Gnspeelno = reader["GNSPEELNO"].ToString();
            }
            if (reader["GNCUSTOMNO"] != DBNull.Value)
            {
                entity.Gncustomno = reader["GNCUSTOMNO"].ToString();
            }
            if (reader["REGISTERNAME"] != DBNull.Value)
            {
                entity.Registername = reader["REGISTERNAME"].ToString();
            }
            if (reader["RNSPEELNO"] != DBNull.Value)
            {
                entity.Rnspeelno = reader["RNSPEELNO"].ToString();
            }
            if (reader["RNCUSTOMNO"] != DBNull.Value)
            {
                entity.Rncustomno = reader["RNCUSTOMNO"].ToString();
            }
            if (reader["ITEMSPECIFICATION"] != DBNull.Value)
            {
                entity.Itemspecification = reader["ITEMSPECIFICATION"].ToString();
            }
            if (reader["MANUFACTURERID"] != DBNull.Value)
            {
                entity.Manufacturerid = reader["MANUFACTURERID"].ToString();
            }
            if (reader["GSID"] != DBNull.Value)
            {
                entity.Gsid = reader["GSID"].ToString();
            }
            if (reader["UNIT"] != DBNull.Value)
            {
                entity.Unit = reader["UNIT"].ToString();
            }
            if (reader["USESTATE"] != DBNull.Value)
            {
                // Convert.ToInt32 accepts any numeric column type, e.g. a stored decimal 1 becomes
                // 1, but it throws for a value outside the int range.
                entity.Usestate = Convert.ToInt32(reader["USESTATE"]);
            }
            if (reader["MANAGECATEGORY"] != DBNull.Value)
            {
                entity.Managecategory = reader["MANAGECATEGORY"].ToString();
            }
            if (reader["DOMESTICANDIMPORT"] != DBNull.Value)
            {
                entity.Domesticandimport = reader["DOMESTICANDIMPORT"].ToString();
            }
            if (reader["YIELDLY"] != DBNull.Value)
            {
                entity.Yieldly = reader["YIELDLY"].ToString();
            }
            if (reader["USEID"] != DBNull.Value)
            {
                entity.Useid = reader["USEID"].ToString();
            }
            if (reader["ISSTOPSIGNS"] != DBNull.Value)
            {
                // Flag columns such as ISSTOPSIGNS stay int rather than bool, so the stored
                // numbers reach the entity unchanged.
                entity.Isstopsigns = Convert.ToInt32(reader["ISSTOPSIGNS"]);
            }
            if (reader["ISWHOLETRACE"] != DBNull.Value)
            {
                entity.Iswholetrace = Convert.ToInt32(reader["ISWHOLETRACE"]);
            }
            if (reader["GOODSREMARK"] != DBNull.Value)
            {
                entity.Goodsremark = reader["GOODSREMARK"].ToString();
            }
            if (reader["SUPPLIERID"] != DBNull.Value)
            {
                entity.Supplierid = reader["SUPPLIERID"].ToString();
            }
            if (reader["CONTACTPERSON"] != DBNull.Value)
            {
                entity.Contactperson = reader["CONTACTPERSON"].ToString();
            }
            if (reader["CONTACTPERSONIDENTITY"] != DBNull.Value)
            {
                entity.Contactpersonidentity = reader["CONTACTPERSONIDENTITY"].ToString();
            }
            if (reader["ADDREASS"] != DBNull.Value)
            {
                entity.Addreass = reader["ADDREASS"].ToString();
            }
            if (reader["PHONE"] != DBNull.Value)
            {
                entity.Phone = reader["PHONE"].ToString();
            }
            if (reader["ISMULTISTAGEAGENCY"] != DBNull.Value)
            {
                entity.Ismultistageagency = Convert.ToInt32(reader["ISMULTISTAGEAGENCY"]);
            }
            if (reader["SUPERIORSUPPLIER"] != DBNull.Value)
            {
                entity.Superiorsupplier = reader["SUPERIORSUPPLIER"].ToString();
            }
            if (reader["MANDATARY"] != DBNull.Value)
            {
                entity.Mandatary = reader["MANDATARY"].ToString();
            }
            if (reader["MANDATARYIDENTITY"] != DBNull.Value)
            {
                entity.Mandataryidentity = reader["MANDATARYIDENTITY"].ToString();
            }
            if (reader["MANDATARYPHONE"] != DBNull.Value)
            {
                entity.Mandataryphone = reader["MANDATARYPHONE"].ToString();
            }
            if (reader["BIDDINGTYPE"] != DBNull.Value)
            {
                entity.Biddingtype = Convert.ToInt32(reader["BIDDINGTYPE"]);
            }
            if (reader["BIDDINGDATE"] != DBNull.Value)
            {
                // Convert.ToDateTime returns a date column value as it is but parses a text column
                // with the current culture, so text in another format makes it throw.
                entity.Biddingdate = Convert.ToDateTime(reader["BIDDINGDATE"]);
            }
            if (reader["SUPPLYPRICE"] != DBNull.Value)
            {
                // Decimal keeps the price exact, e.g. 12.50 stays 12.50 instead of becoming a
                // binary floating value.
                entity.Supplyprice = Convert.ToDecimal(reader["SUPPLYPRICE"]);
            }
            if (reader["ISACCOUNTING"] != DBNull.Value)
            {
                entity.Isaccounting = Convert.ToInt32(reader["ISACCOUNTING"]);
            }
            if (reader["CHARGECODE"] != DBNull.Value)
            {
                entity.Chargecode = reader["CHARGECODE"].ToString();
            }
            if (reader["DRUGADDRATE"] != DBNull.Value)
            {
                // DRUGADDRATE is kept as text, so any arithmetic on it needs a parse by the
                // caller.
                entity.Drugaddrate = reader["DRUGADDRATE"].ToString();
            }
            if (reader["RETAILPRICE"] != DBNull.Value)
            {
                entity.Retailprice = Convert.ToDecimal(reader["RETAILPRICE"]);
            }
            if (reader["CHARGESTATE"] != DBNull.Value)
            {
                entity.Chargestate = Convert.ToInt32(reader["CHARGESTATE"]);
            }
            if (reader["FILENO"] != DBNull.Value)
            {
                entity.Fileno = reader["FILENO"].ToString();
            }
            if (reader["TENDERREMARK"] != DBNull.Value)
            {
                entity.Tenderremark = reader["TENDERREMARK"].ToString();
            }
            if (reader["VERIFY"] != DBNull.Value)
            {
                entity.Verify = Convert.ToInt32(reader["VERIFY"]);
            }
            if (reader["VERIFYTIME"] != DBNull.Value)
            {
                entity.Verifytime = Convert.ToDateTime(reader["VERIFYTIME"]);
            }
            if (reader["OFFICEID"] != DBNull.Value)
            {
                entity.Officeid = reader["OFFICEID"].ToString();
            }
            if (reader["OPERATORID"] != DBNull.Value)
            {
                entity.Operatorid = reader["OPERATORID"].ToString();
            }
            if (reader["UPDATETIME"] != DBNull.Value)
            {
                entity.Updatetime = Convert.ToDateTime(reader["UPDATETIME"]);
            }
            if (reader["ISDISABLE"] != DBNull.Value)
            {
                entity.Isdisable = Convert.ToInt32(reader["ISDISABLE"]);
            }
            if (reader["DISABLETIME"] != DBNull.Value)
            {
                entity.Disabletime = Convert.ToDateTime(reader["DISABLETIME"]);
            }
            if (reader["SUPPLYENDDATE"] != DBNull.Value)
            {
                entity.Supplyenddate = Convert.ToDateTime(reader["SUPPLYENDDATE"]);
            }
            // The action runs after all standard columns, so it can read further columns from the
            // same row or overwrite any value set above.
            if (action != null)
            {
                action(reader, entity); // 自定义的转换规则
            }
            // Runs only after every property has been assigned, including any the action set, so
            // none of those assignments is left out of what AcceptChange settles.
            entity.AcceptChange();
            return entity;
        }

        /// <summary>
        /// Writes all 48 columns, including GOODSID, which the caller must supply because the
        /// statement gives the column an explicit value. Whether a duplicate GOODSID is rejected
        /// depends on the table's constraints; any database error comes back as LogonException.
        /// Properties never set are written with their default values.
        /// </summary>
        public int Insert(MMGoodsandtenderinfoData entity)
        {
            try
            {
                string strSql = @"INSERT INTO MM_GOODSANDTENDERINFO (GOODSID,GOODSNAME,GENERICNAME,GNSPEELNO,GNCUSTOMNO,REGISTERNAME,RNSPEELNO,RNCUSTOMNO,ITEMSPECIFICATION,MANUFACTURERID,GSID,UNIT,USESTATE,MANAGECATEGORY,DOMESTICANDIMPORT,YIELDLY,USEID,ISSTOPSIGNS,ISWHOLETRACE,GOODSREMARK,SUPPLIERID,CONTACTPERSON,CONTACTPERSONIDENTITY,ADDREASS,PHONE,ISMULTISTAGEAGENCY,SUPERIORSUPPLIER,MANDATARY,MANDATARYIDENTITY,MANDATARYPHONE,BIDDINGTYPE,BIDDINGDATE,SUPPLYPRICE,ISACCOUNTING,CHARGECODE,DRUGADDRATE,RETAILPRICE,CHARGESTATE,FILENO,TENDERREMARK,VERIFY,VERIFYTIME,OFFICEID,OPERATORID,UPDATETIME,ISDISABLE,DISABLETIME,SUPPLYENDDATE) VALUES (@GOODSID,@GOODSNAME,@GENERICNAME,@GNSPEELNO,@GNCUSTOMNO,@REGISTERNAME,@RNSPEELNO,@RNCUSTOMNO,@ITEMSPECIFICATION,@MANUFACTURERID,@GSID,@UNIT,@USESTATE,@MANAGECATEGORY,@DOMESTICANDIMPORT,@YIELDLY,@USEID,@ISSTOPSIGNS,@ISWHOLETRACE,@GOODSREMARK,@SUPPLIERID,@CONTACTPERSON,@CONTACTPERSONIDENTITY,@ADDREASS,@PHONE,@ISMULTISTAGEAGENCY,@SUPERIORSUPPLIER,@MANDATARY,@MANDATARYIDENTITY,@MANDATARYPHONE,@BIDDINGTYPE,@BIDDINGDATE,@SUPPLYPRICE,@ISACCOUNTING,@CHARGECODE,@DRUGADDRATE,@RETAILPRICE,@CHARGESTATE,@FILENO,@TENDERREMARK,@VERIFY,@VERIFYTIME,@OFFICEID,@OPERATORID,@UPDATETIME,@ISDISABLE,@DISABLETIME,@SUPPLYENDDATE)";

                // The parameter names match the VALUES placeholders one for one, so a new column
                // means editing the column list, the VALUES list and this block together.
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@GOODSID", entity.Goodsid);
                parameters.Add("@GOODSNAME", entity.Goodsname);
                parameters.Add("@GENERICNAME", entity.Genericname);
                parameters.Add("@GNSPEELNO", entity.Gnspeelno);
                parameters.Add("@GNCUSTOMNO", entity.Gncustomno);
                parameters.Add("@REGISTERNAME", entity.Registername);
                parameters.Add("@RNSPEELNO", entity.Rnspeelno);
                parameters.Add("@RNCUSTOMNO", entity.Rncustomno);
                parameters.Add("@ITEMSPECIFICATION", entity.Itemspecification);
                parameters.Add("@MANUFACTURERID", entity.Manufacturerid);
                parameters.Add("@GSID", entity.Gsid);
                parameters.Add("@UNIT", entity.Unit);
                parameters.Add("@USESTATE", entity.Usestate);
                parameters.Add("@MANAGECATEGORY", entity.Managecategory);
                parameters.Add("@DOMESTICANDIMPORT", entity.Domesticandimport);
                parameters.Add("@YIELDLY", entity.Yieldly);
                parameters.Add("@USEID", entity.Useid);
                parameters.Add("@ISSTOPSIGNS", entity.Isstopsigns);
                parameters.Add("@ISWHOLETRACE", entity.Iswholetrace);
                parameters.Add("@GOODSREMARK", entity.Goodsremark);
                parameters.Add("@SUPPLIERID", entity.Supplierid);
                parameters.Add("@CONTACTPERSON", entity.Contactperson);
                parameters.Add("@CONTACTPERSONIDENTITY", entity.Contactpersonidentity);
                parameters.Add("@ADDREASS", entity.Addreass);
                parameters.Add("@PHONE", entity.Phone);
                parameters.Add("@ISMULTISTAGEAGENCY", entity.Ismultistageagency);
                parameters.Add("@SUPERIORSUPPLIER", entity.Superiorsupplier);
                parameters.Add("@MANDATARY", entity.Mandatary);
                parameters.Add("@MANDATARYIDENTITY", entity.Mandataryidentity);
                parameters.Add("@MANDATARYPHONE", entity.Mandataryphone);
                parameters.Add("@BIDDINGTYPE", entity.Biddingtype);
                parameters.Add("@BIDDINGDATE", entity.Biddingdate);
                parameters.Add("@SUPPLYPRICE", entity.Supplyprice);
                parameters.Add("@ISACCOUNTING", entity.Isaccounting);
                parameters.Add("@CHARGECODE", entity.Chargecode);
                parameters.Add("@DRUGADDRATE", entity.Drugaddrate);
                parameters.Add("@RETAILPRICE", entity.Retailprice);
                parameters.Add("@CHARGESTATE", entity.Chargestate);
                parameters.Add("@FILENO", entity.Fileno);
                parameters.Add("@TENDERREMARK", entity.Tenderremark);
                parameters.Add("@VERIFY", entity.Verify);
                parameters.Add("@VERIFYTIME", entity.Verifytime);
                parameters.Add("@OFFICEID", entity.Officeid);
                parameters.Add("@OPERATORID", entity.Operatorid);
                parameters.Add("@UPDATETIME", entity.Updatetime);
                parameters.Add("@ISDISABLE", entity.Isdisable);
                parameters.Add("@DISABLETIME", entity.Disabletime);
                parameters.Add("@SUPPLYENDDATE", entity.Supplyenddate);

                // The value from data.ExecuteNonQuery is returned as it is.
                return data.ExecuteNonQuery(strSql, parameters);
            }
            catch (Exception ex)
            {
                // Only the message and the inner exception are kept and the SQL text is not
                // attached, so the inner exception is where the database error shows.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Overwrites all 47 non-key columns of the row whose GOODSID equals entity.Goodsid.
        /// GOODSID is only used to find the row, so a goods id cannot be changed here. Every column
        /// is written, so a property that was never loaded or set replaces the stored value with
        /// its default instead of leaving it alone.
        /// </summary>
        public int Update(MMGoodsandtenderinfoData entity)
        {
            try
            {
                string strSql = @"UPDATE MM_GOODSANDTENDERINFO SET GOODSNAME=@GOODSNAME,GENERICNAME=@GENERICNAME,GNSPEELNO=@GNSPEELNO,GNCUSTOMNO=@GNCUSTOMNO,REGISTERNAME=@REGISTERNAME,RNSPEELNO=@RNSPEELNO,RNCUSTOMNO=@RNCUSTOMNO,ITEMSPECIFICATION=@ITEMSPECIFICATION,MANUFACTURERID=@MANUFACTURERID,GSID=@GSID,UNIT=@UNIT,USESTATE=@USESTATE,MANAGECATEGORY=@MANAGECATEGORY,DOMESTICANDIMPORT=@DOMESTICANDIMPORT,YIELDLY=@YIELDLY,USEID=@USEID,ISSTOPSIGNS=@ISSTOPSIGNS,ISWHOLETRACE=@ISWHOLETRACE,GOODSREMARK=@GOODSREMARK,SUPPLIERID=@SUPPLIERID,CONTACTPERSON=@CONTACTPERSON,CONTACTPERSONIDENTITY=@CONTACTPERSONIDENTITY,ADDREASS=@ADDREASS,PHONE=@PHONE,ISMULTISTAGEAGENCY=@ISMULTISTAGEAGENCY,SUPERIORSUPPLIER=@SUPERIORSUPPLIER,MANDATARY=@MANDATARY,MANDATARYIDENTITY=@MANDATARYIDENTITY,MANDATARYPHONE=@MANDATARYPHONE,BIDDINGTYPE=@BIDDINGTYPE,BIDDINGDATE=@BIDDINGDATE,SUPPLYPRICE=@SUPPLYPRICE,ISACCOUNTING=@ISACCOUNTING,CHARGECODE=@CHARGECODE,DRUGADDRATE=@DRUGADDRATE,RETAILPRICE=@RETAILPRICE,CHARGESTATE=@CHARGESTATE,FILENO=@FILENO,TENDERREMARK=@TENDERREMARK,VERIFY=@VERIFY,VERIFYTIME=@VERIFYTIME,OFFICEID=@OFFICEID,OPERATORID=@OPERATORID,UPDATETIME=@UPDATETIME,ISDISABLE=@ISDISABLE,DISABLETIME=@DISABLETIME,SUPPLYENDDATE=@SUPPLYENDDATE WHERE GOODSID=@GOODSID";

                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@GOODSNAME", entity.Goodsname);
                parameters.Add("@GENERICNAME", entity.Genericname);
                parameters.Add("@GNSPEELNO", entity.Gnspeelno);
                parameters.Add("@GNCUSTOMNO", entity.Gncustomno);
                parameters.Add("@REGISTERNAME", entity.Registername);
                parameters.Add("@RNSPEELNO", entity.Rnspeelno);
                parameters.Add("@RNCUSTOMNO", entity.Rncustomno);
                parameters.Add("@ITEMSPECIFICATION", entity.Itemspecification);
                parameters.Add("@MANUFACTURERID", entity.Manufacturerid);
                parameters.Add("@GSID", entity.Gsid);
                parameters.Add("@UNIT", entity.Unit);
                parameters.Add("@USESTATE", entity.Usestate);
                parameters.Add("@MANAGECATEGORY", entity.Managecategory);
                parameters.Add("@DOMESTICANDIMPORT", entity.Domesticandimport);
                parameters.Add("@YIELDLY", entity.Yieldly);
                parameters.Add("@USEID", entity.Useid);
                parameters.Add("@ISSTOPSIGNS", entity.Isstopsigns);
                parameters.Add("@ISWHOLETRACE", entity.Iswholetrace);
                parameters.Add("@GOODSREMARK", entity.Goodsremark);
                parameters.Add("@SUPPLIERID", entity.Supplierid);
                parameters.Add("@CONTACTPERSON", entity.Contactperson);
                parameters.Add("@CONTACTPERSONIDENTITY", entity.Contactpersonidentity);
                parameters.Add("@ADDREASS", entity.Addreass);
                parameters.Add("@PHONE", entity.Phone);
                parameters.Add("@ISMULTISTAGEAGENCY", entity.Ismultistageagency);
                parameters.Add("@SUPERIORSUPPLIER", entity.Superiorsupplier);
                parameters.Add("@MANDATARY", entity.Mandatary);
                parameters.Add("@MANDATARYIDENTITY", entity.Mandataryidentity);
                parameters.Add("@MANDATARYPHONE", entity.Mandataryphone);
                parameters.Add("@BIDDINGTYPE", entity.Biddingtype);
                parameters.Add("@BIDDINGDATE", entity.Biddingdate);
                parameters.Add("@SUPPLYPRICE", entity.Supplyprice);
                parameters.Add("@ISACCOUNTING", entity.Isaccounting);
                parameters.Add("@CHARGECODE", entity.Chargecode);
                parameters.Add("@DRUGADDRATE", entity.Drugaddrate);
                parameters.Add("@RETAILPRICE", entity.Retailprice);
                parameters.Add("@CHARGESTATE", entity.Chargestate);
                parameters.Add("@FILENO", entity.Fileno);
                parameters.Add("@TENDERREMARK", entity.Tenderremark);
                parameters.Add("@VERIFY", entity.Verify);
                parameters.Add("@VERIFYTIME", entity.Verifytime);
                parameters.Add("@OFFICEID", entity.Officeid);
                parameters.Add("@OPERATORID", entity.Operatorid);
                parameters.Add("@UPDATETIME", entity.Updatetime);
                parameters.Add("@ISDISABLE", entity.Isdisable);
                parameters.Add("@DISABLETIME", entity.Disabletime);
                parameters.Add("@SUPPLYENDDATE", entity.Supplyenddate);
                // The key is added after all SET values, matching where @GOODSID appears in the
                // statement.
                parameters.Add("@GOODSID", entity.Goodsid);

                // When no row has that GOODSID the UPDATE changes nothing and raises no error, so
                // the caller can only tell from the returned value.
                return data.ExecuteNonQuery(strSql, parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Removes the row with the given goods id. An id that matches no row removes nothing and
        /// does not throw.
        /// </summary>
        public int Delete(string goodsid)
        {
            try
            {
                string strSql = @"DELETE FROM MM_GOODSANDTENDERINFO WHERE GOODSID=@GOODSID";

                QueryParameterCollection parameters = new QueryParameterCollection();
                // The id is bound as a parameter and is not placed into the statement text.
                parameters.Add("@GOODSID", goodsid);

                return data.ExecuteNonQuery(strSql, parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Loads every row with no filter and no ORDER BY, so the database decides the order.
        /// </summary>
        public EntityList<MMGoodsandtenderinfoData> GetAll()
        {
            return GetAll(null, null);
        }

        /// <summary>
        /// The bool decides what context means: true makes it the ORDER BY expression and false
        /// makes it a full select to run in place of the default. E.g. GetAll(true, "GOODSNAME")
        /// sorts by GOODSNAME, while GetAll(false, "SELECT ... FROM MM_GOODSANDTENDERINFO") runs
        /// that text unchanged.
        /// </summary>
        public EntityList<MMGoodsandtenderinfoData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy) return GetAll(context, null);
            else return GetAll(null, context);
        }

        /// <summary>
        /// With no sqlText, the default select reads the 48 table columns without joins, so the
        /// four name properties that Get sets stay unset. A custom sqlText must return all 48
        /// columns by name, or GetData fails on the first row. orderBy is appended after either
        /// statement, e.g. "UPDATETIME desc" adds " ORDER BY UPDATETIME desc", so a custom sqlText
        /// cannot end in its own ORDER BY.
        /// </summary>
        public EntityList<MMGoodsandtenderinfoData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<MMGoodsandtenderinfoData> list = new EntityList<MMGoodsandtenderinfoData>();

                // The leading space keeps the clause apart from the last word of the statement it
                // is appended to.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // The default select lists the same 48 columns, in the same order, that Insert
                // writes.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT GOODSID,GOODSNAME,GENERICNAME,GNSPEELNO,GNCUSTOMNO,REGISTERNAME,RNSPEELNO,RNCUSTOMNO,ITEMSPECIFICATION,MANUFACTURERID,GSID,UNIT,USESTATE,MANAGECATEGORY,DOMESTICANDIMPORT,YIELDLY,USEID,ISSTOPSIGNS,ISWHOLETRACE,GOODSREMARK,SUPPLIERID,CONTACTPERSON,CONTACTPERSONIDENTITY,ADDREASS,PHONE,ISMULTISTAGEAGENCY,SUPERIORSUPPLIER,MANDATARY,MANDATARYIDENTITY,MANDATARYPHONE,BIDDINGTYPE,BIDDINGDATE,SUPPLYPRICE,ISACCOUNTING,CHARGECODE,DRUGADDRATE,RETAILPRICE,CHARGESTATE,FILENO,TENDERREMARK,VERIFY,VERIFYTIME,OFFICEID,OPERATORID,UPDATETIME,ISDISABLE,DISABLETIME,SUPPLYENDDATE FROM MM_GOODSANDTENDERINFO" + orderBy : sqlText + orderBy;

                // The using block disposes the reader even when GetData throws partway. Rows read
                // before the throw are lost, because the list is never returned.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        MMGoodsandtenderinfoData entity = GetData(reader);
                        list.Add(entity);
                    }
                }

                return list;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// whereClause is given without the WHERE keyword, e.g. "USESTATE=1"; when no order is
        /// given, the results come newest first by UPDATETIME.
        /// </summary>
        public EntityList<MMGoodsandtenderinfoData> Get(string whereClause)
        {
            return Get(whereClause, null, null);
        }

        /// <summary>
        /// Same bool rule as GetAll: true makes context the ORDER BY expression, and false makes it
        /// the select statement that whereClause is appended to.
        /// </summary>
        public EntityList<MMGoodsandtenderinfoData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy) return Get(whereClause, context, null);
            else return Get(whereClause, null, context);
        }

        /// <summary>
        /// The default select left-joins MM_MANUFACTURER, MM_SUPPLIER, MM_GOODSSORT and MM_USE on
        /// their id columns, so a goods row still appears when a reference has no match, with that
        /// name left unset. Columns the select list prefixes with g., such as SUPPLIERID or
        /// ISDISABLE, need the same prefix in whereClause or orderBy where the name also exists in
        /// a joined table, or the database reports it as ambiguous.
        /// </summary>
        public EntityList<MMGoodsandtenderinfoData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<MMGoodsandtenderinfoData> list = new EntityList<MMGoodsandtenderinfoData>();

                // The UPDATETIME default order only comes with a WHERE. With whereClause
                // "USESTATE=1" and no orderBy the result is " WHERE USESTATE=1 ORDER BY UPDATETIME
                // desc". With orderBy "GOODSNAME" it is " WHERE USESTATE=1" and the next line adds
                // " ORDER BY GOODSNAME". With an empty whereClause and no orderBy there is no
                // ORDER BY at all.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause + (string.IsNullOrEmpty(orderBy) ? " ORDER BY UPDATETIME desc" : string.Empty);
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // A custom sqlText gets whereClause and then orderBy appended, so it must end
                // where a WHERE can follow. It must also return every column that GetData and the
                // four name lookups below read.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT GOODSID,GOODSNAME,GENERICNAME,GNSPEELNO,GNCUSTOMNO,REGISTERNAME,RNSPEELNO,RNCUSTOMNO,ITEMSPECIFICATION,g.MANUFACTURERID,MANUFACTURERNAME,g.GSID,GSNAME,UNIT,USESTATE,MANAGECATEGORY,DOMESTICANDIMPORT,YIELDLY,g.USEID,USENAME,ISSTOPSIGNS,ISWHOLETRACE,GOODSREMARK,g.SUPPLIERID,SUPPLIERNAME,CONTACTPERSON,CONTACTPERSONIDENTITY,ADDREASS,g.PHONE,ISMULTISTAGEAGENCY,SUPERIORSUPPLIER,MANDATARY,MANDATARYIDENTITY,MANDATARYPHONE,BIDDINGTYPE,BIDDINGDATE,SUPPLYPRICE,ISACCOUNTING,CHARGECODE,DRUGADDRATE,RETAILPRICE,CHARGESTATE,FILENO,TENDERREMARK,VERIFY,VERIFYTIME,OFFICEID,g.OPERATORID,UPDATETIME,g.ISDISABLE,g.DISABLETIME,SUPPLYENDDATE FROM MM_GOODSANDTENDERINFO as g left join MM_MANUFACTURER as m on g.MANUFACTURERID=m.MANUFACTURERID left join MM_SUPPLIER as s on g.SUPPLIERID=s.SUPPLIERID left join MM_GOODSSORT as gs on g.GSID=gs.GSID left join MM_USE as u on g.USEID=u.USEID " + whereClause + orderBy : sqlText + whereClause + orderBy;

                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        MMGoodsandtenderinfoData entity = GetData(reader);
                        // These four columns come only from the joined tables. They are read here,
                        // after GetData has returned, so they are assigned after AcceptChange has
                        // already run on the entity.
                        if (reader["MANUFACTURERNAME"] != DBNull.Value)
                        {
                            entity.Manufacturername = reader["MANUFACTURERNAME"].ToString();
                        }
                        if (reader["SUPPLIERNAME"] != DBNull.Value)
                        {
                            entity.Suppliername = reader["SUPPLIERNAME"].ToString();
                        }
                        if (reader["GSNAME"] != DBNull.Value)
                        {
                            entity.Gsname = reader["GSNAME"].ToString();
                        }
                        if (reader["USENAME"] != DBNull.Value)
                        {
                            entity.Usename = reader["USENAME"].ToString();
                        }
                        // The entity is added only after its names are set, so the list holds only
                        // fully filled entities.
                        list.Add(entity);
                    }
                }

                return list;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Looks up one goods row by its id with the default select.
        /// </summary>
        public MMGoodsandtenderinfoData GetByPrimaryKey(string goodsid)
        {
            return GetByPrimaryKey(goodsid, null);
        }

        public MMGoodsandtenderinfoData GetByPrimaryKey(string goodsid, string sqlText)
        {
            try
            {
                MMGoodsandtenderinfoData entity = null;

                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT GOODSID,GOODSNAME,GENERICNAME,GNSPEELNO,GNCUSTOMNO,REGISTERNAME,RNSPEELNO,RNCUSTOMNO,ITEMSPECIFICATION,MANUFACTURERID,GSID,UNIT,USESTATE,MANAGECATEGORY,DOMESTICANDIMPORT,YIELDLY,USEID,ISSTOPSIGNS,ISWHOLETRACE,GOODSREMARK,SUPPLIERID,CONTACTPERSON,CONTACTPERSONIDENTITY,ADDREASS,PHONE,ISMULTISTAGEAGENCY,SUPERIORSUPPLIER,MANDATARY,MANDATARYIDENTITY,MANDATARYPHONE,BIDDINGTYPE,BIDDINGDATE,SUPPLYPRICE,ISACCOUNTING,CHARGECODE,DRUGADDRATE,RETAILPRICE,CHARGESTATE,FILENO,TENDERREMARK,VERIFY,VERIFYTIME,OFFICEID,OPERATORID,UPDATETIME,ISDISABLE,DISABLETIME,SUPPLYENDDATE FROM MM_GOODSANDTENDERINFO WHERE GOODSID=@GOODSID" : sqlText;

                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@GOODSID", goodsid);

                using (IDataReader reader = data.ExecuteReader(sqlText, parameters))
                {
                    while (reader.Read())
                    {
                        entity = GetData(reader);
                    }
                }

                return entity;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

    }
}
