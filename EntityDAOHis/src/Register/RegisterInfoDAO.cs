/*
 * Runs the SQL for registration rows in T_REGISTER_INFO, plus queue rows in F_SCHEDUL, diagnosis
 * rows in F_DIAGNOSE and patient lookups in T_PATIENT_INFO, all through the one IDataAccess object
 * kept in the data field. Most writes send one parameterised statement per DataRow or per call and
 * treat a zero affected-row count as a failure. Reads build a SQL string, often picking a join
 * variant after a first DOCTORID lookup in which '-1' stands for no doctor, and return a new
 * DataSet. The numbering methods UpdateRegisterID, UpdateRegisterIDZero, UpdateDiagnoseID and the
 * UpdateInvoiceID overloads only change DataSet rows in memory, so their values reach the database
 * only when the rows are sent later, for registrations through insertEntity. Most methods wrap
 * failures in LogonException, a few throw a plain Exception, and CheckDiagnoseID wraps nothing.
 */
using System;
using System.Data;
using EntityData.His.Register;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using Sylatro.Framework.Common;


namespace EntityDAO.His.Register
{
    /// <summary>
    /// RegisterInfoDAO 的摘要说明。
    /// </summary>
    public class RegisterInfoDAO : IEntityDAO
    {
        /// <summary>
        /// Data-access object that every method in this class reaches through; it is null when the
        /// parameterless constructor is used, so those methods throw until a data object is
        /// supplied.
        /// </summary>
        private IDataAccess data;

        public RegisterInfoDAO()
        {
        }

        /// <summary>
        /// Supplies the data-access object that the queries run on; the class never creates or
        /// disposes it itself, apart from the Close calls in FindRegiterInfoSortByRegType and
        /// FindRegisterInfo(int, string).
        /// </summary>
        public RegisterInfoDAO( IDataAccess data )
        {
            this.data = data;
        }

        #region IEntityDAO 成员

        /// <summary>
        /// Inserts each row of the T_REGISTER_INFO table of the DataSet as one registration, one
        /// statement per row; the rows must already carry REGISTERID, so UpdateRegisterID or
        /// UpdateRegisterIDZero is run first.
        /// </summary>
        public void insertEntity( DataSet entityData )
        {
            // One SqlStruct serves the whole loop: the statement text and the parameter map are
            // set once below, and only the DataRow passed to ExecuteNonQuery changes from one row
            // to the next.
            SqlStruct ss = new SqlStruct();
            try
            {

                // The column list and the values list name the same 27 columns in the same order,
                // and the ParamFields array below has one entry for each of the 27 binds, so a
                // column added to this statement needs both a new bind here and a new ParamField
                // below.
                ss.SqlString = "INSERT INTO T_REGISTER_INFO (REGISTERID,DIAGNOSEID,BESPEAKID,REGISTERCLASS,REGISTERFEE,EXAMINEMONEY,CASECOST,OPERATEDATE,BALANCEMARK,OVERTYPETIMES,INVOICEID,CHARGEMARK,CANCELMARK,CASHDEFRAY,ACCOUNTDEFRAY,DISCOUNTDEFRAY,REGISTEROFFICEID,DOCTORID,OPERATORID,DIAGNOSESTATE,CHECKFEE,BESPEAKMONEY,BALANCESTATE,BALANCEDATE,BALANCEOPERATOR,INVOICEDATE,INVOICEOPERATOR) values (:REGISTERID,:DIAGNOSEID,:BESPEAKID,:REGISTERCLASS,:REGISTERFEE,:EXAMINEMONEY,:CASECOST,:OPERATEDATE,:BALANCEMARK,:OVERTYPETIMES,:INVOICEID,:CHARGEMARK,:CANCELMARK,:CASHDEFRAY,:ACCOUNTDEFRAY,:DISCOUNTDEFRAY,:REGISTEROFFICEID,:DOCTORID,:OPERATORID,:DIAGNOSESTATE,:CHECKFEE,:BESPEAKMONEY,:BALANCESTATE,:BALANCEDATE,:BALANCEOPERATOR,:INVOICEDATE,:INVOICEOPERATOR)";

                // Each ParamField ties a bind name to the DataRow column of the same name, so
                // every column listed here must exist in the incoming table.
                ss.ParamFields = new ParamField[]
					{
                         new ParamField( ":REGISTERID", "REGISTERID")
						,new ParamField( ":DIAGNOSEID", "DIAGNOSEID")
						,new ParamField( ":BESPEAKID", "BESPEAKID")
						,new ParamField( ":REGISTERCLASS", "REGISTERCLASS")
						,new ParamField( ":REGISTERFEE", "REGISTERFEE")
						,new ParamField( ":EXAMINEMONEY", "EXAMINEMONEY")
						,new ParamField( ":CASECOST", "CASECOST")
						,new ParamField( ":OPERATEDATE", "OPERATEDATE")
						,new ParamField( ":BALANCEMARK", "BALANCEMARK")
						,new ParamField( ":OVERTYPETIMES", "OVERTYPETIMES")
						,new ParamField( ":INVOICEID", "INVOICEID")
						,new ParamField( ":CHARGEMARK", "CHARGEMARK")
						,new ParamField( ":CANCELMARK", "CANCELMARK")
						,new ParamField( ":CASHDEFRAY", "CASHDEFRAY")
						,new ParamField( ":ACCOUNTDEFRAY", "ACCOUNTDEFRAY")
						,new ParamField( ":DISCOUNTDEFRAY", "DISCOUNTDEFRAY")
						,new ParamField( ":REGISTEROFFICEID", "REGISTEROFFICEID")
						,new ParamField( ":DOCTORID", "DOCTORID")
						,new ParamField( ":OPERATORID", "OPERATORID")
						,new ParamField( ":DIAGNOSESTATE", "DIAGNOSESTATE")
						,new ParamField( ":CHECKFEE", "CHECKFEE")
						,new ParamField( ":BESPEAKMONEY", "BESPEAKMONEY")
                        ,new ParamField( ":BALANCESTATE", "BALANCESTATE")
                        ,new ParamField( ":BALANCEDATE", "BALANCEDATE")
                        ,new ParamField( ":BALANCEOPERATOR", "BALANCEOPERATOR")
                        ,new ParamField( ":INVOICEDATE", "INVOICEDATE")
                        ,new ParamField( ":INVOICEOPERATOR", "INVOICEOPERATOR")
						};

                int rowsAffected;
                // Rows are sent one at a time; if one row fails, the rows before it are already
                // sent, unless the caller's data object wraps the loop in a transaction.
                foreach ( DataRow dr in entityData.Tables[ "T_REGISTER_INFO" ].Rows )
                {
                    // The row and the SqlStruct go to the data object together, and the ParamField
                    // map tells it which column of dr fills each bind, so the values sent are the
                    // row's current values at this moment.
                    rowsAffected = data.ExecuteNonQuery( dr, ss );
                    // A row that reports zero affected rows counts as a failure and stops the
                    // loop, and the remaining rows are not inserted.
                    if ( 0 == rowsAffected )
                    {
                        throw new Exception( "数据插入失败！" );
                    }
                }
            }
            catch( Exception e )
            {
                // Every failure, including the zero-row case above, reaches the caller as a
                // LogonException that wraps the original exception.
                throw new LogonException( e.Message, e );
            }
        }


        /// <summary>
        /// Returns every registration row with no filter, in a plain DataSet rather than
        /// RegisterInfoData.
        /// </summary>
        public DataSet FindAll( )
        {
            try
            {
                string sqlstring = string.Empty;

                // There is no WHERE clause and no paging, so every registration, cancelled or not,
                // comes back in a single result.
                sqlstring = "SELECT * FROM T_REGISTER_INFO ";

                DataSet ds = new DataSet( );

                // No table name is passed here, unlike FindByPrimaryKey, so the returned table
                // takes whatever name the data object gives it, and callers reach it through
                // Tables[0].
                this.data.ExecuteDataset( sqlstring, ds );

                return ds;
            }
            catch( Exception e )
            {
                // The original exception is not passed on here, so only its message reaches the
                // caller.
                throw new LogonException( e.Message );
            }
        }


        /// <summary>
        /// Updates each row matched on both REGISTERID and CANCELMARK, so a row whose cancel mark
        /// has changed in the database since it was read matches nothing and makes the update fail.
        /// </summary>
        public void updateEntity( DataSet entityData )
        {
            SqlStruct ss = new SqlStruct( );
            // REGISTERID and CANCELMARK appear only in the WHERE clause and not in the SET list,
            // so this method never changes either of them; UpdateCancelMark is the method that
            // changes the cancel mark.
            try
            {
                //参数化UPDATE语句
                ss.SqlString = "UPDATE T_REGISTER_INFO SET DIAGNOSEID=:DIAGNOSEID,BESPEAKID=:BESPEAKID,REGISTERCLASS=:REGISTERCLASS,REGISTERFEE=:REGISTERFEE,EXAMINEMONEY=:EXAMINEMONEY,CASECOST=:CASECOST,OPERATEDATE=:OPERATEDATE,BALANCEMARK=:BALANCEMARK,OVERTYPETIMES=:OVERTYPETIMES,INVOICEID=:INVOICEID,CHARGEMARK=:CHARGEMARK,CASHDEFRAY=:CASHDEFRAY,ACCOUNTDEFRAY=:ACCOUNTDEFRAY,DISCOUNTDEFRAY=:DISCOUNTDEFRAY,REGISTEROFFICEID=:REGISTEROFFICEID,DOCTORID=:DOCTORID,OPERATORID=:OPERATORID,DIAGNOSESTATE=:DIAGNOSESTATE,CHECKFEE=:CHECKFEE,BESPEAKMONEY=:BESPEAKMONEY,BALANCESTATE=:BALANCESTATE,BALANCEDATE=:BALANCEDATE,BALANCEOPERATOR=:BALANCEOPERATOR,INVOICEDATE=:INVOICEDATE,INVOICEOPERATOR=:INVOICEOPERATOR WHERE REGISTERID=:REGISTERID AND CANCELMARK=:CANCELMARK";

                //设置数据集所对应的字段与参数对应的关系
                ss.ParamFields = new ParamField[]
					{
                        new ParamField( ":DIAGNOSEID", "DIAGNOSEID")
						,new ParamField( ":BESPEAKID", "BESPEAKID")
						,new ParamField( ":REGISTERCLASS", "REGISTERCLASS")
						,new ParamField( ":REGISTERFEE", "REGISTERFEE")
						,new ParamField( ":EXAMINEMONEY", "EXAMINEMONEY")
						,new ParamField( ":CASECOST", "CASECOST")
						,new ParamField( ":OPERATEDATE", "OPERATEDATE")
						,new ParamField( ":BALANCEMARK", "BALANCEMARK")
						,new ParamField( ":OVERTYPETIMES", "OVERTYPETIMES")
						,new ParamField( ":INVOICEID", "INVOICEID")
						,new ParamField( ":CHARGEMARK", "CHARGEMARK")
						,new ParamField( ":CASHDEFRAY", "CASHDEFRAY")
						,new ParamField( ":ACCOUNTDEFRAY", "ACCOUNTDEFRAY")
						,new ParamField( ":DISCOUNTDEFRAY", "DISCOUNTDEFRAY")
						,new ParamField( ":REGISTEROFFICEID", "REGISTEROFFICEID")
						,new ParamField( ":DOCTORID", "DOCTORID")
						,new ParamField( ":OPERATORID", "OPERATORID")
						,new ParamField( ":DIAGNOSESTATE", "DIAGNOSESTATE")
						,new ParamField( ":CHECKFEE", "CHECKFEE")
						,new ParamField( ":BESPEAKMONEY", "BESPEAKMONEY")
                         ,new ParamField( ":BALANCESTATE", "BALANCESTATE")
                        ,new ParamField( ":BALANCEDATE", "BALANCEDATE")
                        ,new ParamField( ":BALANCEOPERATOR", "BALANCEOPERATOR")
                        ,new ParamField( ":INVOICEDATE", "INVOICEDATE") 
                        ,new ParamField( ":INVOICEOPERATOR", "INVOICEOPERATOR")
                        ,new ParamField( ":REGISTERID", "REGISTERID")
                        ,new ParamField( ":CANCELMARK", "CANCELMARK")
						};

                //逐条更新DataSet中的记录
                int rowsAffected;
                // Rows are sent one at a time; a row with no match throws, and later rows are left
                // unchanged.
                foreach ( DataRow dr in entityData.Tables[ "T_REGISTER_INFO" ].Rows )
                {
                    // The 27 ParamFields, 25 for the SET list and two for the keys, all read from
                    // dr, so each of those columns must exist in the table, and the row's current
                    // REGISTERID and CANCELMARK decide which stored row is changed.
                    rowsAffected = data.ExecuteNonQuery( dr, ss );
                    if ( 0 == rowsAffected )
                    {
                        throw new Exception( "数据更新失败！" );
                    }
                }
            }
            catch( Exception e )
            {
                // Unlike FindAll, this catch keeps the caught exception as the inner exception, so
                // its type and stack stay reachable through InnerException.
                throw new LogonException( e.Message, e );
            }
        }


        /// <summary>
        /// Deletes by REGISTERID together with CANCELMARK, so the row's CANCELMARK value must equal
        /// the stored one or nothing is deleted and the call throws.
        /// </summary>
        public void deleteEntity( DataSet entityData )
        {
            SqlStruct ss = new SqlStruct( );
            try
            {
                //参数化DELETE语句
                ss.SqlString = "DELETE FROM T_REGISTER_INFO WHERE REGISTERID=:REGISTERID AND CANCELMARK=:CANCELMARK";

                //设置数据集所对应的字段与参数对应的关系
                ss.ParamFields = new ParamField[]
					{
                        new ParamField( ":REGISTERID", "REGISTERID")
                        ,new ParamField( ":CANCELMARK", "CANCELMARK")
					};

                //逐条删除DataSet中的记录
                int rowsAffected;
                // Only REGISTERID and CANCELMARK are bound from each row, and the other values in
                // the row play no part. Rows are deleted one at a time, so when one row matches
                // nothing, the rows before it are already deleted and the rows after it are left
                // in place.
                foreach ( DataRow dr in entityData.Tables[ "T_REGISTER_INFO" ].Rows )
                {
                    rowsAffected = data.ExecuteNonQuery( dr, ss );
                    if ( 0 == rowsAffected )
                    {
                        throw new Exception( "数据删除失败！" );
                    }
                }
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }

        }


