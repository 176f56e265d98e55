/*
 * Adds, updates, deletes and lists T_WORKDEPARTE rows, keyed by DEPARTEID, through the IDataAccess
 * given to the constructor, and looks up DEPARTEID by DEPARTENAME. Write methods run one
 * parameterized statement per row of the passed DataSet, binding each @ parameter from the row
 * column of the same name. Errors are rethrown as LogonException with the original as inner
 * exception. InsertEntity and UpdateEntity first write the message to the log made in the
 * constructor.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using Sylatro.LoggingService;

namespace EntityDAO.His.Medicare
{
	public class WorkDeparteDAO
	{
		private IDataAccess data;
		private Sylatro.LoggingService.LogService log;
		

		public WorkDeparteDAO(IDataAccess data)
		{
			this.data = data;
			// The log is created only in this constructor; the parameterless one leaves both data
			// and log unset.
			log = Sylatro.LoggingService.LogService.Createinstance("Register");
		}
        public WorkDeparteDAO()
        {}
        
		public void InsertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();

                sqlStruct.SqlString = "insert into  T_WORKDEPARTE (DEPARTEID,DEPARTENAME,CODENO,SPELLNO,CUSTOMNO,STROKENO) values (@DEPARTEID,@DEPARTENAME,@CODENO,@SPELLNO,@CUSTOMNO,@STROKENO)";
				sqlStruct.ParamFields = new ParamField[] {
							 new ParamField("@DEPARTEID","DEPARTEID"),
							 new ParamField("@DEPARTENAME","DEPARTENAME"),				
                             new ParamField("@CODENO","CODENO"),
                             new ParamField("@SPELLNO","SPELLNO"),
                             new ParamField("@CUSTOMNO","CUSTOMNO"),
                             new ParamField("@STROKENO","STROKENO")
				};
				// Every row of the T_WORKDEPARTE table is inserted with all six columns, whatever
				// its RowState.
				foreach(DataRow row in entityData.Tables["T_WORKDEPARTE"].Rows)
				{
					data.ExecuteNonQuery(row, sqlStruct);
				}
			}
			catch(Exception e)
			{
                log.Info(e.Message);
				throw new LogonException(e.Message, e);
			}
		}
		/// <summary>
		/// 更新部门信息
		/// </summary>
		/// <param name="entityData"></param>
		public void UpdateEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = "update T_WORKDEPARTE set DEPARTENAME=@DEPARTENAME,CODENO=@CODENO,SPELLNO=@SPELLNO,CUSTOMNO=@CUSTOMNO,STROKENO=@STROKENO where DEPARTEID=@DEPARTEID";

                sqlStruct.ParamFields = new ParamField[] {
							 new ParamField("@DEPARTENAME","DEPARTENAME"),
                             new ParamField("@DEPARTEID","DEPARTEID"),
                             new ParamField("@CODENO","CODENO"),
							 new ParamField("@SPELLNO","SPELLNO"),
							 new ParamField("@CUSTOMNO","CUSTOMNO"),
							 new ParamField("@STROKENO","STROKENO"),
                };

                // Every row is sent as an UPDATE keyed on DEPARTEID, whatever its RowState; all
                // five other columns are overwritten from the row's current values.
                foreach (DataRow row in entityData.Tables["T_WORKDEPARTE"].Rows)
                {
                    data.ExecuteNonQuery(row, sqlStruct);
                }
			}
			catch(Exception e)
			{
                log.Info(e.Message);
				throw new LogonException(e.Message, e);
			}
        }

		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();

                sqlStruct.SqlString = "DELETE from T_WORKDEPARTE WHERE DEPARTEID=@DEPARTEID";

				sqlStruct.ParamFields = new ParamField[] {
															 new ParamField("@DEPARTEID","DEPARTEID")
				};

				// Reads the first table of the DataSet whatever its name, while the insert and
				// update look up T_WORKDEPARTE by name.
				foreach(DataRow row in entityData.Tables[0].Rows)
				{
					data.ExecuteNonQuery(row, sqlStruct);
				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}
        /// <summary>
        /// 查询T_WORKDEPARTE表全部信息
        /// </summary>
		public DataSet FindAll()
		{
			try
			{
                // Returns every row and column of T_WORKDEPARTE with no filter.
                string sql = "select * from T_WORKDEPARTE";
				DataSet ds = new DataSet();

				data.ExecuteDataset(sql,ds);
				return ds;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}
        public DataSet FindDeparteIDByName(string DEPARTENAME)
        {
            try
            {
                // Matches the name exactly; the result holds one DEPARTEID row per department with
                // that name, so it may hold zero or several rows.
                string sql = "select DEPARTEID from T_WORKDEPARTE where DEPARTENAME=@DEPARTENAME";
                DataSet ds = new DataSet();
                QueryParameterCollection parameterCollection = new QueryParameterCollection(1);
                parameterCollection.Add("@DEPARTENAME", DEPARTENAME);
                this.data.ExecuteDataset(sql, parameterCollection, ds);
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }	
	}
}
