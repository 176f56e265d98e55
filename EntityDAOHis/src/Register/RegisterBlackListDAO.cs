/*
 * Reads and writes rows of T_REGISTER_BLACKLIST, keyed by the pair IDENTITYCARD and IDENTITYNAME,
 * and also counts unused booking registrations for a card number. It works through an IDataAccess
 * held in a field. The insert, update and delete methods each build one SqlStruct whose
 * ParamFields map SQL parameters to column names, then run it once per row of the DataSet's
 * T_REGISTER_BLACKLIST table. The lookups bind values through a QueryParameterCollection and fill
 * a DataSet. Every method rethrows any failure as a LogonException carrying the original message
 * and the original exception.
 */
using System;
using System.Collections;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Data;
using System.Data.OracleClient;

namespace EntityDAO.His.Register	
{
    /// <summary>
    /// 挂号黑名单数据访问类
    /// </summary>
    public class RegisterBlackListDAO : IEntityDAO
	{
		
		/// <summary>
		/// Leaves data null; any method called afterwards fails inside its try block and reaches
		/// the caller as a LogonException.
		/// </summary>
		public RegisterBlackListDAO()
		{		
		}
		
		public RegisterBlackListDAO(IDataAccess data)
		{
			this.data = data;
		}
		
		/// <summary>
		/// Shared by every method and set only by the constructor that takes it.
		/// </summary>
		private IDataAccess data;

		
		/// <summary>
		/// 添加一条或者多条数据
		/// </summary>
		/// <param name="entityData">对象参数数据集</param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct mySqlStruct = new SqlStruct();

