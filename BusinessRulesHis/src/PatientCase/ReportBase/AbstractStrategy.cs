/*
 * Describes a report as rows of field descriptions and turns them into a client grid with one
 * column per field. It converts an entered grid into per-field storage rows for saving and
 * rebuilds grid rows from stored per-field rows when loading. The shared _fieldList links these
 * steps: CreatClientTable, CreatClientTable_YJ and the Initalize_fieldList methods each replace
 * it, and every load method calls ReportDataSet or ReportDataSet_YJ with an empty flag first, so
 * the list matches the layout before stored FIELDID values are matched to column names. The load
 * paths and layout builders wrap failures raised inside their try blocks in LogonException.
 * Subclasses supply the report name, ID and compute entry points. The class also holds a formula
 * aggregator over field columns and a pair of stack-based helpers that convert infix text to
 * postfix and evaluate it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityDAO.His.PatientCase.ReportCommon;
using EntityData.His.PatientCase.ReportCommon;
using EntityDAO.His.PatientCase.Report_BaseData;
using System.Collections;

namespace BusinessRules.His.PatientCase.ReportBase
{
    /// <summary>
    /// AbstractStrategy，为各具体业务类提供一个标准的接口
    /// </summary>
    public abstract class AbstractStrategy : IReportStrategy
    {
        #region 接口实现

        /// <summary>
        /// Subclasses implement these. The base class reads neither ReportName nor ReportID; every
        /// lookup here uses the report name or ID passed in as an argument.
        /// </summary>
        public abstract string ReportName
        {
            get;
            set;
        }

        public abstract string ReportID
        {
            get;
            set;
        }

        /// <summary>
        /// The compute entry points are left entirely to subclasses. This class reads no slots of
        /// their object arrays, so each subclass decides what to pass.
        /// </summary>
        public abstract DataSet ReportCompute(params object[] reportParams);
        public abstract void ReportComputeFromFirstPage(params object[] reportParams);
        public abstract DataSet ReportComputeFromFirstPage_Level2(params object[] reportParams);
        #endregion

        #region 内部变量
        /// <summary>
        /// Ordered ReportFieldInfo list for the report last built or initialised. Each builder or
        /// Initalize call replaces it rather than appending, so the last call wins. The load
        /// methods scan it to map a stored FIELDID to a grid column (FieldChineseName).
        /// </summary>
        private ArrayList _fieldList = null;
        /// <summary>
        /// Reset to a new empty list each time a layout is translated. No method in this class adds
        /// entries to it.
        /// </summary>
        private ArrayList _fixDataList = null;

        #endregion
        #region 内部访问接口
        /// <summary>
        /// 各种报表的实体分离化属性
        /// </summary>
        public ArrayList FieldList
        {
            // Null until a layout builder or one of the Initalize_fieldList methods has run.
            get
            {
                return _fieldList;
            }
        }
        /// <summary>
        /// 特殊属性，例如护理记录单个人信息继承
        /// </summary>
        public ArrayList FixDataList
        {
            get
            {
                return _fixDataList;
            }
        }
        /// <summary>
        /// Must be set before any method that builds a DAO, because every DAO in this class is
        /// constructed with this object.
        /// </summary>
        private IDataAccess data = null;
        /// <summary>
        /// 数据访问对象
        /// </summary>
        public IDataAccess DataAccess
        {
            get
            {
                return data;
            }
            set
            {
                data = value;
            }
        }  
        #endregion

        #region 由 xmlConfigurationReportData翻译而成的客户端报表完整结构
        /// <summary>
        /// 获取报表的客户端表结构
        /// </summary>
        /// <param name="reportName">要转换的报表名称</param>
        /// <param name="flag">空</param>
        /// <returns>报表的客户端表结构</returns>
        public DataSet ReportDataSet(string reportName, string flag)
        {
            // With flag "forEnterUserData" this returns the raw field-description data set and
            // leaves _fieldList as it was. Any other flag returns a data set holding one empty
            // table with a column per field, and _fieldList is rebuilt.
            return TranslateDataSet(reportName, flag);
        }

        /// <summary>
        /// 检验报表数据集合
        /// </summary>
        /// <param name="reportName">要转换的报表名称</param>
        public DataSet ReportDataSet_YJ(string reportName, string flag)
        {
            // Same flag rule as ReportDataSet, but the columns come from the inspection item list
            // rather than the report's field descriptions.
            return TranslateDataSet_YJ(reportName, flag);
        }
        #endregion

        #region 最终保存用户录入数据
        /// <summary>
        /// 保存报表数据
        /// </summary>
        /// <param name="DetailData">报表数据集</param>
        public void SavaReportData(DataSet DetailData, string Operator)
        {
            // The grid is first flattened into one storage row per field per grid row, with
            // USERDATAID numbered from 1; the flattened set is what gets inserted.
            DataSet ds = TranslateDataSet(DetailData, Operator);
            SavaData(ds);
        }

        /// <summary>
        /// 保存报表数据
        /// </summary>
        /// <param name="DetailData">报表数据集</param>
        public void SavaReportData(DataSet DetailData)
        {
            // Passes the data set to the rules object unchanged, so the caller must already have
            // it in storage-row form.
            SavaData(DetailData);
        }

        /// <summary>
        /// 保存报表数据.常规报表的报表数据保存方法.增加用户数据多次录入，各标准化报表数据保存功能
        /// </summary>
        /// <param name="DetailData">报表数据集</param>
        public void SavaReportData_Improve(DataSet DetailData)
        {
            // Saves through ImproveUserDataTableRules instead of UserDataTableRules, with no
            // translation step.
            SavaData_Improve(DetailData);
        }
        #endregion

        #region 从数据库重载报表显示的数据集
        /// <summary>
        /// 从数据库重载报表显示的数据集
        /// </summary>
        /// <param name="reportParams">ReportId, PatientId, FromDate, ToDate</param>
        /// <returns></returns>
        public DataSet LoadReportDataSet(params object[] reportParams)
        {
            // Slots read by ReTranslateDataSet: 0 report ID, 1 patient ID, 2 and 3 boxed DateTime
            // from/to, 6 event number and 7 user data ID. The array therefore needs at least eight
            // elements even though slots 4 and 5 are not read.
            return ReTranslateDataSet(reportParams);

        }

        /// <summary>
        /// 从数据库重载报表显示的数据集.常规报表的报表数据保存方法.增加用户数据多次录入，各标准化报表数据保存功能
        /// </summary>
        /// <param name="reportParams">ReportId, PatientId, FromDate, ToDate</param>
        /// <returns></returns>
        public DataSet LoadReportDataSet_Improve(params object[] reportParams)
        {
            return ReTranslateDataSet_Improve(reportParams);
        }
        /// <summary>
        /// Takes the same five slots as LoadReportDataSet_Improve. It yields one grid row per
        /// record row for the patient instead of a single combined row.
        /// </summary>
        public DataSet LoadReportDataSet_Improve_WT5B(params object[] reportParams)
        {
            return ReTranslateDataSet_WT5B(reportParams);
        }

        /// <summary>
        /// 从数据库重载报表中一条检验记录的数据集
        /// </summary>
        /// <param name="reportParams">报表检验项参数(ReportId, PatientId, FromDate, ToDate)</param>
        /// <returns></returns>
        public DataSet LoadReportDataSet_YJ(params object[] reportParams)
        {
            // Slot 1 and the date do not reach the history query; see
            // ReTranslateDataSet_Improve_YJ for how the result is chosen.
            return ReTranslateDataSet_Improve_YJ(reportParams);

        }

        /// <summary>
        /// 从数据库重载报表显示的数据集.常规报表的报表数据保存方法.增加用户数据多次录入，各标准化报表数据保存功能
        /// </summary>
        /// <param name="reportParams">ReportId, PatientId, FromDate, ToDate</param>
        /// <returns></returns>
        public DataSet ReTranslateDataSet_Improve_Level2(DataSet dsUserDataPara, params object[] reportParams)
        {
            // Builds one grid row from a caller-supplied data set instead of querying history.
            // Slot 0 picks the layout. Slots 2 to 4 must be boxed Int32 values, because the casts
            // run before the try block and a long or a string throws an unwrapped
            // InvalidCastException.
            string reportId = reportParams.GetValue(0).ToString();
            string patientID = reportParams.GetValue(1).ToString();
            int badge = (int)reportParams.GetValue(2);//未用
            int seriesNumber = (int)reportParams.GetValue(3);
            int timesOfEnter = (int)reportParams.GetValue(4);
            string oprator = "";

            DataSet dsServer = new DataSet();        //格式表
            DataSet dsClients = null;                //用户表
            ImproveUserDataTableDAO daoUserData = null;
            DataSet ds = null;                       //从后台读取的表

            try
            {
                // An empty flag yields the display table and rebuilds _fieldList, which the
                // matching loop below depends on.
                dsServer = ReportDataSet(reportId, oprator);
                daoUserData = new ImproveUserDataTableDAO(DataAccess);

                dsClients = dsUserDataPara;
                // An empty first table returns null rather than an empty layout, so callers must
                // check for null.
                if (dsClients.Tables[0].Rows.Count == 0)
                {
                    dsServer = null;
                }


                else
                {

                    DataRow dr = null;

                    // Every stored value lands in this single row. If two stored rows share a
                    // FIELDID, the later one overwrites the earlier.
                    dr = dsServer.Tables[0].NewRow();
                    dr.BeginEdit();
                    foreach (DataRow drsmall in dsClients.Tables["R_IMPROVEUSERDATATABLE"].Rows)
                    {
                        // Linear scan of the field list for each stored row, stopping at the first
                        // field whose ID matches. For example, 5 stored rows against 20 fields
                        // cost at most 100 comparisons.
                        foreach (object item in _fieldList)
                        {
                            ReportFieldInfo field = item as ReportFieldInfo;
                            if (field.FieldID == drsmall["FIELDID"].ToString())
                            {
                                string temp = drsmall["FIELDIDRESULT"].ToString();
                                // The column is addressed by FieldChineseName. This matches
                                // because the layout's columns and _fieldList were built together
                                // in CreatClientTable.
                                dr[field.FieldChineseName] = drsmall["FIELDIDRESULT"];
                                break;
                            }
                        }
                    }
                    dr.EndEdit();
                    dsServer.Tables[0].Rows.Add(dr);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a missing table or column, surfaces as LogonException
                // carrying the original message and inner exception.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {

            }
            ds = dsServer;
            return ds;
        }

        #endregion

        #region 从FieldDescriptionTable中得到指定模板中的表结构，及报表字段基本信息,基本报表格式
        /// <summary>
        /// 从FieldDescriptionTable中得到指定模板中的表结构，及报表字段基本信息
        /// </summary>
        /// <param name="reportName">要转换的报表名称</param>
        /// <param name="flag">空</param>
        /// <returns>报表字段表默认格式</returns>
        private DataSet TranslateDataSet(string reportName, string flag)
        {
            //报表层数据
            DataSet dsReportFields = null;
            DataSet ds_SelfDes = null;
            DataSet ds = null;

            //数据访问对象
            SelfDescriptionTableDAO daoSelfDesTable = null;              //模板描述信息DAO
            FieldDescriptionTableDAO daoFieldDesTable = null;            //字段描述属性DAO
            try
            {
                daoSelfDesTable = new SelfDescriptionTableDAO(DataAccess);
                // The first returned row's REPORTID keys the field-description query. If the name
                // matches no row, indexing row 0 throws inside the try block and surfaces as
                // LogonException.
                ds_SelfDes = daoSelfDesTable.FindReportByName(reportName);
                if (ds_SelfDes.Tables[0].Rows.Count < 0)
                    return null;
                else
                {
                    string reportID = ds_SelfDes.Tables[0].Rows[0]["REPORTID"].ToString();
                    daoFieldDesTable = new FieldDescriptionTableDAO(DataAccess);
                    dsReportFields = daoFieldDesTable.FindR_FieldDescriptionTableFieldsByName(reportID);
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
            }

            if (dsReportFields.Tables[0].Rows.Count < 0)
                return null;
            else
            {
                // _fixDataList is reset here on every successful lookup, whichever flag is used.
                _fixDataList = new ArrayList(1);        //设置xmlConfiguration为单患者记录
                ds = new DataSet();
                // "forEnterUserData" hands back the DAO's own data set. Every other flag,
                // including the empty string the load methods pass, builds a new display table and
                // rebuilds _fieldList.
                if (flag == "forEnterUserData")
                {
                    ds = dsReportFields;      //----------------------用于报表录入数据的报表格式表
                }
                else
                {
                    // The table is named after reportName. TranslateDataSet(DataSet, string) later
                    // reads that TableName back to find the report again when saving.
                    ds.Tables.Add(CreatClientTable(dsReportFields, reportName));   //-------------------用于查看报表中具体数据的报表格式表
                }
                return ds;
            }
        }

        /// <summary>
        /// Same flow as TranslateDataSet. The name lookup still runs first and throws on a name
        /// with no rows, but the item query takes no report ID, so the columns are the full list
        /// from FindAllItemsDAO.
        /// </summary>
        private DataSet TranslateDataSet_YJ(string reportName, string flag)
        {
            //报表层数据
            DataSet dsReportFields = null;
            DataSet ds_SelfDes = null;
            DataSet ds = null;

            //数据访问对象
            SelfDescriptionTableDAO daoSelfDesTable = null;              //模板描述信息DAO
            MedTechniqueMaintenanceDAO daoItemTable = null;            //检验参数、项目DAO
            try
            {
                daoSelfDesTable = new SelfDescriptionTableDAO(DataAccess);
                ds_SelfDes = daoSelfDesTable.FindReportByName(reportName);
                if (ds_SelfDes.Tables[0].Rows.Count < 0)
                    return null;
                else
                {
                    string reportID = ds_SelfDes.Tables[0].Rows[0]["REPORTID"].ToString();
                    daoItemTable = new MedTechniqueMaintenanceDAO(DataAccess);
                    dsReportFields = daoItemTable.FindAllItemsDAO();
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
            }

            if (dsReportFields.Tables[0].Rows.Count < 0)
                return null;
            else
            {
                _fixDataList = new ArrayList(1);        //设置xmlConfiguration为单患者记录
                ds = new DataSet();
                if (flag == "forEnterUserData")
                {
                    ds = dsReportFields;      //----------------------用于报表录入数据的报表格式表
                }
                else
                {
                    ds.Tables.Add(CreatClientTable_YJ(dsReportFields, reportName));   //-------------------用于查看报表中具体数据的报表格式表
                }
                return ds;
            }
        }

        /// <summary>
        /// 生成报表的完整表格式
        /// </summary>
        /// <param name="dsPara">报表字段表</param>
        /// <param name="dataTableName">报表字段表名称</param>
        /// <returns>报表的完整表结构</returns>
        private DataTable CreatClientTable(DataSet dsPara, string dataTableName)
        {
            // Rebuilds _fieldList from the description rows and adds one column per row, in the
            // order the rows were returned, named by FIELDCHINESENAME.
            DataTable dt = null;
            ReportFieldInfo reportField = null;
            _fieldList = new ArrayList(1);
            dt = new DataTable(dataTableName);
            Type type;

            //通过循环来想fieldList中添加每一个字段，并且建立相应的字段数据列
            foreach (DataRow dr in dsPara.Tables[0].Rows)
            {
                reportField = new ReportFieldInfo();
                reportField.ReportID = dr["REPORTID"].ToString();
                reportField.FieldID = dr["FIELDID"].ToString();
                reportField.FieldName = dr["FIELDNAME"].ToString();
                reportField.FieldChineseName = dr["FIELDCHINESENAME"].ToString();
                // Convert.ToInt32 throws on DBNull, so DATATYPE, LENGTH, PRECISION,
                // DATASOURCEREFERENCE, FIELDNAMEDISPLAYINDEX, ISTWODIMENSIONAL and ISSELECTED must
                // be filled in every description row.
                reportField.DataType = Convert.ToInt32(dr["DATATYPE"]);
                reportField.Length = Convert.ToInt32(dr["LENGTH"]);
                reportField.Precision = Convert.ToInt32(dr["PRECISION"]);
                reportField.DataSourceReference = Convert.ToInt32(dr["DATASOURCEREFERENCE"]);
                reportField.FieldNameDisplayIndex = Convert.ToInt32(dr["FIELDNAMEDISPLAYINDEX"]);
                reportField.Formula = dr["FORMULA"].ToString();
                reportField.IsTwoDimensional = Convert.ToInt32(dr["ISTWODIMENSIONAL"]);
                reportField.DefaultValue = dr["DEFAULTVALUE"].ToString();
                reportField.IsSelected = Convert.ToInt32(dr["ISSELECTED"]);
                _fieldList.Add(reportField);
                _fieldList.TrimToSize();

                // Only DATATYPE 2 gives a DateTime column; 0, 1 and every other value keep the
                // String default. For example, DATATYPE 2 gives DateTime and DATATYPE 7 gives
                // String.
                type = Type.GetType("System.String");         //赋于fieldList中报表字段默认的数据类型
                if (reportField.DataType == 0)
                    type = Type.GetType("System.String");
                if (reportField.DataType == 1)
                    type = Type.GetType("System.String");
                if (reportField.DataType == 2)
                    type = Type.GetType("System.DateTime");

                // DataColumnCollection.Add throws DuplicateNameException when two fields share a
                // FIELDCHINESENAME.
                dt.Columns.Add(new DataColumn(reportField.FieldChineseName, type)); //添加完字段，添加报表数据格式
            }
            return dt;
        }

        private DataTable CreatClientTable_YJ(DataSet dsPara, string dataTableName)
        {
            // Item variant: each row supplies only identity, name, display index and COMPUTETYPE.
            // DataType is never read from the row, so the type checks below see whatever a new
            // ReportFieldInfo holds.
            DataTable dt = null;
            ReportFieldInfo reportField = null;
            _fieldList = new ArrayList(1);
            dt = new DataTable(dataTableName);
            Type type;

            //通过循环来想fieldList中添加每一个字段，并且建立相应的字段数据列
            foreach (DataRow dr in dsPara.Tables[0].Rows)
            {
                reportField = new ReportFieldInfo();
                reportField.ReportID = dr["REPORTID"].ToString();
                reportField.FieldID = dr["FIELDID"].ToString();
                reportField.FieldName = dr["FIELDNAME"].ToString();
                reportField.FieldChineseName = dr["FIELDCHINESENAME"].ToString();
                reportField.FieldNameDisplayIndex = Convert.ToInt32(dr["FIELDNAMEDISPLAYINDEX"]);
                // COMPUTETYPE is carried in DefaultValue, the same mapping
                // Initalize_fieldList_SimplyVesion uses.
                reportField.DefaultValue = dr["COMPUTETYPE"].ToString();
                _fieldList.Add(reportField);
                _fieldList.TrimToSize();

                type = Type.GetType("System.String");         //赋于fieldList中报表字段默认的数据类型
                if (reportField.DataType == 0)
                    type = Type.GetType("System.String");
                if (reportField.DataType == 1)
                    type = Type.GetType("System.String");
                if (reportField.DataType == 2)
                    type = Type.GetType("System.DateTime");

                dt.Columns.Add(new DataColumn(reportField.FieldChineseName, type)); //添加完字段，添加报表数据格式
            }
            return dt;
        }

        /// <summary>
        /// 通过简要报表字段表初始化_fieldList
        /// </summary>
        /// <param name="dsPara">报表简要信息</param>
        public void Initalize_fieldList_SimplyVesion(DataSet dsPara)
        {
            // Fills _fieldList without building a table. A load method called afterwards calls
            // ReportDataSet, which rebuilds the list from the full layout and replaces this one.
            ReportFieldInfo reportField = null;
            // Capacity is preset to the row count, so the list needs no growth or trimming.
            _fieldList = new ArrayList(dsPara.Tables[0].Rows.Count);
            foreach (DataRow dr in dsPara.Tables[0].Rows)
            {
                reportField = new ReportFieldInfo();
                reportField.ReportID = dr["REPORTID"].ToString();
                reportField.FieldID = dr["FIELDID"].ToString();
                reportField.FieldName = dr["FIELDNAME"].ToString();
                reportField.FieldChineseName = dr["FIELDCHINESENAME"].ToString();
                reportField.FieldNameDisplayIndex = Convert.ToInt32(dr["FIELDNAMEDISPLAYINDEX"]);
                reportField.DefaultValue = dr["COMPUTETYPE"].ToString();
                _fieldList.Add(reportField);
            }
        }

        /// <summary>
        /// 通过报表详细字段表初始化报表字段集合
        /// </summary>
        /// <param name="dsPara">报表字段描述上的字段集合</param>
        public void Initalize_fieldList_YJ(DataSet dsPara)
        {
            // Item rows map ITEMNO to both FieldID and the display index, ITEMNAME to FieldName,
            // and COUMPUTFORMULA to Formula.
            ReportFieldInfo reportField = null;
            _fieldList = new ArrayList(dsPara.Tables[0].Rows.Count);
            foreach (DataRow dr in dsPara.Tables[0].Rows)
            {
                reportField = new ReportFieldInfo();
                reportField.ReportID = dr["REPORTID"].ToString();
                reportField.FieldID = dr["ITEMNO"].ToString();
                reportField.FieldName = dr["ITEMNAME"].ToString();
                reportField.FieldChineseName = dr["FIELDCHINESENAME"].ToString();
                // ITEMNO must convert to an integer. For example, "12" gives display index 12,
                // while "A1" throws FormatException.
                reportField.FieldNameDisplayIndex = Convert.ToInt32(dr["ITEMNO"]);
                reportField.Formula = dr["COUMPUTFORMULA"].ToString();
                _fieldList.Add(reportField);
            }
        }

        /// <summary>
        /// 通过报表详细字段表初始化报表字段集合
        /// </summary>
        /// <param name="dsPara">报表字段描述上的字段集合</param>
        public void Initalize_fieldList(DataSet dsPara)
        {
            // Same mapping as CreatClientTable but produces no columns; the list is trimmed once
            // after the loop.
            ReportFieldInfo reportField = null;
            _fieldList = new ArrayList(1);
            foreach (DataRow dr in dsPara.Tables[0].Rows)
            {
                reportField = new ReportFieldInfo();
                reportField.ReportID = dr["REPORTID"].ToString();
                reportField.FieldID = dr["FIELDID"].ToString();
                reportField.FieldName = dr["FIELDNAME"].ToString();
                reportField.FieldChineseName = dr["FIELDCHINESENAME"].ToString();
                reportField.DataType = Convert.ToInt32(dr["DATATYPE"]);
                reportField.Length = Convert.ToInt32(dr["LENGTH"]);
                reportField.Precision = Convert.ToInt32(dr["PRECISION"]);
                reportField.DataSourceReference = Convert.ToInt32(dr["DATASOURCEREFERENCE"]);
                reportField.FieldNameDisplayIndex = Convert.ToInt32(dr["FIELDNAMEDISPLAYINDEX"]);
                reportField.Formula = dr["FORMULA"].ToString();
                reportField.IsTwoDimensional = Convert.ToInt32(dr["ISTWODIMENSIONAL"]);
                reportField.DefaultValue = dr["DEFAULTVALUE"].ToString();
                reportField.IsSelected = Convert.ToInt32(dr["ISSELECTED"]);
                _fieldList.Add(reportField);
            }
            _fieldList.TrimToSize();

        }
        #endregion

        #region 由用户录入的数据翻译成可以保存在数据库中的数据集
        /// <summary>
        /// 以原有的报表数据得到一个可保存在数据库的数据集
        /// </summary>
        /// <param name="reportData">带有录入数据的报表数据集</param>
        /// <param name="oprator">操作者</param>
        /// <returns>可保存在数据库的数据集</returns>
        private DataSet TranslateDataSet(DataSet reportData, string oprator)
        {
            // USERDATAID counter starts at 1 and runs across all grid rows. With 2 grid rows and 3
            // fields, the storage rows get IDs 1 to 6.
            int i = 1;
            // The first table's name must be the report name, which holds when the grid came from
            // ReportDataSet.
            string tableName = reportData.Tables[0].TableName;
            // Column 0 of each grid row is split on '-'. For example, "x-y" gives index 0 "x" for
            // RECORDVALUE and index 1 "y" for FIELDIDRESULT or STATITEM. Text without '-' throws
            // IndexOutOfRangeException at [1], and any parts after a second '-' are ignored.
            string splitSymbol = "-";

            DataSet dsStandardReportInfo = null;
            DataSet dsStandardReportFields = null;
            DataSet dsUserData = null;

            SelfDescriptionTableDAO daoSelfDesDAO = null;
            FieldDescriptionTableDAO daoFieldDesDAO = null;
            DataRow newDataSave = null;

            //获取基本的表结构信息
            daoSelfDesDAO = new SelfDescriptionTableDAO(DataAccess);
            dsStandardReportInfo = daoSelfDesDAO.FindReportByName(tableName);
            if (dsStandardReportInfo.Tables[0].Rows.Count < 0)
                return null;
            else
            {
                // No try block here, so DAO or indexing failures propagate unwrapped, unlike the
                // load methods.
                string id = dsStandardReportInfo.Tables[0].Rows[0]["REPORTID"].ToString();
                daoFieldDesDAO = new FieldDescriptionTableDAO(DataAccess);
                dsStandardReportFields = daoFieldDesDAO.FindR_FieldDescriptionTableFieldsByName(id);
                // Rebuilds _fieldList from this report's full description, so the loop below uses
                // this report's fields even if the strategy last built a different layout.
                Initalize_fieldList(dsStandardReportFields);

                // Target set for the storage rows; its first table must have every column assigned
                // below.
                dsUserData = new UserDataTableData();        //录入数据存放处，通过strategy定义它的类型。
                foreach (DataRow drPatientInfo in reportData.Tables[0].Rows)        //是TABLE[0].用于处理多行信息,报表中的一个患者
                {
                    foreach (ReportFieldInfo fieldInfo in FieldList)
                    {
                        // A field with display index 0 stores the value after '-' as its result,
                        // with STATITEM null. Every other field stores its grid cell, with that
                        // same value in STATITEM. ReTranslateDataSet regroups rows by matching
                        // STATITEM against the FIELDIDRESULT of record rows.
                        if (fieldInfo.FieldNameDisplayIndex == 0)
                        {
                            newDataSave = dsUserData.Tables[0].NewRow();
                            newDataSave["REPORTID"] = fieldInfo.ReportID;                       //把xmlConfiguration对象改组成用户录入保存对象
                            newDataSave["FIELDID"] = fieldInfo.FieldID;
                            newDataSave["USERDATAID"] = i.ToString();
                            newDataSave["STATITEM"] = null;
                            newDataSave["FIELDIDRESULT"] = drPatientInfo[0].ToString().Split(splitSymbol.ToCharArray())[1];   //界面有子患号，同时直接入库需分离
                            newDataSave["DATEMARK"] = 0;                                          //临时记录分割线--------------注意
                            newDataSave["OPERATOR"] = oprator;
                            // DATE is taken per storage row, so rows from one save can carry
                            // slightly different times.
                            newDataSave["DATE"] = DateTime.Now;
                            newDataSave["REMARK"] = "无";
                            newDataSave["RECORDVALUE"] = drPatientInfo[0].ToString().Split(splitSymbol.ToCharArray())[0];
                            dsUserData.Tables[0].Rows.Add(newDataSave);
                            i++;
                        }
                        else
                        {
                            newDataSave = dsUserData.Tables[0].NewRow();
                            newDataSave["REPORTID"] = fieldInfo.ReportID;
                            newDataSave["FIELDID"] = fieldInfo.FieldID;
                            newDataSave["USERDATAID"] = i.ToString();
                            newDataSave["STATITEM"] = drPatientInfo[0].ToString().Split(splitSymbol.ToCharArray())[1];
                            // The grid cell is read by column name. A field with no column of that
                            // name in the grid throws ArgumentException.
                            newDataSave["FIELDIDRESULT"] = drPatientInfo[fieldInfo.FieldChineseName];
                            newDataSave["DATEMARK"] = 0;                                          //临时记录分割线--------------注意
                            newDataSave["OPERATOR"] = oprator;
                            newDataSave["REMARK"] = "无";
                            newDataSave["DATE"] = DateTime.Now;
                            newDataSave["RECORDVALUE"] = drPatientInfo[0].ToString().Split(splitSymbol.ToCharArray())[0];
                            dsUserData.Tables[0].Rows.Add(newDataSave);
                            i++;
                        }
                    }
                }
                return dsUserData;
            }
        }
        #endregion

        #region 从数据库重载数据把该数据撤化成用于报表显示的数据集对象
        //通过改变historyDataSave 各子类返回不同的值
        /// <summary>
        /// 从数据库重载数据把该数据撤化成用于报表显示的数据集对象
        /// </summary>
        /// <param name="reportParams">ReportId, PatientId, FromDate, ToDate</param>
        /// <returns></returns>
        private DataSet ReTranslateDataSet(params object[] reportParams)
        {
            //获取用户参数
            string reportId = reportParams.GetValue(0).ToString();
            string patientId = reportParams.GetValue(1).ToString();
            DateTime dtFrom = (DateTime)reportParams.GetValue(2);
            DateTime dtTo = (DateTime)reportParams.GetValue(3);
            string EventNO = reportParams.GetValue(6).ToString();
            // An empty userDataID loads every record for the patient in the date range; otherwise
            // only that record is loaded. A null element in any slot read here throws
            // NullReferenceException before the try block.
            string userDataID = reportParams.GetValue(7).ToString();    //根据用户数据ID来查询返回单条数据集合也可用于查询某报表所有数据

            //用于处理报表中返回记录的变量
            DataSet dsServer = new DataSet();        //格式表
            DataSet dsColumn = null;                 //存放报表中的完整记录数。用来循环得到每一个记录
            DataSet dsHistoryData = null;            //按条件读取的结果表
            UserDataTableDAO daoUserData = null;     //通过用户录入表的DAO对象进行查询

            // An empty string selects the display layout in ReportDataSet, which also rebuilds
            // _fieldList for the matching below.
            string oprator = "";                     //通过改变它来选择如何查询，同时要改变这个则要改变方法，增加方法名字参数

            try
            {
                dsServer = ReportDataSet(reportId, oprator);
                daoUserData = new UserDataTableDAO(DataAccess);
                // Both branches fill dsColumn with one row per record to show and dsHistoryData
                // with the per-field values. reportId is used only to pick the layout.
                if (userDataID == string.Empty)//两个数据集的区别是DAO的查询方法参数不同,查询所有的报表数据
                {
                    dsColumn = daoUserData.FindTheUserTableRowsCount(patientId);
                    dsHistoryData = daoUserData.FindReportDataByReportId(patientId, dtFrom, dtTo);
                }
                else       //查询指定的报表数据
                {
                    dsColumn = daoUserData.FindTheUserTableRowsCount(patientId, userDataID);
                    dsHistoryData = daoUserData.FindReportDataByReportId(patientId, userDataID, dtFrom, dtTo);    //查询指定的数据
                }

                DataRow dr = null;

                // Each dsColumn row becomes one grid row: column 0 takes its RECORDVALUE, and
                // history rows whose STATITEM equals its FIELDIDRESULT fill their fields' columns.
                // For example, a record row with FIELDIDRESULT "3" collects the history rows with
                // STATITEM "3".
                foreach (DataRow drSmall in dsColumn.Tables[0].Rows)
                {
                    dr = dsServer.Tables[0].NewRow();
                    dr.BeginEdit();
                    // Column 0 is the first described field, the same cell
                    // TranslateDataSet(DataSet, string) splits on '-' when saving.
                    dr[0] = drSmall["RECORDVALUE"];         //直接给日期赋值，日期中存放的有一个是分割符

                    // The whole history is scanned for each output row, so cost grows as records ×
                    // history rows × fields.
                    foreach (DataRow drsmall in dsHistoryData.Tables["R_USERDATATABLE"].Rows)
                    {
                        foreach (object item in _fieldList)
                        {
                            ReportFieldInfo field = item as ReportFieldInfo;
                            if (field.FieldID == drsmall["FIELDID"].ToString() && drsmall["STATITEM"].ToString() == drSmall["FIELDIDRESULT"].ToString())
                            {
                                string temp = drsmall["FIELDIDRESULT"].ToString();
                                dr[field.FieldChineseName] = drsmall["FIELDIDRESULT"];
                                break;
                            }
                        }
                    }
                    dr.EndEdit();
                    // Rows are appended in the order dsColumn returned them.
                    dsServer.Tables[0].Rows.Add(dr); //逐行将查询结果赋值复制到map中
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {

            }
            return dsServer;
        }


        /// <summary>
        /// 从数据库重载数据把该数据撤化成用于报表显示的数据集对象
        /// </summary>
        /// <param name="reportParams">ReportId, PatientId, FromDate, ToDate</param>
        /// <returns></returns>
        private DataSet ReTranslateDataSet_Improve(params object[] reportParams)
        {
            //获取用户参数
            string reportId = reportParams.GetValue(0).ToString();
            string patientId = reportParams.GetValue(1).ToString();
            // Unboxing with (int) needs boxed Int32 values. A long or a string in slots 2 to 4
            // throws InvalidCastException before the try block.
            int badge = (int)reportParams.GetValue(2);
            int seriesNumber = (int)reportParams.GetValue(3);
            int timesOfEnter = (int)reportParams.GetValue(4);

            string oprator = "";
            DataSet dsServer = new DataSet();        //格式表
            DataSet dsHistoryData = null;                 //存放已经存储到报表数据库中历史记录数据集
            ImproveUserDataTableDAO daoUserData = null;     //通过用户录入表的DAO对象进行查询

            try
            {
                dsServer = ReportDataSet(reportId, oprator);
                daoUserData = new ImproveUserDataTableDAO(DataAccess);

                // History is selected by patient, badge, series number and times of entry;
                // reportId only picks the layout.
                dsHistoryData = daoUserData.FindReportDataByReportId(patientId, badge, seriesNumber, timesOfEnter);

                // No stored rows returns null, not an empty layout.
                if (dsHistoryData.Tables[0].Rows.Count == 0)
                {
                    dsServer = null;
                }


                else
                {
                    //另外一种实现方法，另外一种数据库设计。采用行记录

                    if (badge == 0)     //=0时返回第一段数据
                    {
                        // Only badge 0 produces a row; any other badge returns the layout table
                        // with no rows.
                        DataRow dr = null;

                        dr = dsServer.Tables[0].NewRow();
                        dr.BeginEdit();
                        // All stored values collapse into one row. A FIELDID repeated in the
                        // history ends up holding the last value read.
                        foreach (DataRow drSmall in dsHistoryData.Tables["R_IMPROVEUSERDATATABLE"].Rows)
                        {
                            foreach (object item in _fieldList)
                            {
                                ReportFieldInfo field = item as ReportFieldInfo;
                                if (field.FieldID == drSmall["FIELDID"].ToString())
                                {
                                    string temp = drSmall["FIELDIDRESULT"].ToString();
                                    dr[field.FieldChineseName] = drSmall["FIELDIDRESULT"];
                                    break;
                                }
                            }
                        }
                        dr.EndEdit();
                        dsServer.Tables[0].Rows.Add(dr);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {

            }
            return dsServer;
        }

        /// <summary>
        /// Unlike ReTranslateDataSet_Improve, badge does not gate the output. Each record row
        /// yields a grid row with column 0 from its FIELDIDRESULT, and other cells come from
        /// history rows sharing its RECORDSERIALNUMBER.
        /// </summary>
        private DataSet ReTranslateDataSet_WT5B(params object[] reportParams)
        {
            //获取用户参数
            string reportId = reportParams.GetValue(0).ToString();
            string patientId = reportParams.GetValue(1).ToString();
            int badge = (int)reportParams.GetValue(2);
            int seriesNumber = (int)reportParams.GetValue(3);
            int timesOfEnter = (int)reportParams.GetValue(4);

            string oprator = "";
            DataSet dsServer = null;        //格式表
            DataSet dsColumn = null;                 //存放根据病历号去获得的报表中的完整记录数。用来循环得到每一个记录
            DataSet dsHistoryData = null;                 //存放已经存储到报表数据库中历史记录数据集
            ImproveUserDataTableDAO daoUserData = null;     //通过用户录入表的DAO对象进行查询

            try
            {
                dsServer = ReportDataSet(reportId, oprator);
                daoUserData = new ImproveUserDataTableDAO(DataAccess);

                // Record rows are queried by patient alone, while history is narrowed by badge,
                // series number and times of entry. A record row with no matching history still
                // yields a row holding only column 0.
                dsColumn = daoUserData.FindTheUserTableRowsCount_WT5B(patientId);
                dsHistoryData = daoUserData.FindReportDataByReportId(patientId, badge, seriesNumber, timesOfEnter);

                // No history returns null even when record rows exist.
                if (dsHistoryData.Tables[0].Rows.Count == 0)
                {
                    dsServer = null;
                }
                else
                {
                    DataRow dr = null;
                    foreach (DataRow dsC in dsColumn.Tables[0].Rows)
                    {
                        dr = dsServer.Tables[0].NewRow();
                        dr.BeginEdit();
                        dr[0] = dsC["FIELDIDRESULT"];
                        foreach (DataRow drsmall in dsHistoryData.Tables["R_IMPROVEUSERDATATABLE"].Rows)
                        {
                            foreach (object item in _fieldList)
                            {
                                ReportFieldInfo field = item as ReportFieldInfo;
                                // Stored FIELDID and both serial numbers are trimmed, so a padded
                                // "5 " matches "5". field.FieldID is compared as it is.
                                if (field.FieldID == drsmall["FIELDID"].ToString().Trim() && dsC["RECORDSERIALNUMBER"].ToString().Trim() == drsmall["RECORDSERIALNUMBER"].ToString().Trim())
                                {
                                    string temp = drsmall["FIELDIDRESULT"].ToString();
                                    dr[field.FieldChineseName] = drsmall["FIELDIDRESULT"];
                                    break;
                                }
                            }
                        }
                        dr.EndEdit();
                        dsServer.Tables[0].Rows.Add(dr);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {

            }
            return dsServer;
        }

        /// <summary>
        /// 从数据库加载用户保存的检验项目记录(单记录)
        /// </summary>
        /// <param name="reportParams">报表参数包含(ReportId, PatientId, FromDate, ToDate)</param>
        /// <returns></returns>
        private DataSet ReTranslateDataSet_Improve_YJ(params object[] reportParams)
        {
            //获取用户参数
            string reportId = reportParams.GetValue(0).ToString();
            // The history query uses only the current time, so slot 1 does not reach it and
            // results depend on when the call runs.
            string studyNo = reportParams.GetValue(1).ToString();
            DateTime date = DateTime.Now;
            int badge = (int)reportParams.GetValue(2);
            int seriesNumber = (int)reportParams.GetValue(3);
            int timesOfEnter = (int)reportParams.GetValue(4);

            string oprator = "";
            DataSet dsServer = new DataSet();
            DataSet dsHistoryData = null;                 //存放已经存储到报表数据库中历史记录数据集
            ImproveUserDataTableDAO daoUserData = null;     //通过用户录入表的DAO对象进行查询

            try
            {
                // The item layout fills _fieldList with item fields, which the matching below
                // uses.
                dsServer = ReportDataSet_YJ(reportId, oprator);
                daoUserData = new ImproveUserDataTableDAO(DataAccess);

                MedTechniqueOfficeWorkLoadReportDAO HistoryDataDAO = new MedTechniqueOfficeWorkLoadReportDAO(DataAccess);
                dsHistoryData = HistoryDataDAO.FindRecordExistByDateTimeDAO(date);
                if (dsHistoryData.Tables[0].Rows.Count == 0)
                {
                    dsServer = null;
                }
                else
                {
                    // Only badge 0 produces a row; any other badge returns the empty item layout.
                    if (badge == 0)     //=0时返回第一段数据
                    {
                        DataRow dr = null;
                        dr = dsServer.Tables[0].NewRow();
                        dr.BeginEdit();
                        // The returned data set must contain a table named R_IMPROVEUSERDATATABLE.
                        // Otherwise the lookup yields null, reading Rows throws, and the error is
                        // wrapped in LogonException.
                        foreach (DataRow drSmall in dsHistoryData.Tables["R_IMPROVEUSERDATATABLE"].Rows)
                        {
                            foreach (object item in _fieldList)
                            {
                                ReportFieldInfo field = item as ReportFieldInfo;
                                if (field.FieldID == drSmall["FIELDID"].ToString())
                                {
                                    string temp = drSmall["FIELDIDRESULT"].ToString();
                                    dr[field.FieldChineseName] = drSmall["FIELDIDRESULT"];
                                    break;
                                }
                            }
                        }
                        dr.EndEdit();
                        dsServer.Tables[0].Rows.Add(dr);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {

            }
            return dsServer;
        }
        #endregion

        #region 用户录入数据保存
        /// <summary>
        /// A new rules object is created on every call, and storage goes through its insertEntity.
        /// </summary>
        private void SavaData(DataSet data)
        {
            BusinessRules.His.PatientCase.ReportCommon.UserDataTableRules rule = new BusinessRules.His.PatientCase.ReportCommon.UserDataTableRules();
            rule.insertEntity(data);
        }

        /// <summary>
        /// 用户录入数据保存。综合报表相关过程
        /// </summary>
        /// <param name="data">用户录入的数据集</param>
        private void SavaData_Improve(DataSet data)
        {
            // Separate rules class from SavaData; the data set is passed on without translation.
            BusinessRules.His.PatientCase.ReportCommon.ImproveUserDataTableRules rule = new BusinessRules.His.PatientCase.ReportCommon.ImproveUserDataTableRules();
            rule.insertEntity(data);
        }
        #endregion

        #region 用户录入公式化处理，未用
        /// <summary>
        /// Expects a formula of the form name=FUNC(id1,id2,...). c1 becomes FUNC, and the text
        /// between the first '(' and the last character gives the field IDs. For example,
        /// "X=PLUS(F1,F2)" gives c1 "PLUS" and params ["F1","F2"].
        /// </summary>
        private double FormulaParser(string formula, DataSet reportData, ArrayList fieldList)
        {
            //暂先完成加法减法乘法除法：formula 小公式

            double sum = 0;
            double n1 = 0;
            double n2 = 0;
            //获取函数名字符数组
            string[] d = formula.Split('=');
            // A formula without '=' makes d[1] throw IndexOutOfRangeException.
            string c1 = d[1].Split('(')[0];                //函数名

            string[] d1 = formula.Split('=');
            string c2 = d1[1].Split('(')[1];
            c2 = c2.Remove(c2.Length - 1, 1);             //变量名

            string[] param = c2.Split(',');

            // Loops run per parameter, then per row, so PLUS totals each named column over all
            // rows. With rows (F1,F2) = (1,2) and (3,4), the result is 1+3+2+4 = 10.
            foreach (string item in param)
            {
                foreach (DataRow dr in reportData.Tables[0].Rows)
                {
                    // Parameters are matched by FieldID and read through FieldChineseName, so
                    // _fieldList must already describe the columns of reportData.
                    foreach (ReportFieldInfo field in FieldList)
                    {
                        if (field.FieldID == item)
                        {
                            switch (c1)
                            {
                                case "PLUS":
                                    sum += Convert.ToDouble(dr[field.FieldChineseName]);
                                    break;
                                case "MINUS":
                                    if (sum == 0)
                                        sum = Convert.ToDouble(dr[field.FieldChineseName]);
                                    sum -= Convert.ToDouble(dr[field.FieldChineseName]);
                                    break;
                                case "MULT":
                                    if (sum == 0)
                                        sum = Convert.ToDouble(dr[field.FieldChineseName]);
                                    sum *= Convert.ToDouble(dr[field.FieldChineseName]);
                                    break;
                                // The first value read is kept in n1, and each later value n2 sets
                                // sum to n1/n2. For example, 10 then 4 gives 2.5; a further 5 then
                                // gives 10/5 = 2.
                                case "DIV":
                                    if (sum != 0 || n1 != 0)
                                    {
                                        n2 = Convert.ToDouble(dr[field.FieldChineseName]);
                                        sum = n1 / n2;
                                    }

                                    else
                                    {
                                        n1 = Convert.ToDouble(dr[field.FieldChineseName]);
                                    }
                                    break;
                                // Same calculation as DIV; the quotient is not multiplied by 100.
                                case "PERCENT":
                                    if (sum != 0 || n1 != 0)
                                    {
                                        n2 = Convert.ToDouble(dr[field.FieldChineseName]);
                                        sum = n1 / n2;
                                    }

                                    else
                                    {
                                        n1 = Convert.ToDouble(dr[field.FieldChineseName]);
                                    }
                                    break;
                                // An unrecognised function name never changes sum, so the result
                                // is 0.
                                default:
                                    break;
                            }
                        }
                    }
                }
            }
            return sum;
        }
        #endregion

        #region 调用堆栈实现计算功能
        /// <summary>
        /// Converts a '#'-terminated infix character array into a '#'-terminated postfix array,
        /// using a stack for operators and parentheses. Each operand is a single character, and the
        /// output buffer holds 1000 characters. The input must contain '#'; otherwise the scan runs
        /// past the end and throws.
        /// </summary>
        private char[] TransfixExpr(char[] exp)
        {
            int i = 0;
            int k = 0;
            char[] postfixExp = new char[1000];
            Stack s = new Stack();

            while (exp[i] != '#')
            {
                if (exp[i] > '0' && exp[i] < '9')
                {
                    postfixExp[k] = exp[i];
                    k++;
                }

                if (exp[i] == '(')
                {
                    s.Push(exp[i]);
                }

                // On ')', operators are moved to the output until the matching '(' is reached, and
                // then the '(' itself is discarded.
                if (exp[i] == ')')
                {
                    while ((char)s.Peek() != '(')
                    {
                        postfixExp[k] = (char)s.Pop();
                        k++;
                    }
                    s.Pop();
                }

                // '+' or '-' first moves every operator above the nearest '(' to the output. For
                // example, "2+3-4#" becomes "23+4-#".
                if (exp[i] == '+' || exp[i] == '-')
                {
                    while (s.Count != 0 && ((char)s.Peek() != '('))
                    {
                        postfixExp[k] = (char)s.Pop();
                        k++;
                    }
                    s.Push(exp[i]);
                }

                if (exp[i] == '*' || exp[i] == '/')
                {
                    while (s.Count != 0 && (char)s.Peek() != '*' && (char)s.Peek() != '/')
                    {
                        postfixExp[k] = (char)s.Pop();
                        k++;
                    }
                    s.Push(exp[i]); //压入的是运算符不是数字
                }
                i++;
            }

            // Operators still on the stack at '#' are appended, most recently pushed first.
            while (s.Count != 0)
            {
                postfixExp[k] = (char)s.Pop();
                k++;
            }
            // The terminator tells Compution where to stop.
            postfixExp[k] = '#';
            return postfixExp;
        }

        /// <summary>
        /// Evaluates a '#'-terminated postfix array with a stack of doubles. Each operator pops two
        /// values and pushes one result, and ',' and '.' are skipped. operator1 is always the most
        /// recently pushed value.
        /// </summary>
        private double Compution(char[] postfixExp)
        {
            int i = 0;
            double result = 0;
            double operator1, operator2;
            System.Collections.Stack s = new System.Collections.Stack();

            while (postfixExp[i] != '#')
            {
                if (postfixExp[i] > '0' && postfixExp[i] < '9')
                {
                    result = Convert.ToDouble(postfixExp[i]);
                    s.Push(result);
                    i++;
                }
                else
                {
                    switch (postfixExp[i])
                    {
                        case '+':
                            operator1 = (double)s.Pop();
                            operator2 = (double)s.Pop();
                            result = operator1 + operator2;
                            s.Push(result);
                            break;
                        case '-':
                            operator1 = (double)s.Pop();
                            operator2 = (double)s.Pop();
                            result = operator1 - operator2;
                            s.Push(result);
                            break;
                        case '*':
                            operator1 = (double)s.Pop();
                            operator2 = (double)s.Pop();
                            result = operator1 * operator2;
                            s.Push(result);
                            break;
                        case '/':
                            operator1 = (double)s.Pop();
                            operator2 = (double)s.Pop();
                            result = operator1 / operator2;
                            s.Push(result);
                            break;
                        case '%':
                            operator1 = (double)s.Pop();
                            operator2 = (double)s.Pop();
                            result = operator1 % operator2;
                            s.Push(result);
                            break;
                        case ',':
                            break;
                        case '.':
                            break;
                    }
                    i++;
                }
            }

            // The result is the value left on top. A buffer holding only '#' leaves the stack
            // empty, and Pop throws InvalidOperationException.
            return (double)s.Pop();
        }
        #endregion
    }
}
