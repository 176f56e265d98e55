/*
 * Thin wrappers around HLInputTypeDAO for listing, adding, changing and removing types. Each
 * method opens a connection, makes one DAO call, rethrows any failure as a LogonException and
 * closes the connection in finally. None of these methods begins a SingleTransaction, so there is
 * no rollback at this layer.
 */
using System;
using System.Data;
using Sylatro.Data;
using EntityDAO.His.Doctor;
using EntityDAO.His.Common;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Doctor
{
    /// <summary>
    /// Summary description for HLInputTypeRules.
    /// </summary>
    public class HLInputTypeRules
	{
        /// <summary>
        /// 查询类型
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable FindAll()
        {
            // Returns a DataTable rather than the DataSet used by the other rule classes, because
            // that is what the DAO's FindAll returns.
            IDataAccess ida = DataAccessFactory.instance.CreateDataAccess();
            ida.Open();
            try
            {
                HLInputTypeDAO dao = new HLInputTypeDAO(ida);
                return dao.FindAll();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                ida.Close();
            }
        }
        /// <summary>
        /// 新增类型
        /// </summary>
        /// <param name="content"></param>
        /// <param name="pym"></param>
        /// <param name="zjm"></param>
        /// <param name="mark"></param>
        /// <returns></returns>
        public int insertResult(string content,string pym,string zjm,string mark)
        {
            // The int from InsertOne is passed back unchanged; this layer neither interprets nor
            // checks it.
            IDataAccess ida = DataAccessFactory.instance.CreateDataAccess();
            ida.Open();
            try
            {
                HLInputTypeDAO dao = new HLInputTypeDAO(ida);
                // The four strings are forwarded in the same order as the parameters, with no
                // validation.
                return dao.InsertOne( content, pym,zjm, mark);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                ida.Close();
            }
        }

        /// <summary>
        /// 修改类型
        /// </summary>
        /// <param name="content"></param>
        /// <param name="pym"></param>
        /// <param name="zjm"></param>
        /// <param name="mark"></param>
        /// <param name="typeid"></param>
        /// <returns></returns>
        public int updateResult(string content, string pym,string zjm,string mark, int typeid)
        {

            // typeid selects the record, and the four strings carry the new values given to
            // UpdateOne.
            IDataAccess ida = DataAccessFactory.instance.CreateDataAccess();
            ida.Open();
            try
            {
                HLInputTypeDAO dao = new HLInputTypeDAO(ida);
                return dao.UpdateOne(content, pym,zjm,mark, typeid);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                ida.Close();
            }
        }

        /// <summary>
        /// 删除类型
        /// </summary>
        /// <param name="typeid"></param>
        /// <returns></returns>
        public int deleteResult(int typeid)
        {
            // Removes by typeid alone and returns whatever count or code Delete yields, unchanged.
            IDataAccess ida = DataAccessFactory.instance.CreateDataAccess();
            ida.Open();
            try
            {
                HLInputTypeDAO dao = new HLInputTypeDAO(ida);
                return dao.Delete(typeid);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                ida.Close();
            }
        }
    }
}
