/*
 * Reads and writes rows of the O_GLASSESCODEX table through an IDataAccess supplied at
 * construction, passing data as DataSets whose table is named O_GLASSESCODEX. The three write
 * methods share one pattern. A SqlStruct holds a parameterised statement and ParamField pairs that
 * link each placeholder to a column, and the statement runs once per row of that table. Any zero
 * affected-row count aborts the write with an exception. Each lookup builds a fresh
 * GlassesCodexData, runs a SELECT into its O_GLASSESCODEX table and returns it. Every public
 * method catches any exception, including ones it throws itself, and rethrows it as LogonException
 * with the same message and the original as the inner exception.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OracleClient;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Common
{
    /// <summary>
    /// 眼镜字典数据库操作类
    /// GlassesCodexDAO 的摘要说明。
    /// </summary>
    public class GlassesCodexDAO: IEntityDAO
    {
    #region "属性设置"
        /// <summary>
        /// Null unless supplied through the one-argument constructor.
        /// </summary>
        private IDataAccess data;
        /// <summary>
        /// Leaves data null, and every method below calls through data, so an instance built this
        /// way cannot run any query or write.
        /// </summary>
        public GlassesCodexDAO()
        {
        }
        /// <summary>
        /// Keeps the given data-access object, and all reads and writes of this instance go through
        /// it; it is not checked for null here.
        /// </summary>
        public GlassesCodexDAO(IDataAccess data)
        {
			this.data = data;
        }
    #endregion
    #region "成员方法(Entity模式生成)"
    /// <summary>
    /// 实体数据插入操作
    /// </summary>
    /// <param name="entityData">数据</param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                int ret=0;
                // Each ParamField pairs a placeholder with a column name of the O_GLASSESCODEX
                // rows passed to ExecuteNonQuery. The fourteen pairs match the fourteen columns
                // named in the INSERT.
                SqlStruct s = new SqlStruct();
                s.SqlString="INSERT INTO O_GLASSESCODEX (BARCODE,BRAND,BREED,BUYPRICE,ID,MARK,NAME,RETAILPRICE,SPECS,TYPENO,UNIT,WHOLESALEPRICE,SPELLNO,CUSTOMNO) values (@BARCODE,@BRAND,@BREED,@BUYPRICE,@ID,@MARK,@NAME,@RETAILPRICE,@SPECS,@TYPENO,@UNIT,@WHOLESALEPRICE,@SPELLNO,@CUSTOMNO)";
                s.ParamFields=new ParamField[]{new ParamField("@BARCODE","BARCODE")
                                                     ,new ParamField("@BRAND","BRAND")
                                                     ,new ParamField("@BREED","BREED")
                                                     ,new ParamField("@BUYPRICE","BUYPRICE")
                                                     ,new ParamField("@ID","ID")
                                                     ,new ParamField("@MARK","MARK")
                                                     ,new ParamField("@NAME","NAME")
                                                     ,new ParamField("@RETAILPRICE","RETAILPRICE")
                                                     ,new ParamField("@SPECS","SPECS")
                                                     ,new ParamField("@TYPENO","TYPENO")
                                                     ,new ParamField("@UNIT","UNIT")
                                                     ,new ParamField("@WHOLESALEPRICE","WHOLESALEPRICE")
                                                     ,new ParamField("@SPELLNO","SPELLNO")
                                                     ,new ParamField("@CUSTOMNO","CUSTOMNO")
                                                };
                // All rows are inserted whatever their RowState; any zero count stops the loop,
                // leaving earlier rows inserted since no transaction is opened here.
                foreach( DataRow dr in entityData.Tables["O_GLASSESCODEX"].Rows)
                {
                    // A table with no rows skips the loop, so the method returns having written
                    // nothing. A DataSet without an O_GLASSESCODEX table makes Tables[...] return
                    // null, so the foreach throws and the catch rewraps that exception.
                    ret=data.ExecuteNonQuery(dr, s);
                    if(0==ret)
                    {
                        // Thrown as a plain Exception and then rewrapped as LogonException by the
                        // catch below.
                        throw new Exception("数据插入失败！");
                    }
                }
            }
            catch (Exception e)
            {
                // The original exception is kept as InnerException, so callers get LogonException
                // alike for database errors, a missing table or a zero count.
                throw new LogonException(e.Message, e);
            }
        }
    
    /// <summary>
    /// 实体数据更新操作
    /// </summary>
    /// <param name="entityData">数据</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                int ret=0;
                // This uses the same row loop as insertEntity, with an UPDATE keyed on ID. ID
                // appears only in the WHERE clause, so a stored ID is never changed.
                SqlStruct s = new SqlStruct();
                // Always issues an UPDATE by ID for every row, including Added or Unchanged ones;
                // an Added row with no stored ID fails with zero rows affected.
                s.SqlString="UPDATE O_GLASSESCODEX SET BARCODE=@BARCODE,BRAND=@BRAND,BREED=@BREED,BUYPRICE=@BUYPRICE,MARK=@MARK,NAME=@NAME,RETAILPRICE=@RETAILPRICE,SPECS=@SPECS,TYPENO=@TYPENO,UNIT=@UNIT,WHOLESALEPRICE=@WHOLESALEPRICE,SPELLNO=@SPELLNO,CUSTOMNO=@CUSTOMNO WHERE ID=@ID";
                // ID sits among the other fields rather than last; binding is by name here, so
                // order in this array only matters if the data layer binds by position.
                s.ParamFields=new ParamField[]{new ParamField("@BARCODE","BARCODE")
                                                     ,new ParamField("@BRAND","BRAND")
                                                     ,new ParamField("@BREED","BREED")
                                                     ,new ParamField("@BUYPRICE","BUYPRICE")
                                                     ,new ParamField("@MARK","MARK")
                                                     ,new ParamField("@NAME","NAME")
                                                     ,new ParamField("@RETAILPRICE","RETAILPRICE")
                                                     ,new ParamField("@SPECS","SPECS")
                                                     ,new ParamField("@TYPENO","TYPENO")
                                                     ,new ParamField("@UNIT","UNIT")
                                                     ,new ParamField("@WHOLESALEPRICE","WHOLESALEPRICE")
                                                     ,new ParamField("@ID","ID")
                                                     ,new ParamField("@SPELLNO","SPELLNO")
                                                     ,new ParamField("@CUSTOMNO","CUSTOMNO")
                                                };
                // An empty table updates nothing and raises no error. A missing table throws here
                // and is rewrapped below.
                foreach( DataRow dr in entityData.Tables["O_GLASSESCODEX"].Rows)
                {
                    ret=data.ExecuteNonQuery(dr, s);
                    // Zero means no stored row has this ID. Rows updated earlier in the loop keep
                    // their new values, since nothing here reverts them.
                    if(0==ret)
                    {
                        throw new Exception("数据更新失败!");
                    }
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    
    /// <summary>
    /// 实体数据删除操作
    /// </summary>
    /// <param name="entityData">数据</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                int ret=0;
                SqlStruct s = new SqlStruct();
                // The row is deleted by ID alone, and its other columns play no part.
                s.SqlString="DELETE FROM O_GLASSESCODEX WHERE ID=@ID";
                s.ParamFields=new ParamField[]{new ParamField("@ID","ID")
                                                };
                // Rows marked Deleted would fail reading ID, since their current values are not
                // available.
                foreach( DataRow dr in entityData.Tables["O_GLASSESCODEX"].Rows)
                {
                    ret=data.ExecuteNonQuery(dr, s);
                    // Zero means the ID was not found, for example because an earlier row in the
                    // same table carried the same ID. The loop stops, and deletions already made
                    // stay in place.
                    if(0==ret)
                    {
                        throw new Exception("数据删除失败！");
                    }
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    
    /// <summary>
    /// 获得主键的数据信息
    /// </summary>
    /// <param name="strKeyValue">主键</param>
    /// <returns>实体数据</returns>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            try
            {
                SqlStruct s = new SqlStruct();
                string strSql;
                QueryParameterCollection param;
                // A new typed DataSet is created on each call, so the result never shares rows
                // with an earlier call.
                EntityData.His.Common.GlassesCodexData theData = new EntityData.His.Common.GlassesCodexData();
                // SPELLNO and CUSTOMNO are written by insert and update and are selected here too,
                // so these columns are filled in the returned rows.
                strSql = "SELECT O_GLASSESCODEX.BARCODE,O_GLASSESCODEX.BRAND,O_GLASSESCODEX.BREED,O_GLASSESCODEX.BUYPRICE,O_GLASSESCODEX.ID,O_GLASSESCODEX.MARK,O_GLASSESCODEX.NAME,O_GLASSESCODEX.RETAILPRICE,O_GLASSESCODEX.SPECS,O_GLASSESCODEX.TYPENO,O_GLASSESCODEX.UNIT,O_GLASSESCODEX.WHOLESALEPRICE,O_GLASSESCODEX.SPELLNO,O_GLASSESCODEX.CUSTOMNO from O_GLASSESCODEX WHERE ID=@ID";
		// Capacity one fits the single ID parameter. The key object is passed as given, with no
		// type conversion here.
		param = new QueryParameterCollection(1);
				param.Add("@ID",strKeyValue);
                // This fills the O_GLASSESCODEX table of theData. Nothing here raises an error
                // when the SELECT finds no row, so callers should check the row count.
                data.ExecuteDataset(strSql, param, theData, "O_GLASSESCODEX");
                return theData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    
    
    /// <summary>
    /// 获得主键的数据信息
    /// </summary>
    /// <param name="KeyValue">主键</param>
    /// <returns>实体数据</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct s = new SqlStruct();
                string strSql;
                QueryParameterCollection param;
                EntityData.His.Common.GlassesCodexData theData = new EntityData.His.Common.GlassesCodexData();
                strSql = "SELECT O_GLASSESCODEX.BARCODE,O_GLASSESCODEX.BRAND,O_GLASSESCODEX.BREED,O_GLASSESCODEX.BUYPRICE,O_GLASSESCODEX.ID,O_GLASSESCODEX.MARK,O_GLASSESCODEX.NAME,O_GLASSESCODEX.RETAILPRICE,O_GLASSESCODEX.SPECS,O_GLASSESCODEX.TYPENO,O_GLASSESCODEX.UNIT,O_GLASSESCODEX.WHOLESALEPRICE,O_GLASSESCODEX.SPELLNO,O_GLASSESCODEX.CUSTOMNO from O_GLASSESCODEX WHERE ID=@ID";
			// An empty or null list fails at KeyValue[0] and reaches the caller as LogonException.
			param = new QueryParameterCollection(1);
					// Only the first list element is used as ID.
					param.Add("@ID",KeyValue[0]);
                data.ExecuteDataset(strSql, param, theData, "O_GLASSESCODEX");
                return theData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    /// <summary>
    /// 获得所有数据信息
    /// </summary>
    /// <returns>返回数据</returns>
        public DataSet FindAll()
        {
            try
            {
                string strSql = "";
                EntityData.His.Common.GlassesCodexData GlassesCodexData = new EntityData.His.Common.GlassesCodexData();
                //--查询所有
                strSql="SELECT * FROM O_GLASSESCODEX ORDER BY SPELLNO";
                // SELECT * fills whatever columns the table has, sorted by SPELLNO. Under SQL
                // rules, rows with equal SPELLNO come back in no fixed order among themselves.
                data.ExecuteDataset(strSql, GlassesCodexData, "O_GLASSESCODEX");
                return GlassesCodexData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    #endregion
    #region 完成删除功能
    /// <summary>
    /// 完成删除功能
    /// </summary>
    /// <param name="id">主键</param>
        public void Delete(Int32 id)
        {
            try
            {
                int ret = 0;
                // Unlike deleteEntity, this takes the key directly and runs one statement with no
                // DataSet.
                QueryParameterCollection param = new QueryParameterCollection();
                string sql = @"DELETE FROM O_GLASSESCODEX WHERE ID=@ID";
                param.Add("@ID", id);
                ret = data.ExecuteNonQuery(sql, param);
                // Zero rows affected means no row had this ID, so deleting an absent or already
                // deleted ID throws, wrapped as LogonException.
                if (0 == ret)
                {
                    throw new Exception("数据删除失败！");
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    #endregion
    #region 获取眼镜信息的dataset
            /// <summary>
            /// 获取眼镜信息的dataset
            /// </summary>
        public DataSet FindGlassesInfo(string name, string brand, string breed, string specs, decimal buyPrice, decimal retailPrice)
        {
            try
            {
                string strSql = "";
                EntityData.His.Common.GlassesCodexData GlassesCodexData = new EntityData.His.Common.GlassesCodexData();
                QueryParameterCollection param = new QueryParameterCollection();
                // Each filter is an equality test, so a row matches only when all six values are
                // equal. Under SQL rules a NULL column never equals a parameter, so rows with NULL
                // in any of these six columns never match. Several rows can match, since nothing
                // here requires the combination to be unique.
                strSql = @"SELECT * FROM O_GLASSESCODEX WHERE NAME = @NAME AND BRAND = @BRAND AND BREED = @BREED AND SPECS = @SPECS AND BUYPRICE = @BUYPRICE AND RETAILPRICE = @RETAILPRICE ";
                param.Add("@NAME", name);
                param.Add("@BRAND", brand);
                param.Add("@BREED", breed);
                param.Add("@SPECS", specs);
                // Prices compare as exact decimals, so 12.50 matches 12.5 but not 12.49.
                param.Add("@BUYPRICE", buyPrice);
                param.Add("@RETAILPRICE", retailPrice);
                // When nothing matches, the returned DataSet holds an empty O_GLASSESCODEX table,
                // so callers test its row count to find out whether the glasses entry exists.
                data.ExecuteDataset(strSql, param, GlassesCodexData, "O_GLASSESCODEX");
                return GlassesCodexData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    #endregion
    }
}
