/*
 * Copies rows of the R_BONENURSE table between a DataSet and the database through the IDataAccess
 * held in the data field. Insert and update run one parameterized statement for each row of the
 * dataset's R_BONENURSE table. Each @ parameter is paired with the column of the same name. Delete
 * walks only the changed rows and removes those marked Deleted. The lookups fill a new
 * BoneNurseData by BONEID or by INHOSID. Every method rethrows any exception as a LogonException
 * that keeps the original as its inner exception.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;

namespace EntityDAO.His.Doctor
{
	public class BoneNurseDAO : Sylatro.Framework.IEntityDAO
	{
		/// <summary>
		/// Shared by every method; it stays null when the parameterless constructor is used, so any
		/// call then fails inside its try and surfaces as a LogonException.
		/// </summary>
		private IDataAccess data;

		public BoneNurseDAO()
		{
		}
		public BoneNurseDAO(IDataAccess data)
		{
			this.data=data;
		}

		#region IEntityDAO 成员

		public void insertEntity(System.Data.DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct=new SqlStruct();
				sqlStruct.SqlString="INSERT INTO R_BONENURSE (ANIMALHEAT,BLOODMATION,BLOODPRESSURE,BONEID,BREATH,COLOURLUSTRE,FEEL,ILLNESSOBEVER,INHOSID,MOTION,NURSEEFFECT,NURSENAME,PULSE,RECORDDATE,TEMPERATURE,OPERATEDATE) values (@ANIMALHEAT,@BLOODMATION,@BLOODPRESSURE,@BONEID,@BREATH,@COLOURLUSTRE,@FEEL,@ILLNESSOBEVER,@INHOSID,@MOTION,@NURSEEFFECT,@NURSENAME,@PULSE,@RECORDDATE,@TEMPERATURE,@OPERATEDATE)";
				sqlStruct.ParamFields=new ParamField[]{new ParamField("@ANIMALHEAT","ANIMALHEAT"),new ParamField("@BLOODMATION","BLOODMATION"),new ParamField("@BLOODPRESSURE","BLOODPRESSURE"),new ParamField("@BONEID","BONEID"),new ParamField("@BREATH","BREATH"),new ParamField("@COLOURLUSTRE","COLOURLUSTRE"),new ParamField("@FEEL","FEEL"),new ParamField("@ILLNESSOBEVER","ILLNESSOBEVER"),new ParamField("@INHOSID","INHOSID"),new ParamField("@MOTION","MOTION"),new ParamField("@NURSEEFFECT","NURSEEFFECT"),new ParamField("@NURSENAME","NURSENAME"),new ParamField("@PULSE","PULSE"),new ParamField("@RECORDDATE","RECORDDATE"),new ParamField("@TEMPERATURE","TEMPERATURE"),new ParamField("@OPERATEDATE","OPERATEDATE")};
				// Every row in the table is inserted whatever its RowState, so unchanged rows are
				// inserted too; a missing R_BONENURSE table gives a null table and the loop
				// throws.
				foreach(DataRow dataRow in entityData.Tables["R_BONENURSE"].Rows)
				{
					data.ExecuteNonQuery(dataRow, sqlStruct);
				}
			}
			catch(Exception ex){throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);}		}

		public void updateEntity(System.Data.DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct=new SqlStruct();
				// BONEID appears only in the WHERE clause, so an update can never change a row's
				// key; a row whose BONEID has no match updates nothing and raises no error.
				sqlStruct.SqlString="UPDATE R_BONENURSE SET ANIMALHEAT=@ANIMALHEAT,BLOODMATION=@BLOODMATION,BLOODPRESSURE=@BLOODPRESSURE,BREATH=@BREATH,COLOURLUSTRE=@COLOURLUSTRE,FEEL=@FEEL,ILLNESSOBEVER=@ILLNESSOBEVER,INHOSID=@INHOSID,MOTION=@MOTION,NURSEEFFECT=@NURSEEFFECT,NURSENAME=@NURSENAME,PULSE=@PULSE,RECORDDATE=@RECORDDATE,TEMPERATURE=@TEMPERATURE,OPERATEDATE=@OPERATEDATE WHERE BONEID=@BONEID";
				sqlStruct.ParamFields=new ParamField[]{new ParamField("@ANIMALHEAT","ANIMALHEAT"),new ParamField("@BLOODMATION","BLOODMATION"),new ParamField("@BLOODPRESSURE","BLOODPRESSURE"),new ParamField("@BREATH","BREATH"),new ParamField("@COLOURLUSTRE","COLOURLUSTRE"),new ParamField("@FEEL","FEEL"),new ParamField("@ILLNESSOBEVER","ILLNESSOBEVER"),new ParamField("@INHOSID","INHOSID"),new ParamField("@MOTION","MOTION"),new ParamField("@NURSEEFFECT","NURSEEFFECT"),new ParamField("@NURSENAME","NURSENAME"),new ParamField("@PULSE","PULSE"),new ParamField("@RECORDDATE","RECORDDATE"),new ParamField("@TEMPERATURE","TEMPERATURE"),new ParamField("@BONEID","BONEID"),new ParamField("@OPERATEDATE","OPERATEDATE")};
				foreach(DataRow dataRow in entityData.Tables["R_BONENURSE"].Rows)
				{
					data.ExecuteNonQuery(dataRow, sqlStruct); 
				}
			}
			catch(Exception ex){throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);}		}

		public void deleteEntity(System.Data.DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct;
				// GetChanges returns null when the dataset has no pending changes, so calling this
				// with nothing changed throws; added and modified rows in the change set are
				// skipped.
				foreach(DataRow dataRow in entityData.GetChanges().Tables["R_BONENURSE"].Rows)
				{
                    if (dataRow.RowState == DataRowState.Deleted)
                    {
						sqlStruct=new SqlStruct();
						sqlStruct.SqlString="DELETE FROM R_BONENURSE WHERE BONEID=@BONEID";
						sqlStruct.ParamFields=new ParamField[]{new ParamField("@BONEID","BONEID")};
						// A Deleted row's current values cannot be read, so RejectChanges restores
						// it to its original values and BONEID can be bound; this acts on the
						// GetChanges copy, so the caller's row stays Deleted.
						dataRow.RejectChanges();
						data.ExecuteNonQuery(dataRow, sqlStruct);
					}
				}
			}
			catch(Exception ex){throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);}		}

		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct sqlStruct =new SqlStruct();
				string strSql="";
				QueryParameterCollection pCol;
				EntityData.His.Doctor.BoneNurseData tds=new EntityData.His.Doctor.BoneNurseData();
				strSql="SELECT R_BONENURSE.ANIMALHEAT,R_BONENURSE.BLOODMATION,R_BONENURSE.BLOODPRESSURE,R_BONENURSE.BONEID,R_BONENURSE.BREATH,R_BONENURSE.COLOURLUSTRE,R_BONENURSE.FEEL,R_BONENURSE.ILLNESSOBEVER,R_BONENURSE.INHOSID,R_BONENURSE.MOTION,R_BONENURSE.NURSEEFFECT,R_BONENURSE.NURSENAME,R_BONENURSE.PULSE,R_BONENURSE.RECORDDATE,R_BONENURSE.TEMPERATURE,R_BONENURSE.OPERATEDATE from R_BONENURSE WHERE BONEID=@BONEID";
				pCol =new QueryParameterCollection(1);
				// The key is bound as given, with no conversion; when no row matches, the returned
				// dataset's table is simply empty.
				pCol.Add("@BONEID",strKeyValue);
				data.ExecuteDataset(strSql,pCol,tds,"R_BONENURSE");
				return tds;
			}
			catch(Exception ex){throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);}		}

		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				SqlStruct sqlStruct =new SqlStruct();
				string strSql="";
				QueryParameterCollection pCol;
				EntityData.His.Doctor.BoneNurseData tds=new EntityData.His.Doctor.BoneNurseData();
				strSql="SELECT R_BONENURSE.ANIMALHEAT,R_BONENURSE.BLOODMATION,R_BONENURSE.BLOODPRESSURE,R_BONENURSE.BONEID,R_BONENURSE.BREATH,R_BONENURSE.COLOURLUSTRE,R_BONENURSE.FEEL,R_BONENURSE.ILLNESSOBEVER,R_BONENURSE.INHOSID,R_BONENURSE.MOTION,R_BONENURSE.NURSEEFFECT,R_BONENURSE.NURSENAME,R_BONENURSE.PULSE,R_BONENURSE.RECORDDATE,R_BONENURSE.TEMPERATURE,R_BONENURSE.OPERATEDATE from R_BONENURSE WHERE BONEID=@BONEID";
				pCol =new QueryParameterCollection(1);
				// Only the first list element is used, and any others are ignored; an empty list
				// throws when indexed, which ends up as a LogonException.
				pCol.Add("@BONEID",KeyValue[0]);
				data.ExecuteDataset(strSql,pCol,tds,"R_BONENURSE");
				return tds;
			}
			catch(Exception ex){throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);}		}

		#endregion
		/// <summary>
		/// 根据住院流水号查找骨护理记录
		/// </summary>
		/// <param name="InhosID">inhosid</param>
		/// <returns>query result</returns>
		public DataSet FindBoneNurseInfo(string InhosID)
		{
			try
			{
				SqlStruct sqlStruct=new SqlStruct();
				string strSql="3";
				QueryParameterCollection pCol;
				EntityData.His.Doctor.BoneNurseData tds=new EntityData.His.Doctor.BoneNurseData();
				// Matching by admission ID can return many rows, for example one per recorded
				// nursing entry, all placed in the same R_BONENURSE table of the returned dataset.
				strSql="select * from R_BONENURSE where INHOSID=@INHOSID";
				pCol =new QueryParameterCollection(1);
				pCol.Add("@INHOSID",InhosID);
				data.ExecuteDataset(strSql,pCol,tds,"R_BONENURSE");
				return tds;
			}
			catch(Exception ex){throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);}		}

	}
}
