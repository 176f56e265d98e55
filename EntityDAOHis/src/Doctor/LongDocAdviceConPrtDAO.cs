/*
 * Reads and writes rows of C_LONGDOCADVICECONPRT through the IDataAccess given to the constructor.
 * Each row is identified by INHOSID, CURRENTINHOSMARK, PARENTNO, CHILDNO and ROWNO, and carries
 * PAGENO, ISSTOP and ISEXEC. insertEntity and updateEntity take a DataTable and run one statement
 * for each row, while deleteEntity reads the rows from the table of the same name in a DataSet.
 * deletemost clears every row for one INHOSID and CURRENTINHOSMARK pair. The ArrayList-keyed
 * methods expect the five key parts in the order INHOSID, CURRENTINHOSMARK, PARENTNO, CHILDNO,
 * ROWNO. Exceptions are rethrown without wrapping.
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
	/// Summary description for LongDocAdviceConPrtDAO.
	/// </summary>
	public class LongDocAdviceConPrtDAO
	{
       
		/// <summary>
		/// Every method uses this object. The parameterless constructor leaves it null, so an
		/// instance that will run queries must be built with the other constructor.
		/// </summary>
		private IDataAccess data; 
	

		public LongDocAdviceConPrtDAO()
		{
		}

		public LongDocAdviceConPrtDAO( IDataAccess data)
		{
			this.data=data;
		}  
     
        public void insertEntity(  DataTable table )
		{
			try
			{
				SqlStruct sqlStruct=new SqlStruct();
                sqlStruct.SqlString = "INSERT INTO C_LONGDOCADVICECONPRT(CHILDNO, CURRENTINHOSMARK, INHOSID, ISSTOP, PAGENO, PARENTNO, ROWNO,ISEXEC ) values ( @CHILDNO, @CURRENTINHOSMARK, @INHOSID, @ISSTOP, @PAGENO, @PARENTNO, @ROWNO,@ISEXEC)";
                sqlStruct.ParamFields = new ParamField[]{ 
			    														new ParamField("@CHILDNO","CHILDNO"),
			    														new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),
			    														new ParamField("@INHOSID","INHOSID"),
			    														new ParamField("@ISSTOP","ISSTOP"),
			    														new ParamField("@PAGENO","PAGENO"),
			    														new ParamField("@PARENTNO","PARENTNO"),
			    														new ParamField("@ROWNO","ROWNO"),
			    														new ParamField("@ISEXEC","ISEXEC")
			    														  };
                // Every row in the table is inserted, whatever its RowState, so the caller should
                // pass only the rows to add. Each parameter takes its value from the row column
                // named in its ParamField.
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
        public void updateEntity(DataTable table)
		{
			try
			{
				SqlStruct sqlStruct=new SqlStruct();
                // Only ISSTOP and ISEXEC are set. The five key columns locate the target row, so a
                // row whose key values match no stored row changes nothing.
                sqlStruct.SqlString = " UPDATE C_LONGDOCADVICECONPRT SET ISSTOP=@ISSTOP,ISEXEC =@ISEXEC WHERE  INHOSID=@INHOSID and CURRENTINHOSMARK=@CURRENTINHOSMARK and  PARENTNO=@PARENTNO and CHILDNO=@CHILDNO and ROWNO=@ROWNO  ";
                sqlStruct.ParamFields = new ParamField[]{ 
			    														new ParamField("@CHILDNO","CHILDNO"),
			    														new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),
			    														new ParamField("@INHOSID","INHOSID"),
			    														new ParamField("@ISSTOP","ISSTOP"),
			    														new ParamField("@PAGENO","PAGENO"),
			    														new ParamField("@PARENTNO","PARENTNO"),
			    														new ParamField("@ROWNO","ROWNO"),
			    														new ParamField("@ISEXEC","ISEXEC")
			    														  };
                // Every row in the table is written, whatever its RowState, one UPDATE per row.
                foreach (DataRow dr in table.Rows)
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
				sqlStruct.SqlString="DELETE FROM C_LONGDOCADVICECONPRT  where INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND PARENTNO=@PARENTNO AND CHILDNO=@CHILDNO AND ROWNO=@ROWNO";
				sqlStruct.ParamFields=new ParamField[]{ 	new ParamField("@INHOSID","INHOSID"),
															new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),
															new ParamField("@PARENTNO","PARENTNO"),
															new ParamField("@CHILDNO","CHILDNO"),
															new ParamField("@ROWNO","ROWNO")
														  };
				// Looks up the table by name. If the set has no C_LONGDOCADVICECONPRT table, the
				// indexer returns null and the loop throws.
				foreach (DataRow dr in entityData.Tables["C_LONGDOCADVICECONPRT"].Rows)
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
                // Deletes every row of the admission in one statement, whatever its PARENTNO,
                // CHILDNO and ROWNO. For example, inhosid "A" with mark 2 removes every row stored
                // under that pair.
                string strSql = "DELETE FROM C_LONGDOCADVICECONPRT  where INHOSID=@INHOSID AND CURRENTINHOSMARK = @CURRENTINHOSMARK";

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
        /// <summary>
        /// 长期医嘱执行情况表
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                string strSql = "";
                QueryParameterCollection col;

                DataSet ds = new DataSet();
                strSql = "SELECT CHILDNO,CURRENTINHOSMARK,INHOSID,ISSTOP,PAGENO,PARENTNO,ROWNO from C_LONGDOCADVICECONPRT WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND PARENTNO=@PARENTNO AND CHILDNO=@CHILDNO AND ROWNO=@ROWNO";
                col = new QueryParameterCollection(5);
                col.Add("@INHOSID", KeyValue[0]);
                // The mark is converted to int. For example, "2" binds as 2 and a null element
                // binds as 0. Non-numeric text throws FormatException before the query runs, and a
                // list shorter than five elements throws ArgumentOutOfRangeException.
                col.Add("@CURRENTINHOSMARK", Convert.ToInt32(KeyValue[1]));
                col.Add("@PARENTNO", KeyValue[2]);
                col.Add("@CHILDNO", KeyValue[3]);
                col.Add("@ROWNO", KeyValue[4]);

                data.ExecuteDataset(strSql, col, ds, "C_LONGDOCADVICECONPRT");
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			DataSet ds = new DataSet();
      
			return ds;
		}
        public DataSet FindAll( string inhosid, string CURRENTINHOSMARK)
        {
            try
            {
                string strSql = "";
                DataSet ds = new DataSet();
                // Returns every row of one admission in PAGENO order. The mark string goes through
                // Convert.ToInt32, so "3" binds as 3 and null binds as 0.
                strSql = "SELECT * from C_LONGDOCADVICECONPRT WHERE INHOSID=@INHOSID and CURRENTINHOSMARK=@CURRENTINHOSMARK ORDER BY PAGENO";
                QueryParameterCollection col = new QueryParameterCollection(2);
                col.Add("@INHOSID", inhosid);
                col.Add("@CURRENTINHOSMARK", Convert.ToInt32(CURRENTINHOSMARK));

                data.ExecuteDataset(strSql, col, ds, "C_LONGDOCADVICECONPRT");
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
				string strSql = "Delete FROM C_LONGDOCADVICECONPRT  WHERE  INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND PARENTNO=@PARENTNO AND CHILDNO=@CHILDNO AND ROWNO=@ROWNO";
				// The key arrives as object and must be an ArrayList in the same five-part order
				// that FindByPrimaryKey uses. Any other type throws InvalidCastException here.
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
