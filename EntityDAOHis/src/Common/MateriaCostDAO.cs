/*
 * Maps rows of a T_MATERIA_COST table, which pairs a REBATEID and a MATERIAID with SELFRATE and
 * HOSPAYSCALE values, to @-prefixed parameterized SQL keyed on MATERIACOSTID. The write methods
 * build an SqlStruct of SQL text and placeholder-to-column pairs and pass it, with each DataRow,
 * to the injected IDataAccess; zero affected rows counts as failure. The read methods fill the
 * T_MATERIA_COST table of a new MateriaCostData. FindAll also joins two lookup tables to add name
 * columns, and FindByMateriaID selects rows by the REBATEID and MATERIAID pair. Each method
 * rewraps any exception as a LogonException with the original as the inner exception.
 */
using System; 
using System.Data; 
using Sylatro.Data; 
using Sylatro.Framework; 
using Sylatro.ExceptionManagement; 
using EntityData.His; 
using EntityData.His.Common; 

namespace EntityDAO.His.Common 
{ 
	/// <summary> 
	/// 保险规则相关处理 
	/// </summary> 
	public class MateriaCostDAO : IEntityDAO
	{ 
		/// <summary>
		/// All SQL goes through this object, and only the one-argument constructor sets it, so
		/// instances must be built with that constructor before use.
		/// </summary>
		private IDataAccess data; 

		public MateriaCostDAO()
		{
		}

	    public MateriaCostDAO(IDataAccess data) 
		{ 
			this.data = data;   
		}

		#region  新增一条记录 

		/// <summary> 
		///  新增一条记录
		/// </summary> 
		/// <param name="entityData"></param> 
		public void insertEntity(DataSet entityData) { 
			try { 
				SqlStruct myStruct = new SqlStruct(); 
				myStruct.SqlString = "INSERT INTO T_MATERIA_COST (MATERIACOSTID,REBATEID,MATERIAID,SELFRATE,HOSPAYSCALE) values (@MATERIACOSTID,@REBATEID,@MATERIAID,@SELFRATE,@HOSPAYSCALE)"; 
				myStruct.ParamFields = new ParamField[]{ 
               		new ParamField("@MATERIACOSTID","MATERIACOSTID"), 
               		new ParamField("@REBATEID","REBATEID"), 
               		new ParamField("@MATERIAID","MATERIAID"), 
               		new ParamField("@SELFRATE","SELFRATE"), 
               		new ParamField("@HOSPAYSCALE","HOSPAYSCALE")}; 
				int num;
				// Every row of the table is inserted regardless of its RowState, so the caller
				// must pass a table holding only the rows to add.
				foreach(DataRow dr in entityData.Tables["T_MATERIA_COST"].Rows) {
					num = data.ExecuteNonQuery(dr,myStruct); 
					// Zero affected rows stops the loop with an exception, and rows inserted
					// before this one are not undone here.
					if (num == 0) { 
						throw new LogonException("记录没有新增成功！"); 
					} 
				} 
			} 
			catch (Exception ex) {
				// The LogonException thrown inside the try is caught as well and wrapped again,
				// keeping its message with that first exception as the inner one.
				throw new LogonException( ex.Message, ex);	
			} 
		}
		#endregion

		#region  修改一组记录 

