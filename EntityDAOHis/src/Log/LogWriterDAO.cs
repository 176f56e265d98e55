/*
 * Passes a log entry to the shared log writer, or writes its text to debug output when no writer
 * is set.
 */
namespace EntityDAO.His.Log
{
    using Sylatro.LoggingService;
    using SystemFramework.LoggingService;

    public class LogWriterDAO
    {
        public void InsertLog(LogWriterEntity entity)
        {
            if (LogService.LogWriter != null)
            {
                LogService.LogWriter.Writer(entity);
            }
            else
            {
                // This fallback keeps only the content and the operator info.
                LogService.GlobalDebugTest(entity.Content + "--operator=" + entity.OperatorInfo);
            }
        }
    }
}
