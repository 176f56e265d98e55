/*
 * Reads and writes rows of the YB_TOKEEPMEDICAREFEE table as YBTokeepmedicarefeeData entities
 * through an IDataAccess passed to the constructor. Insert, Update and Delete build parameterized
 * statements. GetAll, Get and GetByPrimaryKey run a query and turn each reader row into an entity
 * through GetData; Get also passes a callback that fills the joined patient and type names. The
 * remaining methods return raw DataSets, joining stay, balance, patient, charge kind and office
 * tables, plus a grouped summary of paid rows over a time range. Each method that runs SQL
 * rethrows any exception as LogonException, carrying the original message and inner exception.
 */
using System;
using System.Data.OleDb;
using System.Data;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityData.His.Medicare;

namespace EntityDAO.His.Medicare
{
    public class YBTokeepmedicarefeeDAO
    {
		/// <summary>
		/// Set once by the constructor; every statement and query in this class runs through it.
		/// </summary>
		private IDataAccess data;
		public YBTokeepmedicarefeeDAO ( IDataAccess data )
		{
			this.data = data;
		}
		private static Action<IDataReader,YBTokeepmedicarefeeData> bf;

		/// <summary>
		/// Maps a row with only the standard columns and no extra callback.
		/// </summary>
		private YBTokeepmedicarefeeData GetData( IDataReader reader )
		{
		    return GetData( reader, null );
		}

		/// <summary>
		/// Copies each column only when it is not DBNull, so a null column leaves the entity's
		/// default value. Every column here except OUTRETURN and PATCHMONEY is read without a
		/// presence check, so the query feeding the reader must select all of them.
		/// </summary>
		private YBTokeepmedicarefeeData GetData( IDataReader reader, Action<IDataReader,YBTokeepmedicarefeeData> action )
		{
		    YBTokeepmedicarefeeData entity = new YBTokeepmedicarefeeData();
		    if( reader["AFFIRMOPERATOR"] != DBNull.Value )
		    {
		        entity.Affirmoperator = reader["AFFIRMOPERATOR"].ToString();
		    }
		    if( reader["AFFIRMTIME"] != DBNull.Value )
		    {
		        entity.Affirmtime = Convert.ToDateTime( reader["AFFIRMTIME"] );
		    }
		    if( reader["CURRENTINHOSMARK"] != DBNull.Value )
		    {
		        entity.Currentinhosmark = Convert.ToInt32( reader["CURRENTINHOSMARK"] );
		    }
		    if( reader["DIAGNOSEID"] != DBNull.Value )
		    {
		        entity.Diagnoseid = reader["DIAGNOSEID"].ToString();
		    }
		    if( reader["DISCOUNTPAY"] != DBNull.Value )
		    {
		        entity.Discountpay = Convert.ToDecimal( reader["DISCOUNTPAY"] );
		    }
		    if( reader["INHOSID"] != DBNull.Value )
		    {
		        entity.Inhosid = reader["INHOSID"].ToString();
		    }
		    if( reader["ISAFFIRM"] != DBNull.Value )
		    {
		        entity.Isaffirm = Convert.ToInt32( reader["ISAFFIRM"] );
		    }
		    if( reader["ISPAY"] != DBNull.Value )
		    {
		        entity.Ispay = Convert.ToInt32( reader["ISPAY"] );
		    }
		    if( reader["LID"] != DBNull.Value )
		    {
		        entity.Lid = reader["LID"].ToString();
		    }
		    if( reader["MEDICARENO"] != DBNull.Value )
		    {
		        entity.Medicareno = reader["MEDICARENO"].ToString();
		    }
		    if( reader["MEDICARETYPE"] != DBNull.Value )
		    {
		        entity.Medicaretype = reader["MEDICARETYPE"].ToString();
		    }
		    if( reader["MEMO"] != DBNull.Value )
		    {
		        entity.Memo = reader["MEMO"].ToString();
		    }
		    if( reader["PAYOPERATOR"] != DBNull.Value )
		    {
		        entity.Payoperator = reader["PAYOPERATOR"].ToString();
		    }
		    if( reader["PAYTIME"] != DBNull.Value )
		    {
		        entity.Paytime = Convert.ToDateTime( reader["PAYTIME"] );
		    }
		    if( reader["PERSONALMONEY"] != DBNull.Value )
		    {
		        entity.Personalmoney = Convert.ToDecimal( reader["PERSONALMONEY"] );
		    }
		    if( reader["TOTALMONEY"] != DBNull.Value )
		    {
		        entity.Totalmoney = Convert.ToDecimal( reader["TOTALMONEY"] );
		    }
            // These two columns are checked with HasColumn first because only Get's default query
            // selects them. The default queries of GetAll and GetByPrimaryKey lack them, so for
            // those results the two fields stay unset.
            if (DataRecordColumns.HasColumn(reader, "OUTRETURN") && reader["OUTRETURN"] != DBNull.Value)
            {
                entity.OutReturn = Convert.ToDecimal(reader["OUTRETURN"]);
            }
            if (DataRecordColumns.HasColumn(reader, "PATCHMONEY") && reader["PATCHMONEY"] != DBNull.Value)
            {
                entity.PatchMoney = Convert.ToDecimal(reader["PATCHMONEY"]);
            }
 
		    // The callback runs after the standard columns, so a caller can add fields from extra
		    // joined columns, as Get does with the patient and type names.
		    if ( action != null )
		    {
			    action( reader, entity );
            }
            entity.AcceptChange();
			return entity;
		}


