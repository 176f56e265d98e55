/*
 * Reads and writes rows of the E_NEWPADQUALITYCTRL_DETAIL table through an injected IDataAccess,
 * turning each result row into an ENewpadqualityctrlDetailData entity. Every query method funnels
 * its reader rows through the GetData mapper, so every result set must carry the column names that
 * mapper reads. The overload chains all end in one worker per operation that assembles the SQL
 * text and runs it. Every failure is rethrown as a LogonException that carries the original
 * message and inner exception. Report queries return a DataSet or a count, and a status update
 * writes DataSet rows back.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityData.His.ErpPad;
using SystemFramework.NewCommon;

namespace EntityDAO.His.ErpPad
{
		public class ENewpadqualityctrlDetailDAO
		{
				/// <summary>
				/// Database access object supplied by the caller; each method here runs its
				/// statements through it.
				/// </summary>
				private IDataAccess data;
        public ENewpadqualityctrlDetailDAO(IDataAccess data)
				{ this.data = data; }

        //构建 ENewpadqualityctrlDetail Entity  
        private ENewpadqualityctrlDetailData GetData(IDataReader reader)
        {
          // Same mapping with no extra per-row callback.
          return this.GetData(reader, null);
        }

        //构建 ENewpadqualityctrlDetail Entity  
        private ENewpadqualityctrlDetailData GetData(IDataReader reader, Action<IDataReader, ENewpadqualityctrlDetailData> action )
				{
            // Every column below is looked up by name, so the query must return all of them,
            // CODENO and SPELLNO included. A DBNull value is skipped, which leaves the property at
            // whatever the new entity holds by default.
            ENewpadqualityctrlDetailData entity = new ENewpadqualityctrlDetailData();
            if (reader["QDETAILID"] != DBNull.Value)
						{
                entity.Qdetailid = reader["QDETAILID"].ToString();
						}
            if (reader["QRECORDID"] != DBNull.Value)
						{
                entity.Qrecordid = reader["QRECORDID"].ToString();
						}
            if (reader["ERPADRECORDID"] != DBNull.Value)
						{
                entity.Erpadrecordid = reader["ERPADRECORDID"].ToString();
						}
            if (reader["PADNAMEID"] != DBNull.Value)
						{
                entity.Padnameid = reader["PADNAMEID"].ToString();
						}
            if (reader["QUESTIONLINEINDEX"] != DBNull.Value)
						{
                // Numeric and date columns go through Convert, so the stored value must be
                // convertible to Int32 or DateTime.
                entity.Questionlineindex = Convert.ToInt32(reader["QUESTIONLINEINDEX"]);
						}
            if (reader["MSGSTATUS"] != DBNull.Value)
						{
                entity.Msgstatus = Convert.ToInt32(reader["MSGSTATUS"]);
						}
            if (reader["QESTIONLEAVEL"] != DBNull.Value)
						{
                entity.Qestionleavel = reader["QESTIONLEAVEL"].ToString();
						}
            if (reader["QUESTIONCONTENT"] != DBNull.Value)
						{
                entity.Questioncontent = reader["QUESTIONCONTENT"].ToString();
						}
            if (reader["QUESTIONMSGID"] != DBNull.Value)
						{
                entity.Questionmsgid = reader["QUESTIONMSGID"].ToString();
						}
            if (reader["QUESTIONMSGNAME"] != DBNull.Value)
						{
                entity.Questionmsgname = reader["QUESTIONMSGNAME"].ToString();
						}
            if (reader["QUESTIONTYPE"] != DBNull.Value)
						{
                entity.Questiontype = reader["QUESTIONTYPE"].ToString();
						}
            if (reader["CHECKDATE"] != DBNull.Value)
						{
                entity.Checkdate = Convert.ToDateTime(reader["CHECKDATE"]);
						}
            if (reader["CHECKEDBY"] != DBNull.Value)
						{
                entity.Checkedby = reader["CHECKEDBY"].ToString();
						}
            if (reader["ASKMEGDATE"] != DBNull.Value)
						{
                entity.Askmegdate = Convert.ToDateTime(reader["ASKMEGDATE"]);
						}
            if (reader["ASKMEGBY"] != DBNull.Value)
						{
                entity.Askmegby = reader["ASKMEGBY"].ToString();
						}
            if (reader["CODENO"] != DBNull.Value)
            {
              entity.CodeNo = reader["CODENO"].ToString();
            }
            if (reader["SPELLNO"] != DBNull.Value)
            {
              entity.SpelNo = reader["SPELLNO"].ToString();
            }
            // The optional callback runs after the standard columns are set, so it can read extra
            // columns or overwrite values already assigned.
            if (action != null)
            {
              action(reader, entity);
            }
            // Called last so that it also covers anything the callback set.
            entity.AcceptChange();
            return entity;
				}

        /// <summary>
        /// Writes all sixteen columns, CHECKDOCTORID included. It returns the count that
        /// ExecuteNonQuery reports.
        /// </summary>
        public int Insert(ENewpadqualityctrlDetailData entity)
				{
						try
						{
								string strSql = " INSERT INTO E_NEWPADQUALITYCTRL_DETAIL (QDETAILID,QRECORDID,ERPADRECORDID,PADNAMEID,QUESTIONLINEINDEX,MSGSTATUS,QESTIONLEAVEL,QUESTIONCONTENT,QUESTIONMSGID,QUESTIONMSGNAME,QUESTIONTYPE,CHECKDATE,CHECKEDBY,ASKMEGDATE,ASKMEGBY,CHECKDOCTORID) VALUES (@QDETAILID,@QRECORDID,@ERPADRECORDID,@PADNAMEID,@QUESTIONLINEINDEX,@MSGSTATUS,@QESTIONLEAVEL,@QUESTIONCONTENT,@QUESTIONMSGID,@QUESTIONMSGNAME,@QUESTIONTYPE,@CHECKDATE,@CHECKEDBY,@ASKMEGDATE,@ASKMEGBY,@CHECKDOCTORID)";
								QueryParameterCollection collection = new QueryParameterCollection();
								collection.Add("@QDETAILID", entity.Qdetailid);
								collection.Add("@QRECORDID", entity.Qrecordid);
								collection.Add("@ERPADRECORDID", entity.Erpadrecordid);
								collection.Add("@PADNAMEID", entity.Padnameid);
								collection.Add("@QUESTIONLINEINDEX", entity.Questionlineindex);
								collection.Add("@MSGSTATUS", entity.Msgstatus);
								collection.Add("@QESTIONLEAVEL", entity.Qestionleavel);
								collection.Add("@QUESTIONCONTENT", entity.Questioncontent);
								collection.Add("@QUESTIONMSGID", entity.Questionmsgid);
								collection.Add("@QUESTIONMSGNAME", entity.Questionmsgname);
								collection.Add("@QUESTIONTYPE", entity.Questiontype);
								collection.Add("@CHECKDATE", entity.Checkdate);
								collection.Add("@CHECKEDBY", entity.Checkedby);
								collection.Add("@ASKMEGDATE", entity.Askmegdate);
								collection.Add("@ASKMEGBY", entity.Askmegby);
                                collection.Add("@CHECKDOCTORID", entity.Checkdoctorid);
								return data.ExecuteNonQuery(strSql, collection);
						}
						catch ( Exception ex )
						{
								// Every method wraps any failure this way, so callers catch
								// LogonException rather than provider exceptions.
								throw new LogonException(ex.Message, ex);
						}
				}

        /// <summary>
        /// Matches on QDETAILID. PADNAMEID is not in the SET list, so this method leaves it
        /// unchanged.
        /// </summary>
        public int Update(ENewpadqualityctrlDetailData entity)
				{
						try
						{
								string strSql = " UPDATE E_NEWPADQUALITYCTRL_DETAIL SET QRECORDID=@QRECORDID,ERPADRECORDID=@ERPADRECORDID,QUESTIONLINEINDEX=@QUESTIONLINEINDEX,MSGSTATUS=@MSGSTATUS,QESTIONLEAVEL=@QESTIONLEAVEL,QUESTIONCONTENT=@QUESTIONCONTENT,QUESTIONMSGID=@QUESTIONMSGID,QUESTIONMSGNAME=@QUESTIONMSGNAME,QUESTIONTYPE=@QUESTIONTYPE,CHECKDATE=@CHECKDATE,CHECKEDBY=@CHECKEDBY,ASKMEGDATE=@ASKMEGDATE,ASKMEGBY=@ASKMEGBY,CHECKDOCTORID=@CHECKDOCTORID WHERE QDETAILID=@QDETAILID";
								QueryParameterCollection collection = new QueryParameterCollection();
								collection.Add("@QRECORDID", entity.Qrecordid);
								collection.Add("@ERPADRECORDID", entity.Erpadrecordid);
								collection.Add("@QUESTIONLINEINDEX", entity.Questionlineindex);
								collection.Add("@MSGSTATUS", entity.Msgstatus);
								collection.Add("@QESTIONLEAVEL", entity.Qestionleavel);
								collection.Add("@QUESTIONCONTENT", entity.Questioncontent);
								collection.Add("@QUESTIONMSGID", entity.Questionmsgid);
								collection.Add("@QUESTIONMSGNAME", entity.Questionmsgname);
								collection.Add("@QUESTIONTYPE", entity.Questiontype);
								collection.Add("@CHECKDATE", entity.Checkdate);
								collection.Add("@CHECKEDBY", entity.Checkedby);
								collection.Add("@ASKMEGDATE", entity.Askmegdate);
								collection.Add("@ASKMEGBY", entity.Askmegby);
                                collection.Add("@CHECKDOCTORID", entity.Checkdoctorid);
								collection.Add("@QDETAILID", entity.Qdetailid);
								return data.ExecuteNonQuery(strSql, collection);
						}
						catch ( Exception ex )
						{
								throw new LogonException(ex.Message, ex);
						}
				}

        /// <summary>
        /// Removes the row with the given key and returns the affected count; a key that matches
        /// nothing yields 0.
        /// </summary>
        public int Delete(string qdetailid)
				{
						try
						{
								string strSql = " DELETE FROM E_NEWPADQUALITYCTRL_DETAIL WHERE QDETAILID=@QDETAILID";
								QueryParameterCollection collection = new QueryParameterCollection();
								collection.Add("@QDETAILID", qdetailid);
								return data.ExecuteNonQuery(strSql, collection);
						}
						catch ( Exception ex )
						{
								throw new LogonException(ex.Message, ex);
						}
				}

        public EntityList<ENewpadqualityctrlDetailData> GetAll()
				{
            // Runs the default SELECT with no ordering.
            return this.GetAll(null, null);
				}

        /// <summary>
        /// When isOrderBy is true, context is treated as the ORDER BY expression. Otherwise it is a
        /// complete SELECT statement that replaces the default one.
        /// </summary>
        public EntityList<ENewpadqualityctrlDetailData> GetAll(bool isOrderBy, string context)
				{
						if ( isOrderBy )
								return this.GetAll(context, null);
						else
								return this.GetAll(null, context);
                }

        /// <summary>
        /// The SQL is built by concatenation. For orderBy "CHECKDATE DESC" with no sqlText, the
        /// default SELECT ends in " ORDER BY CHECKDATE DESC". A caller's sqlText also gets the
        /// ORDER BY appended, so it must not carry its own.
        /// </summary>
        public EntityList<ENewpadqualityctrlDetailData> GetAll(string orderBy, string sqlText)
				{
						try
						{
                EntityList<ENewpadqualityctrlDetailData> entitys = new EntityList<ENewpadqualityctrlDetailData>();
								orderBy = String.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
								// The default SELECT returns empty literals for CODENO and SPELLNO
								// only so that GetData finds those columns; the real values come
								// from FindByPrimaryKey's join.
								sqlText = String.IsNullOrEmpty(sqlText) ? "SELECT QDETAILID,QRECORDID,ERPADRECORDID,QUESTIONLINEINDEX,MSGSTATUS,QESTIONLEAVEL,QUESTIONCONTENT,QUESTIONMSGNAME,QUESTIONTYPE,CHECKDATE,CHECKEDBY,ASKMEGDATE,ASKMEGBY,PADNAMEID,QUESTIONMSGID,'' CODENO,'' SPELLNO FROM E_NEWPADQUALITYCTRL_DETAIL" + orderBy : sqlText + orderBy;
								using ( IDataReader reader = data.ExecuteReader(sqlText) )
								{
										while ( reader.Read() )
										{
                        ENewpadqualityctrlDetailData entity = GetData(reader);
												entitys.Add(entity);
										}
								}
								return entitys;
						}
						catch ( Exception ex )
						{
								throw new LogonException(ex.Message, ex);
						}
				}

        /// <summary>
        /// Filters the default SELECT by whereClause, with no ordering.
        /// </summary>
        public EntityList<ENewpadqualityctrlDetailData> Get(string whereClause)
				{
            return this.Get(whereClause, null, null);
				}

        /// <summary>
        /// Same switch as the GetAll(bool, string) overload: context is either the ORDER BY text or
        /// a replacement SELECT.
        /// </summary>
        public EntityList<ENewpadqualityctrlDetailData> Get(string whereClause, bool isOrderBy, string context)
				{
						if ( isOrderBy )
								return this.Get(whereClause, context, null);
						else
								return this.Get(whereClause, null, context);
                }

        /// <summary>
        /// whereClause is given without the WHERE keyword; for example, "QRECORDID='7'" becomes "
        /// WHERE QRECORDID='7'". It is appended to a custom sqlText as well, so that text must end
        /// where a WHERE can follow.
        /// </summary>
        public EntityList<ENewpadqualityctrlDetailData> Get(string whereClause, string orderBy, string sqlText)
				{
						try
						{
                EntityList<ENewpadqualityctrlDetailData> entitys = new EntityList<ENewpadqualityctrlDetailData>();
								whereClause = String.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
								orderBy = String.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
								sqlText = String.IsNullOrEmpty(sqlText) ? "SELECT QDETAILID,QRECORDID,ERPADRECORDID,QUESTIONLINEINDEX,MSGSTATUS,QESTIONLEAVEL,QUESTIONCONTENT,QUESTIONMSGNAME,QUESTIONTYPE,CHECKDATE,CHECKEDBY,ASKMEGDATE,ASKMEGBY,PADNAMEID,QUESTIONMSGID,'' CODENO,'' SPELLNO FROM E_NEWPADQUALITYCTRL_DETAIL" + whereClause + orderBy : sqlText + whereClause + orderBy;
								using ( IDataReader reader = data.ExecuteReader(sqlText) )
								{
										while ( reader.Read() )
										{
                        ENewpadqualityctrlDetailData entity = GetData(reader);
												entitys.Add(entity);
										}
								}
								return entitys;
						}
						catch ( Exception ex )
						{
								throw new LogonException(ex.Message, ex);
						}
				}

        /// <summary>
        /// Looks up one row by QDETAILID using the default SELECT.
        /// </summary>
        public ENewpadqualityctrlDetailData GetByPrimaryKey(string qdetailid)
				{
            return this.GetByPrimaryKey(qdetailid, null);
				}

        public ENewpadqualityctrlDetailData GetByPrimaryKey(string qdetailid, string sqlText)
				{
						try
						{
                ENewpadqualityctrlDetailData entity = null;
								sqlText = String.IsNullOrEmpty(sqlText) ? "SELECT QDETAILID,QRECORDID,ERPADRECORDID,QUESTIONLINEINDEX,MSGSTATUS,QESTIONLEAVEL,QUESTIONCONTENT,QUESTIONMSGNAME,QUESTIONTYPE,CHECKDATE,CHECKEDBY,ASKMEGDATE,ASKMEGBY,PADNAMEID,QUESTIONMSGID,'' CODENO,'' SPELLNO FROM E_NEWPADQUALITYCTRL_DETAIL WHERE QDETAILID=@QDETAILID" : sqlText;
								QueryParameterCollection collection = new QueryParameterCollection();
								collection.Add("@QDETAILID", qdetailid);
								using ( IDataReader reader = data.ExecuteReader(sqlText, collection) )
								{
										// Each row overwrites entity, so if several rows come back
										// the last one is returned. If none come back the result
										// is null.
										while ( reader.Read() )
										{
												entity = GetData(reader);
										}
								}
								return entity;
						}
						catch ( Exception ex )
						{
								throw new LogonException(ex.Message, ex);
						}
				}

        //根据住院号及住院次数查询相关数据
        public EntityList<ENewpadqualityctrlDetailData> FindByPrimaryKey(ArrayList KeyValue)
        {
          try
          {
            EntityList<ENewpadqualityctrlDetailData> listResult = new EntityList<ENewpadqualityctrlDetailData>();

            SqlStruct xsql = new SqlStruct();
            String sqlStrng = "";

            // The WHERE tests columns of B, so detail rows without a matching record row are
            // dropped despite the left join. The join to C supplies the real CODENO and SPELLNO
            // values.
            sqlStrng = " select A.*,C.CODENO,C.SPELLNO from E_NEWPADQUALITYCTRL_DETAIL A " +
              " left join E_NEWPADQUALITYCTRL_RECORD B ON A.QRECORDID=B.QRECORDID "+
              " left join E_PADQUESTION_MESG C on A.QUESTIONMSGID=C.QUESTIONMSGID" +
              " WHERE  B.INHOSID=@INHOSID AND B.INHOSTIMES=@CURRENTINHOSMARK  ";

            QueryParameterCollection queryParam = new QueryParameterCollection(2);
            queryParam.Add("@INHOSID", KeyValue[0]);
            queryParam.Add("@CURRENTINHOSMARK", KeyValue[1]);

            ENewpadqualityctrlDetailData tmpEntity = new ENewpadqualityctrlDetailData();
            using (IDataReader reader = this.data.ExecuteReader(sqlStrng, queryParam))
            {
              while (reader.Read())
              {
                tmpEntity = this.GetData(reader);
                listResult.Add(tmpEntity);
              }
            }
            return listResult;
          }
          catch (Exception ex)
          {
            throw new LogonException(ex.Message, ex);
          }
        }

        /// <summary>
        /// strCondition is appended straight after "EPR.INHOSID IS NOT NULL", so it must start with
        /// a connector such as " AND ...". An empty string returns every detail row that has a
        /// record row with an INHOSID.
        /// </summary>
        public DataSet GetQuilityContrlDetialReportData(string strCondition)
        {
          try
          {
            DataSet ds = new DataSet();
            // ASKRESULT maps MSGSTATUS 0 to '未确认'. Any other value, NULL included, falls to ELSE
            // and gives '已确认'.
            string strSql = " select CASE EPD.MSGSTATUS WHEN 0 THEN '未确认' ELSE '已确认' END AS ASKRESULT, TO1.OFFICE AS INHOSOFFICE ,EPR.CHECKESTATUS,EPR.INHOSID,TU.USERNAME, EPR.VISITTIMES,EPD.*,TP.*" +
                              "  from E_NEWPADQUALITYCTRL_DETAIL EPD " +
                              "  left join E_NEWPADQUALITYCTRL_RECORD EPR ON EPR.QRECORDID=EPD.QRECORDID " +
                              "  left join T_PATIENT_INFO TP ON EPR.DIAGNOSEID=TP.DIAGNOSEID " +
                              "  left join T_OFFICE TO1 ON EPR.INHOSOFFICEID=TO1.OFFICEID " +
                              "  left join T_USERS TU ON EPR.CHARGEDOCTORID=TU.USERID" +
                                   " where EPR.INHOSID IS NOT NULL" + strCondition;


            // The result fills a DataSet table named E_PADQUALITYCTRL_DETAIL, and callers look it
            // up under that name.
            data.ExecuteDataset(strSql, ds, "E_PADQUALITYCTRL_DETAIL");
            return ds;
          }
          catch (Exception ex)
          {
            throw new LogonException(ex.Message, ex);
          }
        }

        /// <summary>
        /// Only the first table of the DataSet is read. Each of its rows produces its own UPDATE
        /// keyed on QDETAILID.
        /// </summary>
        public void UpdateStatus(DataSet entity)
        {
          try
          {
            foreach (DataRow dr in entity.Tables[0].Rows)
            {
              SqlStruct xsql = new SqlStruct();
              xsql.SqlString = "UPDATE E_NEWPADQUALITYCTRL_DETAIL SET MSGSTATUS=@MSGSTATUS,ASKMEGDATE=@ASKMEGDATE,ASKMEGBY=@ASKMEGBY WHERE QDETAILID=@QDETAILID";
              // Each ParamField pairs a statement parameter with the column of the current row
              // that is named for it. That table must therefore contain MSGSTATUS, ASKMEGDATE,
              // ASKMEGBY and QDETAILID.
              ParamField[] paraFieldsYJ = new ParamField[4]
                          {
                             new ParamField("@MSGSTATUS","MSGSTATUS"),
                             new ParamField("@ASKMEGDATE","ASKMEGDATE"),
                             new ParamField("@ASKMEGBY","ASKMEGBY"),
                           
                             new ParamField("@QDETAILID","QDETAILID")
                          };
              xsql.ParamFields = paraFieldsYJ;
              // The statements run one per row with no transaction opened here. If a later row
              // fails, updates already run for earlier rows are not undone by this method.
              data.ExecuteNonQuery(dr, xsql);
            }

          }
          catch (Exception ex)
          {
            throw new LogonException(ex.Message, ex);
          }

        }
        /// <summary>
        /// Counts rows with the same base FROM and WHERE as the report query, for use with the same
        /// strCondition. Only the EPD and EPR aliases are joined here, so the condition can refer
        /// only to those two.
        /// </summary>
        public int GetQuilityContrlDetialReportNum(string strCondition)
        {
          try
          {
            DataSet ds = new DataSet();
            string strSql = " select count(*) " +
                                  "  from E_NEWPADQUALITYCTRL_DETAIL EPD " +
                                  "  left join E_NEWPADQUALITYCTRL_RECORD EPR ON EPR.QRECORDID=EPD.QRECORDID " +
                                   " where EPR.INHOSID IS NOT NULL" + strCondition;

            // COUNT(*) comes back as a single scalar, and Convert.ToInt32 turns it into the int
            // returned.
            int result = Convert.ToInt32(data.ExecuteScalar(strSql));
            return result;
          }
          catch (Exception ex)
          {
            throw new LogonException(ex.Message, ex);
          }
        }
    }
}