		/// <summary> 
		/// 修改一组记录 
		/// </summary> 
		/// <param name="entityData"></param> 
		public void updateEntity(DataSet entityData) { 
			try { 
                // GetChanges returns null when nothing was added, modified or deleted, and this
                // return keeps the loop from dereferencing it.
                if (entityData.GetChanges() == null) return;
				SqlStruct myStruct = new SqlStruct(); 

				int num;
				// The change copy holds only Added, Deleted and Modified rows, so one case always
				// matches, and the RejectChanges below affects only the copy, not the caller's
				// DataSet.
				foreach(DataRow dr in entityData.GetChanges().Tables["T_MATERIA_COST"].Rows) 
				{ 
					switch (dr.RowState) 
					{ 
						case DataRowState.Added: 
							myStruct.SqlString = "INSERT INTO T_MATERIA_COST (MATERIACOSTID,REBATEID,MATERIAID,SELFRATE,HOSPAYSCALE) values (@MATERIACOSTID,@REBATEID,@MATERIAID,@SELFRATE,@HOSPAYSCALE)"; 
							myStruct.ParamFields = new ParamField[]{ 
		                    	new ParamField("@MATERIACOSTID","MATERIACOSTID"), 
		                    	new ParamField("@REBATEID","REBATEID"), 
		                    	new ParamField("@MATERIAID","MATERIAID"), 
		                    	new ParamField("@SELFRATE","SELFRATE"), 
		                    	new ParamField("@HOSPAYSCALE","HOSPAYSCALE")}; 
							num = data.ExecuteNonQuery(dr,myStruct); 
							if (num == 0) 
							{ 
								throw new LogonException("记录没有新增成功！"); 
							} 
							break; 
						case DataRowState.Deleted: 
							myStruct.SqlString = "DELETE FROM T_MATERIA_COST WHERE MATERIACOSTID=@MATERIACOSTID"; 
							myStruct.ParamFields = new ParamField[]{ 
		                    	new ParamField("@MATERIACOSTID","MATERIACOSTID")}; 
							// A Deleted row's fields cannot be read, so RejectChanges restores the
							// original values first, which makes MATERIACOSTID available for the
							// WHERE parameter.
							dr.RejectChanges(); 
							num = data.ExecuteNonQuery(dr,myStruct); 
							if (num == 0) 
							{ 
								throw new LogonException("记录没有删除成功！"); 
							} 
							break; 
						case DataRowState.Modified: 
							myStruct.SqlString = "UPDATE T_MATERIA_COST SET REBATEID=@REBATEID,MATERIAID=@MATERIAID,SELFRATE=@SELFRATE,HOSPAYSCALE=@HOSPAYSCALE WHERE MATERIACOSTID=@MATERIACOSTID"; 
							// Parameters follow the placeholder order of the SQL, with the key
							// last because it belongs to the WHERE clause.
							myStruct.ParamFields = new ParamField[]{ 
		                    	new ParamField("@REBATEID","REBATEID"), 
		                    	new ParamField("@MATERIAID","MATERIAID"), 
		                    	new ParamField("@SELFRATE","SELFRATE"), 
		                    	new ParamField("@HOSPAYSCALE","HOSPAYSCALE"), 
		                    	new ParamField("@MATERIACOSTID","MATERIACOSTID")}; 
							
							num =data.ExecuteNonQuery(dr,myStruct); 
							if (num == 0) 
							{ 
								throw new LogonException("记录没有更新成功！"); 
							} 
							break; 
					} 
				} 

			} 
			catch (Exception ex)
			{
				throw new LogonException( ex.Message, ex);	
			}

		}

		#endregion

		#region  删除一条记录 

		/// <summary> 
		/// 删除一条记录 
		/// </summary> 
		/// <param name="entityData"></param> 
		public void deleteEntity(DataSet entityData) { 
			try 
			{ 
				SqlStruct myStruct = new SqlStruct(); 
				myStruct.SqlString = "DELETE FROM T_MATERIA_COST WHERE MATERIACOSTID=@MATERIACOSTID"; 
				myStruct.ParamFields = new ParamField[]{ 
		        	new ParamField("@MATERIACOSTID","MATERIACOSTID")}; 
				int num;
				// Each row of the table is deleted by its MATERIACOSTID whatever its RowState, and
				// a key that matches nothing in the database stops the loop with the zero-rows
				// exception.
				foreach(DataRow dr in entityData.Tables["T_MATERIA_COST"].Rows)
				{ 
					num = data.ExecuteNonQuery(dr,myStruct); 
					if (num == 0) 
					{ 
						throw new LogonException("记录没有删除成功！"); 
					} 
				} 
			} 
			catch (Exception ex) 
			{
				throw new LogonException( ex.Message, ex);	
			} 
		}
		#endregion

		#region  根据主键查询表中的一条记录 

		/// <summary> 
		/// 根据主键查询表中的一条记录 
		/// </summary> 
		/// <param name="strKeyValue">主键值</param> 
		public DataSet FindByPrimaryKey(object strKeyValue) 
		{ 
			try 
			{ 
				SqlStruct sqlStruct = new SqlStruct(); 
				string strSql = ""; 
				QueryParameterCollection myPara; 
				MateriaCostData entityData = new MateriaCostData(); 
				strSql = "SELECT T_MATERIA_COST.MATERIACOSTID,T_MATERIA_COST.REBATEID,T_MATERIA_COST.MATERIAID,T_MATERIA_COST.SELFRATE,T_MATERIA_COST.HOSPAYSCALE from T_MATERIA_COST WHERE MATERIACOSTID=@MATERIACOSTID"; 
				myPara = new QueryParameterCollection(1); 
				myPara.Add("@MATERIACOSTID",strKeyValue); 
				data.ExecuteDataset(strSql,myPara,entityData,"T_MATERIA_COST"); 
				return entityData; 
			} 
			catch(Exception ex){
				throw new LogonException( ex.Message, ex);	
			}
		} 
		#endregion 

