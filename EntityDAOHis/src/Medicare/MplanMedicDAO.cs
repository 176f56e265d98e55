using System;
using System.Collections;
using System.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityData.His.Medicare;

namespace EntityDAO.His.Medicare
{
	/// <summary>
	///DAO processing of M_PLANMEDIC. 
	/// A DAO ( "Data Access Object" ) of worker positions are prepared by the DataAccess (I datasets) generated for the purpose, what functions to access a database and can also use other sources.
	///In short, you can consider, it is a collection of functions to read and save the data. This data is what you are converting to the entity.
	///By using it like, there's no code dependent on the database. Database access method is changed even if, as long modified DAO, the application will work without change.
	/// </summary>
	public class MplanMedicDAO: IEntityDAO
	{
        /// <summary>
        /// Using Database
        /// </summary>
        private IDataAccess data;
        /// <summary>
        /// Constructor
        /// </summary>
        public MplanMedicDAO()
		{
		}
        /// <summary>
        /// Constructor of specifying a database
        /// </summary>
        /// <param name="data">Database access</param>
        public MplanMedicDAO(IDataAccess data)
        {
            // Every query method uses this field, so a DAO built with the parameterless
            // constructor throws on its first call.
            this.data = data;
        }
		/// <summary>
		/// Entities to add to the data and the database.
		/// </summary>
		/// <param name="entityData">Entity data</param>
		public void insertEntity(System.Data.DataSet entityData)
		{
			try
			{
				SqlStruct SqlStruct=new SqlStruct();
				SqlStruct.SqlString="INSERT INTO M_PLANMEDIC (ID,MDEICCONFINE,MEDICTYPE,OFFICIAL,PATIENTSTATE,PATIENTTYPE,RATE,MAXVALUE,MINVALUE) values (@ID,@MDEICCONFINE,@MEDICTYPE,@OFFICIAL,@PATIENTSTATE,@PATIENTTYPE,@RATE,@MAXVALUE,@MINVALUE)";
				SqlStruct.ParamFields=new ParamField[]{new ParamField("@ID","ID"),new ParamField("@MDEICCONFINE","MDEICCONFINE"),new ParamField("@MEDICTYPE","MEDICTYPE"),new ParamField("@OFFICIAL","OFFICIAL"),new ParamField("@PATIENTSTATE","PATIENTSTATE"),new ParamField("@PATIENTTYPE","PATIENTTYPE"),new ParamField("@RATE","RATE"),new ParamField("@MAXVALUE","MAXVALUE"),new ParamField("@MINVALUE","MINVALUE")};
				// Every row in the table is inserted, whatever its RowState, so rows already in
				// the database are inserted again.
				foreach(DataRow dr in entityData.Tables["M_PLANMEDIC"].Rows)
				{
				   data.ExecuteNonQuery(dr,SqlStruct);
				}
										
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}
		/// <summary>
		///Data to update the data to the database.
		/// </summary>
		/// <param name="entityData">Entity data</param>
		public void updateEntity(System.Data.DataSet entityData)
		{
			try
			{
				SqlStruct SqlStruct=new SqlStruct();
				// Only added, deleted and modified rows are sent. If the data set holds no
				// changes, GetChanges returns null and nothing is written.
				if (entityData.GetChanges() == null) return;
				foreach(DataRow dr in  entityData.GetChanges().Tables["M_PLANMEDIC"].Rows)
				{
					// One SqlStruct is reused for every row, and each case sets both the SQL text
					// and the parameter list, so one row's statement never carries over to the
					// next. Rows in any other state are skipped.
					switch(dr.RowState)
					{
						case DataRowState.Added:
							SqlStruct.SqlString="INSERT INTO M_PLANMEDIC (ID,MDEICCONFINE,MEDICTYPE,OFFICIAL,PATIENTSTATE,PATIENTTYPE,RATE,MAXVALUE,MINVALUE) values (@ID,@MDEICCONFINE,@MEDICTYPE,@OFFICIAL,@PATIENTSTATE,@PATIENTTYPE,@RATE,@MAXVALUE,@MINVALUE)";
							SqlStruct.ParamFields=new ParamField[]{new ParamField("@ID","ID"),new ParamField("@MDEICCONFINE","MDEICCONFINE"),new ParamField("@MEDICTYPE","MEDICTYPE"),new ParamField("@OFFICIAL","OFFICIAL"),new ParamField("@PATIENTSTATE","PATIENTSTATE"),new ParamField("@PATIENTTYPE","PATIENTTYPE"),new ParamField("@RATE","RATE"),new ParamField("@MAXVALUE","MAXVALUE"),new ParamField("@MINVALUE","MINVALUE")};
							data.ExecuteNonQuery(dr, SqlStruct);
							break;
						case DataRowState.Deleted:
							SqlStruct.SqlString="DELETE M_PLANMEDIC WHERE ID=@ID";
							SqlStruct.ParamFields=new ParamField[]{new ParamField("@ID","ID")};
							// The row is restored to its original values before the delete runs,
							// so @ID can be bound from it; a row marked Deleted does not expose
							// its current values.
							dr.RejectChanges();
							data.ExecuteNonQuery(dr, SqlStruct);
							break;
						case DataRowState.Modified:
							SqlStruct.SqlString="UPDATE M_PLANMEDIC SET MDEICCONFINE=@MDEICCONFINE,MEDICTYPE=@MEDICTYPE,OFFICIAL=@OFFICIAL,PATIENTSTATE=@PATIENTSTATE,PATIENTTYPE=@PATIENTTYPE,RATE=@RATE,MAXVALUE=@MAXVALUE,MINVALUE=@MINVALUE WHERE ID=@ID";
							// The parameters are listed in the order they appear in the SQL, with
							// @ID last, in case the data access layer binds them by position.
							SqlStruct.ParamFields=new ParamField[]{new ParamField("@MDEICCONFINE","MDEICCONFINE"),new ParamField("@MEDICTYPE","MEDICTYPE"),new ParamField("@OFFICIAL","OFFICIAL"),new ParamField("@PATIENTSTATE","PATIENTSTATE"),new ParamField("@PATIENTTYPE","PATIENTTYPE"),new ParamField("@RATE","RATE"),new ParamField("@MAXVALUE","MAXVALUE"),new ParamField("@MINVALUE","MINVALUE"),new ParamField("@ID","ID")};
							data.ExecuteNonQuery(dr, SqlStruct);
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
		///Delete the entity data from the database.
		/// </summary>
		/// <param name="entityData">Entity data</param>
		public void deleteEntity(System.Data.DataSet entityData)
		{
			try
			{
				SqlStruct SqlStruct=new SqlStruct();
				SqlStruct.SqlString="DELETE from M_PLANMEDIC WHERE ID=@ID";
				SqlStruct.ParamFields=new ParamField[]{new ParamField("@ID","ID")};
				// Every row in the table is deleted by its ID, whatever its RowState, and the same
				// statement is reused for each row.
				foreach(DataRow dr in  entityData.Tables["M_PLANMEDIC"].Rows)
				{
				   data.ExecuteNonQuery(dr, SqlStruct);
				}										
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}	
		}
		/// <summary>
		/// Get the entity by primary key (StrKeyValue value).
		/// </summary>
		/// <param name="strKeyValue">Primary key value</param>
		/// <returns>Entity data</returns>
		public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct SqlStruct=new SqlStruct();
				string strSql="";
				QueryParameterCollection collection = null;
			    MplanMedicData entitydata=new MplanMedicData();
			    strSql="SELECT * from M_PLANMEDIC WHERE ID=@ID";
			    collection=new QueryParameterCollection(1);
			    collection.Add("@ID",strKeyValue);
				data.ExecuteDataset(strSql,collection,entitydata,"M_PLANMEDIC");
				return entitydata;                           
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}	
		}

		/// <summary>
        /// Get the entity by primary key (KeyValue value array).
		/// </summary>
		/// <param name="KeyValue">Primary key value</param>
		/// <returns>Entity data</returns>
		public System.Data.DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				SqlStruct SqlStruct=new SqlStruct();
				string strSql="";
				QueryParameterCollection collection = null;
				MplanMedicData entitydata=new MplanMedicData();
				strSql="SELECT * from M_PLANMEDIC WHERE ID=@ID";
				collection=new QueryParameterCollection(1);
				// Only the first element is used as the ID. An empty list throws, and the
				// exception is rethrown as LogonException.
				collection.Add("@ID",KeyValue[0]);
				data.ExecuteDataset(strSql,collection,entitydata,"M_PLANMEDIC");
				return entitydata; 

			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}
		/// <summary>
		///Get all the data.
		/// </summary>
		/// <returns>Entity data</returns>
		public System.Data.DataSet FindAll()
		{
			try
			{
				SqlStruct SqlStruct=new SqlStruct();
				string strSql="";
				MplanMedicData entitydata=new MplanMedicData();
                // PATIENTTYPE is cast to a number before it is joined to PERSONTYPEID, using the
                // cast each database expects. Rules whose reimbursement type or person category
                // has no matching row are left out of the list.
                if (data.DatabaseType == DatabaseType.Oracle)
                {
                    strSql = "SELECT M_PLANMEDIC.ID,M_PLANMEDIC.MDEICCONFINE,MAXVALUE,MINVALUE,T_REBATETYPE.REBATENAME, T_MEDIPERSON_TYPE.PERSONTYPE,T_REBATETYPE.REBATEID,M_PLANMEDIC.PATIENTSTATE,rate,official  FROM M_PLANMEDIC,T_MEDIPERSON_TYPE,T_REBATETYPE  where T_REBATETYPE.REBATEID=M_PLANMEDIC.medictype  and to_number(M_PLANMEDIC.PATIENTTYPE)=T_MEDIPERSON_TYPE.PERSONTYPEID";
                }
                else
                {
                    strSql = "SELECT M_PLANMEDIC.ID,M_PLANMEDIC.MDEICCONFINE,MAXVALUE,MINVALUE,T_REBATETYPE.REBATENAME, T_MEDIPERSON_TYPE.PERSONTYPE,T_REBATETYPE.REBATEID,M_PLANMEDIC.PATIENTSTATE,rate,official  FROM M_PLANMEDIC,T_MEDIPERSON_TYPE,T_REBATETYPE  where T_REBATETYPE.REBATEID=M_PLANMEDIC.medictype  and int(M_PLANMEDIC.PATIENTTYPE)=T_MEDIPERSON_TYPE.PERSONTYPEID";
                }
				data.ExecuteDataset(strSql,entitydata,"M_PLANMEDIC");	
				return entitydata;                           
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// Data to update the data to the database.
		/// </summary>
		/// <param name="entityData">Entity data</param>
		public void update(System.Data.DataSet entityData)
		{
			try
			{
				SqlStruct SqlStruct=new SqlStruct();
				// Added and deleted rows are inserted and deleted as updateEntity does; each
				// modified row is sent as the UPDATE below. With no changes nothing is written.
				DataSet addedOrDeleted = entityData.GetChanges(DataRowState.Added | DataRowState.Deleted);
				if (addedOrDeleted != null) updateEntity(addedOrDeleted);
				DataSet modified = entityData.GetChanges(DataRowState.Modified);
				if (modified == null) return;
				foreach(DataRow dr in  modified.Tables["M_PLANMEDIC"].Rows)
				{
                    SqlStruct.SqlString = "UPDATE M_PLANMEDIC SET MDEICCONFINE=@MDEICCONFINE,MEDICTYPE=@MEDICTYPE,OFFICIAL=@OFFICIAL,PATIENTSTATE=@PATIENTSTATE,PATIENTTYPE=@PATIENTTYPE,RATE=@RATE,MAXVALUE=@MAXVALUE,MINVALUE=@MINVALUE WHERE ID=@ID";
					SqlStruct.ParamFields=new ParamField[]{new ParamField("@MDEICCONFINE","MDEICCONFINE"),new ParamField("@MEDICTYPE","MEDICTYPE"),new ParamField("@OFFICIAL","OFFICIAL"),new ParamField("@PATIENTSTATE","PATIENTSTATE"),new ParamField("@PATIENTTYPE","PATIENTTYPE"),new ParamField("@RATE","RATE"),new ParamField("@MAXVALUE","MAXVALUE"),new ParamField("@MINVALUE","MINVALUE"),new ParamField("@ID","ID")};
					data.ExecuteNonQuery(dr, SqlStruct);
					
				}
										
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}	
		}
		/// <summary>
		///Delete the data to the database data.
		/// </summary>
		/// <param name="id">id</param>
		public void DeleteById(string id)
		{
			try
			{
				SqlStruct SqlStruct=new SqlStruct();
				string strSql="";
				QueryParameterCollection collection = null;
			    MplanMedicData entitydata=new MplanMedicData();
			    strSql="DELETE from M_PLANMEDIC WHERE ID=@ID";
			    collection=new QueryParameterCollection(1);
			    collection.Add("@ID",id);
                data.ExecuteNonQuery(strSql, collection);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}	
		}
		/// <summary>
		/// 获取报销比率
		/// </summary>
		/// <param name="rebateID">报销类型ID</param>
		/// <param name="Tjz">统计值</param>
		/// <param name="PatientState">医疗状态</param>
		/// <param name="PatientType">人员类别</param>
		/// <returns></returns>
		public DataSet FindRate(string rebateID, double Tjz, string PatientState,string PatientType)
		{
			try
			{
				SqlStruct SqlStruct=new SqlStruct();
				string strSql="";
				QueryParameterCollection collection = null;
				MplanMedicData entitydata=new MplanMedicData();
				// Both range bounds are exclusive: with MINVALUE 1000 and MAXVALUE 5000, a value
				// of 1000 or 5000 matches no rule and only 1000.01 to 4999.99 match. If ranges
				// overlap, several rows can come back, and the caller must pick one.
				strSql="select * from M_PLANMEDIC where MEDICTYPE=@REBATEID and PATIENTSTATE=@PATIENTSTATE and PATIENTTYPE=@PATIENTTYPE and (@TJZ>MINVALUE and @TJZ<MAXVALUE)";
				collection=new QueryParameterCollection(4);
				collection.Add("@REBATEID",rebateID);
				collection.Add("@TJZ",Tjz);
				collection.Add("@PATIENTSTATE",PatientState);
				collection.Add("@PATIENTTYPE",PatientType);
				data.ExecuteDataset(strSql,collection,entitydata,"M_PLANMEDIC");
				return entitydata;                           
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}
		/// <summary>
		/// 获取医疗状态下的公务员报销比率
		/// </summary>
		/// <param name="rebateID"></param>
		/// <param name="PatientState"></param>
		/// <returns></returns>
		public double GetOfficalRate(string rebateID,string PatientState)
		{
			try
			{
				SqlStruct SqlStruct=new SqlStruct();
				object ob=new object();
				string strSql="";
				QueryParameterCollection collection = null;
				MplanMedicData entitydata=new MplanMedicData();
				// The person category is not filtered here, so if several rows share this type and
				// state, the value taken comes from whichever row the database returns first.
				strSql="select official from M_PLANMEDIC where MEDICTYPE=@REBATEID and PATIENTSTATE=@PATIENTSTATE ";
				collection=new QueryParameterCollection(2);
				collection.Add("@REBATEID",rebateID);
				collection.Add("@PATIENTSTATE",PatientState);
				ob=data.ExecuteScalar(strSql,collection);
				if(ob!=null)
				{
					return Convert.ToDouble(ob);
				}
				else
				{
					throw new LogonException("请正确维护统筹报销数据");
				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}
	}
}