        /// <summary>
        /// Looks the registration up by REGISTERID, the leading key, which strKeyValue stands for;
        /// a cancelled registration comes back with its reversal row.
        /// </summary>
        public DataSet FindByPrimaryKey( object strKeyValue )
        {
            SqlStruct ss = new SqlStruct( );
            try
            {
                string strSqlSelectString = "";

                // The result is built in a RegisterInfoData and returned as a DataSet, so callers
                // can cast it back to the typed set.
                RegisterInfoData regInfo = new RegisterInfoData( );


                // All joins here are inner joins, to T_PATIENT_INFO, T_OFFICE, T_USERS and
                // T_OPERATOR, so a registration lacking a matching patient, office, user or
                // operator row returns no row at all. For example, a DOCTORID of '-1' finds no
                // T_USERS row unless a user with that id exists. The operator's name is returned
                // under the alias NAME.
                strSqlSelectString = "SELECT T_REGISTER_INFO.REGISTERID,"
                    + "T_REGISTER_INFO.DIAGNOSEID,"
                    + "T_REGISTER_INFO.BESPEAKID,"
                    + "T_REGISTER_INFO.REGISTERCLASS,"
                    + "T_REGISTER_INFO.REGISTERFEE,"
                    + "T_REGISTER_INFO.EXAMINEMONEY,"
                    + "T_REGISTER_INFO.CASECOST,"
                    + "T_REGISTER_INFO.OPERATEDATE,"
                    + "T_REGISTER_INFO.BALANCEMARK,"
                    + "T_REGISTER_INFO.OVERTYPETIMES,"
                    + "T_REGISTER_INFO.INVOICEID,"
                    + "T_REGISTER_INFO.CHARGEMARK,"
                    + "T_REGISTER_INFO.CANCELMARK,"
                    + "T_REGISTER_INFO.CASHDEFRAY,"
                    + "T_REGISTER_INFO.ACCOUNTDEFRAY,"
                    + "T_REGISTER_INFO.DISCOUNTDEFRAY,"
                    + "T_OFFICE.OFFICE,"
                    + "T_REGISTER_INFO.REGISTEROFFICEID,"
                    + "T_USERS.USERNAME,"
                    + "T_REGISTER_INFO.DOCTORID,"
                    + "T_PATIENT_INFO.PATIENTNAME,"
                    + "T_PATIENT_INFO.SEX,"
                    + "T_PATIENT_INFO.BIRTHDAY,"
                    + "T_PATIENT_INFO.AGE,"
                    + "T_PATIENT_INFO.CARDID,"
                    + "T_PATIENT_INFO.CASENUMBER,"
                    + "T_PATIENT_INFO.MEDICARESAFETYID,"
                    + "T_PATIENT_INFO.SICKTYPE,"
                    + "T_PATIENT_INFO.MEDICARETYPE,"
                    + "T_PATIENT_INFO.ADDRESS,"
                    + "T_PATIENT_INFO.TELEPHONE,"
                    + "T_PATIENT_INFO.MOBILE,"
                    + "T_OPERATOR.OPERATORNAME NAME,"
                    + "T_REGISTER_INFO.OPERATORID,"
                    + "T_REGISTER_INFO.BALANCESTATE from T_REGISTER_INFO,T_PATIENT_INFO,T_OFFICE,T_USERS,T_OPERATOR "
                    + "WHERE REGISTERID=:REGISTERID AND "
                    + "T_REGISTER_INFO.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND "
                    + "T_REGISTER_INFO.REGISTEROFFICEID=T_OFFICE.OFFICEID AND "
                    + "T_REGISTER_INFO.DOCTORID=T_USERS.USERID AND "
                    + "T_REGISTER_INFO.OPERATORID=T_OPERATOR.OPERATORID";


                QueryParameterCollection paramValues = new QueryParameterCollection( 1 );
                // strKeyValue is passed as an object, so its runtime type goes to the data object
                // unchanged and is not turned into a string first.
                paramValues.Add( ":REGISTERID", strKeyValue );

                // The table name T_REGISTER_INFO is passed, so the rows go into the table of that
                // name inside regInfo and not into a table named by the data object.
                this.data.ExecuteDataset(
                    strSqlSelectString, paramValues, ( DataSet )regInfo, "T_REGISTER_INFO" );

                return regInfo;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        #endregion

        #region 用户自定义方法

        /// <summary>
        /// 根据DiagnoseID，检查是否重复
        /// </summary>
        /// <param name="DiagnoseID">DiagnoseID</param>
        /// <returns></returns>
        public bool CheckDiagnoseID( string DiagnoseID )
        {
            string strSQL = "";
            DataSet ds = new DataSet( );

            // This checks T_PATIENT_INFO and not T_REGISTER_INFO, so it tells whether the patient
            // record exists, whether or not that patient has any registrations.
            strSQL = "SELECT DIAGNOSEID from T_PATIENT_INFO WHERE DIAGNOSEID=:DIAGNOSEID";

            QueryParameterCollection paramValues = new QueryParameterCollection( 1 );
            paramValues.Add( ":DIAGNOSEID", DiagnoseID );

            // This method has no try/catch, so a database error reaches the caller as raised and
            // is not wrapped in LogonException as in most methods here.
            data.ExecuteDataset( strSQL, paramValues, ds );
            // Any number of matching rows counts as present, so a DIAGNOSEID stored twice still
            // returns true.
            if ( ds.Tables[ 0 ].Rows.Count == 0 )
                return false;
            else
                return true;
        }

        /// <summary>
        /// For each patient row, keeps its DIAGNOSEID if that patient is already in T_PATIENT_INFO,
        /// or otherwise gives it a new one; the same value is then written to every registration
        /// row whose trimmed PATIENTNAME matches. Two patients with the same name therefore
        /// overwrite each other's rows, and the last one processed wins.
        /// </summary>
        public void UpdateDiagnoseID( DataSet registerInfoData, DataSet patientInfoData )
        {
            string strDiagnoseID ;
            // Both DataSets are read by position through Tables[0]. Each patient row costs one
            // query in CheckDiagnoseID, and when that id is not yet stored, one call to
            // MaxNumber.GetMaxDiagnoseID.
            foreach ( DataRow drPatientInfo in patientInfoData.Tables[ 0 ].Rows )
            {
                // Only a DIAGNOSEID not yet in the database is replaced, so a patient who already
                // exists keeps the number that is stored.
                if ( !CheckDiagnoseID( drPatientInfo[ "DIAGNOSEID" ].ToString( ) ) )
                {
                    //自动生成DiagnoseID
                    strDiagnoseID = MaxNumber.GetMaxDiagnoseID( );

                    //更改病人信息表中的DiagnoseID记录
                    drPatientInfo.BeginEdit( );
                    // Only the in-memory patient row changes. Nothing is written to T_PATIENT_INFO
                    // here, so the new number reaches the database only when the caller saves
                    // patientInfoData.
                    drPatientInfo[ "DIAGNOSEID" ] = strDiagnoseID;
                    drPatientInfo.EndEdit( );


                    // Registration rows are linked to patients by trimmed name only, not by any
                    // key.
                    foreach ( DataRow drRegisterInfo in registerInfoData.Tables[ 0 ].Rows )
                    {
                        // Both sides go through ToString and Trim, so a DBNull name becomes an
                        // empty string and matches every other empty name, and a name with spaces
                        // before or after it, such as " AB ", matches "AB".
                        if ( drRegisterInfo[ "PATIENTNAME" ].ToString( ).Trim( )
                            == drPatientInfo[ "PATIENTNAME" ].ToString( ).Trim( ) )
                        {
                            drRegisterInfo.BeginEdit( );
                            drRegisterInfo[ "DIAGNOSEID" ] = strDiagnoseID;
                            drRegisterInfo.EndEdit( );
                        }
                    }
                }
                else
                {
                    // The patient already exists, so the registration rows take its DIAGNOSEID as
                    // it stands.
                    foreach ( DataRow drRegisterInfo in registerInfoData.Tables[ 0 ].Rows )
                    {
                        if ( drRegisterInfo[ "PATIENTNAME" ].ToString( ).Trim( )
                            == drPatientInfo[ "PATIENTNAME" ].ToString( ).Trim( ) )
                        {
                            drRegisterInfo.BeginEdit( );
                            drRegisterInfo[ "DIAGNOSEID" ] = drPatientInfo[ "DIAGNOSEID" ].ToString( );
                            drRegisterInfo.EndEdit( );
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 获取当前操作员的发票号
        /// </summary>
        /// <param name="OperatorNo"></param>
        /// <returns></returns>
        public string GetCurrentInvoiceNumber( string OperatorNo, string InvoiceType, ref int RemainNumber )
        {
            // Asks for the operator's current invoice number; true is passed here, while the
            // UpdateInvoiceID methods pass false. RemainNumber is returned through the ref
            // parameter.
            try
            {
                return MaxNumber.GetMaxInvoiceID( data, OperatorNo, InvoiceType, true, ref RemainNumber );
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// Gives every row a new REGISTERID and stamps OPERATEDATE with the current local time,
        /// written as a culture-dependent string.
        /// </summary>
        public void UpdateRegisterID( DataSet entityData )
        {
            string strRegisterID;
            // This loops over Tables[0], while insertEntity reads the table named T_REGISTER_INFO,
            // so for the two to act on the same rows, the registration table must be the first
            // table and carry that name.
            foreach ( DataRow drRegisterInfo in entityData.Tables[ 0 ].Rows )
            {
                //自动生成RegisterID
                strRegisterID = MaxNumber.GetMaxRegisterID( );

                // Each row makes its own GetMaxRegisterID call, so a batch of three rows draws
                // three numbers, one per row, in row order.
                drRegisterInfo.BeginEdit( );
                drRegisterInfo[ "REGISTERID" ] = strRegisterID;
                // DateTime.Now is read again for each row, so rows in one batch can end up with
                // times that differ by a second or more, and the stored text follows the current
                // culture's date format.
                drRegisterInfo[ "OPERATEDATE" ] = DateTime.Now.ToString( );
                drRegisterInfo.EndEdit( );

            }
        }


        /// <summary>
        /// Gives every row a new REGISTERID from a sequence keyed by today's date in yyyyMMdd form,
        /// for example 20240315, and by the literal "挂号号". OPERATEDATE is left unchanged, unlike
        /// the overload without a data object.
        /// </summary>
        public void UpdateRegisterID( IDataAccess data, DataSet entityData )
        {
            string strRegisterID, strDetailID;
            // The date is read once before the loop, so a batch that runs past midnight keeps the
            // earlier day's key.
            DateTime CurTime = DateTime.Now.Date;
            // The format gives eight digits, year first, with the month and day padded to two
            // digits each, and this one string serves as the sequence key for every row in the
            // batch.
            strDetailID = CurTime.ToString( "yyyyMMdd" );

            // In this overload the parameter named data hides the field of the same name, so the
            // numbers are drawn on the data object the caller passes in, which need not be the one
            // the class uses for its queries.
            foreach ( DataRow drRegisterInfo in entityData.Tables[ 0 ].Rows )
            {
                //自动生成RegisterID
                strRegisterID = MaxNumber.GetMaxRegisterID( data, strDetailID, "挂号号" );

                drRegisterInfo.BeginEdit( );
                drRegisterInfo[ "REGISTERID" ] = strRegisterID;

                drRegisterInfo.EndEdit( );

            }
        }

        /// <summary>
        /// Works like UpdateRegisterID(IDataAccess, DataSet), and also sets INVOICEID to "Z"
        /// followed by the new registration number, so that registration 2024031500001 gets invoice
        /// Z2024031500001.
        /// </summary>
        public void UpdateRegisterIDZero( IDataAccess data, DataSet entityData )
        {
            string strRegisterID, strDetailID;
            DateTime CurTime = DateTime.Now.Date;
            strDetailID = CurTime.ToString( "yyyyMMdd" );

            // As in UpdateRegisterID(IDataAccess, DataSet), the parameter data hides the field,
            // and the date key is read once before the loop and then shared by every row.
            foreach ( DataRow drRegisterInfo in entityData.Tables[ 0 ].Rows )
            {
                //自动生成RegisterID
                strRegisterID = MaxNumber.GetMaxRegisterID( data, strDetailID, "挂号号" );

                drRegisterInfo.BeginEdit( );
                drRegisterInfo[ "REGISTERID" ] = strRegisterID;
                drRegisterInfo[ "INVOICEID" ] = "Z" + strRegisterID;

                drRegisterInfo.EndEdit( );

            }
        }

        /// <summary>
        /// Each row gets the next number from the "挂号发票" sequence. The operator is always taken
        /// from the first row, so the whole batch is billed to that row's OPERATORID.
        /// </summary>
        public void UpdateInvoiceID( DataSet entityData )
        {
            string strInvoiceID;
            // RemainNumber is passed by ref into every call and overwritten each time, and its
            // final value is dropped when the method returns, so callers who need the count use
            // GetCurrentInvoiceNumber.
            int RemainNumber = 0;
            // Each row draws its own invoice number inside the loop, so a batch of two rows gets
            // two different invoice numbers and not one shared number. An empty table makes no
            // calls at all.
            foreach ( DataRow drRegisterInfo in entityData.Tables[ 0 ].Rows )
            {
                //自动生成InvoiceID
                strInvoiceID = MaxNumber.GetMaxInvoiceID( data, entityData.Tables[ 0 ].Rows[ 0 ][ "OPERATORID" ].ToString( ), "挂号发票", false, ref RemainNumber );

                drRegisterInfo.BeginEdit( );
                drRegisterInfo[ "INVOICEID" ] = strInvoiceID;
                drRegisterInfo.EndEdit( );

            }

        }

        /// <summary>
        /// intInvoiceType 1 uses the "挂号发票" sequence and 0 uses the "门诊发票" sequence. Any other
        /// value leaves strInvoiceID empty, so every row's INVOICEID is set to an empty string.
        /// </summary>
        public void UpdateInvoiceID( DataSet entityData, int intInvoiceType )
        {
            // It starts as an empty string because neither if below is sure to assign it, and the
            // compiler requires a value before the row is written.
            string strInvoiceID = "";
            int RemainNumber = 0;

            foreach ( DataRow drRegisterInfo in entityData.Tables[ 0 ].Rows )
            {
                //自动生成InvoiceID
                if ( 1 == intInvoiceType )
                {
                    strInvoiceID = MaxNumber.GetMaxInvoiceID( data, entityData.Tables[ 0 ].Rows[ 0 ][ "OPERATORID" ].ToString( ), "挂号发票", false, ref RemainNumber );
                }
                // Both tests run on every pass and cannot both be true, so at most one sequence is
                // used per row. Any other intInvoiceType makes no call, and the empty initial
                // value is then written to every row.
                if ( 0 == intInvoiceType )
                {
                    strInvoiceID = MaxNumber.GetMaxInvoiceID( data, entityData.Tables[ 0 ].Rows[ 0 ][ "OPERATORID" ].ToString( ), "门诊发票", false, ref RemainNumber );
                }
                drRegisterInfo.BeginEdit( );
                drRegisterInfo[ "INVOICEID" ] = strInvoiceID;
                drRegisterInfo.EndEdit( );
            }
        }

        /// <summary>
        /// 归组，根据InvoiceID和DiagnoseID
        /// </summary>
        /// <returns></returns>
        public DataSet FindRegisteriInfo( int Type, string NumberID, string ksConfig )
        {
            try
            {
                string strSql = "";
                RegisterInfoData registerInfoData = new RegisterInfoData( );

                // Type 0 looks up by INVOICEID and any other value looks up by REGISTERID, but in
                // both cases the value is bound under the name :INVOICEID.
                if ( Type == 0 )
                {
                    strSql = "SELECT DOCTORID FROM T_REGISTER_INFO WHERE INVOICEID=:INVOICEID";
                }
                else
                {
                    strSql = "SELECT DOCTORID FROM T_REGISTER_INFO WHERE REGISTERID=:INVOICEID";
                }

                // This single collection serves both the DOCTORID lookup and the final query,
                // since every query variant below binds only :INVOICEID.
                QueryParameterCollection sqlParamValuesd = new QueryParameterCollection( 1 );
                sqlParamValuesd.Add( ":INVOICEID", NumberID );

                // The variant is chosen from one DOCTORID only. When an invoice covers several
                // registrations, all of them go through the join chosen for the first; for
                // example, if that one has a doctor, a row whose DOCTORID is '-1' drops out of the
                // T_USERS join.
                string test;
                // ExecuteScalar returns the DOCTORID of the first matching row. If nothing
                // matches, the value is null, and ToString throws here before the detailed query
                // runs.
                test = data.ExecuteScalar( strSql, sqlParamValuesd ).ToString( );
                // A DOCTORID of '-1' means no doctor was chosen. In that case T_USERS is left out
                // of the join, because an inner join on '-1' would drop the row.
                if ( test != "-1" )
                {
                    // With a doctor, T_USERS is joined to return USERNAME, and ksConfig then
                    // decides whether T_OFFICE is joined as well.
                    if ( Type == 0 )
                    {
                        // ksConfig "0" keeps only rows whose REGISTEROFFICEID is '-1' and joins no
                        // office, so no OFFICE column comes back, while "1" joins T_OFFICE and
                        // adds its OFFICE column.
                        if ( "0" == ksConfig )
                        {
                            // CANCELMARK=0 drops cancelled registrations from the detailed result,
                            // although the DOCTORID lookup above did not filter on the cancel
                            // mark, so a cancelled registration can still decide the variant and
                            // then return no rows.
                            strSql = "SELECT T_REGISTER_INFO.*,T_PATIENT_INFO.*,T_USERS.USERNAME FROM T_REGISTER_INFO,T_PATIENT_INFO,T_USERS WHERE INVOICEID=:INVOICEID" +
                                  " AND CANCELMARK=0 " +
                                  " AND T_REGISTER_INFO.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND T_REGISTER_INFO.REGISTEROFFICEID='-1'" +
                                  " AND T_REGISTER_INFO.DOCTORID=T_USERS.USERID";
                        }
                        // Under "1", a registration whose REGISTEROFFICEID has no T_OFFICE row
                        // drops out, and that includes '-1' unless an office with that id exists.
                        if ( "1" == ksConfig )
                        {
                            strSql = "SELECT T_REGISTER_INFO.*,T_PATIENT_INFO.*,T_OFFICE.OFFICE,T_USERS.USERNAME FROM T_REGISTER_INFO,T_PATIENT_INFO,T_OFFICE,T_USERS WHERE INVOICEID=:INVOICEID" +
                                 " AND CANCELMARK=0 " +
                                 " AND T_REGISTER_INFO.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND T_REGISTER_INFO.REGISTEROFFICEID=T_OFFICE.OFFICEID" +
                                 " AND T_REGISTER_INFO.DOCTORID=T_USERS.USERID";
                        } 
                    }
                    else
                    {
                        // These are the same two ksConfig variants as in the Type 0 branch, with
                        // REGISTERID in place of INVOICEID in the filter and the value still bound
                        // as :INVOICEID.
                        if ( "0" == ksConfig )
                        {
                            strSql = "SELECT T_REGISTER_INFO.*,T_PATIENT_INFO.*,T_USERS.USERNAME FROM T_REGISTER_INFO,T_PATIENT_INFO,T_USERS WHERE REGISTERID=:INVOICEID" +
                                  " AND CANCELMARK=0 " +
                                  " AND T_REGISTER_INFO.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND T_REGISTER_INFO.REGISTEROFFICEID = '-1'" +
                                  " AND T_REGISTER_INFO.DOCTORID=T_USERS.USERID";
                        }
                        if ( "1" == ksConfig )
                        {
                            strSql = "SELECT T_REGISTER_INFO.*,T_PATIENT_INFO.*,T_OFFICE.OFFICE,T_USERS.USERNAME FROM T_REGISTER_INFO,T_PATIENT_INFO,T_OFFICE,T_USERS WHERE REGISTERID=:INVOICEID" +
                                 " AND CANCELMARK=0 " +
                                 " AND T_REGISTER_INFO.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND T_REGISTER_INFO.REGISTEROFFICEID=T_OFFICE.OFFICEID" +
                                 " AND T_REGISTER_INFO.DOCTORID=T_USERS.USERID";
                        }

                    }
                }
                // This test is separate rather than an else, but it is the exact opposite of the
                // test above, so only one of the two outer branches runs.
                if ( test == "-1" )
                {
                    // Without a doctor, T_USERS is left out of every variant, so the result has no
                    // USERNAME column at all rather than an empty one.
                    if ( Type == 0 )
                    {
                        if ( "0" == ksConfig )
                        {
                            strSql = "SELECT T_REGISTER_INFO.*,T_PATIENT_INFO.* FROM T_REGISTER_INFO,T_PATIENT_INFO WHERE INVOICEID=:INVOICEID" +
                            " AND CANCELMARK=0 " +
                            " AND T_REGISTER_INFO.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND T_REGISTER_INFO.REGISTEROFFICEID = '-1'";
                        }
                        if ( "1" == ksConfig )
                        {
                            strSql = "SELECT T_REGISTER_INFO.*,T_PATIENT_INFO.*,T_OFFICE.OFFICE FROM T_REGISTER_INFO,T_PATIENT_INFO,T_OFFICE WHERE INVOICEID=:INVOICEID" +
                             " AND CANCELMARK=0 " +
                             " AND T_REGISTER_INFO.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND T_REGISTER_INFO.REGISTEROFFICEID=T_OFFICE.OFFICEID";
                        }
                    }
                    else
                    {
                        if ( "0" == ksConfig )
                        {
                            strSql = "SELECT T_REGISTER_INFO.*,T_PATIENT_INFO.* FROM T_REGISTER_INFO,T_PATIENT_INFO WHERE REGISTERID=:INVOICEID" +
                                " AND CANCELMARK=0 " +
                                " AND T_REGISTER_INFO.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND T_REGISTER_INFO.REGISTEROFFICEID = '-1'";
                        }
                        if ( "1" == ksConfig )
                        {
                            strSql = "SELECT T_REGISTER_INFO.*,T_PATIENT_INFO.*,T_OFFICE.OFFICE FROM T_REGISTER_INFO,T_PATIENT_INFO,T_OFFICE WHERE REGISTERID=:INVOICEID" +
                             " AND CANCELMARK=0 " +
                             " AND T_REGISTER_INFO.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND T_REGISTER_INFO.REGISTEROFFICEID=T_OFFICE.OFFICEID";
                        }
                    }
                }
                // If ksConfig is neither "0" nor "1", strSql still holds the DOCTORID lookup, and
                // that single-column result is what fills the DataSet.
                data.ExecuteDataset(
                        strSql, sqlParamValuesd, ( DataSet )registerInfoData, "T_REGISTER_INFO" );

                return registerInfoData;


            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// Loads the uncancelled, uncharged registrations on an invoice (CANCELMARK=0 and
        /// ChargeMark=0), joining T_USERS only when the first row has a doctor.
        /// </summary>
        public DataSet FindByInvoiceID( string NumberID )
        {
            string   strSql = "";
            RegisterInfoData registerInfoData = new RegisterInfoData( );
            try
            {
               

                // Only the first matching row's DOCTORID is read, so on an invoice covering
                // several registrations that one row picks the join used for all of them.
                strSql = "SELECT DOCTORID FROM T_REGISTER_INFO WHERE INVOICEID=:INVOICEID";

                QueryParameterCollection sqlParamValuesd = new QueryParameterCollection( 1 );
                sqlParamValuesd.Add( ":INVOICEID", NumberID );

                string test;
                // Throws a NullReferenceException when the invoice number does not exist, because
                // ExecuteScalar then returns null.
                test = data.ExecuteScalar( strSql, sqlParamValuesd ).ToString( );
                // Both variants join T_OFFICE, so a registration without a matching office row is
                // never returned here; only the T_USERS join depends on the doctor value.
                if ( test != "-1" )
                {
                    strSql = "SELECT T_REGISTER_INFO.*,T_PATIENT_INFO.*,T_OFFICE.OFFICE,T_USERS.USERNAME" +
                   " FROM  T_REGISTER_INFO,T_PATIENT_INFO,T_OFFICE,T_USERS WHERE INVOICEID=:INVOICEID AND CANCELMARK=0 AND ChargeMark=0" +
                       " AND T_REGISTER_INFO.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND T_REGISTER_INFO.REGISTEROFFICEID=T_OFFICE.OFFICEID" +
                        " AND T_REGISTER_INFO.DOCTORID=T_USERS.USERID";

                }
                if ( test == "-1" )
                {
                    strSql = "SELECT T_REGISTER_INFO.*,T_PATIENT_INFO.*,T_OFFICE.OFFICE" +
                       " FROM  T_REGISTER_INFO,T_PATIENT_INFO,T_OFFICE WHERE INVOICEID=:INVOICEID AND CANCELMARK=0 AND ChargeMark=0" +
                           " AND T_REGISTER_INFO.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND T_REGISTER_INFO.REGISTEROFFICEID=T_OFFICE.OFFICEID";
                }
                // A new collection is built for the second query, so the earlier bind set is not
                // reused; the Clear call on it has nothing to remove.
                QueryParameterCollection sqlParamValues = new QueryParameterCollection( 1 );
                sqlParamValues.Clear( );
                sqlParamValues.Add( ":INVOICEID", NumberID );

                data.ExecuteDataset(
                    strSql, sqlParamValues, ( DataSet )registerInfoData, "T_REGISTER_INFO" );

                return registerInfoData;


            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 根据挂号号查询挂号信息
        /// </summary>
        /// <param name="registerID"></param>
        /// <returns></returns>
        public DataSet GetByRegisterID( string registerID )
        {
            try
            {
                RegisterInfoData registerInfoData = new RegisterInfoData( );
                // SELECT * with no CANCELMARK filter returns cancelled registrations too, and with
                // no joins, no row drops out for lack of a patient, office or user row.
                string strSql = "SELECT * FROM T_REGISTER_INFO WHERE REGISTERID=:REGISTERID";

                QueryParameterCollection paramValues = new QueryParameterCollection( 1 );
                paramValues.Add( ":REGISTERID", registerID );

                data.ExecuteDataset(
                    strSql, paramValues, ( DataSet )registerInfoData, "T_REGISTER_INFO" );

                return registerInfoData;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 查询相关信息
        /// </summary>
        /// <param name="NumberID"></param>
        /// <returns></returns>
        public DataSet FindByRegisterID( string NumberID )
        {
            string strSql = "";
            RegisterInfoData registerInfoData = new RegisterInfoData( );
            try
            {
                string doctorId = "";

                // The bind is named :INVOICEID although it holds a registration number; the name
                // only has to match the one used in sqlParamValuesd below.
                strSql = "SELECT DOCTORID FROM T_REGISTER_INFO WHERE REGISTERID=:INVOICEID";

                QueryParameterCollection sqlParamValuesd = new QueryParameterCollection( 1 );
                sqlParamValuesd.Add( ":INVOICEID", NumberID );

                object objdoctorId = null;
                objdoctorId = data.ExecuteScalar( strSql, sqlParamValuesd );
                // A missing registration leaves doctorId empty rather than throwing, and an empty
                // value is treated the same as a chosen doctor.
                if ( objdoctorId != null )
                {
                    doctorId = objdoctorId.ToString( );
                }

                // The system setting "是否启用分诊管理" must be present in SystemConfigs for this lookup
                // to succeed.
                if ( "1" == SystemInfo.SystemConfigs[ "是否启用分诊管理" ].DefaultValue )
                {
                    // With this setting at "1", both variants also join F_SCHEDUL on REGISTERID
                    // and return QUEUEID and WORKTYPE, so a registration with no queue row returns
                    // nothing. The filter columns carry the T_REGISTER_INFO prefix because
                    // F_SCHEDUL also has REGISTERID and CANCELMARK columns, as its queries
                    // elsewhere in this class show.
                    if ( doctorId != "-1" )
                    {
                        strSql = "SELECT T_REGISTER_INFO.*,T_PATIENT_INFO.*,T_OFFICE.OFFICE,T_OFFICE.OFFICEADDRESS,T_USERS.USERNAME,F_SCHEDUL.QUEUEID,F_SCHEDUL.WORKTYPE" +
                       " FROM  T_REGISTER_INFO,T_PATIENT_INFO,T_OFFICE,T_USERS,F_SCHEDUL WHERE T_REGISTER_INFO.REGISTERID=:REGISTERID AND T_REGISTER_INFO.CANCELMARK=0 " +
                       " AND T_REGISTER_INFO.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND T_REGISTER_INFO.REGISTEROFFICEID=T_OFFICE.OFFICEID" +
                       " AND T_REGISTER_INFO.DOCTORID=T_USERS.USERID AND T_REGISTER_INFO.REGISTERID = F_SCHEDUL.REGISTERID";
                    }
                    if ( doctorId == "-1" )
                    {
                        strSql = "SELECT T_REGISTER_INFO.*,T_PATIENT_INFO.*,T_OFFICE.OFFICE,T_OFFICE.OFFICEADDRESS,F_SCHEDUL.QUEUEID,F_SCHEDUL.WORKTYPE" +
                           " FROM T_REGISTER_INFO,T_PATIENT_INFO,T_OFFICE,F_SCHEDUL WHERE T_REGISTER_INFO.REGISTERID=:REGISTERID AND T_REGISTER_INFO.CANCELMARK=0 " +
                           " AND T_REGISTER_INFO.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND T_REGISTER_INFO.REGISTEROFFICEID=T_OFFICE.OFFICEID" +
                           " AND T_REGISTER_INFO.REGISTERID = F_SCHEDUL.REGISTERID";
                    }

                }
                else
                {
                    // Without that setting, F_SCHEDUL is not joined, so no queue row is needed and
                    // QUEUEID and WORKTYPE are not returned.
                    if ( doctorId != "-1" )
                    {
                        strSql = "SELECT T_REGISTER_INFO.*,T_PATIENT_INFO.*,T_OFFICE.OFFICE,T_OFFICE.OFFICEADDRESS,T_USERS.USERNAME" +
                       " FROM  T_REGISTER_INFO,T_PATIENT_INFO,T_OFFICE,T_USERS WHERE REGISTERID=:REGISTERID AND CANCELMARK=0 " +
                       " AND T_REGISTER_INFO.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND T_REGISTER_INFO.REGISTEROFFICEID=T_OFFICE.OFFICEID" +
                       " AND T_REGISTER_INFO.DOCTORID=T_USERS.USERID";
                    }
                    if ( doctorId == "-1" )
                    {
                        strSql = "SELECT T_REGISTER_INFO.*,T_PATIENT_INFO.*,T_OFFICE.OFFICE,T_OFFICE.OFFICEADDRESS" +
                           " FROM  T_REGISTER_INFO,T_PATIENT_INFO,T_OFFICE WHERE REGISTERID=:REGISTERID AND CANCELMARK=0" +
                               " AND T_REGISTER_INFO.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND T_REGISTER_INFO.REGISTEROFFICEID=T_OFFICE.OFFICEID";
                    }
                }
                // A fresh collection is needed here because the final queries bind :REGISTERID,
                // whereas the lookup above used :INVOICEID.
                QueryParameterCollection sqlParamValues = new QueryParameterCollection( 1 );
                sqlParamValues.Clear( );
                sqlParamValues.Add( ":REGISTERID", NumberID );
                data.ExecuteDataset(
                    strSql, sqlParamValues, ( DataSet )registerInfoData, "T_REGISTER_INFO" );

                return registerInfoData;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 查询相关信息
        /// </summary>
        /// <param name="NumberID"></param>
        /// <param name="operatorId"></param>
        /// <returns></returns>
        public DataSet FindByRegisterID( string NumberID, string operatorId )
        {
            string strSql = "";
            RegisterInfoData registerInfoData = new RegisterInfoData( );
            try
            {
                string doctorId = "";

                // This lookup works as in the one-argument overload: a missing registration leaves
                // doctorId empty, and the T_USERS join is then chosen.
                strSql = "SELECT DOCTORID FROM T_REGISTER_INFO WHERE REGISTERID=:INVOICEID";

                QueryParameterCollection sqlParamValuesd = new QueryParameterCollection( 1 );
                sqlParamValuesd.Add( ":INVOICEID", NumberID );

                object objdoctorId = null;
                objdoctorId = data.ExecuteScalar( strSql, sqlParamValuesd );
                if ( objdoctorId != null )
                {
                    doctorId = objdoctorId.ToString( );
                }
                // Unlike the one-argument overload, these queries do not test CANCELMARK, so
                // cancelled registrations are returned, and the row's OPERATORID must equal
                // operatorId or nothing comes back.
                if ( doctorId != "-1" )
                {
                    strSql = "SELECT T_REGISTER_INFO.*,T_PATIENT_INFO.*,T_OFFICE.OFFICE,T_USERS.USERNAME" +
                   " FROM  T_REGISTER_INFO,T_PATIENT_INFO,T_OFFICE,T_USERS WHERE REGISTERID=:REGISTERID " +
                       " AND T_REGISTER_INFO.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND T_REGISTER_INFO.REGISTEROFFICEID=T_OFFICE.OFFICEID" +
                        " AND T_REGISTER_INFO.DOCTORID=T_USERS.USERID AND T_REGISTER_INFO.OPERATORID = :OPERATORID";

                }
                if ( doctorId == "-1" )
                {
                    strSql = "SELECT T_REGISTER_INFO.*,T_PATIENT_INFO.*,T_OFFICE.OFFICE" +
                       " FROM  T_REGISTER_INFO,T_PATIENT_INFO,T_OFFICE WHERE REGISTERID=:REGISTERID" +
                           " AND T_REGISTER_INFO.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND T_REGISTER_INFO.REGISTEROFFICEID=T_OFFICE.OFFICEID " +
                           " AND T_REGISTER_INFO.OPERATORID = :OPERATORID";
                }
                // Both query variants use the same two binds, :REGISTERID and :OPERATORID, so one
                // collection covers whichever variant was chosen.
                QueryParameterCollection sqlParamValues = new QueryParameterCollection( 2 );
                sqlParamValues.Add( ":REGISTERID", NumberID );
                sqlParamValues.Add( ":OPERATORID", operatorId );

                data.ExecuteDataset(
                    strSql, sqlParamValues, ( DataSet )registerInfoData, "T_REGISTER_INFO" );

                return registerInfoData;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// Returns true only when the registration is neither cancelled nor charged, which is the
        /// state in which it can still be cancelled.
        /// </summary>
        public bool CheckIfCancelRegister( string registerID )
        {
            string sqlstring = "";
            int RowCount = 0;
            try
            {
                DataSet ds = new DataSet( );

                // COUNT(*) without GROUP BY always yields exactly one row, so ExecuteScalar has a
                // number to convert even when nothing matches, and that number is then 0.
                sqlstring = "SELECT COUNT(*)  CON FROM T_REGISTER_INFO WHERE REGISTERID=:REGISTERID AND CANCELMARK=0 AND CHARGEMARK=0 ";

                QueryParameterCollection paramValues = new QueryParameterCollection( 1 );
                paramValues.Add( ":REGISTERID", registerID );

                // Any count above zero returns true, so a registration number stored on two
                // uncancelled, uncharged rows still counts as cancellable.
                RowCount = Convert.ToInt32( data.ExecuteScalar( sqlstring, paramValues ) );
                if ( RowCount == 0 )
                    return false;
                return true;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// Changes the cancel mark from 0 to 1. A registration that is already cancelled, or that
        /// does not exist, matches no row and makes the call throw.
        /// </summary>
        public void UpdateCancelMark( string registerID )
        {
            string sqlstring = "";
            try
            {
                // CANCELMARK=0 in the WHERE makes the change one-way, from 0 to 1 only. A row
                // already at 1, or at mark 2, which the refund summaries count, is left as it is
                // and makes the call throw.
                sqlstring = "UPDATE T_REGISTER_INFO SET CANCELMARK =1 WHERE REGISTERID=:REGISTERID AND CANCELMARK=0";

                int rowsAffected;

                QueryParameterCollection paramValues = new QueryParameterCollection( 1 );
                paramValues.Add( ":REGISTERID", registerID );

                // Only T_REGISTER_INFO changes here. The queue rows in F_SCHEDUL are changed only
                // by UpdateSchedulCancelMark, and nothing here calls it.
                rowsAffected = data.ExecuteNonQuery(
                    sqlstring, paramValues );
                if ( 0 == rowsAffected )
                {
                    throw new Exception( "数据更新失败！" );
                }
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 调度表取消记录
        /// </summary>
        public void UpdateSchedulCancelMark( string Registerid )
        {
            try
            {
                string sqlString = string.Empty;
                int rowsAffected;

                QueryParameterCollection paramValues = new QueryParameterCollection( 1 );
                // Every uncancelled F_SCHEDUL row for the registration is marked, so when one
                // registration has several queue rows, all of them change in one call.
                sqlString = " UPDATE F_SCHEDUL SET CANCELMARK =1 WHERE REGISTERID = :REGISTERID AND CANCELMARK =0 ";
                paramValues.Add( ":REGISTERID", Registerid );
                rowsAffected = data.ExecuteNonQuery( sqlString, paramValues );
                // This throws when no row was still at 0, which includes a registration that never
                // had a queue row.
                if ( 0 == rowsAffected )
                {
                    throw new Exception( "数据更新失败!" );
                }
            }
            catch( Exception e )
            {
                // This wraps the exception in a plain Exception, not a LogonException, so a caller
                // that catches only LogonException does not catch failures from this method.
                throw new Exception( e.Message, e );
            }
        }

        /// <summary>
        /// Sets CHARGEMARK to -1 for each row's registration. A registration that no longer exists
        /// stops the loop at that row.
        /// </summary>
        public void UpdateChargeMark( DataSet entityData )
        {
            string sqlstring = "";
            try
            {
                //逐条更新DataSet中的记录
                int rowsAffected;
                foreach( DataRow dr in entityData.Tables[ 0 ].Rows )
                {
                    // The SQL text is the same on every pass and only the bound REGISTERID
                    // changes. There is no CANCELMARK or CHARGEMARK test, so a cancelled or
                    // already charged registration is set to -1 as well.
                    sqlstring = "UPDATE T_REGISTER_INFO SET CHARGEMARK =-1 WHERE REGISTERID=:REGISTERID";

                    // A new collection is built for each row, so no bind from the previous row
                    // carries over. Only REGISTERID is read from each row.
                    QueryParameterCollection paramValues = new QueryParameterCollection( 1 );
                    paramValues.Add( ":REGISTERID", dr[ "REGISTERID" ].ToString( ) );

                    rowsAffected = data.ExecuteNonQuery(
                        sqlstring, paramValues );
                    if ( 0 == rowsAffected )
                    {
                        throw new Exception( "数据更新失败！" );
                    }
                }
            }

            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// Sets CHARGEMARK to 1. The number of affected rows is not checked, so a registration
        /// number that does not exist passes silently.
        /// </summary>
        public void SetRegisterChargeMark( string RegisterID )
        {
            string sqlstring = "";
            try
            {
                // This sets 1, whereas UpdateChargeMark sets -1. Queries such as
                // CheckIfCancelRegister and FindByInvoiceID test CHARGEMARK=0, so either mark
                // takes the registration out of them.
                sqlstring = "UPDATE T_REGISTER_INFO SET CHARGEMARK=1 WHERE REGISTERID = :REGISTERID";

                int rowsAffected;

                QueryParameterCollection paramValues = new QueryParameterCollection( 1 );
                paramValues.Add( ":REGISTERID", RegisterID );

                //执行数据库操作
                rowsAffected = data.ExecuteNonQuery(
                    sqlstring, paramValues );
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// It takes no arguments and applies no date limit, so the list covers every such
        /// registration in the table. DISTINCT collapses repeated REGISTERID and DIAGNOSEID pairs
        /// into one row.
        /// </summary>
        public DataSet FindRegisterList( )
        {
            string sqlstring = "";
            DataSet ds = new DataSet( );
            try
            {
                // Live, uncharged registrations, with the newest registration number first.
                sqlstring = "SELECT DISTINCT REGISTERID,DIAGNOSEID FROM T_REGISTER_INFO WHERE CHARGEMARK=0 AND CANCELMARK=0 ORDER BY REGISTERID DESC";

                this.data.ExecuteDataset(
                sqlstring, ds );

                return ds;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// Live, uncharged registrations made from midnight today onward that have no prescription
        /// yet in P_LEECHDOMECIPEINFO.
        /// </summary>
        public DataSet FindRegister( )
        {
            string sqlstring = "";
            DataSet ds = new DataSet( );
            try
            {
                // Under SQL rules, if P_LEECHDOMECIPEINFO.REGISTERID holds any null, NOT IN
                // matches no row and the list comes back empty. The join to T_PATIENT_INFO drops
                // registrations with no patient row.
                sqlstring = "SELECT DISTINCT TR.REGISTERID,TR.DIAGNOSEID,TP.PATIENTNAME FROM T_REGISTER_INFO  TR,T_PATIENT_INFO  TP WHERE "+
                "TR.CHARGEMARK=0 AND TR.CANCELMARK=0 AND TR.DIAGNOSEID =  TP.DIAGNOSEID AND TR.REGISTERID NOT IN " +
                 "(SELECT P_LEECHDOMECIPEINFO.REGISTERID FROM P_LEECHDOMECIPEINFO) AND OPERATEDATE >=:OPERATEDATE ORDER BY REGISTERID DESC";

                QueryParameterCollection paramValues = new QueryParameterCollection( 1 );
                // DateTime.Today is local midnight, so the lower bound moves forward each day and
                // registrations from earlier days fall out of the list.
                paramValues.Add( ":OPERATEDATE", DateTime.Today );

                this.data.ExecuteDataset(
                sqlstring, paramValues, ds );

                return ds;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// Works like FindRegister(), with the start date parsed from Days; a string that cannot be
        /// read as a date throws a FormatException.
        /// </summary>
        public DataSet FindRegister( string Days )
        {
            string sqlstring = "";
            DataSet ds = new DataSet( );
            try
            {
                sqlstring = "SELECT DISTINCT TR.REGISTERID,TR.DIAGNOSEID,TP.PATIENTNAME FROM T_REGISTER_INFO  TR,T_PATIENT_INFO  TP WHERE " +
                "TR.CHARGEMARK=0 AND TR.CANCELMARK=0 AND TR.DIAGNOSEID =  TP.DIAGNOSEID AND TR.REGISTERID NOT IN " +
                 "(SELECT P_LEECHDOMECIPEINFO.REGISTERID FROM P_LEECHDOMECIPEINFO) AND OPERATEDATE >=:OPERATEDATE ORDER BY REGISTERID DESC";

                QueryParameterCollection paramValues = new QueryParameterCollection( 1 );
                // Convert.ToDateTime parses with the current culture, so the same text can give
                // different dates under different settings. A null Days gives DateTime.MinValue,
                // year 1, as the lower bound.
                paramValues.Add( ":OPERATEDATE", Convert.ToDateTime( Days ) );

                this.data.ExecuteDataset(
                sqlstring, paramValues, ds );

                return ds;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 取RegisterId
        /// </summary>
        /// <param name="RegisterID"></param>
        /// <returns></returns>
        public DataSet FindRegisterInfoByRegisterID( string RegisterID )
        {
            string sqlstring = "";
            try
            {
                DataSet ds = new DataSet( );
                // TempDs holds only the first query's DOCTORID and REGISTEROFFICEID, used to pick
                // the variant, while ds is the DataSet the caller gets back.
                DataSet TempDs = new DataSet( );
                sqlstring = "SELECT DOCTORID,REGISTEROFFICEID FROM T_REGISTER_INFO WHERE REGISTERID=:REGISTERID";

                QueryParameterCollection paramValues = new QueryParameterCollection( 1 );
                paramValues.Add( ":REGISTERID", RegisterID );

                this.data.ExecuteDataset(
                    sqlstring, paramValues, TempDs );
                // An unknown registration returns a DataSet with no tables at all, so callers must
                // check Tables.Count before they read Tables[0].
                if ( 0 == TempDs.Tables[ 0 ].Rows.Count )
                {
                    return ds;
                }

                else
                {
                    // Only the first row is read, so if several rows shared the registration
                    // number, that one row alone would decide which variant runs.
                    if ( "-1" == TempDs.Tables[ 0 ].Rows[ 0 ][ "DOCTORID" ].ToString( ) )
                    {
                        // This variant names its empty columns REGISTEROFFICE and DOCTOR, where
                        // the other three return REGISTEROFFICEID and DOCTORID, so a caller
                        // reading those ids by name finds them only in the other variants.
                        if ( "-1" == TempDs.Tables[ 0 ].Rows[ 0 ][ "REGISTEROFFICEID" ].ToString( ) )
                        {
                            // Neither a doctor nor a department is set, so no join is made, and
                            // the name columns are returned as empty strings under the same
                            // aliases.
                            sqlstring = "SELECT REGISTERID,DIAGNOSEID,''  REGISTEROFFICE,''  OFFICE,''  DOCTOR,''  USERNAME,CANCELMARK FROM T_REGISTER_INFO WHERE REGISTERID = :REGISTERID";
                        }
                        else
                        {
                            // With no doctor but an office set, T_OFFICE is joined to supply
                            // OFFICE and USERNAME is an empty string, so a row whose office id has
                            // no T_OFFICE match returns nothing.
                            sqlstring = "SELECT REGISTERID,DIAGNOSEID,REGISTEROFFICEID,T_OFFICE.OFFICE,DOCTORID,''  USERNAME,CANCELMARK FROM T_REGISTER_INFO,T_OFFICE WHERE T_REGISTER_INFO.REGISTEROFFICEID=T_OFFICE.OFFICEID AND REGISTERID=:REGISTERID";
                        }

                    }
                    else
                    {
                        if ( "-1" == TempDs.Tables[ 0 ].Rows[ 0 ][ "REGISTEROFFICEID" ].ToString( ) )
                        {
                            // With a doctor but office '-1', T_USERS supplies USERNAME and OFFICE
                            // is an empty string, so a doctor id with no T_USERS row returns
                            // nothing.
                            sqlstring = "SELECT REGISTERID,DIAGNOSEID,REGISTEROFFICEID,''  OFFICE,DOCTORID,USERNAME,CANCELMARK FROM T_REGISTER_INFO,T_USERS WHERE T_REGISTER_INFO.DOCTORID = T_USERS.USERID AND REGISTERID=:REGISTERID ";
                        }
                        else
                        {
                            // This variant returns OFFICEID as an extra column, so the column set
                            // depends on which branch ran.
                            sqlstring = "SELECT REGISTERID,DIAGNOSEID,REGISTEROFFICEID,T_OFFICE.OFFICEID,T_OFFICE.OFFICE,DOCTORID,USERNAME,CANCELMARK FROM T_REGISTER_INFO,T_OFFICE,T_USERS WHERE T_REGISTER_INFO.REGISTEROFFICEID=T_OFFICE.OFFICEID AND T_REGISTER_INFO.DOCTORID=T_USERS.USERID AND REGISTERID=:REGISTERID ";
                        }
                    }

                    // The same collection is cleared and reused, since the second query binds the
                    // same single name with the same value.
                    paramValues.Clear( );
                    paramValues.Add( ":REGISTERID", RegisterID );

                    this.data.ExecuteDataset( sqlstring, paramValues, ds );
                    return ds;
                }

            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// Filters on OPERATEDATE between the two bounds, both included, and passes both bounds as
        /// strings, leaving their conversion to the database.
        /// </summary>
        public DataSet FindRegisterInfo( string strBeginTime, string strEndTime )
        {
            try
            {
                // Using <= on the end includes a row stamped exactly at strEndTime. With an end
                // that carries no time of day, later times on that same day fall outside the
                // range.
                string strSQl = "SELECT * FROM T_REGISTER_INFO WHERE OPERATEDATE >= :STRBEGINTIME AND OPERATEDATE <= :STRENDTIME";

                RegisterInfoData ds = new RegisterInfoData( );

                QueryParameterCollection paramValues = new QueryParameterCollection( 2 );
                paramValues.Add( ":STRBEGINTIME", strBeginTime );
                paramValues.Add( ":STRENDTIME", strEndTime );

                this.data.ExecuteDataset(
                    strSQl, paramValues, ( DataSet )ds, "T_REGISTER_INFO" );

                return ds;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// Lists the operators who registered anyone in the half-open range from startTime to
        /// endTime, with the end excluded.
        /// </summary>
        public DataSet FindOperatorID( DateTime startTime,DateTime endTime )
        {
            string strSql = "";
            DataSet ds = new DataSet();
            try
            {
                // DISTINCT returns each OPERATORID once, and cancelled registrations count too,
                // since CANCELMARK is not tested.
                strSql = "SELECT DISTINCT OPERATORID  FROM T_REGISTER_INFO WHERE OPERATEDATE >=:STARTTIME and OPERATEDATE <:ENDTIME";

                QueryParameterCollection paramValues = new QueryParameterCollection( 2 );
                // Both bounds are bound as DateTime values, so no string conversion takes place.
                paramValues.Add( ":STARTTIME", startTime );
                paramValues.Add( ":ENDTIME", endTime );

                this.data.ExecuteDataset(
                    strSql, paramValues, ds );

                return ds;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 根据科室查询接诊列表信息
        /// </summary>
        /// <param name="CurrentDay">就诊时间</param>
        /// <param name="officeId">科室代码</param>
        /// <returns></returns>
        public DataSet FindPatientInfo( DateTime CurrentDay, string officeId )
        {
            string strSql = string.Empty;
            DataSet dsResult = new DataSet( );
            try
            {
                // The first half of the UNION takes queue rows whose doctor has the role '门诊医师'
                // and the second takes rows with DOCTORID '-1'; UNION, unlike UNION ALL, also
                // removes duplicate rows. Only states '等待', '就诊' and '呼叫' are kept, SCHEDULTYPE
                // '便民' is left out, and QUEUEDATE has only a lower bound, so later queue dates are
                // included too.
                strSql = " SELECT * FROM (SELECT FS.COORDINATORID,FS.REGISTERID,TP.PATIENTNAME,FS.DIAGNOSEID,FS.QUEUEORDER,FS.QUEUESTATE,FS.QUEUEID,FS.PRIORITY " +
                "  FROM F_SCHEDUL  FS,T_PATIENT_INFO  TP,T_USERS  TU " +
                 " WHERE FS.DIAGNOSEID = TP.DIAGNOSEID AND FS.CANCELMARK =0  AND FS.QUEUEDATE >= :DAY " +
                 " AND FS.OFFICEID=:OFFICEID " +
			     " AND FS.DOCTORID = TU.USERID AND TU.ROLE = '门诊医师' " +
                 " AND (FS.QUEUESTATE ='等待' OR FS.QUEUESTATE ='就诊' OR FS.QUEUESTATE ='呼叫') " +
                 " AND FS.SCHEDULTYPE<>'便民' " +
                 " UNION " +
                 " SELECT FS.COORDINATORID,FS.REGISTERID,TP.PATIENTNAME,FS.DIAGNOSEID,FS.QUEUEORDER,FS.QUEUESTATE,FS.QUEUEID,FS.PRIORITY " +
                 " FROM F_SCHEDUL  FS,T_PATIENT_INFO  TP,T_USERS  TU " +
                 " WHERE FS.DIAGNOSEID = TP.DIAGNOSEID AND FS.CANCELMARK =0  AND FS.QUEUEDATE >= :DAY " +
                 " AND FS.OFFICEID=:OFFICEID " +
			     " AND FS.DOCTORID = '-1' " +
                 " AND (FS.QUEUESTATE ='等待' OR FS.QUEUESTATE ='就诊' OR FS.QUEUESTATE ='呼叫') " +
                 " AND FS.SCHEDULTYPE<>'便民' " +
                 " )  YU ORDER BY QUEUEORDER ";
                QueryParameterCollection paramValues = new QueryParameterCollection( 2 );
                paramValues.Add( ":DAY", CurrentDay );
                paramValues.Add( ":OFFICEID", officeId );

                this.data.ExecuteDataset(
                    strSql, paramValues, dsResult );

                return dsResult;


            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 根据科室查询接诊列表信息
        /// </summary>
        /// <param name="CurrentDay">就诊时间</param>
        /// <param name="officeId">科室代码</param>
        /// <param name="doctorId">医生Id</param>
        /// <returns></returns>
        public DataSet FindPatientInfo( DateTime CurrentDay, string officeId, string doctorId )
        {
            string strSql = string.Empty;
            DataSet dsResult = new DataSet( );
            try
            {
                // The role test is the opposite of the two-argument overload, any role but '门诊医师',
                // and DOCTORID must equal doctorId, so this lists one doctor's queue. Rows with
                // DOCTORID '-1' appear only if T_USERS has a user with that id.
                strSql = " SELECT FS.QUEUEORDER,FS.COORDINATORID,FS.REGISTERID,TP.PATIENTNAME,FS.DIAGNOSEID,FS.QUEUESTATE,FS.QUEUEID,FS.PRIORITY,FS.WORKTYPE " +
                "  FROM F_SCHEDUL  FS,T_PATIENT_INFO  TP,T_USERS  TU " +
                 " WHERE FS.DIAGNOSEID = TP.DIAGNOSEID AND FS.CANCELMARK =0  AND FS.QUEUEDATE >= :DAY " +
			     " AND FS.DOCTORID = TU.USERID AND TU.ROLE != '门诊医师' " +
                 " AND FS.OFFICEID= :OFFICEID AND (FS.QUEUESTATE ='等待' OR FS.QUEUESTATE ='就诊' OR FS.QUEUESTATE ='呼叫') " +
                 " AND FS.SCHEDULTYPE<>'便民' " +
                 " AND FS.DOCTORID = :DOCTORID  order by QUEUEORDER";
                QueryParameterCollection paramValues = new QueryParameterCollection( 3 );
                paramValues.Add( ":DAY", CurrentDay );
                paramValues.Add( ":OFFICEID", officeId );
                paramValues.Add( ":DOCTORID", doctorId );

                this.data.ExecuteDataset(
                    strSql, paramValues, dsResult );

                return dsResult;


            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        ///根据科室查询业务部门的接诊列表
        /// </summary>
        /// <param name="CurrentDay"></param>
        /// <param name="officeid"></param>
        /// <returns></returns>
        public DataSet FindPatientInfobyFacility( DateTime CurrentDay, string officeid )
        {
            string strSql = string.Empty;
            DataSet dsResult = new DataSet( );
            try
            {
                // Only the roles '医师' or '急诊' are kept, and unlike the other queue lists this one
                // does not leave out SCHEDULTYPE '便民'.
                strSql = " SELECT FS.QUEUEORDER,FS.COORDINATORID,FS.REGISTERID,TP.PATIENTNAME,FS.DIAGNOSEID,FS.QUEUESTATE,FS.QUEUEID,FS.PRIORITY " +
                "  FROM F_SCHEDUL  FS,T_PATIENT_INFO  TP,T_USERS  TU " +
                 " WHERE FS.DIAGNOSEID = TP.DIAGNOSEID AND FS.CANCELMARK =0  AND FS.QUEUEDATE >= :DAY " +
			     " AND FS.DOCTORID = TU.USERID AND (TU.ROLE = '医师' or TU.ROLE = '急诊') " +
                 " AND FS.OFFICEID= :OFFICEID AND (FS.QUEUESTATE ='等待' OR FS.QUEUESTATE ='就诊' OR FS.QUEUESTATE ='呼叫') " +
                 " order by QUEUEORDER";
                QueryParameterCollection paramValues = new QueryParameterCollection( 2 );
                paramValues.Add( ":DAY", CurrentDay );
                paramValues.Add( ":OFFICEID", officeid );

                this.data.ExecuteDataset(
                    strSql, paramValues, dsResult );

                return dsResult;

            }
            catch( Exception e )
            {
                // As in UpdateSchedulCancelMark, failures come back as a plain Exception and not
                // as LogonException.
                throw new Exception( e.Message, e );
            }
        }

        /// <summary>
        /// 根据科室查询接诊列表
        /// </summary>
        /// <param name="CurrentDay">日期</param>
        /// <param name="officeId">科室Id</param>
        /// <param name="diagnoseId">诊疗号</param>
        /// <returns></returns>
        public DataSet FindPatientInfo( string CurrentDay, string officeId, string diagnoseId )
        {
            string strSql = string.Empty;
            DataSet dsResult = new DataSet( );
            try
            {
                // CHAR(TR.OPERATEDATE) turns the stored time into text, so CurrentDay is compared
                // as a string and must use the same text form for the strict > test to order
                // correctly.
                strSql = "SELECT DISTINCT TR.REGISTERID,TP.PATIENTNAME,TR.DIAGNOSEID FROM T_REGISTER_INFO  TR,T_PATIENT_INFO  TP WHERE " +
                "TR.DIAGNOSEID = TP.DIAGNOSEID AND TR.CANCELMARK = 0  AND CHAR(TR.OPERATEDATE) > :DAY " +
                "AND TR.REGISTEROFFICEID = :OFFICEID AND TP.DIAGNOSEID = :DIAGNOSEID";
                QueryParameterCollection paramValues = new QueryParameterCollection( 3 );
                paramValues.Add( ":OFFICEID", officeId );
                paramValues.Add( ":DAY", CurrentDay );
                paramValues.Add( ":DIAGNOSEID", diagnoseId );

                this.data.ExecuteDataset(
                    strSql, paramValues, dsResult );

                return dsResult;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 根据诊疗号查询信息
        /// </summary>
        /// <param name="officeId"></param>
        /// <param name="registerId"></param>
        /// <returns></returns>
        public DataSet FindRegisterInfoByRegisterIdOfficeId( string officeId, string registerId )
        {
            string strSql = string.Empty;
            DataSet dsResult = new DataSet( );
            try
            {
                // The registration comes back only when it is uncancelled and was made for
                // officeId; otherwise the table is empty.
                strSql = "SELECT TR.* FROM T_REGISTER_INFO  TR WHERE " +
                 "TR.REGISTEROFFICEID = :OFFICEID AND TR.REGISTERID = :REGISTERID AND TR.CANCELMARK = 0";
                QueryParameterCollection paramValues = new QueryParameterCollection( 2 );
                paramValues.Add( ":OFFICEID", officeId );
                paramValues.Add( ":REGISTERID", registerId );

                this.data.ExecuteDataset(
                    strSql, paramValues, dsResult );

                return dsResult;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 根据诊疗号查询信息
        /// </summary>
        /// <param name="diagnoseId"></param>
        /// <param name="officeId"></param>
        /// <returns></returns>
        public DataSet FindRegisterIdByDiagnoseIdOfficeId( string diagnoseId, string officeId )
        {
            string strSql = string.Empty;
            DataSet dsResult = new DataSet( );
            try
            {
                // This returns one row per uncancelled registration of the patient in that office,
                // with no date limit, so older visits are included too.
                strSql = "SELECT TR.REGISTERID FROM T_REGISTER_INFO  TR WHERE " +
                 "TR.REGISTEROFFICEID = :OFFICEID AND TR.DIAGNOSEID = :DIAGNOSEID AND TR.CANCELMARK = 0";
                QueryParameterCollection paramValues = new QueryParameterCollection( 2 );
                paramValues.Add( ":OFFICEID", officeId );
                paramValues.Add( ":DIAGNOSEID", diagnoseId );
                
                this.data.ExecuteDataset(
                    strSql, paramValues, dsResult );

                return dsResult;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 查询已诊断的接诊列表
        /// </summary>
        /// <param name="currentDay"></param>
        /// <param name="officeId"></param>
        /// <returns></returns>
        public DataSet FindOverDiagnosisPatientInfo( DateTime currentDay, string officeId )
        {
            string strSql = string.Empty;
            DataSet dsResult = new DataSet( );
            QueryParameterCollection paramValues = new QueryParameterCollection( 2 );

            try
            {
                // This is the same two-part UNION as FindPatientInfo(DateTime, string), but
                // QUEUESTATE must be '完成', and PRIORITY and QUEUESTATE are not returned.
                strSql = " SELECT * FROM (SELECT FS.COORDINATORID,FS.REGISTERID,TP.PATIENTNAME,FS.DIAGNOSEID,FS.QUEUEORDER,FS.QUEUEID " +
                "  FROM F_SCHEDUL  FS,T_PATIENT_INFO  TP,T_USERS  TU " +
                 " WHERE FS.DIAGNOSEID = TP.DIAGNOSEID AND FS.CANCELMARK =0  AND FS.QUEUEDATE >= :DAY " +
			     " AND FS.DOCTORID = TU.USERID AND TU.ROLE = '门诊医师' " +
                 " AND FS.SCHEDULTYPE<>'便民' " +
                 " AND FS.OFFICEID=:OFFICEID AND FS.QUEUESTATE ='完成' " +
                 " UNION " +
                 " SELECT FS.COORDINATORID,FS.REGISTERID,TP.PATIENTNAME,FS.DIAGNOSEID,FS.QUEUEORDER,FS.QUEUEID  " +
                 " FROM F_SCHEDUL  FS,T_PATIENT_INFO  TP,T_USERS  TU " +
                 " WHERE FS.DIAGNOSEID = TP.DIAGNOSEID AND FS.CANCELMARK =0  AND FS.QUEUEDATE >= :DAY " +
			     " AND FS.DOCTORID = '-1' " +
                 " AND FS.SCHEDULTYPE<>'便民' " +
                 " AND FS.OFFICEID=:OFFICEID AND FS.QUEUESTATE ='完成' " +
                 " )  YU order by QUEUEORDER ";

                paramValues.Add( ":DAY", currentDay );
                paramValues.Add( ":OFFICEID", officeId );
                this.data.ExecuteDataset(
                    strSql, paramValues, dsResult );

                return dsResult;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 查询已诊断的接诊列表
        /// </summary>
        /// <param name="currentDay"></param>
        /// <param name="officeId"></param>
        /// <param name="doctorId"></param>
        /// <returns></returns>
        public DataSet FindOverDiagnosisPatientInfo( DateTime currentDay, string officeId, string doctorId )
        {
            string strSql = string.Empty;
            DataSet dsResult = new DataSet( );
            QueryParameterCollection paramValues = new QueryParameterCollection( 3 );

            try
            {
                // This is the per-doctor version for state '完成', with the same role test as
                // FindPatientInfo(DateTime, string, string): any role but '门诊医师', and DOCTORID
                // equal to doctorId.
                strSql = " SELECT FS.QUEUEID,FS.QUEUEORDER,FS.COORDINATORID,FS.REGISTERID,TP.PATIENTNAME,FS.DIAGNOSEID " +
                "  FROM F_SCHEDUL  FS,T_PATIENT_INFO  TP,T_USERS  TU " +
                 " WHERE FS.DIAGNOSEID = TP.DIAGNOSEID AND FS.CANCELMARK =0  AND FS.QUEUEDATE >= :DAY " +
			     " AND FS.DOCTORID = TU.USERID AND TU.ROLE != '门诊医师' " +
                 " AND FS.OFFICEID= :OFFICEID AND FS.QUEUESTATE ='完成' " +
                 " AND FS.SCHEDULTYPE<>'便民' " +
                 " AND FS.DOCTORID = :DOCTORID  order by QUEUEORDER ";

                paramValues.Add( ":DAY", currentDay );
                paramValues.Add( ":OFFICEID", officeId );
                paramValues.Add( ":DOCTORID", doctorId );

                this.data.ExecuteDataset(
                    strSql, paramValues, dsResult );

                return dsResult;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 根据科室查询已诊断的业务科室的接诊列表
        /// </summary>
        /// <param name="currentDay"></param>
        /// <param name="officeId"></param>
        /// <returns></returns>
        public DataSet FindOverDiagnosisPatientInfobyFacility( DateTime currentDay, string officeId )
        {
            string strSql = string.Empty;
            DataSet dsResult = new DataSet( );

            try
            {
                // These are the same roles as FindPatientInfobyFacility, with QUEUESTATE '完成'.
                // QUEUESTATE is still returned, and '便民' rows are not left out.
                strSql = " SELECT FS.QUEUEID,FS.QUEUEORDER,FS.COORDINATORID,FS.REGISTERID,TP.PATIENTNAME,FS.DIAGNOSEID,FS.QUEUESTATE " +
                "  FROM F_SCHEDUL  FS,T_PATIENT_INFO  TP,T_USERS  TU " +
                 " WHERE FS.DIAGNOSEID = TP.DIAGNOSEID AND FS.CANCELMARK =0  AND FS.QUEUEDATE >= :DAY " +
			     " AND FS.DOCTORID = TU.USERID AND (TU.ROLE = '医师' or TU.ROLE = '急诊') " +
                 " AND FS.OFFICEID= :OFFICEID AND FS.QUEUESTATE ='完成' " +
                 " order by QUEUEORDER";
                QueryParameterCollection paramValues = new QueryParameterCollection( 2 );
                paramValues.Add( ":DAY", currentDay );
                paramValues.Add( ":OFFICEID", officeId );

                this.data.ExecuteDataset(
                    strSql, paramValues, dsResult );

                return dsResult;

            }
            catch( Exception e )
            {
                throw new Exception( e.Message, e );
            }
        }

        /// <summary>
        /// 查询复诊接诊记录
        /// </summary>
        /// <param name="currentDay"></param>
        /// <param name="officeId"></param>
        /// <returns></returns>
        public DataSet FindXzPatientInfo( DateTime currentDay, string officeId )
        {
            string strSql = string.Empty;
            DataSet dsResult = new DataSet( );
            QueryParameterCollection paramValues = new QueryParameterCollection( 2 );

            try
            {
                // This has the same shape as FindOverDiagnosisPatientInfo(DateTime, string), with
                // QUEUESTATE '复诊' in both halves of the UNION.
                strSql = " SELECT * FROM (SELECT FS.COORDINATORID,FS.REGISTERID,TP.PATIENTNAME,FS.DIAGNOSEID,FS.QUEUEORDER,FS.QUEUEID " +
                "  FROM F_SCHEDUL  FS,T_PATIENT_INFO  TP,T_USERS  TU " +
                 " WHERE FS.DIAGNOSEID = TP.DIAGNOSEID AND FS.CANCELMARK =0  AND FS.QUEUEDATE >= :DAY " +
			     " AND FS.DOCTORID = TU.USERID AND TU.ROLE = '门诊医师' " +
                 " AND FS.SCHEDULTYPE<>'便民' " +
                 " AND FS.OFFICEID=:OFFICEID AND FS.QUEUESTATE ='复诊' " +
                 " UNION " +
                 " SELECT FS.COORDINATORID,FS.REGISTERID,TP.PATIENTNAME,FS.DIAGNOSEID,FS.QUEUEORDER,FS.QUEUEID " +
                 " FROM F_SCHEDUL  FS,T_PATIENT_INFO  TP,T_USERS  TU " +
                 " WHERE FS.DIAGNOSEID = TP.DIAGNOSEID AND FS.CANCELMARK =0  AND FS.QUEUEDATE >= :DAY " +
			     " AND FS.DOCTORID = '-1' " +
                 " AND FS.SCHEDULTYPE<>'便民' " +
                 " AND FS.OFFICEID=:OFFICEID AND FS.QUEUESTATE ='复诊' " +
                 " )  YU ORDER BY QUEUEORDER";

                paramValues.Add( ":DAY", currentDay );
                paramValues.Add( ":OFFICEID", officeId );
                this.data.ExecuteDataset(
                    strSql, paramValues, dsResult );

                return dsResult;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 查询复诊接诊记录
        /// </summary>
        /// <param name="currentDay"></param>
        /// <param name="officeId"></param>
        /// <param name="doctorId"></param>
        /// <returns></returns>
        public DataSet FindXzPatientInfo( DateTime currentDay, string officeId, string doctorId )
        {
            string strSql = string.Empty;
            DataSet dsResult = new DataSet( );
            QueryParameterCollection paramValues = new QueryParameterCollection( 3 );

            try
            {
                // This is the per-doctor counterpart for state '复诊', with any role but '门诊医师' and
                // DOCTORID equal to doctorId.
                strSql = " SELECT FS.QUEUEID,FS.QUEUEORDER,FS.COORDINATORID,FS.REGISTERID,TP.PATIENTNAME,FS.DIAGNOSEID " +
                "  FROM F_SCHEDUL  FS,T_PATIENT_INFO  TP,T_USERS  TU " +
                 " WHERE FS.DIAGNOSEID = TP.DIAGNOSEID AND FS.CANCELMARK =0  AND FS.QUEUEDATE >= :DAY " +
			     " AND FS.DOCTORID = TU.USERID AND TU.ROLE != '门诊医师' " +
                 " AND FS.OFFICEID= :OFFICEID AND FS.QUEUESTATE ='复诊' " +
                 " AND FS.SCHEDULTYPE<>'便民' " +
                 " AND FS.DOCTORID = :DOCTORID  order by QUEUEORDER ";

                paramValues.Add( ":DAY", currentDay );
                paramValues.Add( ":OFFICEID", officeId );
                paramValues.Add( ":DOCTORID", doctorId );
                this.data.ExecuteDataset(
                    strSql, paramValues, dsResult );
                return dsResult;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 根据科室查询复诊业务科室的接诊列表
        /// </summary>
        /// <param name="currentDay"></param>
        /// <param name="officeId"></param>
        /// <returns></returns>
        public DataSet FindXzPatientInfobyFacility( DateTime currentDay, string officeId )
        {
            string strSql = string.Empty;
            DataSet dsResult = new DataSet( );

            try
            {
                // This uses the same role test as FindPatientInfobyFacility, with QUEUESTATE '复诊',
                // and it does not leave out '便民' rows.
                strSql = " SELECT FS.QUEUEID,FS.QUEUEORDER,FS.COORDINATORID,FS.REGISTERID,TP.PATIENTNAME,FS.DIAGNOSEID,FS.QUEUESTATE " +
                "  FROM F_SCHEDUL  FS,T_PATIENT_INFO  TP,T_USERS  TU " +
                 " WHERE FS.DIAGNOSEID = TP.DIAGNOSEID AND FS.CANCELMARK =0  AND FS.QUEUEDATE >= :DAY " +
			     " AND FS.DOCTORID = TU.USERID AND (TU.ROLE = '医师' or TU.ROLE = '急诊') " +
                 " AND FS.OFFICEID= :OFFICEID AND FS.QUEUESTATE ='复诊' " +
                 " order by QUEUEORDER";
                QueryParameterCollection paramValues = new QueryParameterCollection( 2 );
                paramValues.Add( ":DAY", currentDay );
                paramValues.Add( ":OFFICEID", officeId );

                this.data.ExecuteDataset(
                    strSql, paramValues, dsResult );

                return dsResult;

            }
            catch( Exception e )
            {
                throw new Exception( e.Message, e );
            }
        }

        /// <summary>
        /// 查询调度信息
        /// </summary>
        /// <param name="strCoordinatorId"></param>
        /// <returns></returns>
        public DataSet FindRegisterInfoByRegisterId( string strCoordinatorId )
        {
            string strSql = string.Empty;
            DataSet dsResult = new DataSet( );
            QueryParameterCollection paramValues = new QueryParameterCollection( 1 );
            try
            {
                // It reads F_SCHEDUL, not T_REGISTER_INFO, and filters by COORDINATORID only, so
                // cancelled queue rows are returned too.
                strSql = "SELECT * FROM F_SCHEDUL WHERE COORDINATORID = :COORDINATORID";
                paramValues.Add( ":COORDINATORID", strCoordinatorId );

                this.data.ExecuteDataset(
                    strSql, paramValues, dsResult );

                return dsResult;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 更改接诊表状态
        /// </summary>
        /// <param name="diagnoseState"></param>
        /// <param name="strCoordinatorId"></param>
        public void UpdateDiagnoseState( string diagnoseState, string strCoordinatorId )
        {
            string strSql = string.Empty;
            int rowsAffected;
            QueryParameterCollection paramValues = new QueryParameterCollection( 2 );
            try
            {
                // This writes QUEUESTATE in F_SCHEDUL, the column the queue lists filter on, so a
                // value other than '等待', '就诊', '呼叫', '完成' or '复诊' takes the row out of every list
                // here. CANCELMARK is not tested.
                strSql = "UPDATE F_SCHEDUL SET QUEUESTATE = :QUEUESTATE WHERE COORDINATORID = :COORDINATORID";
                paramValues.Add( ":QUEUESTATE", diagnoseState );
                paramValues.Add( ":COORDINATORID", strCoordinatorId );

                rowsAffected =
                    data.ExecuteNonQuery( strSql, paramValues );
                if ( 0 == rowsAffected )
                {
                    throw new Exception( "数据更新失败！" );
                }
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 取得相关挂号科室信息
        /// </summary>
        /// <returns></returns>
        public DataSet GetRegisterList( string RegisterTime, string Days )
        {
            string sqlstring = "";
            DataSet RegisterOfficeList = new DataSet( );
            DataSet TempDs = new DataSet( );
            try
            {
                // Both lower bounds are ANDed together, so whichever of RegisterTime and Days is
                // later is the one that actually limits the rows.
                sqlstring = "SELECT DISTINCT B.OFFICE "
                    + "FROM T_REGISTER_INFO A,T_OFFICE B,T_PATIENT_INFO C "
                    + "WHERE A.REGISTEROFFICEID=B.OFFICEID AND A.DIAGNOSEID=C.DIAGNOSEID AND A.CANCELMARK=0 "
                    + "AND A.OPERATEDATE >= :REGISTERTIME "
                    + "AND A.OPERATEDATE >=:GHXSDAYS "
                    + "ORDER BY B.OFFICE "
                    ;
                QueryParameterCollection paramValues = new QueryParameterCollection( 2 );
                // Each string is parsed with Convert.ToDateTime under the current culture, and
                // text that is not a date throws before any query runs.
                paramValues.Add( ":REGISTERTIME", Convert.ToDateTime( RegisterTime ) );
                paramValues.Add( ":GHXSDAYS", Convert.ToDateTime( Days ) );


                this.data.ExecuteDataset(
                    sqlstring, paramValues, RegisterOfficeList, "RegisterOfficeList" );



                // This uses the same filters as the office list, so when the table does not change
                // between the two queries, every office in RegisterList also appears in
                // RegisterOfficeList.
                sqlstring = "SELECT A.REGISTERID,A.DIAGNOSEID,A.INVOICEID,B.OFFICE,C.PATIENTNAME,C.SEX,A.REGISTERFEE,"
                    + "A.EXAMINEMONEY, A.CASECOST,A.CHARGEMARK,A.OPERATORID,A.DOCTORID,A.OPERATEDATE "
                    + "FROM T_REGISTER_INFO A,T_OFFICE B,T_PATIENT_INFO C "
                    + "WHERE A.REGISTEROFFICEID=B.OFFICEID AND A.DIAGNOSEID=C.DIAGNOSEID AND A.CANCELMARK=0 "
                    + "AND A.OPERATEDATE >= :REGISTERTIME "
                    + "AND A.OPERATEDATE >=:GHXSDAYS "
                    + "ORDER BY B.OFFICE "
                    ;
                // The collection is cleared and refilled with the same two names and values, since
                // the second query binds exactly the same parameters.
                paramValues.Clear( );
                paramValues.Add( ":REGISTERTIME", Convert.ToDateTime( RegisterTime ) );
                paramValues.Add( ":GHXSDAYS", Convert.ToDateTime( Days ) );

                this.data.ExecuteDataset(
                    sqlstring, paramValues, TempDs, "RegisterList" );

                // The second result is copied into the first DataSet, because a DataTable can
                // belong to only one DataSet at a time.
                DataTable dt = new DataTable( );
                // Copy brings both the schema and the rows, so the copied table can be added to a
                // DataSet other than TempDs.
                dt = TempDs.Tables[ 0 ].Copy( );
                // The table is named RegisterList, the name callers look up. Tables.Add would
                // throw if RegisterOfficeList already held a table of that name.
                dt.TableName = "RegisterList"; ;
                RegisterOfficeList.Tables.Add( dt );
                return RegisterOfficeList;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 取得相关挂号科室信息
        /// </summary>
        /// <param name="RegisterTime"></param>
        /// <param name="Days"></param>
        /// <param name="strShowConfig"></param>
        /// <returns></returns>
        public DataSet GetRegisterList( string RegisterTime, string Days, string strShowConfig )
        {
            string sqlstring = "";
            DataSet RegisterOfficeList = new DataSet( );
            DataSet TempDs = new DataSet( );
            QueryParameterCollection paramValues;
            try
            {
                //是否显示收费的挂号 0 显示 1 不显示
                if ( "0" == strShowConfig )
                {
                    // Under "0" both queries add CHARGEMARK=0, so charged registrations are left
                    // out. Any other value of strShowConfig runs the pair without that filter.
                    sqlstring = "SELECT DISTINCT B.OFFICE "
                        + "FROM T_REGISTER_INFO A,T_OFFICE B,T_PATIENT_INFO C "
                        + "WHERE A.REGISTEROFFICEID=B.OFFICEID AND A.DIAGNOSEID=C.DIAGNOSEID AND A.CANCELMARK=0 AND A.CHARGEMARK=0 "
                        + "AND A.OPERATEDATE >= :REGISTERTIME "
                        + "AND A.OPERATEDATE >=:GHXSDAYS "
                        + "ORDER BY B.OFFICE "
                        ;
                    paramValues = new QueryParameterCollection( 2 );
                    paramValues.Add( ":REGISTERTIME", Convert.ToDateTime( RegisterTime ) );
                    paramValues.Add( ":GHXSDAYS", Convert.ToDateTime( Days ) );


                    this.data.ExecuteDataset(
                        sqlstring, paramValues, RegisterOfficeList, "RegisterOfficeList" );
                    sqlstring = "SELECT A.REGISTERID,A.DIAGNOSEID,A.INVOICEID,B.OFFICE,C.PATIENTNAME,C.SEX,A.REGISTERFEE,"
                        + "A.EXAMINEMONEY, A.CASECOST,A.CHARGEMARK,A.OPERATORID,A.DOCTORID,A.OPERATEDATE "
                        + "FROM T_REGISTER_INFO A,T_OFFICE B,T_PATIENT_INFO C "
                        + "WHERE A.REGISTEROFFICEID=B.OFFICEID AND A.DIAGNOSEID=C.DIAGNOSEID AND A.CANCELMARK=0 AND A.CHARGEMARK=0 "
                        + "AND A.OPERATEDATE >= :REGISTERTIME "
                        + "AND A.OPERATEDATE >=:GHXSDAYS "
                        + "ORDER BY B.OFFICE "
                        ;
                    // The first query's bind set is reused here, because both statements use the
                    // same two date parameters.
                    this.data.ExecuteDataset(
                        sqlstring, paramValues, TempDs, "RegisterList" );

                    DataTable dt = new DataTable( );
                    dt = TempDs.Tables[ 0 ].Copy( );
                    dt.TableName = "RegisterList"; ;
                    RegisterOfficeList.Tables.Add( dt );
                }
                else
                {
                    // This branch is the same as GetRegisterList(string, string), with no
                    // CHARGEMARK test.
                    sqlstring = "SELECT DISTINCT B.OFFICE "
                     + "FROM T_REGISTER_INFO A,T_OFFICE B,T_PATIENT_INFO C "
                     + "WHERE A.REGISTEROFFICEID=B.OFFICEID AND A.DIAGNOSEID=C.DIAGNOSEID AND A.CANCELMARK=0 "
                     + "AND A.OPERATEDATE >= :REGISTERTIME "
                     + "AND A.OPERATEDATE >=:GHXSDAYS "
                     + "ORDER BY B.OFFICE "
                     ;
                    paramValues = new QueryParameterCollection( 2 );
                    paramValues.Add( ":REGISTERTIME", Convert.ToDateTime( RegisterTime ) );
                    paramValues.Add( ":GHXSDAYS", Convert.ToDateTime( Days ) );


                    this.data.ExecuteDataset(
                        sqlstring, paramValues, RegisterOfficeList, "RegisterOfficeList" );
                    sqlstring = "SELECT A.REGISTERID,A.DIAGNOSEID,A.INVOICEID,B.OFFICE,C.PATIENTNAME,C.SEX,A.REGISTERFEE,"
                        + "A.EXAMINEMONEY, A.CASECOST,A.CHARGEMARK,A.OPERATORID,A.DOCTORID,A.OPERATEDATE "
                        + "FROM T_REGISTER_INFO A,T_OFFICE B,T_PATIENT_INFO C "
                        + "WHERE A.REGISTEROFFICEID=B.OFFICEID AND A.DIAGNOSEID=C.DIAGNOSEID AND A.CANCELMARK=0 "
                        + "AND A.OPERATEDATE >= :REGISTERTIME "
                        + "AND A.OPERATEDATE >=:GHXSDAYS "
                        + "ORDER BY B.OFFICE "
                        ;
                    this.data.ExecuteDataset(
                        sqlstring, paramValues, TempDs, "RegisterList" );

                    DataTable dt = new DataTable( );
                    dt = TempDs.Tables[ 0 ].Copy( );
                    dt.TableName = "RegisterList"; ;
                    RegisterOfficeList.Tables.Add( dt );
                }
                return RegisterOfficeList;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 查询挂号信息
        /// </summary>
        /// <param name="RegisterID"></param>
        /// <returns></returns>
        public DataSet GetRegisterInfo( string RegisterID )
        {
            string sqlstring = "";
            DataSet ds = new DataSet( );
            try
            {
                // The inner join to T_USERS on DOCTORID means a registration with DOCTORID '-1'
                // returns no row unless a user with that id exists; the two-argument overload does
                // not make this join.
                sqlstring = "SELECT T_PATIENT_INFO.CODENO,T_PATIENT_INFO.DIAGNOSEID,T_PATIENT_INFO.IDENTITYNAME,T_PATIENT_INFO.SPELLNO,T_PATIENT_INFO.CUSTOMNO,"
                    + "T_PATIENT_INFO.STROKENO,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.BIRTHDAY,"
                    + "T_PATIENT_INFO.AGE,T_PATIENT_INFO.IDENTITYCARD,T_PATIENT_INFO.ADDRESS,"
                    + "T_PATIENT_INFO.CASENUMBER,T_PATIENT_INFO.TELEPHONE,T_PATIENT_INFO.MOBILE,T_PATIENT_INFO.SICKTYPE,"
                    + "T_PATIENT_INFO.CARDID,T_PATIENT_INFO.MEDICARESAFETYID,T_PATIENT_INFO.MARK,T_PATIENT_INFO.MEDICARETYPE,"
                    + "T_PATIENT_INFO.WORKUNIT,T_PATIENT_INFO.NATION,T_PATIENT_INFO.ACCESSIONTIME,"
                    + "T_REGISTER_INFO.REGISTERID,T_USERS.USERNAME,T_REGISTER_INFO.REGISTEROFFICEID,"
                    + "T_REGISTER_INFO.CHARGEMARK,T_REGISTER_INFO.CANCELMARK,T_REGISTER_INFO.DOCTORID,T_REGISTER_INFO.BESPEAKID "
                    + "FROM T_REGISTER_INFO,T_PATIENT_INFO,T_USERS "
                    + "WHERE T_PATIENT_INFO.DIAGNOSEID= T_REGISTER_INFO.DIAGNOSEID AND T_REGISTER_INFO.REGISTERID=:REGISTERID AND T_USERS.USERID=T_REGISTER_INFO.DOCTORID "
                    + "AND T_REGISTER_INFO.CANCELMARK = 0 ORDER BY T_REGISTER_INFO.REGISTERID DESC "
                    ;
                QueryParameterCollection paramValues = new QueryParameterCollection( 1 );
                paramValues.Add( ":REGISTERID", RegisterID );;




                this.data.ExecuteDataset( sqlstring, paramValues, ds );
                return ds;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 查询挂号信息
        /// </summary>
        /// <param name="RegisterID"></param>
        /// <param name="RegisterTime"></param>
        /// <returns></returns>
        public DataSet GetRegisterInfo( string RegisterID, string RegisterTime )
        {
            string sqlstring = "";
            DataSet ds = new DataSet( );
            try
            {
                // There is no T_USERS join, so registrations with no doctor still come back, with
                // DOCTORID but no doctor name. OPERATEDATE must be at or after RegisterTime.
                sqlstring = "SELECT T_PATIENT_INFO.CODENO,T_PATIENT_INFO.DIAGNOSEID,T_PATIENT_INFO.IDENTITYNAME,T_PATIENT_INFO.SPELLNO,T_PATIENT_INFO.CUSTOMNO,"
                    + "T_PATIENT_INFO.STROKENO,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.BIRTHDAY,"
                    + "T_PATIENT_INFO.AGE,T_PATIENT_INFO.IDENTITYCARD,T_PATIENT_INFO.ADDRESS,"
                    + "T_PATIENT_INFO.CASENUMBER,T_PATIENT_INFO.TELEPHONE,T_PATIENT_INFO.MOBILE,T_PATIENT_INFO.SICKTYPE,"
                    + "T_PATIENT_INFO.CARDID,T_PATIENT_INFO.MEDICARESAFETYID,T_PATIENT_INFO.MARK,T_PATIENT_INFO.MEDICARETYPE,"
                    + "T_PATIENT_INFO.WORKUNIT,T_PATIENT_INFO.NATION,T_PATIENT_INFO.ACCESSIONTIME,"
                    + "T_REGISTER_INFO.REGISTERID,T_REGISTER_INFO.DOCTORID,T_REGISTER_INFO.REGISTEROFFICEID,"
                    + "T_REGISTER_INFO.CHARGEMARK,T_REGISTER_INFO.CANCELMARK "
                    + "FROM T_REGISTER_INFO,T_PATIENT_INFO "
                    + "WHERE T_PATIENT_INFO.DIAGNOSEID= T_REGISTER_INFO.DIAGNOSEID AND T_REGISTER_INFO.REGISTERID=:REGISTERID AND T_REGISTER_INFO.OPERATEDATE >=:REGISTERTIME " +
                        " AND T_REGISTER_INFO.CANCELMARK =0 ORDER BY T_REGISTER_INFO.REGISTERID DESC "
                    ;
                QueryParameterCollection paramValues = new QueryParameterCollection( 2 );
                paramValues.Add( ":REGISTERID", RegisterID ); ;
                // RegisterTime is parsed with Convert.ToDateTime under the current culture, and
                // text that is not a date throws before the query runs.
                paramValues.Add( ":REGISTERTIME", Convert.ToDateTime( RegisterTime ) );




                this.data.ExecuteDataset( sqlstring, paramValues, ds );
                return ds;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// Resolves up to three diagnosis codes to names. The LEFT JOINs keep the registration row
        /// and leave the name null when a code is empty or unknown.
        /// </summary>
        public DataSet GetSickNess( string rigisterid )
        {
            string sqlstring = "";
            DataSet ds = new DataSet( );
            try
            {
                // This reads SICKNESS1 to SICKNESS3 from T_REGISTER_INFO, while UpdateSickNess
                // writes the F_DIAGNOSE columns with the same names, so saving through
                // UpdateSickNess does not change what this method returns.
                sqlstring = " SELECT REGISTERID,A.SICKNESSID  SICKNESSID1,A.SICKNESSNAME  SICKNESSNAME1  " +
                 " ,B.SICKNESSID   SICKNESSID2,B.SICKNESSNAME  SICKNESSNAME2  " +
                 " ,C.SICKNESSID  SICKNESSID3,C.SICKNESSNAME  SICKNESSNAME3  " +
                 " FROM T_REGISTER_INFO  " +
                 " LEFT JOIN S_SICKNESSCODE A ON SICKNESS1 = A.SICKNESSID  " +
                 " LEFT JOIN S_SICKNESSCODE B ON SICKNESS2 = B.SICKNESSID  " +
                 " LEFT JOIN S_SICKNESSCODE C ON SICKNESS3 = C.SICKNESSID  " +
                 " WHERE T_REGISTER_INFO.REGISTERID = :RIGISTERID ";
                QueryParameterCollection paramValues = new QueryParameterCollection( 1 );
                paramValues.Add( ":RIGISTERID", rigisterid );
                this.data.ExecuteDataset(
                    sqlstring, paramValues, ds );
                return ds;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// Inserts or updates the F_DIAGNOSE row for the COORDINATORID in the first row of the
        /// table; any other rows are ignored, and an empty table throws outside the try block.
        /// </summary>
        public void UpdateSickNess( DataTable datatable )
        {
            string sqlstring = "";
            DataSet ds = new DataSet( );
            DataRow dr = datatable.Rows[ 0 ];
            try
            {
                QueryParameterCollection pv = new QueryParameterCollection( 1 );
                sqlstring = " SELECT * FROM F_DIAGNOSE WHERE COORDINATORID = :COORDINATORID ";
                // The statement uses :COORDINATORID while the value is added under @COORDINATORID,
                // and the UPDATE below uses the same mix of names, so both rely on the data object
                // resolving them to the same parameter.
                pv.Add( "@COORDINATORID", dr[ "COORDINATORID" ].ToString( ) );
                // This overload returns a new DataSet and does not fill one passed in, and only
                // its row count is used below.
                ds = data.ExecuteDataset( sqlstring, pv );
                // The 13 matches the number of binds added below, one for each F_DIAGNOSE column
                // that is written.
                QueryParameterCollection paramValues = new QueryParameterCollection( 13 );

                // An existing row for this COORDINATORID is updated; otherwise a new row is
                // inserted.
                if ( ds.Tables[ 0 ].Rows.Count > 0 )
                {
                    // The UPDATE sets all twelve columns except COORDINATORID, which stays the key
                    // used in the WHERE.
                    sqlstring = " UPDATE F_DIAGNOSE SET OFFICEID=@OFFICEID,DOCTORID=@DOCTORID,REGISTERID=@REGISTERID,SCHEDULTYPE=@SCHEDULTYPE,SICKNESS1=@SICKNESS1,  " +
                     "SICKNESSNAME1=@SICKNESSNAME1,SICKNESS2=@SICKNESS2,SICKNESSNAME2=@SICKNESSNAME2,  " +
                     "SICKNESS3=@SICKNESS3,SICKNESSNAME3=@SICKNESSNAME3,OPERATORTIME=@OPERATORTIME,CONTAGION=@CONTAGION  WHERE COORDINATORID = :COORDINATORID ";
                }
                else
                {
                    sqlstring = " INSERT INTO F_DIAGNOSE (COORDINATORID,OFFICEID,DOCTORID,REGISTERID,SCHEDULTYPE,SICKNESS1,  " +
                     "SICKNESSNAME1,SICKNESS2,SICKNESSNAME2,SICKNESS3,SICKNESSNAME3,OPERATORTIME,CONTAGION)  " +
                     "VALUES (@COORDINATORID,@OFFICEID,@DOCTORID,@REGISTERID,@SCHEDULTYPE,@SICKNESS1,  " +
                     "@SICKNESSNAME1,@SICKNESS2,@SICKNESSNAME2,@SICKNESS3,@SICKNESSNAME3,@OPERATORTIME,@CONTAGION) ";
                }
                // One list of 13 binds serves both statements, so the INSERT and the UPDATE
                // receive the same values.
                paramValues.Add( "@COORDINATORID", dr[ "COORDINATORID" ].ToString( ) );
                paramValues.Add( "@OFFICEID", dr[ "OFFICEID" ].ToString( ) );
                paramValues.Add( "@DOCTORID", dr[ "DOCTORID" ].ToString( ) );
                paramValues.Add( "@REGISTERID", dr[ "REGISTERID" ].ToString( ) );
                paramValues.Add( "@SCHEDULTYPE", dr[ "SCHEDULTYPE" ].ToString( ) );
                paramValues.Add( "@SICKNESS1", dr[ "SICKNESS1" ].ToString( ) );
                paramValues.Add( "@SICKNESSNAME1", dr[ "SICKNESSNAME1" ].ToString( ) );
                paramValues.Add( "@SICKNESS2", dr[ "SICKNESS2" ].ToString( ) );
                paramValues.Add( "@SICKNESSNAME2", dr[ "SICKNESSNAME2" ].ToString( ) );
                paramValues.Add( "@SICKNESS3", dr[ "SICKNESS3" ].ToString( ) );
                paramValues.Add( "@SICKNESSNAME3", dr[ "SICKNESSNAME3" ].ToString( ) );
                // OPERATORTIME is passed as the raw column value, so its DateTime or DBNull value
                // reaches the data object as is; every other value goes through ToString, which
                // turns DBNull into an empty string.
                paramValues.Add( "@OPERATORTIME", dr[ "OPERATORTIME" ] );
                paramValues.Add( "@CONTAGION", dr[ "CONTAGION" ].ToString( ) );
                // The affected-row count is ignored here, unlike UpdateCancelMark, so the method
                // returns normally even when the statement reports no rows.
                data.ExecuteNonQuery( sqlstring, paramValues );
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 查询操作员最早操作日期
        /// </summary>
        /// <param name="operatorId"></param>
        /// <returns></returns>
        public DataSet FindMinOperateDate( string operatorId )
        {
            string strSql = string.Empty;
            DataSet dsResult = new DataSet( );

            try
            {
                QueryParameterCollection paramValues = new QueryParameterCollection( );
                // MIN with no GROUP BY always yields one row, so an unknown operator gets a single
                // row with a null OPERATEDATE rather than an empty table. Cancelled registrations
                // count too.
                strSql = "SELECT MIN(OPERATEDATE)  OPERATEDATE FROM T_REGISTER_INFO WHERE OPERATORID = :OPERATORID";
                paramValues.Add( ":OPERATORID", operatorId );

                this.data.ExecuteDataset(
                    strSql, paramValues, dsResult );

                return dsResult;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 根据操作人员及操作时间查询详细挂号信息
        /// </summary>
        /// <param name="operatorId"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindRegisterFeeSumInfo( string operatorId, string startTime, string endTime )
        {
            string strSql = string.Empty;
            DataSet dsResult = new DataSet( );
            try
            {
                QueryParameterCollection paramValues = new QueryParameterCollection( );
                // Marks 0 and 1 count live and cancelled registrations but not mark 2, which
                // FindReturnRegisterFeeSumInfo totals. COUNT(DISTINCT) counts each registration
                // once, and the range includes the start but not the end.
                strSql = "SELECT SUM(A.REGISTERFEE)  REGISTERFEE,SUM(A.EXAMINEMONEY)  EXAMINEMONEY,SUM(A.CASECOST)  CASECOST, " +
                " COUNT(DISTINCT A.REGISTERID)  REGISTERAMOUNT,MIN(INVOICEID)  MININVOICEID,MAX(INVOICEID)  MAXINVOICEID FROM T_REGISTER_INFO  A " +
                " WHERE (A.CANCELMARK = 0 OR A.CANCELMARK = 1) AND A.OPERATORID = :OPERATORID " +
                " AND A.OPERATEDATE >= :STARTTIME AND A.OPERATEDATE < :ENDTIME ";
                paramValues.Add( ":OPERATORID", operatorId );
                // Both bounds are passed as strings, so the database does the conversion to a
                // time.
                paramValues.Add( ":STARTTIME", startTime );
                paramValues.Add( ":ENDTIME", endTime );

                this.data.ExecuteDataset(
                    strSql, paramValues, dsResult );

                return dsResult;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 根据操作人员及操作时间查询退挂合计信息
        /// </summary>
        /// <param name="operatorId"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindReturnRegisterFeeSumInfo( string operatorId, string startTime, string endTime )
        {
            string strSql = string.Empty;
            DataSet dsResult = new DataSet( );
            try
            {
                QueryParameterCollection paramValues = new QueryParameterCollection( );
                // Only mark-2 rows count. With no match the result is still one row, with null
                // sums and a REGISTERAMOUNT of 0.
                strSql = "SELECT SUM(A.REGISTERFEE)  REGISTERFEE,SUM(A.EXAMINEMONEY)  EXAMINEMONEY,SUM(A.CASECOST)  CASECOST, " +
                " COUNT(DISTINCT A.REGISTERID)  REGISTERAMOUNT FROM T_REGISTER_INFO  A " +
                " WHERE A.CANCELMARK = 2 AND A.OPERATORID = :OPERATORID " +
                " AND A.OPERATEDATE >= :STARTTIME AND A.OPERATEDATE < :ENDTIME";
                paramValues.Add( ":OPERATORID", operatorId );
                paramValues.Add( ":STARTTIME", startTime );
                paramValues.Add( ":ENDTIME", endTime );

                this.data.ExecuteDataset(
                    strSql, paramValues, dsResult );

                return dsResult;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 根据操作人员及操作时间查询退挂明细信息
        /// </summary>
        /// <param name="operatorId"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindReturnRegisterDetail( string operatorId, string startTime, string endTime )
        {
            string strSql = string.Empty;
            DataSet dsResult = new DataSet( );
            try
            {
                QueryParameterCollection paramValues = new QueryParameterCollection( );
                // The UNION ALL splits on DOCTORID: rows with a doctor join T_USERS for USERNAME,
                // and rows with '-1' get the literal '全科' instead. A row whose DOCTORID is neither
                // '-1' nor found in T_USERS falls out of both parts. The ORDER BY sorts the
                // combined result.
                strSql = "SELECT A.REGISTERID,T.OFFICE,TP.PATIENTNAME,TU.USERNAME,A.REGISTERFEE,A.INVOICEID,A.EXAMINEMONEY,A.CASECOST FROM T_REGISTER_INFO  A,T_OFFICE  T," +
                "T_PATIENT_INFO  TP,T_USERS  TU   WHERE A.CANCELMARK = 2 AND A.REGISTEROFFICEID = T.OFFICEID AND A.DIAGNOSEID = TP.DIAGNOSEID AND A.DOCTORID = TU.USERID " +
                " AND A.OPERATORID = :OPERATORID AND A.OPERATEDATE >= :STARTTIME AND A.OPERATEDATE < :ENDTIME AND A.DOCTORID <> '-1'" +
                " UNION ALL" +
                " SELECT A.REGISTERID,T.OFFICE,TP.PATIENTNAME,'全科'  USERNAME,A.REGISTERFEE,A.INVOICEID,A.EXAMINEMONEY,A.CASECOST FROM T_REGISTER_INFO  A,T_OFFICE  T," +
                "T_PATIENT_INFO  TP  WHERE A.CANCELMARK = 2 AND A.REGISTEROFFICEID = T.OFFICEID AND A.DIAGNOSEID = TP.DIAGNOSEID  " +
                "AND A.OPERATORID = :OPERATORID AND A.OPERATEDATE >= :STARTTIME AND A.OPERATEDATE < :ENDTIME AND A.DOCTORID = '-1' ORDER BY OFFICE,USERNAME,PATIENTNAME";
                paramValues.Add( ":OPERATORID", operatorId );
                paramValues.Add( ":STARTTIME", startTime );
                paramValues.Add( ":ENDTIME", endTime );


                this.data.ExecuteDataset( strSql, paramValues, dsResult );

                return dsResult;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 修改发票号
        /// </summary>
        /// <param name="registerId"></param>
        /// <param name="invoiceId"></param>
        /// <returns></returns>
        public void UpdateInvoiceId( string registerId, string invoiceId )
        {
            string strSql = string.Empty;
            try
            {

                QueryParameterCollection paramValues = new QueryParameterCollection( );
                // This replaces the invoice on one registration, whereas SetRepeatInvoice replaces
                // it on every registration that holds a given old invoice number.
                strSql = "UPDATE T_REGISTER_INFO SET INVOICEID = :INVOICEID WHERE REGISTERID = :REGISTERID";
                paramValues.Add( ":INVOICEID", invoiceId );
                paramValues.Add( ":REGISTERID", registerId );
                int rowsAffected;
                rowsAffected = data.ExecuteNonQuery(
                    strSql, paramValues );
                if ( 0 == rowsAffected )
                {
                    throw new Exception( "数据更新失败！" );
                }
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 修改OverTypeTimes
        /// </summary>
        /// <param name="registerId"></param>
        /// <returns></returns>
        public void UpdateOverTypeTimes( string registerId )
        {
            string strSql = string.Empty;
            QueryParameterCollection paramValues;
            int overTypeTimes = 0;
            try
            {
                paramValues = new QueryParameterCollection( );
                strSql = "select OVERTYPETIMES from T_REGISTER_INFO WHERE REGISTERID = :REGISTERID";
                paramValues.Add( ":REGISTERID", registerId );
                // An unknown registerId leaves Tables[0] empty, and the Rows[0] read below then
                // throws, which reaches the caller wrapped in LogonException.
                DataSet ds = data.ExecuteDataset(
                        strSql, paramValues );
                // An empty string here stands for a database null.
                if ( "" == ds.Tables[ 0 ].Rows[ 0 ][ "OVERTYPETIMES" ].ToString( ) )
                {
                    // A null count is treated as zero, so the first call stores 1 directly and
                    // binds only :REGISTERID.
                    strSql = "UPDATE T_REGISTER_INFO SET OVERTYPETIMES = 1 WHERE REGISTERID = :REGISTERID";


                }
                else
                {
                    // The stored count is raised by one, so for example a stored 2 is written back
                    // as 3.
                    overTypeTimes = Convert.ToInt32( ds.Tables[ 0 ].Rows[ 0 ][ "OVERTYPETIMES" ] );
                    overTypeTimes++;
                    // This bind is added to the collection that already holds :REGISTERID, so the
                    // UPDATE gets both of its values from it.
                    paramValues.Add( ":OVERTYPETIMES", overTypeTimes );
                    strSql = "UPDATE T_REGISTER_INFO SET OVERTYPETIMES = :OVERTYPETIMES WHERE REGISTERID = :REGISTERID";
                }


                int rowsAffected;
                rowsAffected = data.ExecuteNonQuery(
                    strSql, paramValues );
                if ( 0 == rowsAffected )
                {
                    throw new Exception( "数据更新失败！" );
                }
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 根据专家挂号时间统计专家挂号情况
        /// </summary>
        /// <param name="startTime">统计开始时间</param>
        /// <param name="endTime">统计结束时间</param>
        /// <returns></returns>
        public DataSet FindExpertRegisterAmount( DateTime startTime, DateTime endTime )
        {
            string strSql = string.Empty;
            DataSet dsResult = new DataSet( );
            try
            {
                QueryParameterCollection paramValues = new QueryParameterCollection( );
                // The first part joins T_ARRANAGE_RECORD on DOCTORID and the same calendar day as
                // OPERATEDATE, and groups by arrangement office, the doctor's own office, doctor,
                // work type and class. COUNT(DISTINCT) counts a registration once per group, but a
                // doctor with two arrangement rows of different WORKTYPE that day puts it in both
                // groups. The second part adds one '全院' row per class for DOCTORID '-1'.
                strSql = " SELECT REGISTERCLASS,OUT.OFFICE  COFFICE,R.OFFICE  YOFFICE,T_USERS.USERNAME,T_ARRANAGE_RECORD.WORKTYPE,COUNT(DISTINCT T_REGISTER_INFO.REGISTERID)  REGISTERCOUNT " +
                " FROM T_REGISTER_INFO,T_ARRANAGE_RECORD,T_OFFICE  OUT,T_OFFICE  R,T_USERS  WHERE T_REGISTER_INFO.DOCTORID = T_ARRANAGE_RECORD.DOCTORID " +
                " AND T_ARRANAGE_RECORD.OFFICEID = OUT.OFFICEID " +
                " AND T_REGISTER_INFO.DOCTORID = T_USERS.USERID " +
                " AND T_USERS.OFFICEID = R.OFFICEID " +
                " AND T_REGISTER_INFO.OPERATEDATE >= :STARTTIME AND T_REGISTER_INFO.OPERATEDATE < :ENDTIME " +
                " AND DATE(T_REGISTER_INFO.OPERATEDATE) = DATE(T_ARRANAGE_RECORD.EXECDATE) AND CANCELMARK = 0 " +
                " GROUP BY OUT.OFFICE,R.OFFICE,T_USERS.USERNAME,T_ARRANAGE_RECORD.WORKTYPE,REGISTERCLASS " +
                " UNION ALL " +
                " SELECT REGISTERCLASS,''  COFFICE,''  YOFFICE,'全院'  USERNAME,''  WORKTYPE,COUNT(DISTINCT T_REGISTER_INFO.REGISTERID)  REGISTERCOUNT " +
                " FROM T_REGISTER_INFO  WHERE CANCELMARK = 0 AND DOCTORID = '-1' " +
                " AND T_REGISTER_INFO.OPERATEDATE >= :STARTTIME AND T_REGISTER_INFO.OPERATEDATE < :ENDTIME " +
                " GROUP BY REGISTERCLASS";
                // Both bounds are DateTime values; the range includes the start and excludes the
                // end.
                paramValues.Add( ":STARTTIME", startTime );
                paramValues.Add( ":ENDTIME", endTime );


                this.data.ExecuteDataset(
                    strSql, paramValues, dsResult );

                return dsResult;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 按挂号科室统计挂号情况
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindOfficeRegisterAmount( DateTime startTime, DateTime endTime )
        {
            string strSql = string.Empty;
            DataSet dsResult = new DataSet( );
            QueryParameterCollection paramValues = new QueryParameterCollection( );
            try
            {
                // This groups by office name and class. Registrations whose office id has no
                // T_OFFICE row, which includes '-1' unless such an office exists, are left out.
                strSql = " SELECT T_OFFICE.OFFICE  REGISTEROFFICE,T_REGISTER_INFO.REGISTERCLASS,COUNT(DISTINCT T_REGISTER_INFO.REGISTERID)  REGISTERCOUNT " +
                " FROM T_REGISTER_INFO,T_OFFICE  WHERE T_REGISTER_INFO.REGISTEROFFICEID = T_OFFICE.OFFICEID " +
                " AND T_REGISTER_INFO.OPERATEDATE >= :STARTTIME AND T_REGISTER_INFO.OPERATEDATE < :ENDTIME AND CANCELMARK = 0 " +
                " GROUP BY T_OFFICE.OFFICE,T_REGISTER_INFO.REGISTERCLASS ";

                paramValues.Add( ":STARTTIME", startTime );
                paramValues.Add( ":ENDTIME", endTime );

                this.data.ExecuteDataset( strSql, paramValues, dsResult );

                return dsResult;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 取得挂号信息
        /// </summary>
        /// <param name="diagnoseId"></param>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public DataSet FindRegisterInfoList( string diagnoseId, string dateTime )
        {
            string strSql = string.Empty;
            DataSet dsResult = new DataSet( );
            QueryParameterCollection paramValues = new QueryParameterCollection( );
            try
            {
                // The UNION ALL splits on REGISTEROFFICEID: rows with an office take its name, and
                // rows with '-1' get '未挂科室' as OFFICE, so both kinds come back in one table. Both
                // halves bind the same two names.
                strSql = "SELECT T.*,P.PATIENTNAME,TF.OFFICE FROM T_REGISTER_INFO  T,T_PATIENT_INFO  P,T_OFFICE  TF " +
                "WHERE T.DIAGNOSEID = P.DIAGNOSEID AND T.REGISTEROFFICEID = TF.OFFICEID AND T.REGISTEROFFICEID <> '-1' " +
                "AND T.DIAGNOSEID = :DIAGNOSEID AND T.OPERATEDATE >= :OPERATEDATE  AND T.CANCELMARK = 0 " +
                "UNION ALL " +
                "SELECT T.*,P.PATIENTNAME,'未挂科室'  OFFICE FROM T_REGISTER_INFO  T,T_PATIENT_INFO  P WHERE T.DIAGNOSEID = P.DIAGNOSEID " +
                "AND T.REGISTEROFFICEID = '-1' AND T.DIAGNOSEID = :DIAGNOSEID AND T.OPERATEDATE >= :OPERATEDATE  AND T.CANCELMARK = 0";

                paramValues.Add( ":DIAGNOSEID", diagnoseId );
                // dateTime is parsed under the current culture, and text that is not a date throws
                // before the query runs.
                paramValues.Add( ":OPERATEDATE", Convert.ToDateTime( dateTime ) );


                this.data.ExecuteDataset(
                    strSql, paramValues, dsResult );

                return dsResult;
            }
            catch ( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 取得病历详情
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="officeid"></param>
        /// <returns></returns>
        public DataSet GetPatientAllOffiec(DateTime startDate, DateTime endDate,string officeid)
        {

            string strSql = string.Empty;
            DataSet dsResult = new DataSet();
            QueryParameterCollection paramValues = new QueryParameterCollection(2);
            try
            {
                // The query returns distinct queue rows that are not cancelled, in the half-open
                // QUEUETIME range, joined to the patient and office names.
                strSql = " SELECT DISTINCT FS.REGISTERID,FS.SCHEDULTYPE,TP.PATIENTNAME,TT.OFFICE,TP.SEX,FS.DIAGNOSEID,FS.QUEUETIME  FROM F_SCHEDUL  FS,T_PATIENT_INFO  TP,T_OFFICE  TT " +
                        " WHERE FS.DIAGNOSEID = TP.DIAGNOSEID AND FS.CANCELMARK = 0  AND FS.QUEUETIME >=@STARTDATE  AND FS.QUEUETIME <@ENDDATE  AND FS.OFFICEID =TT.OFFICEID ";
                paramValues.Add("@STARTDATE", startDate);
                paramValues.Add("@ENDDATE", endDate);

                this.data.ExecuteDataset(
                    strSql, paramValues, dsResult);

                return dsResult;

            }
            catch (Exception e)
            {
                // Only the message is kept, and the caught exception is not passed on as the inner
                // exception.
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// 取得病历详情
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="nPaggingBegin"></param>
        /// <param name="nPaggingEnd"></param>
        /// <param name="OFFICEID"></param>
        /// <param name="IsAll"></param>
        /// <param name="Filter"></param>
        /// <returns></returns>
        public DataSet GetPatientAllOffiec(DateTime startDate, DateTime endDate, int nPaggingBegin, int nPaggingEnd, string OFFICEID, bool IsAll, string Filter)
        {

            string strSql = string.Empty;
            string strSql2 = string.Empty;
            DataSet dsResult = new DataSet();
            QueryParameterCollection paramValues = new QueryParameterCollection(2);

            try
            {
                // rownumber() numbers the rows by QUEUETIME, newest first, and the outer filter
                // keeps rn from nPaggingBegin to nPaggingEnd with both ends included, so 1 and 20
                // return the first twenty rows and 21 and 40 the next twenty.
                strSql = "select * from ( SELECT DISTINCT FS.REGISTERID,FS.SCHEDULTYPE,TP.PATIENTNAME,TT.OFFICE,TP.SEX,FS.DIAGNOSEID,FS.QUEUETIME,rownumber() over(order by FS.QUEUETIME desc) as rn"
                          + " FROM F_SCHEDUL  FS,T_PATIENT_INFO  TP,T_OFFICE  TT  WHERE FS.DIAGNOSEID = TP.DIAGNOSEID AND FS.CANCELMARK = 0  "
                          + " AND FS.QUEUETIME >=@STARTDATE  AND FS.QUEUETIME <@ENDDATE  AND FS.OFFICEID =TT.OFFICEID  ";
                // When IsAll is true the office condition is left out, so every office's rows are
                // paged together.
                if (!IsAll)
                    strSql += " AND FS.OFFICEID =@OFFICEID ";

               // The register number and name must start with Filter, while DIAGNOSEID may contain
               // it anywhere. Lower- and upper-case copies are both tried, so that a
               // case-sensitive LIKE still matches; for example, "ab" checks "ab%" and "AB%".
               if (!string.IsNullOrEmpty(Filter))
                    strSql += " AND (FS.REGISTERID like @FILTERLOWER OR FS.REGISTERID like @FILTERUPPER OR TP.PATIENTNAME like @FILTERLOWER OR TP.PATIENTNAME like @FILTERUPPER OR FS.DIAGNOSEID like @FILTERLOWERANY OR FS.DIAGNOSEID like @FILTERUPPERANY)";


               strSql += " ) as tb where rn between @nPaggingBegin and @nPaggingEnd";

                paramValues.Add("@STARTDATE", startDate);
                paramValues.Add("@ENDDATE", endDate);
                paramValues.Add("@nPaggingBegin", nPaggingBegin);
                paramValues.Add("@nPaggingEnd", nPaggingEnd);
                paramValues.Add("@OFFICEID", OFFICEID);
                if (!string.IsNullOrEmpty(Filter))
                {
                    paramValues.Add("@FILTERLOWER", Filter.ToLower() + "%");
                    paramValues.Add("@FILTERUPPER", Filter.ToUpper() + "%");
                    paramValues.Add("@FILTERLOWERANY", "%" + Filter.ToLower() + "%");
                    paramValues.Add("@FILTERUPPERANY", "%" + Filter.ToUpper() + "%");
                }
                // The page goes into a table named detail and the total count into a table named
                // counts, both in dsResult.
                this.data.ExecuteDataset(
                    strSql, paramValues, dsResult, "detail");
                // The count query repeats the page query's filters without the row numbers, and it
                // must be changed together with it to keep the page total correct.
                strSql2 = " select count(*) as counts from ( SELECT DISTINCT FS.REGISTERID,FS.SCHEDULTYPE,TP.PATIENTNAME,TT.OFFICE,TP.SEX,FS.DIAGNOSEID,FS.QUEUETIME "
                          + " FROM F_SCHEDUL  FS,T_PATIENT_INFO  TP,T_OFFICE  TT  WHERE FS.DIAGNOSEID = TP.DIAGNOSEID AND FS.CANCELMARK = 0 "
                          + " AND FS.QUEUETIME >=@STARTDATE  AND FS.QUEUETIME <@ENDDATE  AND FS.OFFICEID =TT.OFFICEID ";
                if (!IsAll)
                    strSql2 += " AND FS.OFFICEID =@OFFICEID ";

                if (!string.IsNullOrEmpty(Filter))
                    strSql2 += " AND (FS.REGISTERID like @FILTERLOWER OR FS.REGISTERID like @FILTERUPPER OR TP.PATIENTNAME like @FILTERLOWER OR TP.PATIENTNAME like @FILTERUPPER OR FS.DIAGNOSEID like @FILTERLOWERANY OR FS.DIAGNOSEID like @FILTERUPPERANY)";
                strSql2 += " )  as tb";

                // This is a separate collection without the two paging binds, since the count
                // query has no rn filter.
                QueryParameterCollection paramValues2 = new QueryParameterCollection();

                paramValues2.Add("@STARTDATE", startDate);
                paramValues2.Add("@ENDDATE", endDate);
                paramValues2.Add("@OFFICEID", OFFICEID);
                if (!string.IsNullOrEmpty(Filter))
                {
                    paramValues2.Add("@FILTERLOWER", Filter.ToLower() + "%");
                    paramValues2.Add("@FILTERUPPER", Filter.ToUpper() + "%");
                    paramValues2.Add("@FILTERLOWERANY", "%" + Filter.ToLower() + "%");
                    paramValues2.Add("@FILTERUPPERANY", "%" + Filter.ToUpper() + "%");
                }

                this.data.ExecuteDataset(
                    strSql2, paramValues2, dsResult, "counts");

                return dsResult;

            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// 取得病历详情
        /// </summary>
        /// <param name="DiagnoseID"></param>
        /// <returns></returns>
        public DataSet FindByDiagnoseID( string DiagnoseID )
        {
            string strSql = string.Empty;
            DataSet dsResult = new DataSet( );
            QueryParameterCollection paramValues = new QueryParameterCollection( );
            try
            {
                // It returns all of the patient's registrations, cancelled ones included, in no
                // set order.
                strSql = "SELECT * FROM T_REGISTER_INFO WHERE DIAGNOSEID = :DIAGNOSEID";
                paramValues.Add( ":DIAGNOSEID", DiagnoseID );

                this.data.ExecuteDataset(
                    strSql, paramValues, dsResult );

                return dsResult;
            }
            catch ( Exception e )
            {
                throw new Exception( e.Message, e );
            }
        }

        /// <summary>
        /// 查询病历详细信息(按挂号日期查询)
        /// </summary>
        /// <param name="diagnoseID"></param>
        /// <returns></returns>
        public DataSet FindByDiagnoseIDOrderDate( string diagnoseID )
        {
            string strSql = string.Empty;
            DataSet dsResult = new DataSet( );
            QueryParameterCollection paramValues = new QueryParameterCollection( );
            try
            {
                // At most one row comes back, the registration with the latest OPERATEDATE, and it
                // can be a cancelled one; when two rows share that time, which one is returned is
                // not fixed.
                strSql = "SELECT * FROM T_REGISTER_INFO where DIAGNOSEID=:DIAGNOSEID order by OPERATEDATE DESC fetch first 1 rows only";
                paramValues.Add( ":DIAGNOSEID", diagnoseID );

                this.data.ExecuteDataset(
                    strSql, paramValues, dsResult );

                return dsResult;
            }
            catch ( Exception e )
            {
                throw new Exception(e.Message,e);
            }
        }

        /// <summary>
        /// 查询挂号信息和病人信息
        /// </summary>
        /// <param name="type"></param>
        /// <param name="numberid"></param>
        /// <param name="operatedate"></param>
        /// <returns></returns>
        public DataSet FindRegisterInfoAndPiantInfo(string type,string numberid,DateTime operatedate)
        {
            try
            {
                string strSql = string.Empty;
                string strSqlWhere = "";
                DataSet dsResult = new DataSet();
                // The marker ^@^ is replaced by the extra filter below. The LEFT JOIN keeps queue
                // rows whose DOCTORID has no user, with USERNAME left null, and QUEUETIME is
                // returned a second time under the alias OPERATEDATE.
                strSql = " SELECT FS.*,TP.PATIENTNAME,TP.AGE,TP.SEX,TOF.OFFICE,U.USERNAME,FS.QUEUETIME  OPERATEDATE  FROM F_SCHEDUL  FS left join T_USERS  U on FS.DOCTORID=U.USERID,"
                       + "  T_PATIENT_INFO  TP,T_OFFICE  TOF  WHERE FS.DIAGNOSEID=TP.DIAGNOSEID AND FS.OFFICEID = TOF.OFFICEID"
                       + " AND FS.QUEUETIME>=:OPERATEDATE  ^@^ ";
                
                // "挂号号" filters by REGISTERID and SCHEDULTYPE '挂号', and "诊疗号" filters by
                // DIAGNOSEID. Any other type replaces the marker with an empty string, so every
                // queue row from operatedate on is returned.
                if (type=="挂号号")
                {
                    strSqlWhere = "AND FS.REGISTERID=:NUMBERID AND FS.SCHEDULTYPE='挂号' ";
                }
                else if (type=="诊疗号")
                {
                    strSqlWhere = "AND FS.DIAGNOSEID=:NUMBERID " ;
                }

                strSql = strSql.Replace("^@^", strSqlWhere);
                QueryParameterCollection paramValues = new QueryParameterCollection(2);
                paramValues.Add(":OPERATEDATE", operatedate);
                paramValues.Add(":NUMBERID", numberid);
                data.ExecuteDataset(
                    strSql, paramValues, dsResult);

                return dsResult;

            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }
        /// <summary>
        /// Counts per department, by class: '主任' classes as professor, '急诊' as emergency, and all
        /// others as normal. Registrations that have a BESPEAKID are counted again as bookings, so
        /// one registration can appear in two columns. Closes the data object after it runs.
        /// </summary>
        public DataSet FindRegiterInfoSortByRegType( string startTime, string endTime )
         {
             try
             {

                 // Each UNION ALL part fills one count column and puts zeros in the others, and
                 // the outer SUM folds them into one row per OFFICE. Because of the LEFT JOIN,
                 // rows with no office fall into a null-name group; the HAVING drops it in the
                 // first three parts, since COUNT skips nulls, but the booking part has no HAVING.
                 // A null BESPEAKID fails the LENGTH test.
                 string strSql = " SELECT OFFICE,SUM(NORMALCOUNT)  NORMALCOUNT,SUM(EMERGENCYCOUNT)  EMERGENCYCOUNT, " +
                 " SUM(PROFESSORCOUNT)  PROFESSORCOUNT,SUM(BESPEAKCOUNT)  BESPEAKCOUNT  FROM( " +
                 " SELECT B.OFFICE ,0  NORMALCOUNT,0  EMERGENCYCOUNT,COUNT(B.OFFICE)  PROFESSORCOUNT,0  BESPEAKCOUNT  FROM " +
                 " T_REGISTER_INFO  A LEFT JOIN T_OFFICE  B ON A.REGISTEROFFICEID=B.OFFICEID " +
                 " WHERE A.OPERATEDATE >=:STARTTIME AND A.OPERATEDATE <= :ENDTIME AND A.CANCELMARK = 0" +
                 " AND A.REGISTERCLASS LIKE '%主任%' " +
                 " GROUP BY B.OFFICE " +
                 " HAVING COUNT(B.OFFICE)<>0 " +

                 " UNION ALL " +
                 " SELECT B.OFFICE ,0  NORMALCOUNT,COUNT(B.OFFICE)  EMERGENCYCOUNT,0  PROFESSORCOUNT,0  BESPEAKCOUNT  FROM " +
                 " T_REGISTER_INFO  A LEFT JOIN T_OFFICE  B ON A.REGISTEROFFICEID=B.OFFICEID " +
                 " WHERE A.OPERATEDATE >=:STARTTIME AND A.OPERATEDATE <= :ENDTIME AND A.CANCELMARK = 0" +
                 " AND A.REGISTERCLASS LIKE '%急诊%' " +
                 " GROUP BY B.OFFICE " +
                 " HAVING COUNT(B.OFFICE)<>0 " +

                 " UNION ALL " +
                 " SELECT B.OFFICE ,COUNT(B.OFFICE)  NORMALCOUNT,0  EMERGENCYCOUNT,0  PROFESSORCOUNT,0  BESPEAKCOUNT  FROM " +
                 " T_REGISTER_INFO  A LEFT JOIN T_OFFICE  B ON A.REGISTEROFFICEID=B.OFFICEID " +
                 " WHERE A.OPERATEDATE >=:STARTTIME AND A.OPERATEDATE <= :ENDTIME AND A.CANCELMARK = 0" +
                 " AND A.REGISTERCLASS NOT LIKE '%主任%' " +
                 " AND A.REGISTERCLASS NOT LIKE '%急诊%' " +
                 " GROUP BY B.OFFICE " +
                 " HAVING COUNT(B.OFFICE)<>0 " +

                 " UNION ALL " +
                 " SELECT B.OFFICE ,0  NORMALCOUNT,0  EMERGENCYCOUNT,0  PROFESSORCOUNT,COUNT(A.BESPEAKID)  BESPEAKCOUNT  FROM " +
                 " T_REGISTER_INFO  A LEFT JOIN T_OFFICE  B ON A.REGISTEROFFICEID=B.OFFICEID " +
                 " WHERE A.OPERATEDATE >=:STARTTIME AND A.OPERATEDATE <= :ENDTIME AND A.CANCELMARK = 0" +
                 " AND LENGTH(A.BESPEAKID)<>0 " +
                 " GROUP BY B.OFFICE " +
                 " )T " +
                 " GROUP BY OFFICE " +
                 " ORDER BY OFFICE";


                 // Both bounds are passed as strings, and with >= and <= the range includes both
                 // ends.
                 QueryParameterCollection paramValues = new QueryParameterCollection( );
                 paramValues.Add( ":STARTTIME", startTime );
                 paramValues.Add( ":ENDTIME", endTime );

                 DataSet ResultDs = new DataSet( );

                 this.data.ExecuteDataset(
                     strSql, paramValues, ResultDs );


                 return ResultDs;
             }
             catch ( Exception e )
             {
                 throw new LogonException( e.Message );
             }
             finally
             {
                 // This runs whether the query succeeded or threw, after the return value has been
                 // computed, so the data object is closed in both cases.
                 data.Close( );
             }
         }
         /// <summary>
         /// Type 0 finds registrations by INVOICEID; any other value finds them by REGISTERID.
         /// Cancelled rows are included, and the data object is closed afterwards.
         /// </summary>
         public DataSet FindRegisterInfo( int Type, string NumberID )
        {
            try
            {
                string sqlstring = "";

                RegisterInfoData registerInfo = new RegisterInfoData( );
                QueryParameterCollection paramValues = new QueryParameterCollection( );
                // As in FindRegisteriInfo, the number is bound under the name :INVOICEID in both
                // branches, and there is no join, so no row drops out for lack of a patient or
                // office row.
                if ( Type == 0 )
                {
                    sqlstring = "SELECT * FROM T_REGISTER_INFO WHERE INVOICEID=:INVOICEID";
                }
                else
                {
                    sqlstring = "SELECT * FROM T_REGISTER_INFO WHERE REGISTERID=:INVOICEID";
                }

                //参数化设置值
                paramValues.Add( ":INVOICEID", NumberID );

                this.data.ExecuteDataset(
                    sqlstring, paramValues, ( DataSet )registerInfo, "T_REGISTER_INFO" );

                return registerInfo;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message );
            }
            finally
            {
                data.Close( );
            }
         }

        /// <summary>
        /// Unsettled total for the patient (BALANCESTATE 0), counting cancelled rows too; it
        /// returns 0 when there are none. A null fee in any one row removes that row from the sum.
        /// </summary>
        public decimal FindNoCheckoutMoney( string diagnoseID )
        {
            try
            {
                string strSql = string.Empty;
                QueryParameterCollection paramValues = new QueryParameterCollection();
                // The five fees are added per row before SUM, and COALESCE turns the empty-set
                // null into 0, so Convert.ToDecimal does not receive DBNull. For example, fees of
                // 10, 2, 0, 0 and 0 on one row add 12 to the total.
                strSql = "SELECT COALESCE(SUM(REGISTERFEE + EXAMINEMONEY + CASECOST + CHECKFEE + BESPEAKMONEY),0) FROM T_REGISTER_INFO WHERE DIAGNOSEID = :DIAGNOSEID AND BALANCESTATE = 0";
                paramValues.Add(":DIAGNOSEID", diagnoseID);
                return Convert.ToDecimal(data.ExecuteScalar(strSql, paramValues));
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Total of rows whose BALANCESTATE is not 0.
        /// </summary>
        public decimal FindSettledByDiagnoseID(string diagnoseID)
        {
            try
            {
                string strSql = string.Empty;
                QueryParameterCollection paramValues = new QueryParameterCollection();
                // Like FindNoCheckoutMoney, this counts cancelled rows too. A row whose
                // BALANCESTATE is null matches neither this test nor the = 0 test, so it is
                // counted in neither total.
                strSql = "SELECT COALESCE(SUM(REGISTERFEE + EXAMINEMONEY + CASECOST + CHECKFEE + BESPEAKMONEY),0) FROM T_REGISTER_INFO WHERE DIAGNOSEID = :DIAGNOSEID AND BALANCESTATE <> 0";
                paramValues.Add(":DIAGNOSEID", diagnoseID);
                return Convert.ToDecimal(data.ExecuteScalar(strSql, paramValues));
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// The count is converted to Int16, so more than 32767 rows would throw an
        /// OverflowException.
        /// </summary>
        public int FindNoCheckoutRecord(string diagnoseID)
        {
            try
            {
                string strSql = string.Empty;
                QueryParameterCollection paramValues = new QueryParameterCollection();
                // Unlike FindNoCheckoutMoney, this count leaves out cancelled rows, so a count of
                // 0 can go together with a nonzero unsettled amount.
                strSql = "SELECT Count(1) FROM T_REGISTER_INFO WHERE DIAGNOSEID = :DIAGNOSEID AND BALANCESTATE = 0 AND CANCELMARK = 0";
                paramValues.Add(":DIAGNOSEID", diagnoseID);
                return Convert.ToInt16(data.ExecuteScalar(strSql, paramValues));
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// State 1 or 2 settles one registration that is still at state 0, and records the invoice,
        /// date and operator. Any other state moves every row on the invoice that is at state 2
        /// into the new state. Returns the number of rows changed, which can be 0.
        /// </summary>
        public int UpdateInvoiceByDetailID(string detailID, string invoiceID, int balanceState, string balanceOper, DateTime balanceDate)
        {
            string sqlstring = "";
            try
            {
                QueryParameterCollection paramValues = new QueryParameterCollection(5);

                //更新BalanceState-未结
                if ((balanceState == 1 || balanceState == 2))
                {
                    // BALANCEDATE2 and BALANCEOPERATOR2 carry the same values as BALANCEDATE and
                    // BALANCEOPERATOR under other names, so INVOICEDATE and INVOICEOPERATOR end up
                    // equal to the balance date and operator. REGISTERID takes detailID.
                    sqlstring = "UPDATE T_REGISTER_INFO SET INVOICEID = :INVOICEID,BALANCESTATE=:BALANCESTATE,BALANCEDATE=:BALANCEDATE,BALANCEOPERATOR=:BALANCEOPERATOR,INVOICEDATE = :BALANCEDATE2,INVOICEOPERATOR=:BALANCEOPERATOR2 WHERE REGISTERID = :REGISTERID AND BALANCESTATE = 0";
                    paramValues.Add(":INVOICEID", invoiceID);
                    paramValues.Add(":BALANCESTATE", balanceState);
                    paramValues.Add(":BALANCEDATE", balanceDate);
                    paramValues.Add(":BALANCEOPERATOR", balanceOper);
                    paramValues.Add(":BALANCEDATE2", balanceDate);
                    paramValues.Add(":BALANCEOPERATOR2", balanceOper);
                    paramValues.Add(":REGISTERID", detailID);
                }
                else
                {
                    // Here only the invoice date and operator are overwritten, while BALANCEDATE
                    // and BALANCEOPERATOR keep their earlier values. For example, state 0 moves
                    // every state-2 row on the invoice back to 0, and FindNoCheckoutMoney then
                    // counts those rows again.
                    sqlstring = "UPDATE T_REGISTER_INFO SET BALANCESTATE=:BALANCESTATE,INVOICEDATE = :BALANCEDATE,INVOICEOPERATOR=:BALANCEOPERATOR WHERE INVOICEID = :INVOICEID AND BALANCESTATE = 2";
                    paramValues.Add(":BALANCESTATE", balanceState);
                    paramValues.Add(":BALANCEDATE", balanceDate);
                    paramValues.Add(":BALANCEOPERATOR", balanceOper);
                    paramValues.Add(":INVOICEID", invoiceID);
                }

                int rowsAffected = data.ExecuteNonQuery(sqlstring, paramValues);
                return rowsAffected;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// An IDType other than the three that are handled adds no filter, so every registration
        /// with a department and doctor is returned. Registrations with no department or doctor
        /// ('-1') are always missing here, because of the inner joins.
        /// </summary>
        public DataSet FindRegisterInfoByIDType(string ID, string IDType)
        {
            try
            {
                string strSQl = "";
                string strWhere = "";
                DataSet dsReturn = new DataSet();
                QueryParameterCollection paramValues = new QueryParameterCollection();

                // A C# switch compares strings exactly, so IDType must match one of the labels
                // character for character.
                switch (IDType)
                {

                    case "挂号号":
                        strWhere = " AND REGISTERID = :PATIENTID";
                        break;
                    case "发票号":
                        strWhere = " AND INVOICEID = :PATIENTID";
                        break;
                    case "诊疗号":
                        strWhere = " AND DIAGNOSEID = :PATIENTID";
                        break;
                }
                // The literal '' WORKTYPE gives the result an empty WORKTYPE column. CANCELMARK is
                // not tested, so cancelled registrations come back too.
                strSQl = "SELECT T.*,TF.OFFICE,TP.PATIENTNAME,TP.SEX,TP.AGE,TP.ADDRESS,TP.AGEUNIT,TP.TELEPHONE,'' WORKTYPE,TU.USERNAME,TU.ROLE FROM T_REGISTER_INFO  T,T_OFFICE  TF,T_PATIENT_INFO  TP,T_USERS  TU WHERE T.REGISTEROFFICEID = TF.OFFICEID AND T.DIAGNOSEID = TP.DIAGNOSEID  AND T.DOCTORID = TU.USERID" + strWhere;
                paramValues.Add(":PATIENTID", ID);
                data.ExecuteDataset(strSQl, paramValues, dsReturn);
                return dsReturn;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message);
            }
        }

        /// <summary>
        /// 改挂科
        /// </summary>
        /// <param name="registerID"></param>
        /// <param name="officeID"></param>
        /// <param name="doctorID"></param>
        public void UpdateRegisterInfo(string registerID, string officeID, string doctorID)
        {
            string strSQl = "";
            QueryParameterCollection paramValues = new QueryParameterCollection();
            try
            {
                // Only the registration changes. F_SCHEDUL queue rows keep their OFFICEID and
                // DOCTORID, since nothing here touches them, and CANCELMARK is not tested.
                strSQl = "UPDATE T_REGISTER_INFO SET REGISTEROFFICEID = :REGISTEROFFICEID,DOCTORID=:DOCTORID WHERE REGISTERID = :REGISTERID";
                paramValues.Add(":REGISTEROFFICEID", officeID);
                paramValues.Add(":DOCTORID", doctorID);
                paramValues.Add(":REGISTERID", registerID);
                int retcode = data.ExecuteNonQuery(strSQl, paramValues);
                if (retcode == 0)
                {
                    // This is thrown inside the try, so the catch below wraps it, and the caller
                    // gets a LogonException whose inner exception is this one.
                    throw new LogonException("数据更新失败!");
                }
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message,e);
            }
        }

        /// <summary>
        /// 改挂科
        /// </summary>
        /// <param name="registerID"></param>        
        /// <param name="doctorID"></param>
        public void UpdateRegisterInfo(string registerID, string doctorID)
        {
            string strSQl = "";
            QueryParameterCollection paramValues = new QueryParameterCollection();
            try
            {
                // Only DOCTORID changes, so REGISTEROFFICEID stays as stored; a zero row count
                // throws, as in the three-argument overload.
                strSQl = "UPDATE T_REGISTER_INFO SET DOCTORID=:DOCTORID WHERE REGISTERID = :REGISTERID";                
                paramValues.Add(":DOCTORID", doctorID);
                paramValues.Add(":REGISTERID", registerID);
                int retcode = data.ExecuteNonQuery(strSQl, paramValues);
                if (retcode == 0)
                {
                    throw new LogonException("数据更新失败!");
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询挂号明细
        /// </summary>
        /// <param name="invoiceID"></param>
        /// <returns></returns>
        public DataSet FindRegDetailByInvoiceID(string invoiceID)
        {
            try
            {
                string strSql = string.Empty;
                DataSet dsResult = new DataSet();
                QueryParameterCollection paramValues = new QueryParameterCollection();
                // Each registration is shaped as one charge line: fixed literals fill the
                // charge-detail columns, and MONEY, SELFMONEY, UNITPRICE and CASHDEFRAY all carry
                // the same fee total with AMOUNT at 1. The five fees are added inside COALESCE, so
                // a null in any one of them, for example CHECKFEE, makes that line's total 0.
                strSql = " SELECT 2  CLINICMARK,A.REGISTERID  DETAILACCOUNTID,A.INVOICEID,A.DIAGNOSEID,'挂号费'  SUMMARY," +
                 "COALESCE(REGISTERFEE + A.EXAMINEMONEY + CASECOST + CHECKFEE + BESPEAKMONEY,0)  MONEY," +
                 "COALESCE(REGISTERFEE + A.EXAMINEMONEY + CASECOST + CHECKFEE + BESPEAKMONEY,0)  SELFMONEY,A.OPERATEDATE,''  CLINICRECIPEID, " +
                 " B.PATIENTNAME ,C.OFFICE ,E.USERNAME,A.CANCELMARK,0  ESCAPECHARGEMARK,0  BILLFEE,''  CHARGEKIND,''  ISNOTMEDINSURANCE,A.BALANCESTATE," +
                 "C.OFFICEID  EXECOFFICEID,''  ECIPENUM,'1'  OLDORDERID,'挂号费'  INVOICEITEM,''  BALANCEMODE,A.REGISTEROFFICEID,A.DOCTORID,''  WINDOWID,''  UNITENAME," +
                 "0  ACCOUNTDEFRAY,0  ACCOUNTBALANCE,'false'  PITCHON,'999999999'  ITEMID,'挂号费'  CHARGEITEM,''  CODENO, " +
                 " 1  AMOUNT,COALESCE(REGISTERFEE + A.EXAMINEMONEY + CASECOST + CHECKFEE + BESPEAKMONEY,0)  UNITPRICE,''  UNIT,0  DISCOUNTDEFRAY," +
                 "COALESCE(REGISTERFEE + A.EXAMINEMONEY + CASECOST + CHECKFEE + BESPEAKMONEY,0)  CASHDEFRAY,'0001'  SICKTYPEID,''  BALANCEMARK " +
                 " FROM T_REGISTER_INFO A,T_PATIENT_INFO B ,T_OFFICE C,T_USERS E " +
                 " WHERE A.INVOICEID = :INVOICEID " +
                 " AND A.DIAGNOSEID=B.DIAGNOSEID AND CANCELMARK=0 " +
                 " AND C.OFFICEID=A.REGISTEROFFICEID AND E.USERID=A.DOCTORID  ORDER BY DETAILACCOUNTID  DESC ";
                paramValues.Add(":INVOICEID", invoiceID);

                // The inner joins to T_OFFICE and T_USERS drop registrations whose office or
                // doctor has no matching row, such as DOCTORID '-1' when no user has that id. Rows
                // are sorted by registration number, highest first.
                this.data.ExecuteDataset(strSql, paramValues, dsResult);

                return dsResult;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 重复发票修改
        /// </summary>
        /// <param name="newInvoiceId"></param>
        /// <param name="oldInvoiceID"></param>
        public void SetRepeatInvoice(string newInvoiceId, string oldInvoiceID)
        {
            string strSql = "";
            try
            {
                // This moves every registration on the old invoice to the new one and sets
                // OVERTYPETIMES to 1, overwriting any count that UpdateOverTypeTimes had raised.
                strSql = "UPDATE T_REGISTER_INFO SET INVOICEID = :NEWINVOICEID,OVERTYPETIMES = 1 WHERE INVOICEID = :INVOICEID";
                QueryParameterCollection paramValues = new QueryParameterCollection(2);
                paramValues.Add(":NEWINVOICEID", newInvoiceId);
                paramValues.Add(":INVOICEID", oldInvoiceID);
                int retcode = data.ExecuteNonQuery(strSql, paramValues);
                if (retcode == 0)
                {
                    throw new LogonException("数据更新失败!");
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// The invoice range is compared as strings, so numbers of different lengths can fall
        /// inside or outside it in unexpected places; for example, "9" sorts after "10".
        /// </summary>
        public DataSet FindMoneyInfo( string startInvoiceId, string endInvoiceId, string operatorId )
        {
            try
            {
                string strSql = string.Empty;
                DataSet dsResult = new DataSet( );
                QueryParameterCollection paramValues = new QueryParameterCollection( );

                // SUM(a) + SUM(b) totals each column on its own, so a null EXAMINEMONEY on one row
                // does not drop that row's REGISTERFEE, unlike the per-row addition in
                // FindNoCheckoutMoney. With no matching rows the result is null.
                strSql = "SELECT (SUM(REGISTERFEE) + SUM(EXAMINEMONEY))  MONEY FROM T_REGISTER_INFO WHERE CANCELMARK = 0 " +
                "AND INVOICEID >= :STARTINVOICEID AND INVOICEID <= :ENDINVOICEID AND OPERATORID = :OPERATORID";
                paramValues.Add( ":STARTINVOICEID", startInvoiceId );
                paramValues.Add( ":ENDINVOICEID", endInvoiceId );
                paramValues.Add( ":OPERATORID", operatorId );

                this.data.ExecuteDataset(
                    strSql, paramValues, dsResult );

                return dsResult;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 按挂号类别统计实挂的挂号
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="IsHasJZ"></param>
        /// <returns></returns>
        public DataSet FindRegiterInfoByRegType(string startTime,string endTime,bool IsHasJZ)
        {
            try
            {
                string strSql = string.Empty;
                DataSet dsResult = new DataSet();
                QueryParameterCollection paramValues = new QueryParameterCollection();

                string strWhere = string.Empty;
                // When IsHasJZ is false, registrations linked through BESPEAKID to
                // T_BESPEAK_REGISTER and made in the same period for an office of type '医技' or
                // '检验' are left out of all three parts below.
                if (!IsHasJZ)
                {
                    strWhere = " AND T.REGISTERID NOT IN " +
                        " (SELECT REGISTERID FROM T_REGISTER_INFO,T_BESPEAK_REGISTER,T_OFFICE TF WHERE T_REGISTER_INFO.BESPEAKID = T_BESPEAK_REGISTER.BESPEAKID " +
                        " AND T_REGISTER_INFO.REGISTEROFFICEID = TF.OFFICEID AND T_REGISTER_INFO.OPERATEDATE >= :STARTTIME and T_REGISTER_INFO.OPERATEDATE < :ENDTIME " +
                        "  AND TF.OFFICETYPE IN ('医技','检验') )";
                }

                // There are three UNION ALL parts: the first counts registrations with CANCELMARK
                // 0 or 1, the second counts and sums mark-2 rows into the BACK columns, and the
                // third sums fees per registration over every mark, keeping only registrations
                // with a nonzero fee or examine money. The outer SUM then merges the parts into
                // one row per REGISTERCLASS.
                strSql = " SELECT REGISTERCLASS,SUM(REGISTERAMOUNT)  REGISTERAMOUNT,SUM(REGISTERFEE)  REGISTERFEE, " +
                " SUM(EXAMINEMONEY)  EXAMINEMONEY,SUM(CHECKFEE)  CHECKFEE,SUM(CASECOST)  CASECOST, " +
                " SUM (BESPEAKMONEY) BESPEAKMONEY,SUM(BACKAMOUNT)  BACKAMOUNT,SUM(BACKREGISTERFEE)  BACKREGISTERFEE, " +
                " SUM(BACKEXAMINEMONEY)  BACKEXAMINEMONEY,SUM(BACKCHECKFEE)  BACKCHECKFEE, " +
                " SUM(BACKCASECOST)  BACKCASECOST,SUM (BACKBESPEAKMONEY) BACKBESPEAKMONEY  FROM ( " +
                " SELECT T.REGISTERCLASS,''  REGISTERID,COUNT(DISTINCT REGISTERID)  REGISTERAMOUNT,0 REGISTERFEE,0  EXAMINEMONEY, " +
                " 0  CHECKFEE,0  CASECOST, 0  BESPEAKMONEY,0  BACKAMOUNT,0  BACKREGISTERFEE,0  BACKEXAMINEMONEY, " +
                " 0  BACKCHECKFEE,0  BACKCASECOST, 0  BACKBESPEAKMONEY  FROM T_REGISTER_INFO  T " +
                " WHERE T.OPERATEDATE >= :STARTTIME AND T.OPERATEDATE <:ENDTIME " + strWhere + " AND (T.CANCELMARK = 0 OR T.CANCELMARK = 1) " +
                " GROUP BY T.REGISTERCLASS " +
                " UNION ALL " +
                " SELECT T.REGISTERCLASS,''  REGISTERID,0  REGISTERAMOUNT,0 REGISTERFEE,0  EXAMINEMONEY, " +
                " 0  CHECKFEE,0  CASECOST,0  BESPEAKMONEY ,COUNT(DISTINCT REGISTERID)  BACKAMOUNT, " +
                " SUM(T.REGISTERFEE)  BACKREGISTERFEE,SUM(T.EXAMINEMONEY)  BACKEXAMINEMONEY, " +
                " SUM(CHECKFEE)  BACKCHECKFEE,SUM(T.CASECOST)  BACKCASECOST, SUM (BESPEAKMONEY) BACKBESPEAKMONEY " +
                " FROM T_REGISTER_INFO  T " +
                " WHERE T.OPERATEDATE >= :STARTTIME AND T.OPERATEDATE <:ENDTIME " +
                " AND T.CANCELMARK = 2 "+ strWhere +
                " GROUP BY T.REGISTERCLASS " +
                " UNION ALL " +
                " SELECT T.REGISTERCLASS,T.REGISTERID,0  REGISTERAMOUNT,SUM(T.REGISTERFEE)  REGISTERFEE, " +
                " SUM(T.EXAMINEMONEY)  EXAMINEMONEY,SUM(CHECKFEE)  CHECKFEE,SUM(T.CASECOST)  CASECOST, " +
                " SUM (BESPEAKMONEY) BESPEAKMONEY ,0  BACKAMOUNT,0  BACKREGISTERFEE,0  BACKEXAMINEMONEY, " +
                " 0  BACKCHECKFEE,0  BACKCASECOST, 0  BACKBESPEAKMONEY " +
                " FROM T_REGISTER_INFO  T " +
                " WHERE T.OPERATEDATE >= :STARTTIME " +
                " AND T.OPERATEDATE < :ENDTIME " + strWhere +
                " GROUP BY T.REGISTERCLASS,T.REGISTERID " +
                " HAVING SUM(T.REGISTERFEE) <> 0 OR SUM(EXAMINEMONEY) <> 0 " +
                " ) T " +
                " GROUP BY REGISTERCLASS " +
                " ORDER BY REGISTERCLASS ";
                paramValues.Add(":STARTTIME", startTime);
                paramValues.Add(":ENDTIME", endTime);

                // For example, a class with two live registrations at fee 5 and one mark-2
                // registration at fee 5 gives REGISTERAMOUNT 2, BACKAMOUNT 1, BACKREGISTERFEE 5
                // and REGISTERFEE 15, because the third part sums the mark-2 row as well.
                this.data.ExecuteDataset(strSql, paramValues, dsResult);

                return dsResult;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询医生实挂数量
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="IsHasJZ"></param>
        /// <returns></returns>
        public DataSet FindDoctorRegisterAmount( string startTime, string endTime,bool IsHasJZ )
        {
            try
            {
                string strSql = string.Empty;
                DataSet dsResult = new DataSet( );
                QueryParameterCollection paramValues = new QueryParameterCollection( );

                string strWhere = string.Empty;
                if (!IsHasJZ)
                {
                    // This filter is appended only to the first two parts, which have a named
                    // doctor. The two DOCTORID '-1' parts and the booking part are not narrowed by
                    // it.
                    strWhere =
                    " AND TR.REGISTERID NOT IN " +
                    " (SELECT REGISTERID FROM T_REGISTER_INFO,T_BESPEAK_REGISTER,T_OFFICE TFF WHERE T_REGISTER_INFO.BESPEAKID = T_BESPEAK_REGISTER.BESPEAKID  " +
                    " AND T_REGISTER_INFO.REGISTEROFFICEID = TFF.OFFICEID AND T_REGISTER_INFO.OPERATEDATE >= :STARTTIME and T_REGISTER_INFO.OPERATEDATE < :ENDTIME " +
                    " AND TFF.OFFICETYPE IN ('医技','检验'))";
                }
                // Five parts are summed per office, doctor, role and class: marks 0 and 1 count
                // +1, and mark 2 counts -1, so three live rows and one mark-2 row give Amount 2.
                // The '-1' pair takes its doctor from F_DIAGNOSE through a LEFT JOIN, so a row
                // with no diagnosis still counts, under a null name. The fifth part adds '西院一特诊'
                // bookings whose BESPEAKID is not yet a REGISTERID; the other parts leave that
                // class out.
                strSql = "SELECT OFFICE,USERNAME,ROLE,REGISTERCLASS,sum(Amount)  Amount from ( SELECT tf.OFFICE,tu.USERNAME,tu.ROLE,tr.REGISTERCLASS,count(*)  Amount FROM T_Register_Info  tr,T_Users  tu,T_Office  tf where tr.DOCTORID = tu.USERID and tr.DOCTORID <> '-1' and tr.REGISTEROFFICEID = tf.OFFICEID and (tr.CANCELMARK = 0 or tr.CANCELMARK = 1) AND  tr.REGISTERCLASS <>'西院一特诊'" +
                "and TR.OPERATEDATE >= :STARTTIME and tr.OPERATEDATE < :ENDTIME" + strWhere +
                " group by tf.OFFICE,tu.USERNAME,tu.ROLE,tr.REGISTERCLASS" +
                " union all" +
                " SELECT tf.OFFICE,tu.USERNAME,tu.ROLE,tr.REGISTERCLASS,(-1 * count(*))  Amount FROM T_Register_Info  tr,T_Users  tu,T_Office  tf where tr.DOCTORID = tu.USERID and tr.DOCTORID <> '-1' and tr.REGISTEROFFICEID = tf.OFFICEID  and tr.CANCELMARK = 2 AND  tr.REGISTERCLASS <>'西院一特诊'" +
                "and TR.OPERATEDATE >= :STARTTIME and tr.OPERATEDATE < :ENDTIME" + strWhere +
                " group by tf.OFFICE,tu.USERNAME,tu.ROLE,tr.REGISTERCLASS" +
                " union all" +
                " select TF.OFFICE,TU.USERNAME,TU.ROLE,TR.REGISTERCLASS,COUNT(*)  AMOUNT FROM T_REGISTER_INFO  TR left join (select f.REGISTERID,tu.USERNAME,tu.ROLE from F_DIAGNOSE  F,T_USERS  TU,T_OPERATOR  TP  where F.DOCTORID = TP.OPERATORID AND TP.USERID = TU.USERID) TU on TR.REGISTERID = TU.REGISTERID,T_OFFICE  TF  where TR.DOCTORID = '-1' AND tr.REGISTERCLASS <>'西院一特诊'and  TR.REGISTEROFFICEID = TF.OFFICEID AND (TR.CANCELMARK = 0 OR TR.CANCELMARK = 1) AND TR.OPERATEDATE >= :STARTTIME AND TR.OPERATEDATE < :ENDTIME" +
                " GROUP BY TF.OFFICE,TU.USERNAME,TU.ROLE,TR.REGISTERCLASS" +
                " union all" +
                " select TF.OFFICE,TU.USERNAME,TU.ROLE,TR.REGISTERCLASS,(-1 * COUNT(*))  AMOUNT FROM T_REGISTER_INFO  TR left join (select f.REGISTERID,tu.USERNAME,tu.ROLE from F_DIAGNOSE  F,T_USERS  TU,T_OPERATOR  TP  where F.DOCTORID = TP.OPERATORID AND TP.USERID = TU.USERID) TU on TR.REGISTERID = TU.REGISTERID,T_OFFICE  TF " +
                " where TR.DOCTORID = '-1' AND tr.REGISTERCLASS <>'西院一特诊'and  TR.REGISTEROFFICEID = TF.OFFICEID AND TR.CANCELMARK = 2 AND tr.OPERATEDATE >= :STARTTIME AND tr.OPERATEDATE < :ENDTIME" +
                " GROUP BY TF.OFFICE,TU.USERNAME,TU.ROLE,TR.REGISTERCLASS " +
                      " union all " +
                     " SELECT tf.OFFICE,tu.USERNAME,tu.ROLE,tp.REGISTERCLASS, count(*)  Amount FROM T_BESPEAK_REGISTER  tr,T_REGISTER_TYPE tp,T_Users  tu,T_Office  tf where tr.BESPEAKDOCTORID = tu.USERID and tr.BESPEAKDOCTORID <> '-1' and tr.BESPEAKOFFICEID = tf.OFFICEID and (tr.CANCELMARK = 0 or tr.CANCELMARK = 1) and tr.BESPEAKMODE =char(tp.REGISTERTYPEID) and tp.REGISTERCLASS ='西院一特诊' " +
                   "  AND  tr.BESPEAKID  not  in (select  REGISTERID  from  T_REGISTER_INFO  where OPERATEDATE >=  :STARTTIME  )" +
                    " AND TR.OPERATEDATE >= :STARTTIME and tr.OPERATEDATE < :ENDTIME" +
                    " group by tf.OFFICE,tu.USERNAME,tu.ROLE,tp.REGISTERCLASS" +

                " )T group by OFFICE,USERNAME,ROLE,REGISTERCLASS order by OFFICE,ROLE";

                paramValues.Add( ":STARTTIME", startTime );
                paramValues.Add( ":ENDTIME", endTime );

                this.data.ExecuteDataset(
                    strSql, paramValues, dsResult );

                return dsResult;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 根据病人类型，科室，时间类型，现实值查询病人列表
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="nPaggingBegin"></param>
        /// <param name="nPaggingEnd"></param>
        /// <param name="OFFICEID"></param>
        /// <param name="IsAll"></param>
        /// <param name="DiagnoseId"></param>
        /// <param name="Filter"></param>
        /// <returns></returns>
        public DataSet GetPatientAllOffiec(DateTime startDate, DateTime endDate, int nPaggingBegin, int nPaggingEnd, string OFFICEID, bool IsAll, string DiagnoseId, string Filter)
        {

            string strSql = string.Empty;
            string strSql2 = string.Empty;
            DataSet dsResult = new DataSet();
            QueryParameterCollection paramValues = new QueryParameterCollection(2);

            try
            {
                strSql = "select * from ( SELECT DISTINCT FS.REGISTERID,FS.SCHEDULTYPE,TP.PATIENTNAME,TT.OFFICE,TP.SEX,FS.DIAGNOSEID,FS.QUEUETIME,rownumber() over(order by FS.QUEUETIME desc) as rn"
                          + " FROM F_SCHEDUL  FS,T_PATIENT_INFO  TP,T_OFFICE  TT  WHERE FS.DIAGNOSEID = TP.DIAGNOSEID AND FS.CANCELMARK = 0  "
                          + " AND FS.QUEUETIME >=@STARTDATE  AND FS.QUEUETIME <@ENDDATE  AND FS.OFFICEID =TT.OFFICEID  ";
                if (!IsAll)
                    strSql += " AND FS.OFFICEID =@OFFICEID ";
                // A non-empty DiagnoseId narrows both the page and the count to one patient, and
                // an empty or null one leaves the condition out.
                if (!string.IsNullOrEmpty(DiagnoseId))
                    strSql += " AND FS.DIAGNOSEID =@DIAGNOSEID ";
                if (!string.IsNullOrEmpty(Filter))
                    strSql += " AND (FS.REGISTERID like @FILTERLOWER OR FS.REGISTERID like @FILTERUPPER OR TP.PATIENTNAME like @FILTERLOWER OR TP.PATIENTNAME like @FILTERUPPER OR FS.DIAGNOSEID like @FILTERLOWERANY OR FS.DIAGNOSEID like @FILTERUPPERANY)";

                strSql += " ) as tb where rn between @nPaggingBegin and @nPaggingEnd";

                paramValues.Add("@STARTDATE", startDate);
                paramValues.Add("@ENDDATE", endDate);
                paramValues.Add("@nPaggingBegin", nPaggingBegin);
                paramValues.Add("@nPaggingEnd", nPaggingEnd);
                paramValues.Add("@OFFICEID", OFFICEID);
                paramValues.Add("@DIAGNOSEID", DiagnoseId);
                if (!string.IsNullOrEmpty(Filter))
                {
                    paramValues.Add("@FILTERLOWER", Filter.ToLower() + "%");
                    paramValues.Add("@FILTERUPPER", Filter.ToUpper() + "%");
                    paramValues.Add("@FILTERLOWERANY", "%" + Filter.ToLower() + "%");
                    paramValues.Add("@FILTERUPPERANY", "%" + Filter.ToUpper() + "%");
                }
                this.data.ExecuteDataset(
                    strSql, paramValues, dsResult, "detail");
                // The count query repeats all three optional conditions, on office, patient and
                // Filter, so that its total matches the rows the paging query can return.
                strSql2 = " select count(*) as counts from ( SELECT DISTINCT FS.REGISTERID,FS.SCHEDULTYPE,TP.PATIENTNAME,TT.OFFICE,TP.SEX,FS.DIAGNOSEID,FS.QUEUETIME "
                          + " FROM F_SCHEDUL  FS,T_PATIENT_INFO  TP,T_OFFICE  TT  WHERE FS.DIAGNOSEID = TP.DIAGNOSEID AND FS.CANCELMARK = 0 "
                          + " AND FS.QUEUETIME >=@STARTDATE  AND FS.QUEUETIME <@ENDDATE  AND FS.OFFICEID =TT.OFFICEID ";
                if (!IsAll)
                    strSql2 += " AND FS.OFFICEID =@OFFICEID ";
                if (!string.IsNullOrEmpty(DiagnoseId))
                    strSql2 += " AND FS.DIAGNOSEID =@DIAGNOSEID ";
                if (!string.IsNullOrEmpty(Filter))
                    strSql2 += " AND (FS.REGISTERID like @FILTERLOWER OR FS.REGISTERID like @FILTERUPPER OR TP.PATIENTNAME like @FILTERLOWER OR TP.PATIENTNAME like @FILTERUPPER OR FS.DIAGNOSEID like @FILTERLOWERANY OR FS.DIAGNOSEID like @FILTERUPPERANY)";
                strSql2 += " )  as tb";

                QueryParameterCollection paramValues2 = new QueryParameterCollection();

                paramValues2.Add("@STARTDATE", startDate);
                paramValues2.Add("@ENDDATE", endDate);
                paramValues2.Add("@OFFICEID", OFFICEID);
                paramValues2.Add("@DIAGNOSEID", DiagnoseId);
                if (!string.IsNullOrEmpty(Filter))
                {
                    paramValues2.Add("@FILTERLOWER", Filter.ToLower() + "%");
                    paramValues2.Add("@FILTERUPPER", Filter.ToUpper() + "%");
                    paramValues2.Add("@FILTERLOWERANY", "%" + Filter.ToLower() + "%");
                    paramValues2.Add("@FILTERUPPERANY", "%" + Filter.ToUpper() + "%");
                }
                this.data.ExecuteDataset(
                    strSql2, paramValues2, dsResult, "counts");

                return dsResult;

            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// 根据诊疗号查询病历列表
        /// </summary>
        /// <param name="NumberID"></param>
        /// <returns></returns>
        public DataSet GetByDiagnoseID( string NumberID )
        {
            string strSql = "";
            RegisterInfoData registerInfoData = new RegisterInfoData( );
            try
            {
                string doctorId = "";

                // The DIAGNOSEID is bound under the name :INVOICEID. Only one DOCTORID is read
                // among the patient's possibly many registrations, and that one value picks the
                // join used for all of them.
                strSql = "SELECT DOCTORID FROM T_REGISTER_INFO WHERE DIAGNOSEID=:INVOICEID";

                QueryParameterCollection sqlParamValuesd = new QueryParameterCollection( 1 );
                sqlParamValuesd.Add( ":INVOICEID", NumberID );

                object objdoctorId = null;
                objdoctorId = data.ExecuteScalar( strSql, sqlParamValuesd );
                if ( objdoctorId != null )
                {
                    doctorId = objdoctorId.ToString( );
                }

                // These are the same setting and the same four variants as
                // FindByRegisterID(string), filtered by DIAGNOSEID instead of REGISTERID, so one
                // patient can return several rows.
                if ( "1" == SystemInfo.SystemConfigs[ "是否启用分诊管理" ].DefaultValue )
                {
                    if ( doctorId != "-1" )
                    {
                        strSql = "SELECT T_REGISTER_INFO.*,T_PATIENT_INFO.*,T_OFFICE.OFFICE,T_OFFICE.OFFICEADDRESS,T_USERS.USERNAME,F_SCHEDUL.QUEUEID,F_SCHEDUL.WORKTYPE" +
                       " FROM T_REGISTER_INFO,T_PATIENT_INFO,T_OFFICE,T_USERS,F_SCHEDUL WHERE T_REGISTER_INFO.DIAGNOSEID=:DIAGNOSEID AND T_REGISTER_INFO.CANCELMARK=0 " +
                       " AND T_REGISTER_INFO.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND T_REGISTER_INFO.REGISTEROFFICEID=T_OFFICE.OFFICEID" +
                       " AND T_REGISTER_INFO.DOCTORID=T_USERS.USERID AND T_REGISTER_INFO.REGISTERID = F_SCHEDUL.REGISTERID";
                    }
                    if ( doctorId == "-1" )
                    {
                        strSql = "SELECT T_REGISTER_INFO.*,T_PATIENT_INFO.*,T_OFFICE.OFFICE,T_OFFICE.OFFICEADDRESS,F_SCHEDUL.QUEUEID,F_SCHEDUL.WORKTYPE" +
                           " FROM T_REGISTER_INFO,T_PATIENT_INFO,T_OFFICE,F_SCHEDUL WHERE T_REGISTER_INFO.DIAGNOSEID=:DIAGNOSEID AND T_REGISTER_INFO.CANCELMARK=0 " +
                           " AND T_REGISTER_INFO.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND T_REGISTER_INFO.REGISTEROFFICEID=T_OFFICE.OFFICEID" +
                           " AND T_REGISTER_INFO.REGISTERID = F_SCHEDUL.REGISTERID";
                    }

                }
                else
                {
                    if ( doctorId != "-1" )
                    {
                        strSql = "SELECT T_REGISTER_INFO.*,T_PATIENT_INFO.*,T_OFFICE.OFFICE,T_OFFICE.OFFICEADDRESS,T_USERS.USERNAME" +
                       " FROM T_REGISTER_INFO,T_PATIENT_INFO,T_OFFICE,T_USERS WHERE T_REGISTER_INFO.DIAGNOSEID=:DIAGNOSEID AND CANCELMARK=0 " +
                       " AND T_REGISTER_INFO.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND T_REGISTER_INFO.REGISTEROFFICEID=T_OFFICE.OFFICEID" +
                       " AND T_REGISTER_INFO.DOCTORID=T_USERS.USERID";
                    }
                    if ( doctorId == "-1" )
                    {
                        strSql = "SELECT T_REGISTER_INFO.*,T_PATIENT_INFO.*,T_OFFICE.OFFICE,T_OFFICE.OFFICEADDRESS" +
                           " FROM T_REGISTER_INFO,T_PATIENT_INFO,T_OFFICE WHERE T_REGISTER_INFO.DIAGNOSEID=:DIAGNOSEID AND CANCELMARK=0" +
                               " AND T_REGISTER_INFO.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND T_REGISTER_INFO.REGISTEROFFICEID=T_OFFICE.OFFICEID";
                    }
                }
                QueryParameterCollection sqlParamValues = new QueryParameterCollection( 1 );
                sqlParamValues.Clear( );
                sqlParamValues.Add( ":DIAGNOSEID", NumberID );
                data.ExecuteDataset(
                    strSql, sqlParamValues, ( DataSet )registerInfoData, "T_REGISTER_INFO" );

                return registerInfoData;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }

        }
        #endregion
    }
}
