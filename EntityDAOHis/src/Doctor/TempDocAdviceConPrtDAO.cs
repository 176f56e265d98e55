/*
 * Reads and writes rows of C_TEMPDOCADVICECONPRT through the IDataAccess given to the constructor.
 * Each row is identified by INHOSID, CURRENTINHOSMARK, PARENTNO, CHILDNO and ROWNO, and carries
 * PAGENO and ISEXEC. insertEntity takes a DataTable, while updateEntity and deleteEntity take a
 * DataSet and read its table of the same name. Each of these three methods runs one statement for
 * each row. deletemost clears every row for one INHOSID and CURRENTINHOSMARK pair. The
 * ArrayList-keyed methods expect the key parts in the order INHOSID, CURRENTINHOSMARK, PARENTNO,
 * CHILDNO, ROWNO. Exceptions are rethrown without wrapping.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityData.His.Doctor;
namespace EntityDAO.His.Doctor
{
	/// <summary>
	/// Summary description for TempDocAdviceConPrtDAO.
	/// </summary>
	public class TempDocAdviceConPrtDAO
	{
       
		/// <summary>
		/// Every method uses this object. The parameterless constructor leaves it null, so an
		/// instance that will run queries must be built with the other constructor.
		/// </summary>
		private IDataAccess data; 
	

		public TempDocAdviceConPrtDAO()
		{
		}

		public TempDocAdviceConPrtDAO( IDataAccess data)
		{
			this.data=data;
		}  
     
		public void insertEntity(DataTable table)
		{
			try
			{
				SqlStruct sqlStruct=new SqlStruct();
                sqlStruct.SqlString = "INSERT INTO C_TEMPDOCADVICECONPRT(CHILDNO, CURRENTINHOSMARK, INHOSID, PAGENO, PARENTNO, ROWNO,ISEXEC ) values ( @CHILDNO, @CURRENTINHOSMARK, @INHOSID, @PAGENO, @PARENTNO, @ROWNO,@ISEXEC)";
                sqlStruct.ParamFields = new ParamField[]{ 
			    														new ParamField("@CHILDNO","CHILDNO"),
			    														new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),
			    														new ParamField("@INHOSID","INHOSID"),
			    														new ParamField("@PAGENO","PAGENO"),
			    														new ParamField("@PARENTNO","PARENTNO"),
			    														new ParamField("@ROWNO","ROWNO"),
			    														new ParamField("@ISEXEC","ISEXEC")
			    														  };
                // Every row is inserted, whatever its RowState, so the caller should pass only the
                // rows to add. Each parameter takes its value from the row column named in its
                // ParamField.
                foreach (DataRow dr in table.Rows)
                {
				    data.ExecuteNonQuery(dr,sqlStruct);
                }

			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		public void updateEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct=new SqlStruct();
                // Only PAGENO and ISEXEC are set, so moving a row to another page number goes
                // through this statement. The five key columns only locate the row.
                sqlStruct.SqlString = "UPDATE C_TEMPDOCADVICECONPRT SET PAGENO=@PAGENO,ISEXEC =@ISEXEC where  INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND PARENTNO=@PARENTNO AND CHILDNO=@CHILDNO AND ROWNO=@ROWNO";
				sqlStruct.ParamFields=new ParamField[]{ 
															new ParamField("@CHILDNO","CHILDNO"),
															new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),
															new ParamField("@INHOSID","INHOSID"),
															new ParamField("@PAGENO","PAGENO"),
															new ParamField("@PARENTNO","PARENTNO"),
															new ParamField("@ROWNO","ROWNO"),
															new ParamField("@ISEXEC","ISEXEC")
														  };
				// Every row of the named table is written, whatever its RowState. If the set has
				// no C_TEMPDOCADVICECONPRT table, the indexer returns null and the loop throws.
				foreach (DataRow dr in entityData.Tables["C_TEMPDOCADVICECONPRT"].Rows)
				{
					data.ExecuteNonQuery(dr,sqlStruct);
				}
			}
			catch (Exception ex)
			{
				throw ex ;
			}
		}

		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct=new SqlStruct();
				sqlStruct.SqlString="DELETE FROM C_TEMPDOCADVICECONPRT  where INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND PARENTNO=@PARENTNO AND CHILDNO=@CHILDNO AND ROWNO=@ROWNO ";
				sqlStruct.ParamFields=new ParamField[]{ 	new ParamField("@INHOSID","INHOSID"),
															new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),
															new ParamField("@PARENTNO","PARENTNO"),
															new ParamField("@CHILDNO","CHILDNO"),
															new ParamField("@ROWNO","ROWNO")
														  };
				// Each row deletes the single database row that matches all five of its key
				// columns.
				foreach (DataRow dr in entityData.Tables["C_TEMPDOCADVICECONPRT"].Rows)
				{
					data.ExecuteNonQuery(dr,sqlStruct);
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
        public void deletemost(string inhosid, int currentInHosMark)
        {
            try
            {
                // Deletes every row of the admission in one statement. For example, inhosid "A"
                // with mark 1 removes all PARENTNO, CHILDNO and ROWNO entries stored under that
                // pair.
                string strSql = "DELETE FROM C_TEMPDOCADVICECONPRT  where INHOSID=@INHOSID AND CURRENTINHOSMARK = @CURRENTINHOSMARK";

                QueryParameterCollection col = new QueryParameterCollection(2);
                col.Add("@INHOSID", inhosid);
                col.Add("@CURRENTINHOSMARK", currentInHosMark);
                data.ExecuteNonQuery(strSql, col);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
	
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                string strSql = "";
                QueryParameterCollection col;

                DataSet ds = new DataSet();
                strSql = "SELECT CHILDNO,CURRENTINHOSMARK,INHOSID,PAGENO,PARENTNO,ROWNO from C_TEMPDOCADVICECONPRT WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND PARENTNO=@PARENTNO AND CHILDNO=@CHILDNO AND ROWNO=@ROWNO";
                col = new QueryParameterCollection(5);
                col.Add("@INHOSID", KeyValue[0]);
                // The mark is converted to int, so "1" binds as 1 and a null element binds as 0.
                // Text that is not a number throws FormatException. A list shorter than five
                // elements throws ArgumentOutOfRangeException.
                col.Add("@CURRENTINHOSMARK", Convert.ToInt32(KeyValue[1]));
                col.Add("@PARENTNO", KeyValue[2]);
                col.Add("@CHILDNO", KeyValue[3]);
                col.Add("@ROWNO", KeyValue[4]);

                data.ExecuteDataset(strSql, col, ds, "C_TEMPDOCADVICECONPRT");
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				string strSql = "SELECT CHILDNO,CURRENTINHOSMARK,INHOSID,PAGENO,PARENTNO,ROWNO" +
								" FROM C_TEMPDOCADVICECONPRT " + 
								" WHERE " + 
								" INHOSID=@INHOSID and " + 
								"CURRENTINHOSMARK=@CURRENTINHOSMARK and " + 
								"PARENTNO=@PARENTNO and " + 
								"CHILDNO=@CHILDNO and " + 
								"ROWNO=@ROWNO";
				QueryParameterCollection col = new QueryParameterCollection(5);
				col.Add("@INHOSID",strKeyValue);
				col.Add("@CURRENTINHOSMARK",Convert.ToInt32(strKeyValue));
				col.Add("@PARENTNO",strKeyValue);
				col.Add("@CHILDNO",strKeyValue);
				col.Add("@ROWNO",strKeyValue);
				DataSet ds = new DataSet();
				data.ExecuteDataset(strSql,col,ds, "C_TEMPDOCADVICECONPRT");
				return ds;
			}
			catch (Exception ex)
			{
				throw ex;
			}   
		}
        public DataSet FindAll( string inhosid, string CURRENTINHOSMARK)
        {
            try
            {
                string strSql = "";
                DataSet ds = new DataSet();
                // The query has no ORDER BY, so the row order is whatever the database returns.
                // The mark string is converted with Convert.ToInt32, so "1" binds as 1 and null
                // binds as 0.
                strSql = "SELECT * from C_TEMPDOCADVICECONPRT  WHERE INHOSID=@INHOSID and CURRENTINHOSMARK=@CURRENTINHOSMARK";
                QueryParameterCollection col = new QueryParameterCollection(2);
                col.Add("@INHOSID", inhosid);
                col.Add("@CURRENTINHOSMARK", Convert.ToInt32(CURRENTINHOSMARK));

                data.ExecuteDataset(strSql, col, ds, "C_TEMPDOCADVICECONPRT");
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
		public void DeleteByPrimaryKey(object strKeyValue)
		{
			try
			{
				string strSql = "Delete FROM C_TEMPDOCADVICECONPRT  WHERE  INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND PARENTNO=@PARENTNO AND CHILDNO=@CHILDNO AND ROWNO=@ROWNO";
				// The key must be an ArrayList in the five-part order that
				// FindByPrimaryKey(ArrayList) uses. Any other type throws InvalidCastException
				// before any SQL runs.
				ArrayList KeyValue = (ArrayList)strKeyValue;
				QueryParameterCollection col = new QueryParameterCollection(5);
				col.Add("@INHOSID",KeyValue[0]);
				col.Add("@CURRENTINHOSMARK",Convert.ToInt32(KeyValue[1]));
				col.Add("@PARENTNO",KeyValue[2]);
				col.Add("@CHILDNO",KeyValue[3]);
				col.Add("@ROWNO",KeyValue[4]);
				data.ExecuteNonQuery(strSql,col);
			}
			catch (Exception ex)
			{
				throw ex;
			}   
		}
	}
}
