/*
 * Maps rows of H_COSTTOTAL to SQL through the IDataAccess given to the constructor. Each write
 * method applies one fixed statement to every row of the H_COSTTOTAL table, and the finders fill a
 * typed CostTotalData. A row is identified by the pair INHOSID and INHOSTIMES, and every exception
 * is rewrapped as LogonException.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using Sylatro.Framework;
using Sylatro.Data;
using EntityData.His.Inpatient;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Inpatient
{
	/// <summary>
	///H_COSTTOTAL
	/// </summary>
	public class CostTotalDAO: IEntityDAO
	{
		/// <summary>
		/// Left null by the parameterless constructor, in which case every method fails with a
		/// LogonException.
		/// </summary>
		private IDataAccess data;

		public CostTotalDAO()
		{}

		public CostTotalDAO(IDataAccess data)
		{
			this.data=data;
		}
		/// <summary>
		/// 机构业务层接口，将机构数据类与数据库对应起来。包括增加、修改、删除记录
		/// </summary>
		/// <param name="entityData">机构数据DataSet</param>
		public  void   insertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct myStruct=new SqlStruct();
				myStruct.SqlString="INSERT INTO H_COSTTOTAL (ACCOUNTPAY,ALLPAY,CASHPAY,INHOSID,INHOSTIMES,MEDICINECODE) values (@ACCOUNTPAY,@ALLPAY,@CASHPAY,@INHOSID,@INHOSTIMES,@MEDICINECODE)";
				myStruct.ParamFields=new ParamField[] {
														  new ParamField("@ACCOUNTPAY","ACCOUNTPAY"),
														  new ParamField("@ALLPAY","ALLPAY"),
														  new ParamField("@CASHPAY","CASHPAY"),
														  new ParamField("@INHOSID","INHOSID"),
														  new ParamField("@INHOSTIMES","INHOSTIMES"),
														  new ParamField("@MEDICINECODE","MEDICINECODE")
													  };
				// Every row is written whatever its RowState. The affected-row count is ignored,
				// so an insert that changes nothing raises no error.
				foreach ( DataRow tbRow in entityData.Tables["H_COSTTOTAL"].Rows)
				{
					data.ExecuteNonQuery(tbRow,myStruct);
				}
			}
			catch (System.Exception eOdb)
			{
				throw new LogonException(eOdb.Message,eOdb);
			}
		}

		public void updateEntity(DataSet entityData)
		{
			try
			{
				SqlStruct myStruct=new SqlStruct();
				// Matches on the INHOSID and INHOSTIMES pair. The pay columns and MEDICINECODE are
				// rewritten, while the key columns only locate the row.
				myStruct.SqlString="UPDATE H_COSTTOTAL SET ACCOUNTPAY=@ACCOUNTPAY,ALLPAY=@ALLPAY,CASHPAY=@CASHPAY,MEDICINECODE=@MEDICINECODE WHERE INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES";
				myStruct.ParamFields=new ParamField[] {
														  new ParamField("@ACCOUNTPAY","ACCOUNTPAY"),
														  new ParamField("@ALLPAY","ALLPAY"),
														  new ParamField("@CASHPAY","CASHPAY"),
														  new ParamField("@MEDICINECODE","MEDICINECODE"),
														  new ParamField("@INHOSID","INHOSID"),
														  new ParamField("@INHOSTIMES","INHOSTIMES")
													  };

				// Walks all rows, not only changed ones, so unchanged rows are rewritten with the
				// same values. A row that matches nothing passes silently.
				foreach ( DataRow tbRow in entityData.Tables["H_COSTTOTAL"].Rows)
				{
					data.ExecuteNonQuery(tbRow,myStruct);
				}
			}
			catch (System.Exception eOdb)
			{
				throw new LogonException(eOdb.Message,eOdb);
			}
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct myStruct=new SqlStruct();
				myStruct.SqlString="DELETE FROM H_COSTTOTAL WHERE INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES";
				myStruct.ParamFields=new ParamField[] {
														  new ParamField("@INHOSID","INHOSID"),
														  new ParamField("@INHOSTIMES","INHOSTIMES")
													  };
				// Each row deletes whatever stored rows match its key pair, and a key that matches
				// nothing is not reported.
				foreach ( DataRow tbRow in entityData.Tables["H_COSTTOTAL"].Rows)
				{
					data.ExecuteNonQuery(tbRow,myStruct);
				}
			}
			catch (System.Exception eOdb)
			{
				throw new LogonException(eOdb.Message,eOdb);
			}
		}
	
	
		/// <summary>
		/// Matches the given value against INHOSID alone.
		/// </summary>
		public DataSet FindByPrimaryKey(object	strKeyValue)
		{
			try
			{
				SqlStruct myStruct=new SqlStruct();
				string sqlString="";
				QueryParameterCollection parms;	
				CostTotalData cDS =new CostTotalData();
				// Can return several rows, one for each INHOSTIMES of the patient.
				sqlString="SELECT H_COSTTOTAL.ACCOUNTPAY,H_COSTTOTAL.ALLPAY,H_COSTTOTAL.CASHPAY,H_COSTTOTAL.INHOSID,H_COSTTOTAL.INHOSTIMES,H_COSTTOTAL.MEDICINECODE from H_COSTTOTAL WHERE INHOSID=@INHOSID";
				parms = new QueryParameterCollection(2);
				parms.Add("@INHOSID",strKeyValue);
				data.ExecuteDataset(sqlString,parms,cDS,"H_COSTTOTAL");
				return cDS;
			}
			catch (System.Exception eOdb)
			{
				throw new LogonException(eOdb.Message,eOdb);
			}
		}
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				SqlStruct myStruct=new SqlStruct();
				string sqlString="";
				QueryParameterCollection parms ;	
				CostTotalData cDS =new CostTotalData();
				sqlString="SELECT H_COSTTOTAL.ACCOUNTPAY,H_COSTTOTAL.ALLPAY,H_COSTTOTAL.CASHPAY,H_COSTTOTAL.INHOSID,H_COSTTOTAL.INHOSTIMES,H_COSTTOTAL.MEDICINECODE from H_COSTTOTAL WHERE INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES";
				parms = new QueryParameterCollection(2);
				parms.Add("@INHOSID",KeyValue[0]);
				// Element 0 is INHOSID, and element 1 is converted to int for INHOSTIMES, so "2"
				// becomes 2. A list with fewer than two items, or a non-numeric second item,
				// throws and surfaces as LogonException.
				parms.Add("@INHOSTIMES",Convert.ToInt32(KeyValue[1]));
				data.ExecuteDataset(sqlString,parms,cDS,"H_COSTTOTAL");
				return cDS;
			}
			catch (System.Exception eOdb)
			{
				throw new LogonException(eOdb.Message,eOdb);
			}
		}
	
	
		
	}
}
