/*
 * Stores and queries nursing-detail rows of the C_TENDDETAIL table through an injected
 * IDataAccess, which every method uses, so the constructor that takes it must be used before any
 * call. The three write methods walk the rows of the DataSet's C_TENDDETAIL table, bind each row
 * to a SqlStruct of SQL text plus ParamField mappings, and treat zero affected rows as failure.
 * The query methods build parameterized SELECT text and fill a TendDetailData or a plain DataSet.
 * Some of them choose between the in-hospital and discharged record tables, or between Oracle and
 * other SQL dialects. Every public method wraps any exception in a LogonException that carries the
 * original message and keeps the original as its inner exception.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;
using EntityData.His.Doctor;
using Sylatro.ExceptionManagement;


namespace EntityDAO.His.Doctor
{
/// <summary>
/// Implements IEntityDAO with insert, update by row state, delete and primary-key lookups, plus
/// extra finders keyed by patient, admission mark and date.
/// </summary>
public class TendDetailDAO:IEntityDAO
{
	#region Creator
	/// <summary>
	/// Shared by every method; only the one-argument constructor assigns it, and nothing here
	/// checks it for null.
	/// </summary>
	private IDataAccess data;

	/// <summary>
	/// Leaves data null, so any later call fails with a NullReferenceException that comes back
	/// wrapped in a LogonException.
	/// </summary>
	public TendDetailDAO()
	{}
	
	/// <summary>
	/// The usable way to build this DAO; the given IDataAccess runs every statement and query
	/// below.
	/// </summary>
	public TendDetailDAO(IDataAccess data)
	{
		this.data = data;
	}
	#endregion

	#region "Interface Members Implementation"

	/// <summary>
	/// Inserts every row of entityData's C_TENDDETAIL table, whatever its RowState, reusing one
	/// SqlStruct for all rows. Each row must already carry its TENDDETAILID, because the key is
	/// sent as a parameter and is not generated here.
	/// </summary>
	public void  insertEntity(DataSet entityData)
	{
        try
        {
            SqlStruct _sqlStructInsert = new SqlStruct();
            _sqlStructInsert.SqlString = "INSERT INTO C_TENDDETAIL (TENDDETAILID,INHOSID,CURRENTINHOSMARK,TENDTIME,HEAT,PULSE,BREATH,PHYTEMPERATURE,HEARTFREQ,ASSISBREATH,TENDDATE,NOTE,INNAME,INMEASURE,OUTNAME,OUTMEASURE,ILLNESSOBEVERANDNURSEEFFECT,BLOODPRESSURE,BLOODSUGAR,OPERATORID,SATURATION,CONSCIOUSNESS,COLORCHARACTER,INHALEOXYGEN,INHALEOXYGENMODE,CUTISCIRCS,TENDMANAGE,PAINDEGREE) values (@TENDDETAILID,@INHOSID,@CURRENTINHOSMARK,@TENDTIME,@HEAT,@PULSE,@BREATH,@PHYTEMPERATURE,@HEARTFREQ,@ASSISBREATH,@TENDDATE,@NOTE,@INNAME,@INMEASURE,@OUTNAME,@OUTMEASURE,@ILLNESSOBEVERANDNURSEEFFECT,@BLOODPRESSURE,@BLOODSUGAR,@OPERATORID,@SATURATION,@CONSCIOUSNESS,@COLORCHARACTER,@INHALEOXYGEN,@INHALEOXYGENMODE,@CUTISCIRCS,@TENDMANAGE,@PAINDEGREE)";
            // Each ParamField pairs a placeholder in SqlString with a column name, and every pair
            // here uses the same name, so the rows need columns named exactly like the 28 listed.
            // TENDDETAILID sits at a different position here than in the SQL column list.
            _sqlStructInsert.ParamFields = new ParamField[]
            {
                new ParamField("@INHOSID","INHOSID"),
                new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),
new ParamField("@TENDTIME","TENDTIME"),
new ParamField("@HEAT","HEAT"),
new ParamField("@PULSE","PULSE"),
new ParamField("@BREATH","BREATH"),
new ParamField("@PHYTEMPERATURE","PHYTEMPERATURE"),
new ParamField("@HEARTFREQ","HEARTFREQ"),
new ParamField("@ASSISBREATH","ASSISBREATH"),
new ParamField("@TENDDATE","TENDDATE"),
new ParamField("@NOTE","NOTE"),
new ParamField("@INNAME","INNAME"),
new ParamField("@INMEASURE","INMEASURE"),
new ParamField("@OUTNAME","OUTNAME"),
new ParamField("@OUTMEASURE","OUTMEASURE"),
new ParamField("@ILLNESSOBEVERANDNURSEEFFECT","ILLNESSOBEVERANDNURSEEFFECT"),
new ParamField("@BLOODPRESSURE","BLOODPRESSURE"),
new ParamField("@BLOODSUGAR","BLOODSUGAR"),
new ParamField("@OPERATORID","OPERATORID"),
new ParamField("@SATURATION","SATURATION"),
new ParamField("@TENDDETAILID","TENDDETAILID"),
new ParamField("@CONSCIOUSNESS","CONSCIOUSNESS"),
new ParamField("@COLORCHARACTER","COLORCHARACTER"),
new ParamField("@INHALEOXYGEN","INHALEOXYGEN"),
new ParamField("@INHALEOXYGENMODE","INHALEOXYGENMODE"),
new ParamField("@CUTISCIRCS","CUTISCIRCS"),
new ParamField("@TENDMANAGE","TENDMANAGE"),
new ParamField("@PAINDEGREE","PAINDEGREE")
            };

            int intAffectRow;
            // If the DataSet has no table named C_TENDDETAIL, the indexer returns null and Rows
            // throws; an empty table inserts nothing and returns normally.
            foreach (DataRow _tendDetailRow in entityData.Tables["C_TENDDETAIL"].Rows)
            {
                intAffectRow = data.ExecuteNonQuery(_tendDetailRow, _sqlStructInsert);
                // A zero count stops the loop at that row. Rows executed before it are not undone
                // by this method, so any rollback depends on a transaction held by the
                // IDataAccess.
                if (intAffectRow == 0)
                {
                    throw new LogonException("插入没有成功");
                }
            }
        }
        catch(Exception err)
        {
            // The LogonException thrown inside the loop is caught here as well and wrapped again,
            // so in that case the inner exception is itself a LogonException.
            throw new LogonException(err.Message, err);
        }

	}

/// <summary>
/// Sends pending edits to the database. GetChanges copies only the Added, Deleted and Modified
/// rows, and each one becomes an INSERT, DELETE or UPDATE according to its RowState. Rows run in
/// table order, so a delete and an insert of the same key execute in whatever order the rows
/// appear.
/// </summary>
public void  updateEntity(DataSet entityData)
{
    try
    {
        // One SqlStruct is reused for every row; each case sets both SqlString and ParamFields
        // before it executes, so no row runs with the previous row's statement.
        SqlStruct _sqlStructInsert = new SqlStruct();
        // GetChanges returns null when nothing is pending, and the Tables lookup then throws,
        // which comes back as a LogonException; callers should pass only a DataSet that has
        // changes. The rows belong to the copy, and no AcceptChanges is called, so the row states
        // in the caller's entityData stay as they were.
        foreach (DataRow _tendDetailRow in entityData.GetChanges().Tables["C_TENDDETAIL"].Rows)
        {
            switch (_tendDetailRow.RowState)
            {
                case DataRowState.Added:
                    // Uses the same 28 columns as insertEntity, with TENDDETAILID placed after
                    // SATURATION; the key again comes from the row itself.
                    _sqlStructInsert.SqlString = "INSERT INTO C_TENDDETAIL (INHOSID,CURRENTINHOSMARK,TENDTIME,HEAT,PULSE,BREATH,PHYTEMPERATURE,HEARTFREQ,ASSISBREATH,TENDDATE,NOTE,INNAME,INMEASURE,OUTNAME,OUTMEASURE,ILLNESSOBEVERANDNURSEEFFECT,BLOODPRESSURE,BLOODSUGAR,OPERATORID,SATURATION,TENDDETAILID,CONSCIOUSNESS,COLORCHARACTER,INHALEOXYGEN,INHALEOXYGENMODE,CUTISCIRCS,TENDMANAGE,PAINDEGREE) values (@INHOSID,@CURRENTINHOSMARK,@TENDTIME,@HEAT,@PULSE,@BREATH,@PHYTEMPERATURE,@HEARTFREQ,@ASSISBREATH,@TENDDATE,@NOTE,@INNAME,@INMEASURE,@OUTNAME,@OUTMEASURE,@ILLNESSOBEVERANDNURSEEFFECT,@BLOODPRESSURE,@BLOODSUGAR,@OPERATORID,@SATURATION,@TENDDETAILID,@CONSCIOUSNESS,@COLORCHARACTER,@INHALEOXYGEN,@INHALEOXYGENMODE,@CUTISCIRCS,@TENDMANAGE,@PAINDEGREE)";
                    _sqlStructInsert.ParamFields = new ParamField[]{
                new ParamField("@INHOSID","INHOSID"),
                new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),
                new ParamField("@TENDTIME","TENDTIME"),
                new ParamField("@HEAT","HEAT"),
                new ParamField("@PULSE","PULSE"),
                new ParamField("@BREATH","BREATH"),
                new ParamField("@PHYTEMPERATURE","PHYTEMPERATURE"),
                new ParamField("@HEARTFREQ","HEARTFREQ"),
                new ParamField("@ASSISBREATH","ASSISBREATH"),
                new ParamField("@TENDDATE","TENDDATE"),
                new ParamField("@NOTE","NOTE"),
                new ParamField("@INNAME","INNAME"),
                new ParamField("@INMEASURE","INMEASURE"),
                new ParamField("@OUTNAME","OUTNAME"),
                new ParamField("@OUTMEASURE","OUTMEASURE"),
                new ParamField("@ILLNESSOBEVERANDNURSEEFFECT","ILLNESSOBEVERANDNURSEEFFECT"),
                new ParamField("@BLOODPRESSURE","BLOODPRESSURE"),
                new ParamField("@BLOODSUGAR","BLOODSUGAR"),
                new ParamField("@OPERATORID","OPERATORID"),
                new ParamField("@SATURATION","SATURATION"),
                new ParamField("@TENDDETAILID","TENDDETAILID"),
                new ParamField("@CONSCIOUSNESS","CONSCIOUSNESS"),
                new ParamField("@COLORCHARACTER","COLORCHARACTER"),
                new ParamField("@INHALEOXYGEN","INHALEOXYGEN"),
                new ParamField("@INHALEOXYGENMODE","INHALEOXYGENMODE"),
                new ParamField("@CUTISCIRCS","CUTISCIRCS"),
                new ParamField("@TENDMANAGE","TENDMANAGE"),
                new ParamField("@PAINDEGREE","PAINDEGREE")
            };
                    // Zero affected rows aborts the whole update at this row, and rows already
                    // sent stay applied as far as this method is concerned.
                    int intAffectRowAdd = data.ExecuteNonQuery(_tendDetailRow, _sqlStructInsert);
                    if (intAffectRowAdd == 0)
                    {
                        throw new LogonException("插入没有成功");
                    }
                    break;
                case DataRowState.Deleted:
                    _sqlStructInsert.SqlString = "DELETE FROM C_TENDDETAIL WHERE TENDDETAILID=@TENDDETAILID";
                    _sqlStructInsert.ParamFields = new ParamField[]{
                        new ParamField("@TENDDETAILID","TENDDETAILID")
                    };
                    // A Deleted row's current values cannot be read, so RejectChanges returns this
                    // row to its original version, which lets TENDDETAILID be bound. It acts only
                    // on the GetChanges copy.
                    _tendDetailRow.RejectChanges();
                    int intAffectRowDel = data.ExecuteNonQuery(_tendDetailRow, _sqlStructInsert);
                    // Zero means no stored row had that TENDDETAILID.
                    if (intAffectRowDel == 0)
                    {
                        throw new LogonException("删除没有成功");
                    }
                    break;
                case DataRowState.Modified:
                    // Every column except INHOSID and CURRENTINHOSMARK is in the SET list, so
                    // edits to those two columns are never written by this statement.
                    _sqlStructInsert.SqlString = "UPDATE C_TENDDETAIL SET TENDMANAGE=@TENDMANAGE,CUTISCIRCS=@CUTISCIRCS,INHALEOXYGENMODE=@INHALEOXYGENMODE,INHALEOXYGEN=@INHALEOXYGEN,CONSCIOUSNESS=@CONSCIOUSNESS,COLORCHARACTER=@COLORCHARACTER,TENDTIME=@TENDTIME,HEAT=@HEAT,PULSE=@PULSE,BREATH=@BREATH,PHYTEMPERATURE=@PHYTEMPERATURE,HEARTFREQ=@HEARTFREQ,TENDDATE=@TENDDATE,ASSISBREATH=@ASSISBREATH,NOTE=@NOTE,INNAME=@INNAME,INMEASURE=@INMEASURE,OUTNAME=@OUTNAME,OUTMEASURE=@OUTMEASURE,ILLNESSOBEVERANDNURSEEFFECT=@ILLNESSOBEVERANDNURSEEFFECT,BLOODPRESSURE=@BLOODPRESSURE,BLOODSUGAR=@BLOODSUGAR,OPERATORID=@OPERATORID,SATURATION=@SATURATION , PAINDEGREE =@PAINDEGREE WHERE TENDDETAILID = @TENDDETAILID";
                    _sqlStructInsert.ParamFields = new ParamField[]{
                new ParamField("@TENDMANAGE","TENDMANAGE"),
                        new ParamField("@CUTISCIRCS","CUTISCIRCS"),
                        new ParamField("@INHALEOXYGENMODE","INHALEOXYGENMODE"),
                        new ParamField("@INHALEOXYGEN","INHALEOXYGEN"),
                        new ParamField("@CONSCIOUSNESS","CONSCIOUSNESS"),
                        new ParamField("@COLORCHARACTER","COLORCHARACTER"),
                        new ParamField("@TENDTIME","TENDTIME"),
                new ParamField("@HEAT","HEAT"),
                new ParamField("@PULSE","PULSE"),
                new ParamField("@BREATH","BREATH"),
                new ParamField("@PHYTEMPERATURE","PHYTEMPERATURE"),
                new ParamField("@HEARTFREQ","HEARTFREQ"),
                new ParamField("@TENDDATE","TENDDATE"),
                new ParamField("@ASSISBREATH","ASSISBREATH"),
                new ParamField("@NOTE","NOTE"),
                new ParamField("@INNAME","INNAME"),
                new ParamField("@INMEASURE","INMEASURE"),
                new ParamField("@OUTNAME","OUTNAME"),
                new ParamField("@OUTMEASURE","OUTMEASURE"),
                new ParamField("@ILLNESSOBEVERANDNURSEEFFECT","ILLNESSOBEVERANDNURSEEFFECT"),
                new ParamField("@BLOODPRESSURE","BLOODPRESSURE"),
                new ParamField("@BLOODSUGAR","BLOODSUGAR"),
                new ParamField("@OPERATORID","OPERATORID"),
                new ParamField("@SATURATION","SATURATION"),
                new ParamField("@TENDDETAILID","TENDDETAILID"),
                new ParamField("@PAINDEGREE","PAINDEGREE")
            };
                    int intAffectRowUpdate = data.ExecuteNonQuery(_tendDetailRow, _sqlStructInsert);
                    // An UPDATE whose WHERE matches nothing reports zero rows, so a missing
                    // TENDDETAILID ends the loop with an exception.
                    if (intAffectRowUpdate == 0)
                    {
                        throw new LogonException("更新没有成功");
                    }
                    break;
            }
        }
    }
    catch (Exception err)
    {
        throw new LogonException(err.Message, err);
    }
}

/// <summary>
/// Deletes by TENDDETAILID every row in entityData's C_TENDDETAIL table, whatever its RowState. The
/// statement leaves out FROM, which both SQL Server and Oracle accept.
/// </summary>
public void  deleteEntity(DataSet entityData)
{
    try
    {
        SqlStruct _sqlStructInsert = new SqlStruct();
        _sqlStructInsert.SqlString = "DELETE C_TENDDETAIL WHERE TENDDETAILID=@TENDDETAILID";
        _sqlStructInsert.ParamFields = new ParamField[]{new ParamField("@TENDDETAILID","TENDDETAILID")};

        int intAffectRow;

        foreach (DataRow _tendDetailRow in entityData.Tables["C_TENDDETAIL"].Rows)
        {
            intAffectRow = data.ExecuteNonQuery(_tendDetailRow, _sqlStructInsert);
            // Zero affected means the key was not found; the loop stops there and earlier deletes
            // remain.
            if (intAffectRow == 0)
            {
                throw new LogonException("删除没有成功");
            }
        }
    }
    catch (Exception err)
    {
        throw new LogonException(err.Message, err);
    }
}

/// <summary>
/// Returns a new TendDetailData whose C_TENDDETAIL table holds the row with the given key. If no
/// row matches, the table is empty and no error is raised.
/// </summary>
public DataSet  FindByPrimaryKey(Object strKeyValue)
{
    try
    {
        SqlStruct _sqlStructInsert = new SqlStruct();
        String strSelectCmd = "";
        QueryParameterCollection _queryParameterCollection;
        TendDetailData _tendDetailData = new TendDetailData();
        strSelectCmd = "SELECT * from C_TENDDETAIL WHERE TENDDETAILID=@TENDDETAILID";
        _queryParameterCollection = new QueryParameterCollection(1);
        _queryParameterCollection.Add("@TENDDETAILID", strKeyValue);
        // Loads the result into the C_TENDDETAIL table of the typed set rather than a
        // default-named table.
        data.ExecuteDataset(strSelectCmd, _queryParameterCollection, _tendDetailData, "C_TENDDETAIL");
        return _tendDetailData;
    }
    catch (Exception err)
    {
        throw new LogonException(err.Message, err);
    }
}

/// <summary>
/// Only the first element of KeyValue is used, matching the single-column key. An empty list throws
/// ArgumentOutOfRangeException and a null list throws NullReferenceException; both come back
/// wrapped in a LogonException.
/// </summary>
public DataSet  FindByPrimaryKey(System.Collections.ArrayList KeyValue)
{
    try
    {
        SqlStruct _sqlStructInsert = new SqlStruct();
        String strSelectCmd = "";
        QueryParameterCollection _queryParameterCollection;
        TendDetailData _tendDetailData = new TendDetailData();
        strSelectCmd = "SELECT * from C_TENDDETAIL WHERE TENDDETAILID=@TENDDETAILID";
        _queryParameterCollection = new QueryParameterCollection(1);
        _queryParameterCollection.Add("@TENDDETAILID", KeyValue[0]);
        data.ExecuteDataset(strSelectCmd, _queryParameterCollection, _tendDetailData, "C_TENDDETAIL");
        return _tendDetailData;
    }
    catch (Exception err)
    {
        throw new LogonException(err.Message, err);
    }
}
	#endregion
	

	#region "接口成员的实现"
        /// <summary>
        /// 根据出入院标识、病人ID、检查时间查找医师诊疗的记录
        /// </summary>
        /// <param name="inHosId">病人ID</param>
        /// <param name="tendDate">检查时间</param>
        /// <param name="isInHos">出入院标识</param>
        /// <returns>记录集</returns>
        public DataSet FindTendDetailInfoByInHosIdTendDate(string inHosId, string tendDate, bool isInHos)
        {
            try
            {
                string _strSql = string.Empty;
                QueryParameterCollection _queryParameterCollection;
                TendDetailData _tendDetailData = new TendDetailData();
                // true joins H_INHOS_RECORD and false joins H_LEAVEHOS_RECORD. In both cases the
                // detail rows must match that record on INHOSID and CURRENTINHOSMARK.
                if (isInHos)
                {
                    if (PersistenceProperty.DatabaseType == DatabaseType.Oracle)
                    {
                        // On Oracle, TENDDATE is turned into text with to_char in the yyyy-mm-dd
                        // pattern, so tendDate must be passed in exactly that form. Only
                        // C_TENDDETAIL columns are returned.
                        _strSql = " SELECT C_TENDDETAIL.*  FROM C_TENDDETAIL,H_INHOS_RECORD  WHERE C_TENDDETAIL.INHOSID = @INHOSID " +
                            "         AND to_char(C_TENDDETAIL.TENDDATE,'yyyy-mm-dd') = @TENDDATE " +
                            "         AND C_TENDDETAIL.CURRENTINHOSMARK = H_INHOS_RECORD.CURRENTINHOSMARK " +
                            "         AND C_TENDDETAIL.INHOSID = H_INHOS_RECORD.INHOSID ";
                    }
                    else
                    {
                        // Other databases compare TENDDATE cast to VARCHAR(10), so tendDate must
                        // match that database's text form of the date. This branch also joins
                        // C_TENDRECORD on INHOSID and the same date text and adds its AFTEROPSDAY
                        // column. The result therefore has a different shape from the Oracle
                        // branch, and each detail row repeats once for every matching C_TENDRECORD
                        // row.
                        _strSql = " SELECT C_TENDDETAIL.*,C.AFTEROPSDAY  FROM C_TENDDETAIL,H_INHOS_RECORD,C_TENDRECORD C  WHERE C_TENDDETAIL.INHOSID = @INHOSID " +
                                  "         AND CAST(C_TENDDETAIL.TENDDATE AS VARCHAR(10)) = @TENDDATE " +
                                  "         AND C_TENDDETAIL.CURRENTINHOSMARK = H_INHOS_RECORD.CURRENTINHOSMARK " +
                                  "         AND C.INHOSID=@INHOSID " +
                                  "         AND  CAST(C.TENDDATE AS VARCHAR(10)) = @TENDDATE" +
                                  "         AND C_TENDDETAIL.INHOSID = H_INHOS_RECORD.INHOSID ";
                    }

                }
                else
                {
                    if (PersistenceProperty.DatabaseType == DatabaseType.Oracle)
                    {
                        _strSql = " SELECT C_TENDDETAIL.* FROM C_TENDDETAIL,H_LEAVEHOS_RECORD  WHERE C_TENDDETAIL.INHOSID = @INHOSID " +
                            "         AND to_char(C_TENDDETAIL.TENDDATE,'yyyy-mm-dd') = @TENDDATE " +
                            "         AND C_TENDDETAIL.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK " +
                            "         AND C_TENDDETAIL.INHOSID = H_LEAVEHOS_RECORD.INHOSID ";
                    }
                    else
                    {
                        _strSql = " SELECT C_TENDDETAIL.*,C.AFTEROPSDAY FROM C_TENDDETAIL,H_LEAVEHOS_RECORD,C_TENDRECORD C WHERE C_TENDDETAIL.INHOSID = @INHOSID " +
                                  "         AND CAST(C_TENDDETAIL.TENDDATE AS VARCHAR(10)) = @TENDDATE " +
                                  "         AND C_TENDDETAIL.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK " +
                                  "         AND C.INHOSID=@INHOSID " +
                                  "         AND  CAST(C.TENDDATE AS VARCHAR(10)) = @TENDDATE " +
                                  "         AND C_TENDDETAIL.INHOSID = H_LEAVEHOS_RECORD.INHOSID ";
                    }

                }
                // Each name is added once, although the non-Oracle text uses @INHOSID and
                // @TENDDATE twice each.
                _queryParameterCollection = new QueryParameterCollection(2);
                _queryParameterCollection.Add("@INHOSID", inHosId);
                _queryParameterCollection.Add("@TENDDATE", tendDate);
                data.ExecuteDataset(_strSql, _queryParameterCollection, _tendDetailData, "C_TENDDETAIL");
                return _tendDetailData;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// Returns one patient's detail rows whose TENDDATE lies between the two bounds, joined to
        /// C_TENDRECORD on the exact TENDDATE value and extended with ILLNESSNOTE and
        /// DIAGNOSEPROBLEM. BETWEEN includes both ends. If the end bound is midnight of a day and
        /// TENDDATE holds times, rows later that same day fall outside the range. DISTINCT removes
        /// identical output rows, and the result is ordered by TENDDATE.
        /// </summary>
        public DataSet FindTendDetailInfoByInHosIdTendDate(string inHosId, DateTime tendStartDate, DateTime tendEndDate)
        {
            try
            {
                string _strSql = string.Empty;
                QueryParameterCollection _queryParameterCollection;
                DataSet _dataSet = new DataSet();
                _strSql = "SELECT DISTINCT C.*,CT.ILLNESSNOTE,CT.DIAGNOSEPROBLEM FROM C_TENDDETAIL C,C_TENDRECORD CT WHERE C.INHOSID = @INHOSID " +
                          "AND C.INHOSID = CT.INHOSID AND C.TENDDATE=CT.TENDDATE AND C.TENDDATE BETWEEN @TENDSTARTDATE AND @TENDENDDATE ORDER BY C.TENDDATE ";
                _queryParameterCollection = new QueryParameterCollection(3);
                _queryParameterCollection.Add("@INHOSID", inHosId);
                _queryParameterCollection.Add("@TENDSTARTDATE", tendStartDate);
                _queryParameterCollection.Add("@TENDENDDATE", tendEndDate);
                // Fills a plain DataSet rather than TendDetailData, so no C_TENDDETAIL table name
                // is given here.
                data.ExecuteDataset(_strSql, _queryParameterCollection, _dataSet);
                return _dataSet;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }
        /// <summary>
        /// Returns every detail row of one patient for one admission mark, with no date filter; no
        /// match gives an empty table, not an error.
        /// </summary>
        public DataSet FindTendDetailInfoByInHosId(string inHosId,int currentInHosMark)
        {
            try
            {
                string _strSql = string.Empty;
                QueryParameterCollection _queryParameterCollection;
                TendDetailData _tendDetailData = new TendDetailData();
                    _strSql = " SELECT C_TENDDETAIL.*  FROM C_TENDDETAIL  WHERE C_TENDDETAIL.INHOSID = @INHOSID " +
                        "         AND C_TENDDETAIL.CURRENTINHOSMARK = @CURRENTINHOSMARK ";

                _queryParameterCollection = new QueryParameterCollection(2);
                _queryParameterCollection.Add("@INHOSID", inHosId);
                _queryParameterCollection.Add("@CURRENTINHOSMARK", currentInHosMark);
                data.ExecuteDataset(_strSql, _queryParameterCollection, _tendDetailData, "C_TENDDETAIL");
                return _tendDetailData;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }
        /// <summary>
        /// Works like the int overload but accepts several marks. Each mark is bound to its own
        /// generated parameter rather than joined into the SQL as text.
        /// </summary>
        public DataSet FindTendDetailInfoByInHosId(string inHosId, string[] currentInHosMark)
        {
            try
            {
                string _strSql = string.Empty;
                QueryParameterCollection _queryParameterCollection;
                TendDetailData _tendDetailData = new TendDetailData();
                // An empty array yields "in(  )", which is not valid SQL, so the query fails and
                // surfaces as a LogonException; a null array fails at Length and is wrapped the
                // same way.
                string[] _markParams = new string[currentInHosMark.Length];
                for (int i = 0; i < currentInHosMark.Length; i++)
                {
                    // For example, three marks produce @CURRENTINHOSMARK0, @CURRENTINHOSMARK1 and
                    // @CURRENTINHOSMARK2, giving "in(
                    // @CURRENTINHOSMARK0,@CURRENTINHOSMARK1,@CURRENTINHOSMARK2 )".
                    _markParams[i] = "@CURRENTINHOSMARK" + i;
                }
                _strSql = " SELECT C_TENDDETAIL.*  FROM C_TENDDETAIL  WHERE C_TENDDETAIL.INHOSID = @INHOSID " +
                        "         AND C_TENDDETAIL.CURRENTINHOSMARK in( " + string.Join(",",_markParams) +" )";

                // The capacity is one slot for @INHOSID plus one per mark. The marks are bound as
                // strings, while the other overload binds an int.
                _queryParameterCollection = new QueryParameterCollection(1 + currentInHosMark.Length);
                _queryParameterCollection.Add("@INHOSID", inHosId);
                for (int i = 0; i < currentInHosMark.Length; i++)
                {
                    _queryParameterCollection.Add(_markParams[i], currentInHosMark[i]);
                }
                data.ExecuteDataset(_strSql, _queryParameterCollection, _tendDetailData, "C_TENDDETAIL");
                return _tendDetailData;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }
        /// <summary>
        /// 获取诊疗记录
        /// </summary>
        /// <param name="inHosID">病人内部标识。</param>
        /// <param name="startTime">诊疗日期起始时间段。</param>
        /// <param name="endTime">诊疗日期截至时间段。</param>
        /// <param name="isInHos">是否在院。</param>
        /// <returns></returns>
        public DataSet GetTendRecord(string inHosID, DateTime startTime, DateTime endTime, bool isInHos)
        {
            try
            {
                string _strSql = String.Empty;
                DataSet _dataSet = new DataSet();

                // true reads H_INHOS_RECORD and false reads H_LEAVEHOS_RECORD. Both queries add
                // the operator name, the diagnosis name, and patient and office details. The LEFT
                // JOINs keep detail rows with no matching operator or diagnosis, while the comma
                // joins to T_PATIENT_INFO and T_OFFICE drop rows without a match there.
                if (isInHos)
                {
                    _strSql = " SELECT C.*,TF.OFFICETYPE,H.OFFICEBEDID,H.ENTEROFFICEDATE,H.AGE,H.AGEUNIT,TP.PATIENTNAME,TP.SEX,S.SICKNESSNAME,O.OPERATORNAME,TF.OFFICE " +
                              " FROM C_TENDDETAIL C LEFT JOIN T_OPERATOR O ON C.OPERATORID = O.OPERATORID" +
                              "  ,H_INHOS_RECORD H LEFT JOIN S_SICKNESSCODE S ON H.ENTERHOSDIAGNOSEID = S.SICKNESSID" +
                              "  ,T_PATIENT_INFO TP,T_OFFICE TF" +
                              " WHERE C.INHOSID = H.INHOSID AND C.CURRENTINHOSMARK = H.CURRENTINHOSMARK" +
                              " AND H.DIAGNOSEID = TP.DIAGNOSEID AND H.INHOSOFFICEID = TF.OFFICEID" +
                              " AND C.INHOSID = :INHOSID AND C.TENDDATE BETWEEN :STARTTIME AND :ENDTIME ORDER BY C.TENDDATE ";
                }
                else
                {
                    // The discharged branch keeps only the highest CURRENTINHOSMARK among this
                    // patient's H_LEAVEHOS_RECORD rows, skipping rows whose MARK equals either of
                    // the two literals. For example, with marks 1, 2 and 3 where mark 3 carries an
                    // excluded MARK, only the details for mark 2 are returned.
                    _strSql = " SELECT C.*,TF.OFFICETYPE,H.OFFICEBEDID,H.ENTEROFFICEDATE,H.AGE,H.AGEUNIT,TP.PATIENTNAME,TP.SEX,S.SICKNESSNAME,O.OPERATORNAME,TF.OFFICE " +
                              " FROM C_TENDDETAIL C LEFT JOIN T_OPERATOR O ON C.OPERATORID = O.OPERATORID" +
                              "  ,H_LEAVEHOS_RECORD H LEFT JOIN S_SICKNESSCODE S ON H.ENTERHOSDIAGNOSEID = S.SICKNESSID" +
                              "  ,T_PATIENT_INFO TP" +
                              "  ,T_OFFICE TF" +
                              " WHERE C.INHOSID = H.INHOSID AND C.CURRENTINHOSMARK = H.CURRENTINHOSMARK" +
                              " AND H.DIAGNOSEID = TP.DIAGNOSEID AND H.INHOSOFFICEID = TF.OFFICEID" +
                              " AND C.TENDDATE BETWEEN :STARTTIME AND :ENDTIME" +
                              " AND  C.CURRENTINHOSMARK IN (SELECT MAX(CURRENTINHOSMARK) FROM H_LEAVEHOS_RECORD " +
                              " WHERE INHOSID = :INHOSID AND H_LEAVEHOS_RECORD.MARK <> '中途结转' AND H_LEAVEHOS_RECORD.MARK <> '删除住院' ) " +
                              " AND C.INHOSID = :INHOSID ORDER BY C.TENDDATE";
                }

                QueryParameterCollection _queryParameterCollection = new QueryParameterCollection();

                // The placeholders here use a colon prefix instead of the @ used elsewhere.
                // :INHOSID appears twice in the discharged query but is added only once.
                _queryParameterCollection.Add(":INHOSID", inHosID);
                _queryParameterCollection.Add(":STARTTIME", startTime);
                _queryParameterCollection.Add(":ENDTIME", endTime);

                // Returns the DataSet that ExecuteDataset gives back, rather than returning
                // _dataSet after the call as the other finders do.
                return data.ExecuteDataset(_strSql, _queryParameterCollection, _dataSet);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }
	#endregion	
}
}