				mySqlStruct.SqlString = @"INSERT INTO T_REGISTER_BLACKLIST (IDENTITYCARD,IDENTITYNAME,LOCKSTATE,PATIENTNAME,TELEPHONE) values (@IDENTITYCARD,@IDENTITYNAME,@LOCKSTATE,@PATIENTNAME,@TELEPHONE)";
				// Each ParamField pairs an SQL parameter name with a column name of the DataRow
				// given to ExecuteNonQuery, so each pass of the loop binds that row's own values.
				mySqlStruct.ParamFields = new ParamField[]{new ParamField("@IDENTITYCARD","IDENTITYCARD"),
new ParamField("@IDENTITYNAME","IDENTITYNAME"),
new ParamField("@LOCKSTATE","LOCKSTATE"),
new ParamField("@PATIENTNAME","PATIENTNAME"),
new ParamField("@TELEPHONE","TELEPHONE")};
				// The DataSet must hold a table named T_REGISTER_BLACKLIST, or the loop throws and
				// ends as a LogonException. An empty table runs no statement. A failure on one row
				// stops the loop after the earlier rows have already been executed.
				foreach(DataRow dr in entityData.Tables["T_REGISTER_BLACKLIST"].Rows)
				{
					data.ExecuteNonQuery(dr, mySqlStruct);
				}
			}
			catch(Exception libException)
			{
				// The caller always sees a LogonException whatever the cause; only the message and
				// the inner exception carry the original error.
				throw new LogonException(libException.Message,libException);
			}		
		}

		/// <summary>
		/// 更新一条或者多条数据
		/// </summary>
		/// <param name="entityData">对象参数数据集</param>
		public void updateEntity(DataSet entityData)	
		{
			try
			{
				SqlStruct mySqlStruct = new SqlStruct();

				// Only LOCKSTATE, PATIENTNAME and TELEPHONE change. Both key columns select the
				// row, so a row whose key pair matches nothing updates no rows, and no error is
				// raised because the result of ExecuteNonQuery is not checked.
				mySqlStruct.SqlString = @"UPDATE T_REGISTER_BLACKLIST SET LOCKSTATE=@LOCKSTATE,PATIENTNAME=@PATIENTNAME,TELEPHONE=@TELEPHONE WHERE IDENTITYCARD=@IDENTITYCARD AND IDENTITYNAME=@IDENTITYNAME";
				mySqlStruct.ParamFields = new ParamField[]{new ParamField("@LOCKSTATE","LOCKSTATE"),
new ParamField("@PATIENTNAME","PATIENTNAME"),
new ParamField("@TELEPHONE","TELEPHONE"),
new ParamField("@IDENTITYCARD","IDENTITYCARD"),
new ParamField("@IDENTITYNAME","IDENTITYNAME")};

				foreach(DataRow dr in entityData.Tables["T_REGISTER_BLACKLIST"].Rows)
				{
					data.ExecuteNonQuery(dr, mySqlStruct);
				}
			}
			catch(Exception libException)
			{
				throw new LogonException(libException.Message,libException);
			}		
		}


		/// <summary>
		/// 删除一条或者多条数据
		/// </summary>
		/// <param name="entityData">对象参数数据集</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct mySqlStruct = new SqlStruct();
				
				// Both key columns must match, so a card number stored under several IDENTITYNAME
				// values loses only the entry with the matching name.
				mySqlStruct.SqlString = "DELETE T_REGISTER_BLACKLIST WHERE IDENTITYCARD=@IDENTITYCARD AND IDENTITYNAME=@IDENTITYNAME";
				mySqlStruct.ParamFields =new ParamField [] { new ParamField("@IDENTITYCARD", "IDENTITYCARD"),
new ParamField("@IDENTITYNAME", "IDENTITYNAME")};
				foreach(DataRow dr in entityData.Tables["T_REGISTER_BLACKLIST"].Rows)
				{
					data.ExecuteNonQuery(dr,mySqlStruct);
				}
			}
			catch(Exception libException)
			{
				throw new LogonException(libException.Message,libException);
			}
		}


        /// <summary>
        /// 根据一条标志主键返回一条数据
        /// </summary>
        /// <param name="strKeyValue">传入条件参数</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct mySqlStruct = new SqlStruct();
                string strSql = "";
                strSql = @"SELECT T_REGISTER_BLACKLIST.IDENTITYCARD,T_REGISTER_BLACKLIST.IDENTITYNAME,T_REGISTER_BLACKLIST.LOCKSTATE,T_REGISTER_BLACKLIST.PATIENTNAME,T_REGISTER_BLACKLIST.TELEPHONE from T_REGISTER_BLACKLIST WHERE IDENTITYCARD=@IDENTITYCARD";
                // Results go into a RegisterBlackListData instance, which is returned typed as
                // DataSet.
                EntityData.His.Register.RegisterBlackListData register = new EntityData.His.Register.RegisterBlackListData();

                QueryParameterCollection qp = new QueryParameterCollection(1);
                // The single value is the card number, the leading key: its entries under every
                // card type name are returned.
                qp.Add("@IDENTITYCARD", strKeyValue);
                data.ExecuteDataset(strSql, qp, register, "T_REGISTER_BLACKLIST");

                // Returned even when nothing matched, so callers get an object rather than null on
                // a successful query.
                return register;
            }
            catch (Exception libException)
            {
                throw new LogonException(libException.Message, libException);
            }
        }

        /// <summary>
        /// 根据两条标志主键返回一条数据
        /// </summary>
        /// <param name="KeyValue">传入条件参数组</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct mySqlStruct = new SqlStruct();
                string strSql = "";
                // KeyValue[0] is bound to the card number and KeyValue[1] to the card type name. A
                // list with fewer than two items throws ArgumentOutOfRangeException, which becomes
                // a LogonException.
                strSql = @"SELECT T_REGISTER_BLACKLIST.IDENTITYCARD,T_REGISTER_BLACKLIST.IDENTITYNAME,T_REGISTER_BLACKLIST.LOCKSTATE,T_REGISTER_BLACKLIST.PATIENTNAME,T_REGISTER_BLACKLIST.TELEPHONE from T_REGISTER_BLACKLIST WHERE IDENTITYCARD=@IDENTITYCARD AND IDENTITYNAME=@IDENTITYNAME";
                EntityData.His.Register.RegisterBlackListData register = new EntityData.His.Register.RegisterBlackListData();

                QueryParameterCollection qp = new QueryParameterCollection(2);
                qp.Add("@IDENTITYCARD", KeyValue[0]);
                qp.Add("@IDENTITYNAME", KeyValue[1]);
                data.ExecuteDataset(strSql, qp, register, "T_REGISTER_BLACKLIST");

                return register;
            }
            catch (Exception libException)
            {
                throw new LogonException(libException.Message, libException);
            }
        }
		
		
		/// <summary>
		/// 返回一个Entity的全部对象
		/// </summary>
		public DataSet FindAll()
		{
			try
			{
				string strSql = "";
				DataSet ds = new DataSet();
				// Returns every row sorted by PATIENTNAME, in a plain DataSet rather than the
				// typed one used by the key lookups.
				strSql ="SELECT * from T_REGISTER_BLACKLIST ORDER BY PATIENTNAME";
				
				data.ExecuteDataset(strSql, ds, "T_REGISTER_BLACKLIST");
				return ds;
			}
			catch(Exception libException)
			{
				throw new LogonException(libException.Message,libException);				
			}
		}

        /// <summary>
        /// 统计指定身份证号未使用的预约登记数
        /// </summary>
        /// <returns></returns>
        public int CountUnOfficalRegister(string patientIdentityNo)
        {
            try
            {
                string strSql = "";             
                QueryParameterCollection qp = new QueryParameterCollection(1);

                //按身份证查找
                strSql = @" SELECT COUNT(TB.DIAGNOSEID) FROM T_BESPEAK_REGISTER TB,T_PATIENT_INFO TP " + " " +
                            "WHERE TB.DIAGNOSEID=TP.DIAGNOSEID " +
                                  "AND TB.USEMARK=0 " + " " +
                                  "AND TP.IDENTITYCARD=:IDENTITYCARD ";

                qp.Add(":IDENTITYCARD", (object)patientIdentityNo);  

                // COUNT without GROUP BY always yields one row, so the scalar is present; it goes
                // through text and back, e.g. a count of 3 becomes "3" and then 3.
                string registerCount = data.ExecuteScalar(strSql,qp).ToString();
                return int.Parse(registerCount);
            }
            catch (Exception libException)
            {
                throw new LogonException(libException.Message, libException);
            }
        }

        /// <summary>
        /// 根据身份证返回身份证是否在黑名单表中
        /// </summary>
        /// <param name="identitycard">身份证号</param>
        /// <returns></returns>
        public DataSet FindByIdentitycard(string identitycard)
        {
            try
            {
                SqlStruct mySqlStruct = new SqlStruct();
                string strSql = "";
                // Only entries whose IDENTITYNAME is the literal '身份证' are returned; the same
                // number stored under any other IDENTITYNAME is not found here.
                strSql = @"SELECT * from T_REGISTER_BLACKLIST WHERE IDENTITYCARD=@IDENTITYCARD AND IDENTITYNAME='身份证'";
                QueryParameterCollection qp = new QueryParameterCollection(1);
                qp.Add("@IDENTITYCARD", (object)identitycard);
                DataSet registerdataset = new DataSet();
                data.ExecuteDataset(strSql, qp, registerdataset, "T_REGISTER_BLACKLIST");
                return registerdataset;
            }
            catch (Exception libException)
            {
                throw new LogonException(libException.Message, libException);
            }
        }

        /// <summary>
        /// 更新黑名单状态
        /// </summary>
        /// <param name="identitycard">身份证号</param>
        /// <param name="lockstate">解锁状态</param>
        /// <returns></returns>
        public int UpdateLockState(string identitycard,int lockstate )
        {
            try
            {
                SqlStruct mySqlStruct = new SqlStruct();
                string strSql = "";
                // Changes LOCKSTATE only, and only for entries under the same literal
                // IDENTITYNAME. The int from ExecuteNonQuery is passed back as is.
                strSql = @"UPDATE T_REGISTER_BLACKLIST SET LOCKSTATE=@LOCKSTATE WHERE IDENTITYCARD=@IDENTITYCARD AND IDENTITYNAME='身份证'";
                QueryParameterCollection qp = new QueryParameterCollection(2);
                qp.Add("@IDENTITYCARD", (object)identitycard);
                qp.Add("@LOCKSTATE", (object)lockstate);
                return data.ExecuteNonQuery(strSql, qp);

            }
            catch (Exception libException)
            {
                throw new LogonException(libException.Message, libException);
            }
        }

		
	}
}
