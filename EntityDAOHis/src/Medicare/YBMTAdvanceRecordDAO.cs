/*
 * Reads and writes rows of YBMTADVANCERECORD as YBMTAdvanceRecordData entities through an injected
 * IDataAccess, identifying a row by the pair MTADVANCENO and CANCELMARK. Every read turns reader
 * rows into entities through the private GetData mapper. The default SELECTs join YBMTAPPLY on
 * MTAPPLYNO, so only advances with a matching apply row are returned. A separate report sums
 * advance and return amounts per operator into a DataSet. The CRUD and entity-read methods rethrow
 * any exception as LogonException with the original as inner exception; the report method has no
 * such wrapper.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Medicare;
using SystemFramework.NewCommon;
using Sylatro.Data;

namespace EntityDAO.His.Medicare
{
	public class YBMTAdvanceRecordDAO
	{
		/// <summary>
		/// Set once by the constructor and used by every query in the class.
		/// </summary>
		private IDataAccess data;

		public YBMTAdvanceRecordDAO(IDataAccess data)
		{
			this.data = data;
		}

		private YBMTAdvanceRecordData GetData(IDataReader reader)
		{
			return this.GetData(reader, null);
		}
		/// <summary>
		/// Copies the ten advance columns, skipping any that are DBNull so the entity keeps its
		/// default for them. The optional action receives the same reader row and entity after the
		/// standard columns are copied, so a caller can pull extra columns into the entity.
		/// </summary>
		private YBMTAdvanceRecordData GetData(IDataReader reader, Action<IDataReader, YBMTAdvanceRecordData> action)
		{
			YBMTAdvanceRecordData record = new YBMTAdvanceRecordData();
			if(reader["MTADVANCENO"]!=System.DBNull.Value)		record.Mtadvanceno = reader["MTADVANCENO"].ToString();
			if(reader["LASTOPERATERTIME"]!=System.DBNull.Value)		record.Lastoperatertime = Convert.ToDateTime(reader["LASTOPERATERTIME"]);
			if(reader["CANCELMARK"]!=System.DBNull.Value)		record.Cancelmark = Convert.ToInt32(reader["CANCELMARK"]);
			if(reader["PAYMODE"]!=System.DBNull.Value)		record.Paymode = reader["PAYMODE"].ToString();
			if(reader["RECEIPTID"]!=System.DBNull.Value)		record.Receiptid = reader["RECEIPTID"].ToString();
			if(reader["CHEQUENO"]!=System.DBNull.Value)		record.Chequeno = reader["CHEQUENO"].ToString();
			if(reader["BUSINEBANK"]!=System.DBNull.Value)		record.Businebank = reader["BUSINEBANK"].ToString();
			if(reader["MTAPPLYNO"]!=System.DBNull.Value)		record.Mtapplyno = reader["MTAPPLYNO"].ToString();
			if(reader["MONEY"]!=System.DBNull.Value)		record.Money = Convert.ToDecimal(reader["MONEY"]);
			if(reader["LASTOPERATORID"]!=System.DBNull.Value)		record.Lastoperatorid = reader["LASTOPERATORID"].ToString();

			if (action != null)
			{
				action(reader, record);
			}

			// Runs after the action, so values the action sets are included in what AcceptChange
			// applies.
			record.AcceptChange();

			return record;
		}

		public int Insert(YBMTAdvanceRecordData entity)
		{
			try
			{
				// Writes all ten columns, including both key columns; each placeholder must have a
				// parameter added under the same name below.
				string strSql = "INSERT INTO YBMTADVANCERECORD (MTADVANCENO,LASTOPERATERTIME,CANCELMARK,PAYMODE,RECEIPTID,CHEQUENO,BUSINEBANK,MTAPPLYNO,MONEY,LASTOPERATORID) VALUES (@MTADVANCENO,@LASTOPERATERTIME,@CANCELMARK,@PAYMODE,@RECEIPTID,@CHEQUENO,@BUSINEBANK,@MTAPPLYNO,@MONEY,@LASTOPERATORID)";

				QueryParameterCollection ps = new QueryParameterCollection();
				ps.Add("@MTADVANCENO", entity.Mtadvanceno);
				ps.Add("@LASTOPERATERTIME", entity.Lastoperatertime);
				ps.Add("@CANCELMARK", entity.Cancelmark);
				ps.Add("@PAYMODE", entity.Paymode);
				ps.Add("@RECEIPTID", entity.Receiptid);
				ps.Add("@CHEQUENO", entity.Chequeno);
				ps.Add("@BUSINEBANK", entity.Businebank);
				ps.Add("@MTAPPLYNO", entity.Mtapplyno);
				ps.Add("@MONEY", entity.Money);
				ps.Add("@LASTOPERATORID", entity.Lastoperatorid);

				return this.data.ExecuteNonQuery(strSql, ps);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Runs one INSERT per entity and returns the sum of affected-row counts, so an empty list
		/// returns 0. This method does not undo rows already inserted when a later row fails.
		/// </summary>
		public int Insert(EntityList<YBMTAdvanceRecordData> entitys)
		{
			try
			{
				string strSql = "INSERT INTO YBMTADVANCERECORD (MTADVANCENO,LASTOPERATERTIME,CANCELMARK,PAYMODE,RECEIPTID,CHEQUENO,BUSINEBANK,MTAPPLYNO,MONEY,LASTOPERATORID) VALUES (@MTADVANCENO,@LASTOPERATERTIME,@CANCELMARK,@PAYMODE,@RECEIPTID,@CHEQUENO,@BUSINEBANK,@MTAPPLYNO,@MONEY,@LASTOPERATORID)";
				QueryParameterCollection ps = new QueryParameterCollection();
				int count = 0;
				foreach (YBMTAdvanceRecordData entity in entitys)
				{
					// Cleared on each pass so the collection holds only the current entity's ten
					// values.
					ps.Clear();
					ps.Add("@MTADVANCENO", entity.Mtadvanceno);
					ps.Add("@LASTOPERATERTIME", entity.Lastoperatertime);
					ps.Add("@CANCELMARK", entity.Cancelmark);
					ps.Add("@PAYMODE", entity.Paymode);
					ps.Add("@RECEIPTID", entity.Receiptid);
					ps.Add("@CHEQUENO", entity.Chequeno);
					ps.Add("@BUSINEBANK", entity.Businebank);
					ps.Add("@MTAPPLYNO", entity.Mtapplyno);
					ps.Add("@MONEY", entity.Money);
					ps.Add("@LASTOPERATORID", entity.Lastoperatorid);

					count += this.data.ExecuteNonQuery(strSql, ps);
				}
				return count;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		public int Update(YBMTAdvanceRecordData entity)
		{
			try
			{
				// MTADVANCENO and CANCELMARK appear only in the WHERE clause, so this cannot
				// change an entity's key. It returns 0 when no row has that pair.
				string strSql = "UPDATE YBMTADVANCERECORD SET LASTOPERATERTIME=@LASTOPERATERTIME,PAYMODE=@PAYMODE,RECEIPTID=@RECEIPTID,CHEQUENO=@CHEQUENO,BUSINEBANK=@BUSINEBANK,MTAPPLYNO=@MTAPPLYNO,MONEY=@MONEY,LASTOPERATORID=@LASTOPERATORID WHERE MTADVANCENO=@MTADVANCENO AND CANCELMARK=@CANCELMARK"; 

				QueryParameterCollection ps = new QueryParameterCollection();
				ps.Add("@LASTOPERATERTIME", entity.Lastoperatertime);
				ps.Add("@PAYMODE", entity.Paymode);
				ps.Add("@RECEIPTID", entity.Receiptid);
				ps.Add("@CHEQUENO", entity.Chequeno);
				ps.Add("@BUSINEBANK", entity.Businebank);
				ps.Add("@MTAPPLYNO", entity.Mtapplyno);
				ps.Add("@MONEY", entity.Money);
				ps.Add("@LASTOPERATORID", entity.Lastoperatorid);
				ps.Add("@MTADVANCENO", entity.Mtadvanceno);
				ps.Add("@CANCELMARK", entity.Cancelmark);

				return this.data.ExecuteNonQuery(strSql , ps);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public int Delete(string mtadvanceno, int cancelmark)
		{
			try
			{
				// Removes only the row whose key pair matches; returns 0 when none does.
				string strSql = "DELETE FROM YBMTADVANCERECORD WHERE MTADVANCENO=@MTADVANCENO AND CANCELMARK=@CANCELMARK"; 

				QueryParameterCollection ps = new QueryParameterCollection();
				ps.Add("@MTADVANCENO", mtadvanceno);
				ps.Add("@CANCELMARK", cancelmark);

				return this.data.ExecuteNonQuery(strSql , ps);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public EntityList<YBMTAdvanceRecordData> GetAll()
		{
			return this.GetAll(null, null);
		}
		/// <summary>
		/// isOrderBy decides what context means: GetAll(true, "MONEY DESC") runs the default SELECT
		/// followed by " ORDER BY MONEY DESC", while GetAll(false, someSql) runs someSql with no
		/// ordering.
		/// </summary>
		public EntityList<YBMTAdvanceRecordData> GetAll(bool isOrderBy, string context)
		{
			if (isOrderBy)
			{
				return this.GetAll(context, null);
			}
			else
			{
				return this.GetAll(null, context);
			}
		}
		public EntityList<YBMTAdvanceRecordData> GetAll(string orderBy ,string sqlText)
		{
			try
			{
				EntityList<YBMTAdvanceRecordData> entitys = new EntityList<YBMTAdvanceRecordData>();

				// An empty or null orderBy adds nothing; otherwise the text is appended after "
				// ORDER BY ".
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty:" ORDER BY " + orderBy;
				// A caller-supplied sqlText gets only the ORDER BY appended, and it must return
				// every column GetData reads. In the default, MTAPPLYNO is qualified as
				// A.MTAPPLYNO because both joined tables have that column.
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT MTADVANCENO,LASTOPERATERTIME,CANCELMARK,PAYMODE,RECEIPTID,CHEQUENO,BUSINEBANK,A.MTAPPLYNO,MONEY,LASTOPERATORID FROM YBMTADVANCERECORD AS A,YBMTAPPLY AS B WHERE A.MTAPPLYNO = B.MTAPPLYNO " + orderBy :  sqlText+ orderBy;
				using (IDataReader reader = this.data.ExecuteReader(sqlText))
				{
					while (reader.Read())
					{
						YBMTAdvanceRecordData entity = this.GetData(reader);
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

		public EntityList<YBMTAdvanceRecordData> Get(string whereClause)
		{
			return this.Get(whereClause, null, null);
		}
		public EntityList<YBMTAdvanceRecordData> Get(string whereClause, bool isOrderBy, string context)
		{
			if (isOrderBy)
			{
				return this.Get(whereClause, context, null);
			}
			else
			{
				return this.Get(whereClause, null, context);
			}
		}

		/// <summary>
		/// whereClause is a bare condition joined to the table join with AND. For example,
		/// Get("MONEY &gt; 100") runs "... WHERE A.MTAPPLYNO = B.MTAPPLYNO AND MONEY &gt; 100". A
		/// custom sqlText gets the WHERE and ORDER BY appended, so it must end in a FROM list that
		/// defines aliases A and B.
		/// </summary>
		public EntityList<YBMTAdvanceRecordData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
				EntityList<YBMTAdvanceRecordData> entitys = new EntityList<YBMTAdvanceRecordData>();
				
				whereClause = string.IsNullOrEmpty(whereClause) ? " WHERE A.MTAPPLYNO = B.MTAPPLYNO  " : " WHERE A.MTAPPLYNO = B.MTAPPLYNO AND " + whereClause;
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty:" ORDER BY " + orderBy;
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT MTADVANCENO,LASTOPERATERTIME,CANCELMARK,PAYMODE,RECEIPTID,CHEQUENO,BUSINEBANK,A.MTAPPLYNO,MONEY,LASTOPERATORID FROM YBMTADVANCERECORD AS A,YBMTAPPLY AS B " + whereClause + orderBy : sqlText+ whereClause + orderBy;
				using (IDataReader reader = this.data.ExecuteReader(sqlText))
				{
					while (reader.Read())
					{
						YBMTAdvanceRecordData entity = this.GetData(reader);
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

		public YBMTAdvanceRecordData GetByPrimaryKey(string mtadvanceno , int cancelmark)
		{
			return this.GetByPrimaryKey(mtadvanceno , cancelmark, null);
		}
		/// <summary>
		/// Returns null when no row matches. When several rows come back, for instance through the
		/// join, the loop keeps overwriting entity, so the last row read is returned.
		/// </summary>
		public YBMTAdvanceRecordData GetByPrimaryKey(string mtadvanceno , int cancelmark, string sqlText)
		{
			try
			{
				YBMTAdvanceRecordData entity = null;

				// A custom sqlText receives the same two parameters, so it should use @MTADVANCENO
				// and @CANCELMARK.
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT MTADVANCENO,LASTOPERATERTIME,CANCELMARK,PAYMODE,RECEIPTID,CHEQUENO,BUSINEBANK,A.MTAPPLYNO,MONEY,LASTOPERATORID,NAME,MEDICARNO,TOTALCONSUMEMONEY,ADVANCEMONEY FROM YBMTADVANCERECORD as A,YBMTAPPLY AS B WHERE A.MTAPPLYNO = B.MTAPPLYNO and MTADVANCENO=@MTADVANCENO AND CANCELMARK=@CANCELMARK" : sqlText; 

				QueryParameterCollection ps = new QueryParameterCollection();
				ps.Add("@MTADVANCENO", mtadvanceno);
				ps.Add("@CANCELMARK", cancelmark);

				using (IDataReader reader = this.data.ExecuteReader(sqlText,ps))
				{
					while (reader.Read())
					{
						entity = this.GetData(reader);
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
        /// Builds one row per operator for the inclusive range Startdate to Enddate. MONEY is the
        /// sum of cancelMark = 0 advances. RETURNMONEY is the sum of cancelMark = 1 advances (0
        /// when none, via COALESCE) plus THESELFMONEY from YBMTFEEDETAIL rows with RECORDMAKE = 0,
        /// FEEMAKE = 0 and the fixed Feetype value. For example, uncancelled advances of 100 and
        /// 50, a cancelled one of 30 and fee detail of 20 give MONEY 150 and RETURNMONEY 50.
        /// Operators with no uncancelled advance in range, or with no T_OPERATOR row, produce no
        /// row.
        /// </summary>
        public DataSet GetAdvanceCountByOperatorID(string OperatorID, DateTime Startdate, DateTime Enddate)
        {
            string strsql = "";
            // A non-empty OperatorID limits the report to that operator. Otherwise the subqueries
            // are correlated on AA.LASTOPERATORID, giving one row per operator.
            if (!string.IsNullOrEmpty(OperatorID))
            {
                strsql = @"SELECT AA.*,OPERATORNAME,COALESCE(( select sum(Money) Money from YBMTADVANCERECORD
                 where  LASTOPERATORID = @OPERATORID AND cancelMark = 1 AND LASTOPERATERTIME >= @STARTTIME AND LASTOPERATERTIME<= @ENDTIME  group by LASTOPERATORID),0) + (select COALESCE(sum(THESELFMONEY),0) from YBMTFEEDETAIL
                 where  LASTOPERATORID = @OPERATORID AND RECORDMAKE = 0 AND FEEMAKE = 0  AND LASTOPERATERTIME >= @STARTTIME AND LASTOPERATERTIME<= @ENDTIME and Feetype = '结算')  AS RETURNMONEY
                 from (
                  SELECT LASTOPERATORID,SUM(Money) MONEY FROM YBMTADVANCERECORD
                WHERE  LASTOPERATORID = @OPERATORID AND  cancelMark = 0  AND LASTOPERATERTIME >= @STARTTIME AND LASTOPERATERTIME<= @ENDTIME 
                GROUP BY LASTOPERATORID
                ) AS AA,T_OPERATOR AS T WHERE AA.LASTOPERATORID = T.OPERATORID";
            }
            else
            {
                strsql = @"SELECT AA.*,OPERATORNAME,COALESCE(( select sum(Money) Money from YBMTADVANCERECORD
                 where LASTOPERATORID = AA.LASTOPERATORID AND cancelMark = 1 AND LASTOPERATERTIME >= @STARTTIME AND LASTOPERATERTIME<= @ENDTIME  group by LASTOPERATORID),0) + (select COALESCE(sum(THESELFMONEY),0) from YBMTFEEDETAIL
                 where LASTOPERATORID = AA.LASTOPERATORID AND RECORDMAKE = 0 AND FEEMAKE = 0  AND LASTOPERATERTIME >= @STARTTIME AND LASTOPERATERTIME<= @ENDTIME and Feetype = '结算')  AS RETURNMONEY
                 from (
                  SELECT LASTOPERATORID,SUM(Money) MONEY FROM YBMTADVANCERECORD
                WHERE  cancelMark = 0  AND LASTOPERATERTIME >= @STARTTIME AND LASTOPERATERTIME<= @ENDTIME 
                GROUP BY LASTOPERATORID
                ) AS AA,T_OPERATOR AS T WHERE AA.LASTOPERATORID = T.OPERATORID";
            }

            // All three parameters are added in both branches; the all-operators statement does
            // not reference @OPERATORID.
            QueryParameterCollection ps = new QueryParameterCollection(6);
            ps.Add("@STARTTIME", Startdate);
            ps.Add("@ENDTIME", Enddate);
            ps.Add("@OPERATORID", OperatorID);

            DataSet ds = new DataSet();
            // Unlike the other methods, there is no try/catch here, so database errors reach the
            // caller unwrapped.
            data.ExecuteDataset(strsql, ps, ds);
            return ds;
        }
    }
}
