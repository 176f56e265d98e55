/*
 * Writes and reads rows of INHOSAUDITINGINFO, and looks up a person type by joining
 * T_MEDIPERSON_TYPE with T_MEDICARE_INOUTAUDITING, all through the IDataAccess held in data. The
 * insert and update methods take a DataSet and run one statement per row of its first table, using
 * a set of ParamField entries built from parameter and column names. The queries return filled
 * DataSets. No method here catches exceptions, so database errors reach the caller unchanged.
 */
namespace EntityDAO.His.Medicare
{
    using System.Data;
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;
  
   

    /// <summary>
    /// 住院审核登记
    /// </summary>
    public class INHOSAUDITINGDAO
    {
        /// <summary>
        /// Precondition: the constructor taking an IDataAccess must be used before calling any
        /// method, since every method calls through this field.
        /// </summary>
        private IDataAccess data;

        public INHOSAUDITINGDAO(IDataAccess data)
        {
            this.data = data;
        }
        public INHOSAUDITINGDAO()
        { }

        public void InsertEntity(DataSet Entity)
        {
            Sylatro.Data.SqlStruct ss = new SqlStruct();
            ss.SqlString = "insert into INHOSAUDITINGINFO (REBATEID,INHOSID,INHOSTIMES,AREA,CURRENTSTARTEMONEY,HISTORYSTARTEMONEY,MEDICALYEARS) "
                + "VALUES(@REBATEID,@INHOSID,@INHOSTIMES,@AREA,@CURRENTSTARTEMONEY,@HISTORYSTARTEMONEY,@MEDICALYEARS)";
            // Each ParamField is built from a parameter name and the same-named column. The
            // statement is run against each DataRow with this set, so every row is expected to
            // carry these seven columns.
            Sylatro.Data.ParamField[] fields = new ParamField[7];
            fields[0] = new ParamField("@REBATEID", "REBATEID");
            fields[1] = new ParamField("@INHOSID", "INHOSID");
            fields[2] = new ParamField("@INHOSTIMES", "INHOSTIMES");
            fields[3] = new ParamField("@AREA", "AREA");
            fields[4] = new ParamField("@CURRENTSTARTEMONEY", "CURRENTSTARTEMONEY");
            fields[5] = new ParamField("@HISTORYSTARTEMONEY", "HISTORYSTARTEMONEY");
            fields[6] = new ParamField("@MEDICALYEARS", "MEDICALYEARS");
            ss.ParamFields = fields;
            // Only the first table of the DataSet is used. An empty table inserts nothing, and no
            // count is returned.
            foreach (DataRow dr in Entity.Tables[0].Rows)
            {
                data.ExecuteNonQuery(dr, ss);
            }
        }

        public void UpdataEntity(DataSet entityData)
        {
            Sylatro.Data.SqlStruct ss = new SqlStruct();
            // INHOSID and INHOSTIMES only locate the row and are not changed. REBATEID, AREA, the
            // two money columns and MEDICALYEARS are overwritten from each DataRow.
            ss.SqlString = "update INHOSAUDITINGINFO set REBATEID=@REBATEID,AREA=@AREA,CURRENTSTARTEMONEY=@CURRENTSTARTEMONEY,HISTORYSTARTEMONEY=@HISTORYSTARTEMONEY,MEDICALYEARS=@MEDICALYEARS "
                + "where INHOSID=@INHOSID and INHOSTIMES=@INHOSTIMES ";
            Sylatro.Data.ParamField[] fields = new ParamField[7];
            fields[0] = new ParamField("@REBATEID", "REBATEID");
            fields[1] = new ParamField("@INHOSID", "INHOSID");
            fields[2] = new ParamField("@INHOSTIMES", "INHOSTIMES");
            fields[3] = new ParamField("@AREA", "AREA");
            fields[4] = new ParamField("@CURRENTSTARTEMONEY", "CURRENTSTARTEMONEY");
            fields[5] = new ParamField("@HISTORYSTARTEMONEY", "HISTORYSTARTEMONEY");
            fields[6] = new ParamField("@MEDICALYEARS", "MEDICALYEARS");
            ss.ParamFields = fields;
            // Each row is a separate UPDATE. A row whose key matches nothing changes nothing, and
            // since the count is ignored, no error is raised here.
            foreach (DataRow dr in entityData.Tables[0].Rows)
            {
                data.ExecuteNonQuery(dr, ss);
            }
 
        }
        public DataSet SelectEntity(string INHOSID, int INHOSTIMES) 
        {
            string sqlstr = "select * from INHOSAUDITINGINFO where INHOSID=@INHOSID and INHOSTIMES=@INHOSTIMES";
            DataSet dt = new DataSet();
            QueryParameterCollection param = new QueryParameterCollection(2);
            param.Add("@INHOSID", INHOSID);
            param.Add("@INHOSTIMES", INHOSTIMES);
            // The result table is named INHOSAUDITINGINFO, so callers can reach it by that name as
            // well as by index 0.
            data.ExecuteDataset(sqlstr, param, dt, "INHOSAUDITINGINFO");
            return dt;
        
        }

        /// <summary>
        /// 得到病人类型根据入院号
        /// </summary>
        /// <param name="INHOSID"></param>
        /// <returns></returns>
        public DataSet GetPersontype(string INHOSID)
        {
            // Without an admission count, every T_MEDICARE_INOUTAUDITING row for INHOSID that has
            // a matching person type is returned. INHOSNUMBER is included so callers can tell
            // those rows apart.
            string sqlstr = "select A.PERSONTYPE,B.INHOSNUMBER,B.MEDICARETOTAL from T_MEDIPERSON_TYPE A, T_MEDICARE_INOUTAUDITING B where A.PERSONTYPEID=B.PERSONTYPEID and B.INHOSID=@INHOSID";
            DataSet dt = new DataSet();
            QueryParameterCollection param = new QueryParameterCollection(1);
            param.Add("@INHOSID", INHOSID);
            data.ExecuteDataset(sqlstr, param, dt);
            return dt;
        }
        /// <summary>
        /// 得到病人类型根据入院号和入院次数
        /// </summary>
        /// <param name="INHOSID"></param>
        /// <returns></returns>
        public DataSet GetPersontype(string INHOSID, int INHOSTIMES)
        {
            // Here INHOSTIMES is compared with INHOSNUMBER to narrow the result to that number, so
            // INHOSNUMBER is left out of the selected columns.
            string sqlstr = "select A.PERSONTYPE,B.MEDICARETOTAL from T_MEDIPERSON_TYPE A, T_MEDICARE_INOUTAUDITING B where A.PERSONTYPEID=B.PERSONTYPEID and B.INHOSID=@INHOSID and B.INHOSNUMBER=@INHOSTIMES";
            DataSet dt = new DataSet();
            QueryParameterCollection param = new QueryParameterCollection(2);
            param.Add("@INHOSID", INHOSID);
            param.Add("@INHOSTIMES", INHOSTIMES);
            data.ExecuteDataset(sqlstr, param, dt);
            return dt;
        }

    }
}