		#region  根据一主键查询表中的一条记录 

		/// <summary> 
		/// 根据一主键查询表中的一条记录 
		/// </summary> 
		/// <param name="KeyValue">主键值1</param> 
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue) 
		{ 
			try 
			{ 
				SqlStruct sqlStruct = new SqlStruct(); 
				string strSql = ""; 
				QueryParameterCollection myPara; 
				MateriaCostData entityData = new MateriaCostData(); 
				strSql = "SELECT T_MATERIA_COST.MATERIACOSTID,T_MATERIA_COST.REBATEID,T_MATERIA_COST.MATERIAID,T_MATERIA_COST.SELFRATE,T_MATERIA_COST.HOSPAYSCALE from T_MATERIA_COST WHERE MATERIACOSTID=@MATERIACOSTID"; 
				myPara = new QueryParameterCollection(1); 
				// Only the first element is read: an empty list throws
				// ArgumentOutOfRangeException, which becomes a LogonException, and later elements
				// such as the 7 in [5, 7] have no effect.
				myPara.Add("@MATERIACOSTID",KeyValue[0]); 
				data.ExecuteDataset(strSql,myPara,entityData,"T_MATERIA_COST"); 
				return entityData; 
			} 
			catch(Exception ex)
			{
				throw new LogonException( ex.Message, ex);	
			}
		} 
		#endregion 

		#region 查询所有的数据

		/// <summary> 
		/// 查询所有的记录 
		/// </summary> 
		public DataSet FindAll() 
		{ 
			try 
			{ 
				SqlStruct sqlStruct = new SqlStruct(); 
				string strSql = ""; 
				MateriaCostData entityData = new MateriaCostData(); 
				// The WHERE clause works as an inner join: a cost row is returned only if its
				// REBATEID exists in T_REBATETYPE and its MATERIAID equals some MEDICAREID in
				// T_MEDICARE_CLASS, so a row whose MATERIAID matches no MEDICAREID is left out.
				// REBATENAME and MEDICARECLASS come back under the aliases REBATE and MATERIA.
				strSql = "SELECT T_MATERIA_COST.*,T_REBATETYPE.REBATENAME As REBATE, T_MEDICARE_CLASS.MEDICARECLASS As MATERIA FROM T_MATERIA_COST,T_REBATETYPE,T_MEDICARE_CLASS where T_MATERIA_COST.REBATEID = T_REBATETYPE.REBATEID and T_MATERIA_COST.MATERIAID = T_MEDICARE_CLASS.MEDICAREID"; 
				data.ExecuteDataset(strSql,entityData,"T_MATERIA_COST"); 
				return entityData; 
			} 
			catch(Exception ex)
			{
				throw new LogonException( ex.Message, ex);	
			}
		} 

		#endregion

        #region 根据医保类型和材料类型查询表中的一条记录

        /// <summary>
        /// Looks up cost rows whose REBATEID and MATERIAID both equal the given strings. The SQL
        /// selects every row with that pair, and this method does not narrow the result to one row.
        /// </summary>
        public DataSet FindByMateriaID(string rebateID, string materiaID)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSql = "";
                QueryParameterCollection myPara;
                MateriaCostData entityData = new MateriaCostData();
                strSql = "SELECT T_MATERIA_COST.MATERIACOSTID,T_MATERIA_COST.REBATEID,T_MATERIA_COST.MATERIAID,T_MATERIA_COST.SELFRATE,T_MATERIA_COST.HOSPAYSCALE from T_MATERIA_COST "+
                         "WHERE REBATEID=@REBATEID AND MATERIAID=@MATERIAID";
                // The capacity of 2 matches the two placeholders added next.
                myPara = new QueryParameterCollection(2);
                myPara.Add("@REBATEID", rebateID);
                myPara.Add("@MATERIAID", materiaID);
                data.ExecuteDataset(strSql, myPara, entityData, "T_MATERIA_COST");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion

	} 
} 
