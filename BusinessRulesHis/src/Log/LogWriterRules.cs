/*
 * Records a log entry: sets entity.CurrentTime to local DateTime.Now, replacing any value the
 * caller set, then passes the entity to a new LogWriterDAO.
 */
using System;

using Sylatro.ExceptionManagement;

using EntityDAO.His.Log;

using SystemFramework.NewCommon;
using SystemFramework.LoggingService;


namespace BusinessRules.His.Log
{
	public class LogWriterRules
	{
		/// <summary>
		/// 记录消息日志实体类
		/// </summary>
		/// <param name="entity">日志实体</param>
		public void InsertLog(LogWriterEntity entity)
		{
			LogWriterDAO dao = new LogWriterDAO();
			entity.CurrentTime = DateTime.Now;
			dao.InsertLog(entity);
		}
	}
}
