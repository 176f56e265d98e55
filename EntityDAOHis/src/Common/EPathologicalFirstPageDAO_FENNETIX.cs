/*
 * Part of a partial IEntityDAO class that keeps an IDataAccess handle, supplied through one
 * constructor or left unset by the other.
 */
using Sylatro.Data;
using Sylatro.Framework;
using System.Data.OracleClient;
using EntityData.His;

namespace EntityDAO.His.Common
{
    /// <summary>
    /// 病理首页支持类
    /// </summary>
    public partial class EPathologicalFirstPageDAO_FENNETIX : IEntityDAO
    {
        /// <summary>
        /// Null unless the constructor taking IDataAccess was used.
        /// </summary>
        IDataAccess data;

        public EPathologicalFirstPageDAO_FENNETIX()
        {
        }

        public EPathologicalFirstPageDAO_FENNETIX(IDataAccess data)
        {
            this.data = data;
        }
    }
}
