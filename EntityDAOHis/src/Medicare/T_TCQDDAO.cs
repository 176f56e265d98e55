/*
 * Writes rows of T_TCQD. Inserts take every column from each row of the DataSet's first table, and
 * updates set only QTTIME on the record matched by OPERATORID, QDTIME and BUSICYCLENO. Neither
 * method catches exceptions, so data-layer errors reach the caller unwrapped.
 */
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Medicare
{
	/// <summary>
	///T_TCQD表的数据库访问
	/// </summary>
	public class T_TCQDDAO
	{
		private IDataAccess data;
		public  T_TCQDDAO(IDataAccess data)
		{
			this.data = data;
		}
		/// <summary>
		/// Leaves data unassigned; both methods need the IDataAccess constructor.
		/// </summary>
		public T_TCQDDAO()
		{}
		public void InsertEntity(DataSet  Entity)
		{
			SqlStruct ss = new SqlStruct();
			ss.SqlString ="insert into T_TCQD (OPERATORID,QDTIME,BUSICYCLENO,QTTIME) VALUES(@OPERATORID,@QDTIME,@BUSICYCLENO,@QTTIME)";
			ss.ParamFields=new ParamField[]{
											   new ParamField("@OPERATORID","OPERATORID"),
											   new ParamField("@QDTIME","QDTIME"),
											   new ParamField("@BUSICYCLENO","BUSICYCLENO"),
											   new ParamField("@QTTIME","QTTIME")
										   };
			foreach ( DataRow row in Entity.Tables[0].Rows )
			{
				 data.ExecuteNonQuery(row,ss);
			}
		}
		public void UpdataEntity(DataSet entityData)
		{
			SqlStruct ss = new SqlStruct();
			// OPERATORID, QDTIME and BUSICYCLENO together locate the record, so the row must carry
			// the same values that were inserted.
			ss.SqlString = "update T_TCQD set QTTIME=@QTTIME where OPERATORID=@OPERATORID and QDTIME=@QDTIME and  BUSICYCLENO=@BUSICYCLENO";
			ss.ParamFields=new ParamField[]{
											   new ParamField("@QTTIME","QTTIME"),
											   new ParamField("@OPERATORID","OPERATORID"),
											   new ParamField("@QDTIME","QDTIME"),
											   new ParamField("@BUSICYCLENO","BUSICYCLENO")
										   };
			foreach ( DataRow row in entityData.Tables[0].Rows )
			{
				 data.ExecuteNonQuery(row,ss);
			}
		}
	}
}
