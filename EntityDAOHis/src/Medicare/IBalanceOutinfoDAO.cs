/*
 * Maps rows of the I_BALANCE_OUTINFO table to IBalanceOutinfoData entities and back, sending all
 * SQL through the IDataAccess passed to the constructor. Insert, Update and Delete send
 * parameterized statements. The GetAll, Get, GetByPrimaryKey and GetByOperator readers build or
 * accept SELECT text, open a reader and turn each row into an entity through the shared GetData
 * mapper. Every public data method catches any exception and rethrows it as LogonException, with
 * the original kept as the inner exception, so callers see one exception type for both SQL and
 * conversion failures.
 */
using System;
using System.Data;
using Sylatro.Data;
using EntityData.His.Medicare;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;

namespace EntityDAO.His.Medicare
{
    public class IBalanceOutinfoDAO
    {
		/// <summary>
		/// Every query and command in this class runs through this one instance, which the
		/// constructor sets and nothing else reassigns.
		/// </summary>
		private IDataAccess data;

		public IBalanceOutinfoDAO(IDataAccess data)
		{
		    this.data = data;
		}

		private IBalanceOutinfoData GetData(IDataReader reader)
		{
            // Plain mapping with no extra per-row step; every list and single-row reader here uses
            // this overload.
            return GetData(reader, null);
		}

		/// <summary>
		/// Copies the 22 named columns of the reader's current row into a new entity, so the reader
		/// must already be positioned by a successful Read and its result set must contain every
		/// one of these column names. A custom SELECT passed to GetAll, Get or GetByPrimaryKey must
		/// therefore return all of them.
		/// </summary>
		private IBalanceOutinfoData GetData(IDataReader reader, Action<IDataReader, IBalanceOutinfoData> action)
		{
			IBalanceOutinfoData entity = new IBalanceOutinfoData();

            // A column holding NULL is skipped, so that property keeps whatever value a fresh
            // IBalanceOutinfoData gives it.
            if (reader["OPERATORNAME"] != DBNull.Value)
			{
				entity.Operatorname = reader["OPERATORNAME"].ToString();
			}

            if (reader["COMPUTERNAME"] != DBNull.Value)
			{
				entity.Computername = reader["COMPUTERNAME"].ToString();
			}

            if (reader["JYBH"] != DBNull.Value)
			{
				entity.Jybh = reader["JYBH"].ToString();
			}

            if (reader["JYLSH"] != DBNull.Value)
			{
				entity.Jylsh = reader["JYLSH"].ToString();
			}

            if (reader["JYYZM"] != DBNull.Value)
			{
				entity.Jyyzm = reader["JYYZM"].ToString();
			}

            if (reader["JYKZ"] != DBNull.Value)
			{
				entity.Jykz = reader["JYKZ"].ToString();
			}

            if (reader["JYSR"] != DBNull.Value)
			{
				entity.Jysr = reader["JYSR"].ToString();
			}

            if (reader["RETURNCODE"] != DBNull.Value)
			{
				entity.Returncode = reader["RETURNCODE"].ToString();
			}

            if (reader["BUSSINESSTYPE"] != DBNull.Value)
			{
				entity.Bussinesstype = reader["BUSSINESSTYPE"].ToString();
			}

            if (reader["PRE1"] != DBNull.Value)
			{
				entity.Pre1 = reader["PRE1"].ToString();
			}

            if (reader["PRE2"] != DBNull.Value)
			{
				entity.Pre2 = reader["PRE2"].ToString();
			}

            if (reader["RETURNMSG"] != DBNull.Value)
			{
				entity.Returnmsg = reader["RETURNMSG"].ToString();
			}

            if (reader["ICODE"] != DBNull.Value)
			{
				entity.Icode = reader["ICODE"].ToString();
			}

            if (reader["OPERATORID"] != DBNull.Value)
			{
				entity.Operatorid = reader["OPERATORID"].ToString();
			}

            if (reader["PCCODE"] != DBNull.Value)
			{
				entity.Pccode = reader["PCCODE"].ToString();
			}

            if (reader["BUSINESSCODE"] != DBNull.Value)
			{
				entity.Businesscode = reader["BUSINESSCODE"].ToString();
			}

            if (reader["OPERATORTIME"] != DBNull.Value)
			{
				// Convert.ToDateTime throws if the value cannot be converted, and the calling
				// method rethrows that as LogonException.
				entity.Operatortime = Convert.ToDateTime(reader["OPERATORTIME"]);
			}

            if (reader["BALANCEID"] != DBNull.Value)
			{
				entity.Balanceid = reader["BALANCEID"].ToString();
			}

            if (reader["OUTPROJECT"] != DBNull.Value)
			{
				entity.Outproject = reader["OUTPROJECT"].ToString();
			}

            if (reader["OUTCONTENT"] != DBNull.Value)
			{
				entity.Outcontent = reader["OUTCONTENT"].ToString();
			}

            if (reader["BUSSINESSTIME"] != DBNull.Value)
			{
				entity.Bussinesstime = Convert.ToDateTime(reader["BUSSINESSTIME"]);
			}

            if (reader["BUSSINESSFLAG"] != DBNull.Value)
			{
				// The flag is read as an Int32, and GetByOperator selects only rows where it is 0.
				entity.Bussinessflag = Convert.ToInt32(reader["BUSSINESSFLAG"]);
			}

            // The optional callback sees the same row and the filled entity, so it can read extra
            // columns or override mapped values before AcceptChange is called.
            if (action != null)
            {
                action.Invoke(reader, entity);
            }

            entity.AcceptChange();

			return entity;
		}

