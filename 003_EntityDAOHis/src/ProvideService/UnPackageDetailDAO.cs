using System.Data.OracleClient;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.ProvideService
{
    /// <summary>
    /// UnPackageDetailDAO
    ///</summary>

    public class UnPackageDetailDAO : IEntityDAO
    {
        /// <summary>
        /// Holds the data-access object given to the constructor; this class defines no queries of
        /// its own.
        /// </summary>
        private IDataAccess data;
        public UnPackageDetailDAO()
        {
        }

        /// <summary>
        /// Construcor with parameters.
        /// </summary>
        /// <param name="data">IDataAccess interface.</param>
        public UnPackageDetailDAO(IDataAccess data)
        {
            //Do not delete or modify the following code.
            //BEGIN
            this.data = data;
            //END
        }
    }
}
