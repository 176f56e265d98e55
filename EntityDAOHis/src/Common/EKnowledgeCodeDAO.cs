/*
 * Stores and looks up entries of the E_KNOWLEDGECODE table through an injected IDataAccess,
 * returning most results in a new EKnowledgeCodeData whose table is named E_KNOWLEDGECODE. Writes
 * identify rows by CODENO. Of the key lookups, the object and ArrayList forms match KEYSTRING
 * while the string form matches CODENO. The filtered queries combine OWNERTYPE, OWNERID, OFFICEID
 * and fixed KEYTYPE literals to select entries for an office or owner, and two of them match
 * KEYSTRING as a substring. Every method rethrows any exception, including its own zero-rows
 * checks, as a LogonException that keeps the message and the inner exception.
 */
using System;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using System.Data;
using EntityData.His.Common;
using System.Collections;
namespace EntityDAO.His.Common
{
	/// <summary>
	/// EKnowledgeCodeDAO 的摘要说明。
	/// </summary>
	public class EKnowledgeCodeDAO : IEntityDAO
	{
		/// <summary>
		/// Leaves data null, so every method on an instance built this way fails and surfaces as a
		/// LogonException.
		/// </summary>
		public EKnowledgeCodeDAO()
		{
		}

		public EKnowledgeCodeDAO(IDataAccess data)
		{
			this.data=data;
		}

		/// <summary>
		/// Shared by every method and set only by the constructor that takes it.
		/// </summary>
		private IDataAccess data;

		public void insertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlst=new SqlStruct();
				sqlst.SqlString="INSERT INTO E_KNOWLEDGECODE (KEYSTRING,KEYTYPE,KEYCONTENT,CODENO,SPELLNO,CUSTOMNO,FILENAME,OFFICEID,OWNERID,OWNERTYPE) values (@KEYSTRING,@KEYTYPE,@KEYCONTENT,@CODENO,@SPELLNO,@CUSTOMNO,@FILENAME,@OFFICEID,@OWNERID,@OWNERTYPE)";
				sqlst.ParamFields=new ParamField[]{new ParamField("@KEYSTRING","KEYSTRING"),new ParamField("@KEYTYPE","KEYTYPE"),new ParamField("@KEYCONTENT","KEYCONTENT"),new ParamField("@CODENO","CODENO"),new ParamField("@SPELLNO","SPELLNO"),new ParamField("@CUSTOMNO","CUSTOMNO"),new ParamField("@FILENAME","FILENAME"),new ParamField("@OFFICEID","OFFICEID"),new ParamField("@OWNERID","OWNERID"),new ParamField("@OWNERTYPE","OWNERTYPE")};

