/*
 * Keeps the IDataAccess supplied at construction for this IEntityDAO to use.
 */
using Sylatro.Framework;
using Sylatro.Data;

using EntityData.His.Common;

namespace EntityDAO.His.Common {
    public partial class EPathologicalFirstPageDAO : IEntityDAO {
        private IDataAccess data;

        /// <summary>
        /// Leaves data null.
        /// </summary>
        public EPathologicalFirstPageDAO() {}

        public EPathologicalFirstPageDAO(IDataAccess data) {
            this.data=data;
        }
    }
}
