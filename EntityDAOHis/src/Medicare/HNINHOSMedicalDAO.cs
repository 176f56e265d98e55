/*
 * Declares an empty internal class in the Medicare namespace, with no members.
 */
using Sylatro.Data;
using SystemFramework.NewCommon;
using System.Data.OracleClient;
namespace EntityDAO.His.Medicare
{
    internal class HNINHOSMedicalDAO
    {
    }
}