		public Int32 Insert(IBalanceOutinfoData entity)
		{
			try
			{
                // ICODE is supplied by the caller like every other column, so the entity must
                // already carry its key before the insert.
                string sqlText = "INSERT INTO I_BALANCE_OUTINFO (OPERATORNAME,COMPUTERNAME,JYBH,JYLSH,JYYZM,JYKZ,JYSR,RETURNCODE,BUSSINESSTYPE,PRE1,PRE2,RETURNMSG,ICODE,OPERATORID,PCCODE,BUSINESSCODE,OPERATORTIME,BALANCEID,OUTPROJECT,OUTCONTENT,BUSSINESSTIME,BUSSINESSFLAG) VALUES (@OPERATORNAME,@COMPUTERNAME,@JYBH,@JYLSH,@JYYZM,@JYKZ,@JYSR,@RETURNCODE,@BUSSINESSTYPE,@PRE1,@PRE2,@RETURNMSG,@ICODE,@OPERATORID,@PCCODE,@BUSINESSCODE,@OPERATORTIME,@BALANCEID,@OUTPROJECT,@OUTCONTENT,@BUSSINESSTIME,@BUSSINESSFLAG)";

                QueryParameterCollection collection = new QueryParameterCollection();

				collection.Add("@OPERATORNAME", entity.Operatorname);
				collection.Add("@COMPUTERNAME", entity.Computername);
				collection.Add("@JYBH", entity.Jybh);
				collection.Add("@JYLSH", entity.Jylsh);
				collection.Add("@JYYZM", entity.Jyyzm);
				collection.Add("@JYKZ", entity.Jykz);
				collection.Add("@JYSR", entity.Jysr);
				collection.Add("@RETURNCODE", entity.Returncode);
				collection.Add("@BUSSINESSTYPE", entity.Bussinesstype);
				collection.Add("@PRE1", entity.Pre1);
				collection.Add("@PRE2", entity.Pre2);
				collection.Add("@RETURNMSG", entity.Returnmsg);
				collection.Add("@ICODE", entity.Icode);
				collection.Add("@OPERATORID", entity.Operatorid);
				collection.Add("@PCCODE", entity.Pccode);
				collection.Add("@BUSINESSCODE", entity.Businesscode);
				collection.Add("@OPERATORTIME", entity.Operatortime);
				collection.Add("@BALANCEID", entity.Balanceid);
				collection.Add("@OUTPROJECT", entity.Outproject);
				collection.Add("@OUTCONTENT", entity.Outcontent);
				collection.Add("@BUSSINESSTIME", entity.Bussinesstime);
				collection.Add("@BUSSINESSFLAG", entity.Bussinessflag);

				// Returns whatever count data.ExecuteNonQuery reports for the statement.
				return data.ExecuteNonQuery(sqlText, collection);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
        }

		public Int32 Update(IBalanceOutinfoData entity)
		{
			try
			{
                // ICODE is left out of the SET list and used only in the WHERE clause, so the key
                // cannot be changed here. An entity whose Icode matches no row updates nothing.
                string sqlText = @"UPDATE I_BALANCE_OUTINFO SET OPERATORNAME=@OPERATORNAME,COMPUTERNAME=@COMPUTERNAME,JYBH=@JYBH,JYLSH=@JYLSH,JYYZM=@JYYZM,JYKZ=@JYKZ,JYSR=@JYSR,RETURNCODE=@RETURNCODE,BUSSINESSTYPE=@BUSSINESSTYPE,PRE1=@PRE1,PRE2=@PRE2,RETURNMSG=@RETURNMSG,OPERATORID=@OPERATORID,PCCODE=@PCCODE,BUSINESSCODE=@BUSINESSCODE,OPERATORTIME=@OPERATORTIME,BALANCEID=@BALANCEID,OUTPROJECT=@OUTPROJECT,OUTCONTENT=@OUTCONTENT,BUSSINESSTIME=@BUSSINESSTIME,BUSSINESSFLAG=@BUSSINESSFLAG WHERE ICODE=@ICODE";

				QueryParameterCollection collection = new QueryParameterCollection();

				collection.Add("@OPERATORNAME", entity.Operatorname);
				collection.Add("@COMPUTERNAME", entity.Computername);
				collection.Add("@JYBH", entity.Jybh);
				collection.Add("@JYLSH", entity.Jylsh);
				collection.Add("@JYYZM", entity.Jyyzm);
				collection.Add("@JYKZ", entity.Jykz);
				collection.Add("@JYSR", entity.Jysr);
				collection.Add("@RETURNCODE", entity.Returncode);
				collection.Add("@BUSSINESSTYPE", entity.Bussinesstype);
				collection.Add("@PRE1", entity.Pre1);
				collection.Add("@PRE2", entity.Pre2);
				collection.Add("@RETURNMSG", entity.Returnmsg);
				collection.Add("@OPERATORID", entity.Operatorid);
				collection.Add("@PCCODE", entity.Pccode);
				collection.Add("@BUSINESSCODE", entity.Businesscode);
				collection.Add("@OPERATORTIME", entity.Operatortime);
				collection.Add("@BALANCEID", entity.Balanceid);
				collection.Add("@OUTPROJECT", entity.Outproject);
				collection.Add("@OUTCONTENT", entity.Outcontent);
				collection.Add("@BUSSINESSTIME", entity.Bussinesstime);
				collection.Add("@BUSSINESSFLAG", entity.Bussinessflag);
                collection.Add("@ICODE", entity.Icode);               
				return data.ExecuteNonQuery(sqlText, collection);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
        }

		public Int32 Delete(String icode)
		{
			try
			{
				String sqlText = "DELETE FROM I_BALANCE_OUTINFO WHERE ICODE=@ICODE";

				QueryParameterCollection collection = new QueryParameterCollection();

				collection.Add("@ICODE", icode);

				return data.ExecuteNonQuery(sqlText, collection);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
        }

		public EntityList<IBalanceOutinfoData> GetAll()
        {
            return GetAll(null, null);
        }

		public EntityList<IBalanceOutinfoData> GetAll(bool isOrderBy, string context)
        {
            // The bool chooses what context means. For example, GetAll(true, "OPERATORTIME DESC")
            // sorts the default SELECT, while GetAll(false, "SELECT ...") runs that text unsorted.
            return isOrderBy ? GetAll(context, null) : GetAll(null, context);
        }

		public EntityList<IBalanceOutinfoData> GetAll(string orderBy, string sqlText)
		{
			try
			{
				EntityList<IBalanceOutinfoData> list = new EntityList<IBalanceOutinfoData>();

				// The ORDER BY text is appended verbatim. For example, "OPERATORTIME DESC" becomes
				// " ORDER BY OPERATORTIME DESC" at the end of the statement.
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
				// A caller-supplied statement replaces the default column list, but the ORDER BY
				// suffix is still appended to it. The reader runs with no parameters, so that text
				// must not contain @ placeholders.
				sqlText = string.IsNullOrEmpty(sqlText)
				    ? "SELECT OPERATORNAME,COMPUTERNAME,JYBH,JYLSH,JYYZM,JYKZ,JYSR,RETURNCODE,BUSSINESSTYPE,PRE1,PRE2,RETURNMSG,ICODE,OPERATORID,PCCODE,BUSINESSCODE,OPERATORTIME,BALANCEID,OUTPROJECT,OUTCONTENT,BUSSINESSTIME,BUSSINESSFLAG FROM I_BALANCE_OUTINFO" + orderBy
				    : sqlText + orderBy;

                // The using block disposes the reader even when mapping a row throws partway
                // through, and rows added before the failure are discarded with the list.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        IBalanceOutinfoData entity = GetData(reader);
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

		public EntityList<IBalanceOutinfoData> Get(string whereClause)
		{
            return Get(whereClause, null, null);
		}

		public EntityList<IBalanceOutinfoData> Get(string whereClause, bool isOrderBy, string context)
		{
            // Same switch as GetAll(bool, string): context is either the ORDER BY text or a full
            // replacement SELECT, and in both cases the where clause is still applied.
            return isOrderBy ? Get(whereClause, context, null) : Get(whereClause, null, context);
		}

		public EntityList<IBalanceOutinfoData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
				EntityList<IBalanceOutinfoData> list = new EntityList<IBalanceOutinfoData>();

				// The condition is inserted as given, after " WHERE ". For example,
				// Get("OPERATORID='01'", "OPERATORTIME DESC", null) yields "SELECT ... FROM
				// I_BALANCE_OUTINFO WHERE OPERATORID='01' ORDER BY OPERATORTIME DESC".
				whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
				// With a custom sqlText, the WHERE and ORDER BY pieces are appended after it. That
				// text must therefore end where a WHERE clause may start and must not already
				// contain one when whereClause is non-empty.
				sqlText = string.IsNullOrEmpty(sqlText) 
				    ? "SELECT OPERATORNAME,COMPUTERNAME,JYBH,JYLSH,JYYZM,JYKZ,JYSR,RETURNCODE,BUSSINESSTYPE,PRE1,PRE2,RETURNMSG,ICODE,OPERATORID,PCCODE,BUSINESSCODE,OPERATORTIME,BALANCEID,OUTPROJECT,OUTCONTENT,BUSSINESSTIME,BUSSINESSFLAG FROM I_BALANCE_OUTINFO" + whereClause + orderBy 
				    : sqlText + whereClause + orderBy;

                // No parameters are bound here, so any values in whereClause must be written into
                // the text itself.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        IBalanceOutinfoData entity = GetData(reader);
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
        
		public IBalanceOutinfoData GetByPrimaryKey(string icode)
		{
            return GetByPrimaryKey(icode, null);
		}

		public IBalanceOutinfoData GetByPrimaryKey(string icode, string sqlText)
		{
			try
			{
				// Stays null when no row matches, which is how callers learn the key does not
				// exist.
				IBalanceOutinfoData entity = null;

				// The @ICODE parameter is always added below, so a replacement statement should
				// refer to @ICODE to filter by the key.
				sqlText = string.IsNullOrEmpty(sqlText)
				    ? "SELECT OPERATORNAME,COMPUTERNAME,JYBH,JYLSH,JYYZM,JYKZ,JYSR,RETURNCODE,BUSSINESSTYPE,PRE1,PRE2,RETURNMSG,ICODE,OPERATORID,PCCODE,BUSINESSCODE,OPERATORTIME,BALANCEID,OUTPROJECT,OUTCONTENT,BUSSINESSTIME,BUSSINESSFLAG FROM I_BALANCE_OUTINFO WHERE ICODE=@ICODE"
				    : sqlText;

				QueryParameterCollection collection = new QueryParameterCollection();

				collection.Add("@ICODE", icode);

                using (IDataReader reader = data.ExecuteReader(sqlText, collection))
                {
                    // Each row overwrites entity, so if a custom statement returns several rows,
                    // only the last one read is returned.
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
		/// <summary>
        /// 获得操作员未中心返回信息
		/// </summary>
		public EntityList<IBalanceOutinfoData> GetByOperator(string Operator, string strBusinessCode)
		{
			// Returns the rows for one operator and business code whose BUSSINESSFLAG is 0, newest
			// OPERATORTIME first. The result is an empty list when none match.
			try
			{
				EntityList<IBalanceOutinfoData> list = new EntityList<IBalanceOutinfoData>();
				string sqlText = "SELECT OPERATORNAME,COMPUTERNAME,JYBH,JYLSH,JYYZM,JYKZ,JYSR,RETURNCODE,BUSSINESSTYPE,PRE1,PRE2,RETURNMSG,ICODE,OPERATORID,PCCODE,BUSINESSCODE,OPERATORTIME,BALANCEID,OUTPROJECT,OUTCONTENT,BUSSINESSTIME,BUSSINESSFLAG FROM I_BALANCE_OUTINFO WHERE OPERATORID = @OPERATORID AND BUSSINESSFLAG  = 0 AND BUSINESSCODE = @BUSINESSCODE ORDER BY OPERATORTIME DESC ";

				QueryParameterCollection collection = new QueryParameterCollection();

				collection.Add("@OPERATORID", Operator);
				collection.Add("@BUSINESSCODE", strBusinessCode);

				// The reader is released in the finally block rather than a using block. It is
				// disposed whether the loop finishes or a row fails to map, and the failure then
				// reaches the outer catch.
				IDataReader reader = data.ExecuteReader(sqlText, collection);
				try
				{
					while (reader.Read())
					{
						IBalanceOutinfoData entity = GetData(reader);
						list.Add(entity);
					}
				}
				finally
				{
					if (reader != null)
						reader.Dispose();
				}
                return list;

			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
    }
}