				int rtnValue=0;
				// Inserts every row of the table whatever its RowState, reusing one statement. A
				// zero affected-row count stops the loop, and earlier rows stay written.
				foreach(DataRow activerow in entityData.Tables["E_KNOWLEDGECODE"].Rows)
				{
					rtnValue=data.ExecuteNonQuery(activerow,sqlst);
					if(rtnValue==0) 
						throw new LogonException("记录没有新增成功！");
				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		public void updateEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlst=new SqlStruct();
				// GetChanges yields a copy with only added, deleted and modified rows, so the
				// caller's row states are left alone. It returns null when nothing changed, which
				// makes this line throw.
				foreach(DataRow activerow in entityData.GetChanges().Tables["E_KNOWLEDGECODE"].Rows)
				{
					switch(activerow.RowState)
					{
						case DataRowState.Added:
							sqlst.SqlString = "INSERT INTO E_KNOWLEDGECODE (KEYSTRING,KEYTYPE,KEYCONTENT,CODENO,SPELLNO,CUSTOMNO,FILENAME,OFFICEID,OWNERID,OWNERTYPE) values (@KEYSTRING,@KEYTYPE,@KEYCONTENT,@CODENO,@SPELLNO,@CUSTOMNO,@FILENAME,@OFFICEID,@OWNERID,@OWNERTYPE)" ;
							sqlst.ParamFields =new ParamField[]{new ParamField("@KEYSTRING","KEYSTRING"),new ParamField("@KEYTYPE","KEYTYPE"),new ParamField("@KEYCONTENT","KEYCONTENT"),new ParamField("@CODENO","CODENO"),new ParamField("@SPELLNO","SPELLNO"),new ParamField("@CUSTOMNO","CUSTOMNO"),new ParamField("@FILENAME","FILENAME"),new ParamField("@OFFICEID","OFFICEID"),new ParamField("@OWNERID","OWNERID"),new ParamField("@OWNERTYPE","OWNERTYPE")} ;
							
							int rtnValuea=data.ExecuteNonQuery(activerow,sqlst);
							if(rtnValuea==0) 
								throw new LogonException("记录没有新增成功！");
							break;
						case DataRowState.Deleted:
							// Deleted and modified rows are located by CODENO, not by KEYSTRING,
							// which FindByPrimaryKey(object) uses as its key.
							sqlst.SqlString = "DELETE FROM E_KNOWLEDGECODE WHERE CODENO=@CODENO" ;
							sqlst.ParamFields =new ParamField[]{new ParamField("@CODENO","CODENO")} ;

							// A Deleted row's current values cannot be read. RejectChanges
							// restores the original values in this copy so that CODENO can be
							// bound.
							activerow.RejectChanges();
							
							int rtnValueb=data.ExecuteNonQuery(activerow,sqlst);
							if(rtnValueb==0) 
								throw new LogonException("记录没有删除成功！");
							break;
						case DataRowState.Modified:
							// CODENO is the only column not rewritten, because it locates the row.
							// Every other column, KEYSTRING included, can change.
							sqlst.SqlString = "UPDATE E_KNOWLEDGECODE SET KEYTYPE=@KEYTYPE,KEYCONTENT=@KEYCONTENT,CUSTOMNO=@CUSTOMNO,SPELLNO=@SPELLNO,KEYSTRING=@KEYSTRING,FILENAME=@FILENAME,OFFICEID=@OFFICEID,OWNERID=@OWNERID,OWNERTYPE=@OWNERTYPE  WHERE CODENO=@CODENO" ;
							sqlst.ParamFields =new ParamField[]{new ParamField("@KEYTYPE","KEYTYPE"),new ParamField("@KEYCONTENT","KEYCONTENT"),new ParamField("@CUSTOMNO","CUSTOMNO"),new ParamField("@SPELLNO","SPELLNO"),new ParamField("@KEYSTRING","KEYSTRING"),new ParamField("@FILENAME","FILENAME"),new ParamField("@OFFICEID","OFFICEID"),new ParamField("@OWNERID","OWNERID"),new ParamField("@OWNERTYPE","OWNERTYPE"),new ParamField("@CODENO","CODENO")} ;
							
							int rtnValuec=data.ExecuteNonQuery(activerow,sqlst);
							if(rtnValuec==0) 
								throw new LogonException("记录没有更新成功！");
							break;
					}
				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

        /// <summary>
        /// Updates one entry from the first row of the first table, whatever that table is named
        /// and whatever the row's state. Every value is bound as a string through ToString, so a
        /// DBNull column is written as an empty string rather than NULL. An empty table throws
        /// IndexOutOfRangeException, which reaches the caller as a LogonException.
        /// </summary>
        public void update(DataSet entityData)
        {
            try
            {
                string crud = "";
                // The capacity of ten matches the ten parameters added below.
                QueryParameterCollection parameters = new QueryParameterCollection(10);

                crud = "UPDATE E_KNOWLEDGECODE SET KEYTYPE=@KEYTYPE,KEYCONTENT=@KEYCONTENT"
                    + ",KEYSTRING=@KEYSTRING,SPELLNO=@SPELLNO,CUSTOMNO=@CUSTOMNO,FILENAME="
                + "@FILENAME,OFFICEID=@OFFICEID,OWNERID=@OWNERID,OWNERTYPE=@OWNERTYPE WHERE CODENO=@CODENO";

                parameters.Add("@KEYTYPE", (object)entityData.Tables[0].Rows[0]["KEYTYPE"].ToString());
                parameters.Add("@KEYCONTENT", (object)entityData.Tables[0].Rows[0]["KEYCONTENT"].ToString());
                parameters.Add("@CODENO", (object)entityData.Tables[0].Rows[0]["CODENO"].ToString());
                parameters.Add("@SPELLNO", (object)entityData.Tables[0].Rows[0]["SPELLNO"].ToString());
                parameters.Add("@CUSTOMNO", (object)entityData.Tables[0].Rows[0]["CUSTOMNO"].ToString());
                parameters.Add("@FILENAME", (object)entityData.Tables[0].Rows[0]["FILENAME"].ToString());
                parameters.Add("@OFFICEID", (object)entityData.Tables[0].Rows[0]["OFFICEID"].ToString());
                parameters.Add("@OWNERID", (object)entityData.Tables[0].Rows[0]["OWNERID"].ToString());
                parameters.Add("@KEYSTRING", (object)entityData.Tables[0].Rows[0]["KEYSTRING"].ToString());

                parameters.Add("@OWNERTYPE", (object)entityData.Tables[0].Rows[0]["OWNERTYPE"].ToString());

                // Zero affected rows, for example when no entry has this CODENO, is reported as a
                // failure.
                int rtn = data.ExecuteNonQuery(crud, parameters);
                if (rtn == 0)
                    throw new LogonException("记录没有更新成功！");

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlst=new SqlStruct();
				sqlst.SqlString="DELETE FROM E_KNOWLEDGECODE WHERE CODENO=@CODENO";
				sqlst.ParamFields=new ParamField[]{new ParamField("@CODENO","CODENO")};

				int rtnValue=0;
				foreach(DataRow activerow in entityData.Tables["E_KNOWLEDGECODE"].Rows)
				{
					rtnValue=data.ExecuteNonQuery(activerow,sqlst);
					if(rtnValue==0) 
						throw new LogonException("记录没有删除成功！");
				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		public void deleteEntity(string codeNo)
		{
			try
			{
				string crud = "";
				QueryParameterCollection parameters = new QueryParameterCollection(1);

				crud="DELETE FROM E_KNOWLEDGECODE WHERE CODENO=@CODENO";

				parameters.Add("@CODENO",(object)codeNo);

				// Deletes by CODENO without a dataset. When no row matches, it throws instead of
				// doing nothing.
				int rtn=data.ExecuteNonQuery(crud,parameters);
				if(rtn==0) 
					throw new LogonException("记录没有删除成功！");
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// Matches KEYSTRING and lists the ten columns explicitly. An unmatched key gives an empty
		/// table.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct sqlst=new SqlStruct() ;
				string str="";
				QueryParameterCollection parameters;
				EKnowledgeCodeData dataset=new EKnowledgeCodeData();

				str="SELECT E_KNOWLEDGECODE.KEYSTRING,E_KNOWLEDGECODE.KEYTYPE,E_KNOWLEDGECODE.KEYCONTENT"
					+",E_KNOWLEDGECODE.CODENO,E_KNOWLEDGECODE.SPELLNO,E_KNOWLEDGECODE.CUSTOMNO,E_KNOWLEDGECODE.FILENAME,E_KNOWLEDGECODE.OFFICEID,E_KNOWLEDGECODE.OWNERID,E_KNOWLEDGECODE.OWNERTYPE"
					+" from E_KNOWLEDGECODE"
					+" WHERE KEYSTRING=@KEYSTRING";

				parameters=new QueryParameterCollection(1);
				parameters.Add("@KEYSTRING",strKeyValue);
				data.ExecuteDataset(str,parameters,dataset,"E_KNOWLEDGECODE");
				return dataset;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				SqlStruct sqlst=new SqlStruct() ;
				string str="";
				QueryParameterCollection parameters;
				EKnowledgeCodeData dataset=new EKnowledgeCodeData();

				str="SELECT E_KNOWLEDGECODE.KEYSTRING,E_KNOWLEDGECODE.KEYTYPE,E_KNOWLEDGECODE.KEYCONTENT"
					+",E_KNOWLEDGECODE.CODENO,E_KNOWLEDGECODE.SPELLNO,E_KNOWLEDGECODE.CUSTOMNO,E_KNOWLEDGECODE.FILENAME,E_KNOWLEDGECODE.OFFICEID,E_KNOWLEDGECODE.OWNERID ,E_KNOWLEDGECODE.OWNERTYPE"

					+" from E_KNOWLEDGECODE"
					+" WHERE KEYSTRING=@KEYSTRING";

				parameters=new QueryParameterCollection(1);
				// Only the first element is used. An empty list throws, and the caller receives a
				// LogonException.
				parameters.Add("@KEYSTRING",KeyValue[0]);
				data.ExecuteDataset(str,parameters,dataset,"E_KNOWLEDGECODE");
				return dataset;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// A string argument selects this overload over the object one at compile time, so a string
		/// key is matched against CODENO, not KEYSTRING. Casting the argument to object searches by
		/// KEYSTRING instead.
		/// </summary>
		public DataSet FindByPrimaryKey(string codeNo)
		{
			try
			{
				string select = "";
				EKnowledgeCodeData dataSet = new EKnowledgeCodeData();
				QueryParameterCollection parameters = new QueryParameterCollection(1);

				select="SELECT * FROM E_KNOWLEDGECODE WHERE CODENO=@CODENO";

				parameters.Add("@CODENO",(object)codeNo);

				data.ExecuteDataset(select,parameters,dataSet,"E_KNOWLEDGECODE");

				return dataSet;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
        /// <summary>
        /// 通过所属类型查询文件类词条。
        /// </summary>
        /// <param name="ownerType"></param>
        /// <returns></returns>
        public DataSet FindKnowledgeCodeByOwnerType(string ownerType)
        {
            try
            {
                string select = "";
                EKnowledgeCodeData dataSet = new EKnowledgeCodeData();
                QueryParameterCollection parameters = new QueryParameterCollection(1);

                // The KEYTYPE filter is a fixed literal in the SQL text, shared with the other
                // queries that return file entries. Only OWNERTYPE is bound as a parameter.
                select = "SELECT * FROM E_KNOWLEDGECODE WHERE OWNERTYPE=@OWNERTYPE AND KEYTYPE='文件'";

                parameters.Add("@OWNERTYPE", (object)ownerType);

                data.ExecuteDataset(select, parameters, dataSet, "E_KNOWLEDGECODE");

                return dataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		public DataSet FindKnowledgeByOffice(string ownerType,string office)
		{
			try
			{
				string select = "";
				EKnowledgeCodeData dataSet = new EKnowledgeCodeData();
				QueryParameterCollection parameters = new QueryParameterCollection(2);

                // Both the owner type and the office must match, along with the same fixed KEYTYPE
                // literal.
                select = "SELECT * FROM E_KNOWLEDGECODE WHERE OWNERTYPE=@OWNERTYPE AND OFFICEID=@OFFICEID AND KEYTYPE='文件'";

				parameters.Add("@OWNERTYPE",(object)ownerType);
				parameters.Add("@OFFICEID",(object)office);
				data.ExecuteDataset(select,parameters,dataSet,"E_KNOWLEDGECODE");
				return dataSet;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
        /// <summary>
        /// 查询当前病区常用词条
        /// </summary>
        /// <param name="ownerType"></param>
        /// <param name="owner"></param>
        /// <returns></returns>
        public DataSet FindKnowledgeByOwer(string ownerType, string owner)
        {
            try
            {
                string select = "";
                EKnowledgeCodeData dataSet = new EKnowledgeCodeData();
                QueryParameterCollection parameters = new QueryParameterCollection(1);

                // Rows are filtered by OWNERID and a fixed KEYTYPE literal only.
                select = "SELECT * FROM E_KNOWLEDGECODE WHERE OWNERID=@OWNERID  AND KEYTYPE='常用词条'";

                parameters.Add("@OWNERID", (object)owner);
                data.ExecuteDataset(select, parameters, dataSet, "E_KNOWLEDGECODE");
                return dataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public DataSet FindKnowledgeByOwer(string ownerType, string owner,string customno)
        {
            try
            {
                string select = "";
                EKnowledgeCodeData dataSet = new EKnowledgeCodeData();
                QueryParameterCollection parameters = new QueryParameterCollection(1);

                // Adds a fixed CUSTOMNO literal to the filter used by the two-argument overload.
                select = "SELECT * FROM E_KNOWLEDGECODE WHERE OWNERID=@OWNERID  AND KEYTYPE='常用词条' AND CUSTOMNO='门诊' ";

                parameters.Add("@OWNERID", (object)owner);
                data.ExecuteDataset(select, parameters, dataSet, "E_KNOWLEDGECODE");
                return dataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		public DataSet FindAll()
		{
			try
			{
				string str="";
				EKnowledgeCodeData dataSet=new EKnowledgeCodeData();
				// Loads every entry with no filter.
				str="SELECT * FROM E_KNOWLEDGECODE ";
				
				data.ExecuteDataset(str,dataSet,"E_KNOWLEDGECODE");
				return dataSet;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public DataSet FindAll(string KeyString)
		{
			try
			{
				string select = "";
				EKnowledgeCodeData dataSet = new EKnowledgeCodeData();
				QueryParameterCollection parameters = new QueryParameterCollection(1);
				
				select="SELECT * FROM E_KNOWLEDGECODE WHERE KeyString like @KeyString";
				

				// Wraps the text for a substring match: "abc" becomes "%abc%". A null KeyString
				// gives "%%", which matches every non-null KEYSTRING. Any % or _ in the input also
				// acts as a wildcard.
				parameters.Add("@KeyString",(object)('%' + KeyString + '%'));

				data.ExecuteDataset(select,parameters,dataSet,"E_KNOWLEDGECODE");

				return dataSet;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public DataSet FindAll(string office,string owner)
		{
			try
			{
				string select = "";
				EKnowledgeCodeData dataSet = new EKnowledgeCodeData();
				QueryParameterCollection parameters =new QueryParameterCollection(2);
				
                // A row qualifies when OWNERTYPE is the first literal, when OWNERID matches, or
                // when OWNERTYPE is the second literal and OFFICEID matches. The outer parentheses
                // make the KEYTYPE filter apply to all three branches.
                select = "SELECT * FROM E_KNOWLEDGECODE WHERE (OWNERTYPE='通用' "
                    + " or OWNERID=@OWNERID or (OWNERTYPE='科室专用' and OFFICEID=@OFFICEID))  AND KEYTYPE='文件'";

				parameters.Add("@OFFICEID",(object)office);

				parameters.Add("@OWNERID",(object)owner);

				data.ExecuteDataset(select,parameters,dataSet,"E_KNOWLEDGECODE");

				return dataSet;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public DataSet FindAll(string office,string owner,string KeyString)
		{
			try
			{
				string select = "";
				EKnowledgeCodeData dataSet = new EKnowledgeCodeData();
				QueryParameterCollection parameters =new QueryParameterCollection(3);

				// Uses the same visibility rule as the two-argument overload, further narrowed by
				// a substring match on KEYSTRING. For example, "abc" matches "xabcy".
				select="SELECT * FROM E_KNOWLEDGECODE WHERE (OWNERTYPE='通用' "
					+"or OWNERID=@OWNERID or (OWNERTYPE='科室专用' and OFFICEID=@OFFICEID)) AND KEYSTRING like @KEYSTRING" + " AND KEYTYPE='文件'";

				parameters.Add("@OFFICEID",(object)office);

				parameters.Add("@OWNERID",(object)owner);

				// Wildcards in KeyString are not escaped, so a % or _ typed by the user widens the
				// match.
				parameters.Add("@KEYSTRING",(object)('%' + KeyString + '%'));
				
				data.ExecuteDataset(select,parameters,dataSet,"E_KNOWLEDGECODE");

				return dataSet;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		

		public DataSet FindKeyString()
		{
			try
			{
				string select = string.Empty;
				DataSet ds = new DataSet();
				// Returns a plain DataSet, not EKnowledgeCodeData, holding only KEYSTRING and
				// KEYTYPE. It selects entries whose OWNERTYPE is the shared literal and whose
				// KEYTYPE is anything other than the file literal.
				select="SELECT KEYSTRING,KEYTYPE FROM E_KNOWLEDGECODE WHERE OWNERTYPE='通用' AND KEYTYPE!='文件' ";

				data.ExecuteDataset(select,ds);

				return ds;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
	}
}
