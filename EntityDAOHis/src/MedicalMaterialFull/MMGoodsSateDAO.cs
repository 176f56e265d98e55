/*
 * Writes rows of the MM_GOODSSTATE table directly from scalar arguments, with no entity type and
 * no read methods. Both methods report success as a Boolean and rethrow any exception as a
 * LogonException.
 */
using System;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Data.OracleClient;


namespace EntityDAO.His.MedicalMaterialFull
{
    public class MMGoodsSateDAO
    {
        private IDataAccess data;

        public MMGoodsSateDAO(IDataAccess data)
        {
            this.data = data;
        }
        /// <summary>
        /// 增加物品状态表中的一条信息
        /// </summary>
        /// <returns></returns>
        public Boolean Insert(string GOODSSTATEID, string LEECHDOMNO, string BARCODE, string STATE, string OPERATORID, DateTime OPERATETIME)
        {
            try
            {
                string _insert = "INSERT INTO MM_GOODSSTATE (GOODSSTATEID,LEECHDOMNO,BARCODE,STATE,OPERATORID,OPERATETIME ) VALUES (@GOODSSTATEID,@LEECHDOMNO,@BARCODE,@STATE,@OPERATORID,@OPERATETIME)";
                QueryParameterCollection _params = new QueryParameterCollection();
                _params.Add("@GOODSSTATEID", GOODSSTATEID);
                _params.Add("@LEECHDOMNO", LEECHDOMNO);
                _params.Add("@BARCODE", BARCODE);
                _params.Add("@STATE", STATE);
                _params.Add("@OPERATORID", OPERATORID);
                _params.Add("@OPERATETIME", OPERATETIME);
                // True when at least one row was inserted. The count from ExecuteNonQuery is
                // reduced to a flag.
                return (data.ExecuteNonQuery(_insert, _params) > 0);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 更新物品状态表
        /// </summary>
        /// <param name="GOODSSTATEID"></param>
        /// <param name="STATE"></param>
        /// <param name="OPERATORID"></param>
        /// <param name="OPERATETIME"></param>
        /// <returns></returns>
        public Boolean Update(string GOODSSTATEID, string STATE, string OPERATORID, DateTime OPERATETIME)
        {
            try
            {
                // Changes only STATE, OPERATORID and OPERATETIME. The LEECHDOMNO and BARCODE
                // values set at insert are left as they are.
                string _update = "UPDATE MM_GOODSSTATE SET STATE = @STATE,OPERATORID = @OPERATORID,OPERATETIME = @OPERATETIME where GOODSSTATEID = @GOODSSTATEID ";
                QueryParameterCollection _params = new QueryParameterCollection();
                _params.Add("@GOODSSTATEID", GOODSSTATEID);
                _params.Add("@STATE", STATE);
                _params.Add("@OPERATORID", OPERATORID);
                _params.Add("@OPERATETIME", OPERATETIME);
                // Returns false rather than throwing when no row has the given GOODSSTATEID.
                return (data.ExecuteNonQuery(_update, _params) > 0);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