		/// <summary>
		/// Writes all 16 stored columns, LID included, and returns the affected row count from
		/// ExecuteNonQuery. OutReturn and PatchMoney are not stored; Get derives them from
		/// H_BALANCE_RECORD.
		/// </summary>
		public int Insert( YBTokeepmedicarefeeData entity )
		{
			try
			{
				string sqlText = @"INSERT INTO YB_TOKEEPMEDICAREFEE (AFFIRMOPERATOR,AFFIRMTIME,CURRENTINHOSMARK,DIAGNOSEID,DISCOUNTPAY,INHOSID,ISAFFIRM,ISPAY,LID,MEDICARENO,MEDICARETYPE,MEMO,PAYOPERATOR,PAYTIME,PERSONALMONEY,TOTALMONEY) VALUES (@AFFIRMOPERATOR,@AFFIRMTIME,@CURRENTINHOSMARK,@DIAGNOSEID,@DISCOUNTPAY,@INHOSID,@ISAFFIRM,@ISPAY,@LID,@MEDICARENO,@MEDICARETYPE,@MEMO,@PAYOPERATOR,@PAYTIME,@PERSONALMONEY,@TOTALMONEY)";									
				QueryParameterCollection parameters = new QueryParameterCollection();
				parameters.Add("@AFFIRMOPERATOR", entity.Affirmoperator);
				parameters.Add("@AFFIRMTIME", entity.Affirmtime);
				parameters.Add("@CURRENTINHOSMARK", entity.Currentinhosmark);
				parameters.Add("@DIAGNOSEID", entity.Diagnoseid);
				parameters.Add("@DISCOUNTPAY", entity.Discountpay);
				parameters.Add("@INHOSID", entity.Inhosid);
				parameters.Add("@ISAFFIRM", entity.Isaffirm);
				parameters.Add("@ISPAY", entity.Ispay);
				parameters.Add("@LID", entity.Lid);
				parameters.Add("@MEDICARENO", entity.Medicareno);
				parameters.Add("@MEDICARETYPE", entity.Medicaretype);
				parameters.Add("@MEMO", entity.Memo);
				parameters.Add("@PAYOPERATOR", entity.Payoperator);
				parameters.Add("@PAYTIME", entity.Paytime);
				parameters.Add("@PERSONALMONEY", entity.Personalmoney);
				parameters.Add("@TOTALMONEY", entity.Totalmoney);

				return this.data.ExecuteNonQuery( sqlText, parameters );
			}
			catch ( Exception ex)
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		/// <summary>
		/// Overwrites every stored column except LID on the row whose LID matches, and returns the
		/// affected row count, which is 0 when no row has that LID.
		/// </summary>
		public int Update( YBTokeepmedicarefeeData entity )
		{
			try
			{
				string sqlText = @"UPDATE YB_TOKEEPMEDICAREFEE SET AFFIRMOPERATOR=@AFFIRMOPERATOR,AFFIRMTIME=@AFFIRMTIME,CURRENTINHOSMARK=@CURRENTINHOSMARK,DIAGNOSEID=@DIAGNOSEID,DISCOUNTPAY=@DISCOUNTPAY,INHOSID=@INHOSID,ISAFFIRM=@ISAFFIRM,ISPAY=@ISPAY,MEDICARENO=@MEDICARENO,MEDICARETYPE=@MEDICARETYPE,MEMO=@MEMO,PAYOPERATOR=@PAYOPERATOR,PAYTIME=@PAYTIME,PERSONALMONEY=@PERSONALMONEY,TOTALMONEY=@TOTALMONEY WHERE LID=@LID";									
				QueryParameterCollection parameters = new QueryParameterCollection();
				parameters.Add("@AFFIRMOPERATOR", entity.Affirmoperator);
				parameters.Add("@AFFIRMTIME", entity.Affirmtime);
				parameters.Add("@CURRENTINHOSMARK", entity.Currentinhosmark);
				parameters.Add("@DIAGNOSEID", entity.Diagnoseid);
				parameters.Add("@DISCOUNTPAY", entity.Discountpay);
				parameters.Add("@INHOSID", entity.Inhosid);
				parameters.Add("@ISAFFIRM", entity.Isaffirm);
				parameters.Add("@ISPAY", entity.Ispay);
				parameters.Add("@MEDICARENO", entity.Medicareno);
				parameters.Add("@MEDICARETYPE", entity.Medicaretype);
				parameters.Add("@MEMO", entity.Memo);
				parameters.Add("@PAYOPERATOR", entity.Payoperator);
				parameters.Add("@PAYTIME", entity.Paytime);
				parameters.Add("@PERSONALMONEY", entity.Personalmoney);
				parameters.Add("@TOTALMONEY", entity.Totalmoney);

					 // Adding LID after the SET values keeps the parameter order the same as the
					 // placeholder order, which matters for any provider that binds by position.
					 parameters.Add("@LID", entity.Lid);

				return this.data.ExecuteNonQuery( sqlText, parameters );
			}
			catch ( Exception ex)
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		/// <summary>
		/// Returns the number of rows removed, which is 0 when the LID is not present.
		/// </summary>
		public int Delete( string lid )
		{
			try
			{
				string sqlText = @"DELETE FROM YB_TOKEEPMEDICAREFEE WHERE LID=@LID";
				QueryParameterCollection parameters = new QueryParameterCollection();
				parameters.Add("@LID", lid);
					
				
				return this.data.ExecuteNonQuery( sqlText, parameters );
			}
			catch ( Exception ex)
			{
				throw new LogonException( ex.Message, ex );
			}
		}
		
		
		
		/// <summary>
		/// Uses the default single-table select with no ordering.
		/// </summary>
		public EntityList<YBTokeepmedicarefeeData> GetAll()
		{
		    return this.GetAll( null, null );
		}

		/// <summary>
		/// isOrderBy decides the role of context. For example, GetAll(true, "PAYTIME DESC") runs
		/// the default select followed by " ORDER BY PAYTIME DESC", while GetAll(false, someQuery)
		/// runs someQuery unchanged.
		/// </summary>
		public EntityList<YBTokeepmedicarefeeData> GetAll( bool isOrderBy, string context )
		{
		    if( isOrderBy )
		    {
		        return this.GetAll( context, null );
		    }
		    else
		    {
		        return this.GetAll( null, context );
		    }
		}

		/// <summary>
		/// A non-empty sqlText replaces the default select, and orderBy is appended to whichever
		/// query is used. The result is an empty list when no rows match.
		/// </summary>
		public EntityList<YBTokeepmedicarefeeData> GetAll( string orderBy, string sqlText )
		{
			try
			{
				EntityList<YBTokeepmedicarefeeData> entityList = new EntityList<YBTokeepmedicarefeeData>();
				
				System.String strOrderBy = string.IsNullOrEmpty( orderBy ) ? String.Empty : " ORDER BY " + orderBy;
				// A replacement query must still select every column that GetData reads without a
				// presence check.
				System.String strSqlText = string.IsNullOrEmpty( sqlText ) ? @"SELECT AFFIRMOPERATOR,AFFIRMTIME,CURRENTINHOSMARK,DIAGNOSEID,DISCOUNTPAY,INHOSID,ISAFFIRM,ISPAY,LID,MEDICARENO,MEDICARETYPE,MEMO,PAYOPERATOR,PAYTIME,PERSONALMONEY,TOTALMONEY FROM YB_TOKEEPMEDICAREFEE" + strOrderBy : sqlText + strOrderBy;
				
				// The using block disposes the reader even when GetData throws part way through
				// the rows.
				using ( IDataReader reader = this.data.ExecuteReader( strSqlText ) )
				{
					while( reader.Read() )
					{
						YBTokeepmedicarefeeData entity = GetData( reader );
							
						entityList.Add( entity );
					}
				}
				
				return entityList;
			}
			catch ( Exception ex)
			{
				throw new LogonException( ex.Message, ex );
			}
		}
		
		
		/// <summary>
		/// Filters the default joined query with no ordering.
		/// </summary>
		public EntityList<YBTokeepmedicarefeeData> Get(string whereClause)
		{
		    return this.Get( whereClause, null, null );
		}

		/// <summary>
		/// Same switch as GetAll: context is the ORDER BY expression when isOrderBy is true,
		/// otherwise a replacement query.
		/// </summary>
		public EntityList<YBTokeepmedicarefeeData> Get(string whereClause, bool isOrderBy, string context )
		{
		    if( isOrderBy )
		    {
		        return this.Get( whereClause, context, null );
		    }
		    else
		    {
		        return this.Get( whereClause, null, context );
		    }
		}

		/// <summary>
		/// The query is built as base + " WHERE " + whereClause + " ORDER BY " + orderBy, skipping
		/// empty parts. For example, Get("A.ISPAY=1", "A.PAYTIME", null) produces the joined select
		/// followed by " WHERE A.ISPAY=1 ORDER BY A.PAYTIME".
		/// </summary>
		public EntityList<YBTokeepmedicarefeeData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
				EntityList<YBTokeepmedicarefeeData> entityList = new EntityList<YBTokeepmedicarefeeData>();
				
				System.String strWhereClause = string.IsNullOrEmpty( whereClause ) ? String.Empty : " WHERE " + whereClause;
				System.String strOrderBy = string.IsNullOrEmpty( orderBy ) ? String.Empty : " ORDER BY " + orderBy;
				// Left joins keep every fee row, even one with no patient, type or balance match.
				// YB_MEDICARETYPE also has a LID column, so filters on LID should be written as
				// A.LID. The subquery collapses the balance rows of a stay, excluding OPERATETYPE
				// 4, into one row per INHOSID and CURRENTINHOSMARK. For example, returns of 10+5
				// and 20+0 give OUTRETURN 35. A stay with no such rows joins to NULLs, which
				// GetData skips.
				System.String strSqlText = string.IsNullOrEmpty( sqlText ) ? @"SELECT AFFIRMOPERATOR,AFFIRMTIME,A.CURRENTINHOSMARK,A.DIAGNOSEID,A.DISCOUNTPAY,A.INHOSID,ISAFFIRM,ISPAY,A.LID,MEDICARENO,A.MEDICARETYPE,A.MEMO,A.PAYOPERATOR,PAYTIME,A.PERSONALMONEY,A.TOTALMONEY,B.PATIENTNAME,C.TYPENAME,H_BALANCE_RECORD.OUTRETURN,H_BALANCE_RECORD.PATCHMONEY FROM YB_TOKEEPMEDICAREFEE A left JOIN T_PATIENT_INFO B ON A.DIAGNOSEID=B.DIAGNOSEID left JOIN YB_MEDICARETYPE C ON A.MEDICARETYPE=C.LID left JOIN (SELECT INHOSID,CURRENTINHOSMARK,SUM(CASHRETURN + CHEQUERETURN) AS OUTRETURN,SUM(PATCHMONEY) AS PATCHMONEY FROM H_BALANCE_RECORD WHERE OPERATETYPE<>4 GROUP BY INHOSID,CURRENTINHOSMARK) H_BALANCE_RECORD ON A.INHOSID = H_BALANCE_RECORD.INHOSID AND A.CURRENTINHOSMARK = H_BALANCE_RECORD.CURRENTINHOSMARK " + strWhereClause + strOrderBy : sqlText + strWhereClause + strOrderBy;

 
				using ( IDataReader reader = this.data.ExecuteReader( strSqlText ) )
				{
					while( reader.Read() )
					{
						// PATIENTNAME and TYPENAME are read without a presence check, so a
						// replacement sqlText must select both columns or the callback throws.
						var entity = GetData( reader, delegate( IDataReader iDataReader, YBTokeepmedicarefeeData entityEx ) 
						{ 
					   		 if( iDataReader["PATIENTNAME"] != DBNull.Value )
					         {
					             entityEx.PatientName = iDataReader["PATIENTNAME"].ToString();
					         }

					   		 if( iDataReader["TYPENAME"] != DBNull.Value )
					         {
					             entityEx.MedicaretypeName = iDataReader["TYPENAME"].ToString();
					         }
					    } );
							
						entityList.Add( entity );
					}
				}
				
				return entityList;
			}
			catch ( Exception ex)
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		
		
		/// <summary>
		/// Uses the default single-table query keyed on LID.
		/// </summary>
		public YBTokeepmedicarefeeData GetByPrimaryKey( string lid)
		{
		    return this.GetByPrimaryKey( lid, null );
		}

		public YBTokeepmedicarefeeData GetByPrimaryKey( string lid, string sqlText )
		{
			try
			{
				YBTokeepmedicarefeeData entity = null;
				
				System.String strSqlText = string.IsNullOrEmpty( sqlText ) ? @"SELECT AFFIRMOPERATOR,AFFIRMTIME,CURRENTINHOSMARK,DIAGNOSEID,DISCOUNTPAY,INHOSID,ISAFFIRM,ISPAY,LID,MEDICARENO,MEDICARETYPE,MEMO,PAYOPERATOR,PAYTIME,PERSONALMONEY,TOTALMONEY FROM YB_TOKEEPMEDICAREFEE WHERE LID=@LID" : sqlText;

				QueryParameterCollection parameters = new QueryParameterCollection();
				parameters.Add("@LID", lid);

				
				using ( IDataReader reader = this.data.ExecuteReader( strSqlText, parameters ) )
				{
					while( reader.Read() )
					{
						entity = GetData( reader );
					}
				}
				
				return entity;
			}
			catch ( Exception ex)
			{
				throw new LogonException( ex.Message, ex );
			}
		}

        /// <summary>
        /// 获取住院信息 入院
        /// </summary>
        public DataSet GetInHosInfo(string _InhosID)
        {
            try
            {
                System.Data.DataSet DS = new System.Data.DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection();
                // Inner joins from the admission record with balance rows of OPERATETYPE 1. A stay
                // lacking a matching patient, charge kind, office or such a balance row yields no
                // rows, and several matching balance rows yield several rows. OUTRETURN here is
                // computed per balance row, not summed.
                System.String strSqlText = @" SELECT A.INHOSID,A.CURRENTINHOSMARK,A.DIAGNOSEID,C.PATIENTNAME,C.SEX,C.AGE,
 D.CHARGEKIND,E.OFFICE,A.ENTERHOSDATE,B.BALANCEDATE,
 A.TOTALCONSUMEMONEY,C.MEDICARESAFETYID,B.DISCOUNTPAY,B.PERSONALMONEY,B.CASHRETURN + B.CHEQUERETURN AS OUTRETURN,B.PATCHMONEY 
 FROM H_INHOS_RECORD A,H_BALANCE_RECORD B,T_PATIENT_INFO C,S_CHARGE_KIND D,T_OFFICE E 
 WHERE A.INHOSID=B.INHOSID AND A.CURRENTINHOSMARK=B.CURRENTINHOSMARK AND A.DIAGNOSEID=C.DIAGNOSEID 
 AND D.CHARGEKINDID=A.FEETYPEID AND E.OFFICEID=A.INHOSOFFICEID and b.OPERATETYPE=1 
 AND A.INHOSID=@INHOSID ";

                parameters.Add("@INHOSID", _InhosID);
                // ExecuteDataset fills DS, and DS is returned even when the query matched nothing.
                this.data.ExecuteDataset(strSqlText, parameters, DS);
                return DS;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取住院信息 出院
        /// </summary>
        public DataSet GetOutHosInfo(string _InhosID)
        {
            try
            {
                System.Data.DataSet DS = new System.Data.DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection();
                // Same shape as the admission query, but reads H_LEAVEHOS_RECORD and keeps only
                // balance rows with OPERATETYPE 3.
                System.String strSqlText = @" SELECT A.INHOSID,A.CURRENTINHOSMARK,A.DIAGNOSEID,C.PATIENTNAME,C.SEX,C.AGE,
 D.CHARGEKIND,E.OFFICE,A.ENTERHOSDATE,B.BALANCEDATE,
 A.TOTALCONSUMEMONEY,C.MEDICARESAFETYID,B.DISCOUNTPAY,B.PERSONALMONEY,B.CASHRETURN + B.CHEQUERETURN AS OUTRETURN,B.PATCHMONEY 
 FROM H_LEAVEHOS_RECORD A,H_BALANCE_RECORD B,T_PATIENT_INFO C,S_CHARGE_KIND D,T_OFFICE E 
 WHERE A.INHOSID=B.INHOSID AND A.CURRENTINHOSMARK=B.CURRENTINHOSMARK AND A.DIAGNOSEID=C.DIAGNOSEID 
 AND D.CHARGEKINDID=A.FEETYPEID AND E.OFFICEID=A.INHOSOFFICEID and b.OPERATETYPE=3 
 AND A.INHOSID=@INHOSID ";

                parameters.Add("@INHOSID", _InhosID);
                this.data.ExecuteDataset(strSqlText, parameters, DS);
                return DS;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取需要预审核的信息
        /// </summary>
        public DataSet GetInfoByLID(string _LID)
        {
            try
            {
                System.Data.DataSet DS = new System.Data.DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection();
                // Joins the fee row to its stay through the discharge table in the first branch
                // and the admission table in the second. A stay recorded in only one of them still
                // returns rows. UNION drops rows that are identical across the two branches, and
                // there is no OPERATETYPE filter, so each balance row of the stay gives its own
                // row.
                System.String strSqlText = @" SELECT YB.*,C.PATIENTNAME,C.SEX,C.AGE,
 D.CHARGEKIND,E.OFFICE,A.ENTERHOSDATE,B.BALANCEDATE,B.CASHRETURN + B.CHEQUERETURN AS OUTRETURN,B.PATCHMONEY 
 FROM YB_TOKEEPMEDICAREFEE YB,H_LEAVEHOS_RECORD A,H_BALANCE_RECORD B,T_PATIENT_INFO C,S_CHARGE_KIND D,T_OFFICE E 
 WHERE YB.INHOSID=A.INHOSID AND YB.CURRENTINHOSMARK=A.CURRENTINHOSMARK AND 
 A.INHOSID=B.INHOSID AND A.CURRENTINHOSMARK=B.CURRENTINHOSMARK AND A.DIAGNOSEID=C.DIAGNOSEID 
 AND D.CHARGEKINDID=A.FEETYPEID AND E.OFFICEID=A.INHOSOFFICEID AND YB.LID=@LID
 UNION
 SELECT YB.*,C.PATIENTNAME,C.SEX,C.AGE,
 D.CHARGEKIND,E.OFFICE,A.ENTERHOSDATE,B.BALANCEDATE,B.CASHRETURN + B.CHEQUERETURN AS OUTRETURN,B.PATCHMONEY 
 FROM YB_TOKEEPMEDICAREFEE YB,H_INHOS_RECORD A,H_BALANCE_RECORD B,T_PATIENT_INFO C,S_CHARGE_KIND D,T_OFFICE E 
 WHERE YB.INHOSID=A.INHOSID AND YB.CURRENTINHOSMARK=A.CURRENTINHOSMARK AND 
 A.INHOSID=B.INHOSID AND A.CURRENTINHOSMARK=B.CURRENTINHOSMARK AND A.DIAGNOSEID=C.DIAGNOSEID 
 AND D.CHARGEKINDID=A.FEETYPEID AND E.OFFICEID=A.INHOSOFFICEID AND YB.LID=@LID ";

                // One @LID entry supplies the placeholder used in both branches of the union.
                parameters.Add("@LID", _LID);
                this.data.ExecuteDataset(strSqlText, parameters, DS);
                return DS;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取报表数据
        /// </summary>
        public DataSet GetInfoToRep(DateTime _STARTTIME, DateTime _ENDTIME)
        {
            try
            {
                System.Data.DataSet DS = new System.Data.DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection();
                // Sums paid rows (ISPAY=1) per medicare type name, with PAYTIME in the half-open
                // range [start, end). For example, a start at midnight and an end at the next
                // midnight cover exactly one day, with no overlap between consecutive days. Rows
                // whose MEDICARETYPE matches no YB_MEDICARETYPE LID are left out. COALESCE turns
                // an all-null sum into 0, and PCOUNT is the number of fee rows in each group.
                System.String strSqlText = @" SELECT B.TYPENAME,COALESCE(SUM(A.TOTALMONEY),0) AS TOTALMONEY,
 COALESCE(SUM(A.DISCOUNTPAY),0) AS DISCOUNTPAY,COALESCE(SUM(A.PERSONALMONEY),0) AS PERSONALMONEY,
 COUNT(A.LID) AS PCOUNT
 FROM YB_TOKEEPMEDICAREFEE A,YB_MEDICARETYPE B
 WHERE A.MEDICARETYPE=B.LID AND A.ISPAY=1 AND A.PAYTIME>=@STARTTIME AND A.PAYTIME<@ENDTIME
 GROUP BY B.TYPENAME ";

                parameters.Add("@STARTTIME", _STARTTIME);
                parameters.Add("@ENDTIME", _ENDTIME);
                // Both parameters are added in the order their placeholders appear in the
                // statement.
                this.data.ExecuteDataset(strSqlText, parameters, DS);
                return DS;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
	}
}
