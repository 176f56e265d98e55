/*
 * Maps the DR_DELIVERYRECORD table to and from DRDeliveryrecordData entities, and runs joined
 * reporting queries over delivery, baby, admission and patient tables. All database work goes
 * through the IDataAccess in the data field, which the constructor receives from its caller; no
 * connection or transaction is opened in this class. Entity reads all go through the private
 * GetData mapper, which the list and key queries call once per row. The reporting methods return
 * DataSet or DataTable results straight from ExecuteDataset. Writes bind their values through
 * QueryParameterCollection, while many reports append a caller-built condition string after a
 * fixed 'where 1=1'. Every method that touches the database rethrows any failure as
 * LogonException, keeping the original message and inner exception.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using SystemFramework.NewCommon;

namespace EntityDAO.His.DeliveryRoom
{
	/// <summary>
	/// Holds no state apart from the data field and keeps no cache. Each method builds its SQL text
	/// and parameters afresh, so calls do not depend on one another.
	/// </summary>
	public class DRDeliveryrecordDAO
	{
		/// <summary>
		/// Set once by the constructor and never reassigned. Whatever IDataAccess the caller
		/// supplies decides where every statement below runs.
		/// </summary>
		private IDataAccess data;
		
		/// <summary>
		/// The argument is not checked here. A null only surfaces on the first query, and since
		/// every use of data sits inside a try block, it arrives as a LogonException.
		/// </summary>
		public DRDeliveryrecordDAO(IDataAccess data)
		{
			this.data = data;
		}

		/// <summary>
		/// Used by the row loops in GetAll, Get and GetByPrimaryKey, which need no extra per-row
		/// mapping.
		/// </summary>
		private EntityData.His.DeliveryRoom.DRDeliveryrecordData GetData(IDataReader reader)
		{
			return GetData(reader, null);
		}
		
		/// <summary>
		/// Builds one entity from the reader's current row, so the caller must already have
		/// advanced the reader with Read(). Each column is copied only when it is not DBNull, so a
		/// NULL column leaves that property at whatever value the new entity starts with. Every
		/// column named below must exist in the result set, so a custom SELECT passed to GetAll or
		/// Get has to return all of them, including mixed-case names such as tireOrientation,
		/// PlacentaWay and AuditId.
		/// </summary>
		private EntityData.His.DeliveryRoom.DRDeliveryrecordData GetData(IDataReader reader,Action<IDataReader, EntityData.His.DeliveryRoom.DRDeliveryrecordData> action)
		{
			// A fresh entity per row, so entries in a returned list never share an object.
			EntityData.His.DeliveryRoom.DRDeliveryrecordData entity = new EntityData.His.DeliveryRoom.DRDeliveryrecordData();

			// Text columns go through ToString() on the raw value, so whatever type the provider
			// returns is stored as its string form.
			if( reader["FETALCHILDBIRTHWAY"] != DBNull.Value ) 
				entity.Fetalchildbirthway = reader["FETALCHILDBIRTHWAY"].ToString();
			if( reader["REASON"] != DBNull.Value ) 
				entity.Reason = reader["REASON"].ToString();
			// Date columns use Convert.ToDateTime on the raw value. A DateTime passes through
			// unchanged, while a string value is parsed with the current culture.
			if( reader["PRODUCEDATE"] != DBNull.Value ) 
				entity.Producedate = Convert.ToDateTime( reader["PRODUCEDATE"]);
			if( reader["CAULBREAKMODE"] != DBNull.Value ) 
				entity.Caulbreakmode = reader["CAULBREAKMODE"].ToString();
			if( reader["CAULBREAKDATE"] != DBNull.Value ) 
				entity.Caulbreakdate = Convert.ToDateTime( reader["CAULBREAKDATE"]);
			if( reader["PALACEDATE"] != DBNull.Value ) 
				entity.Palacedate = Convert.ToDateTime( reader["PALACEDATE"]);
			// AMNIOTICFFLUIDPROPERTIES (with a doubled F) and TURBIDITYLEVEL are separate columns
			// from AMNIOTICFLUIDPROPERTIES and AMNIOTICFLUIDTURBIDITYLEVEL further down, and each
			// feeds its own property. Keep both pairs when editing any of the column lists in this
			// class.
			if( reader["AMNIOTICFFLUIDPROPERTIES"] != DBNull.Value ) 
				entity.Amnioticffluidproperties = reader["AMNIOTICFFLUIDPROPERTIES"].ToString();
			if( reader["TURBIDITYLEVEL"] != DBNull.Value ) 
				entity.Turbiditylevel = reader["TURBIDITYLEVEL"].ToString();
			// Integer columns use Convert.ToInt32 on the raw value. A decimal arriving from the
			// database is rounded to the nearest whole number with halves going to the even
			// number, so 2.5 gives 2 and 3.5 gives 4. A value beyond the int range throws
			// OverflowException, which the calling query wraps in LogonException.
			if( reader["AMNIOTICFLUIDQUANTITY"] != DBNull.Value ) 
				entity.Amnioticfluidquantity = Convert.ToInt32( reader["AMNIOTICFLUIDQUANTITY"]);
			if( reader["FETALCHILDBIRTHTIME"] != DBNull.Value ) 
				entity.Fetalchildbirthtime = Convert.ToDateTime( reader["FETALCHILDBIRTHTIME"]);
			if( reader["PLACENTACHILDBIRTHTIME"] != DBNull.Value ) 
				entity.Placentachildbirthtime = Convert.ToDateTime( reader["PLACENTACHILDBIRTHTIME"]);
			if( reader["PLACENTATHICKNESS"] != DBNull.Value ) 
				entity.Placentathickness = Convert.ToInt32( reader["PLACENTATHICKNESS"]);
			if( reader["PLACENTAWEIGHT"] != DBNull.Value ) 
				entity.Placentaweight = Convert.ToInt32( reader["PLACENTAWEIGHT"]);
			if( reader["FIRSTTIME"] != DBNull.Value ) 
				entity.Firsttime = reader["FIRSTTIME"].ToString();
			if( reader["SECONDTIME"] != DBNull.Value ) 
				entity.Secondtime = reader["SECONDTIME"].ToString();
			if( reader["THIRDTIME"] != DBNull.Value ) 
				entity.Thirdtime = reader["THIRDTIME"].ToString();
			if( reader["ALLTIME"] != DBNull.Value ) 
				entity.Alltime = reader["ALLTIME"].ToString();
			if( reader["PLACENTAINTEGRITY"] != DBNull.Value ) 
				entity.Placentaintegrity = reader["PLACENTAINTEGRITY"].ToString();
			if( reader["PLACENTASIZE"] != DBNull.Value ) 
				entity.Placentasize = reader["PLACENTASIZE"].ToString();
			if( reader["LONGNESS"] != DBNull.Value ) 
				entity.Longness = Convert.ToInt32( reader["LONGNESS"]);
			if( reader["SIZEWIDTH"] != DBNull.Value ) 
				entity.Sizewidth = Convert.ToInt32( reader["SIZEWIDTH"]);
			if( reader["PLACENTAESPECIALLYCIRCS"] != DBNull.Value ) 
				entity.Placentaespeciallycircs = reader["PLACENTAESPECIALLYCIRCS"].ToString();
			if( reader["TIREMEMBRANEINTEGRITY"] != DBNull.Value ) 
				entity.Tiremembraneintegrity = reader["TIREMEMBRANEINTEGRITY"].ToString();
			if( reader["AMNIOTICMEMBRANESDEFECT"] != DBNull.Value ) 
				entity.Amnioticmembranesdefect = Convert.ToInt32( reader["AMNIOTICMEMBRANESDEFECT"]);
			if( reader["AMNIOTICMEMBRANESOTHER"] != DBNull.Value ) 
				entity.Amnioticmembranesother = reader["AMNIOTICMEMBRANESOTHER"].ToString();
			if( reader["UMBILICALCORDLENGTH"] != DBNull.Value ) 
				entity.Umbilicalcordlength = Convert.ToInt32( reader["UMBILICALCORDLENGTH"]);
			if( reader["UMBILICALCORDCIRCS"] != DBNull.Value ) 
				entity.Umbilicalcordcircs = reader["UMBILICALCORDCIRCS"].ToString();
			if( reader["AMNIOTICFLUIDPROPERTIES"] != DBNull.Value ) 
				entity.Amnioticfluidproperties = reader["AMNIOTICFLUIDPROPERTIES"].ToString();
			if( reader["AMNIOTICFLUIDTURBIDITYLEVEL"] != DBNull.Value ) 
				entity.Amnioticfluidturbiditylevel = reader["AMNIOTICFLUIDTURBIDITYLEVEL"].ToString();
			if( reader["AMNIOTICFLUIDELSE"] != DBNull.Value ) 
				entity.Amnioticfluidelse = reader["AMNIOTICFLUIDELSE"].ToString();
			if( reader["AMNIOTICFLUIDTOTALWEIGHT"] != DBNull.Value ) 
				entity.Amnioticfluidtotalweight = reader["AMNIOTICFLUIDTOTALWEIGHT"].ToString();
			if( reader["PERINEALTRAITS"] != DBNull.Value ) 
				entity.Perinealtraits = reader["PERINEALTRAITS"].ToString();
			if( reader["PERINEALSIZE"] != DBNull.Value ) 
				entity.Perinealsize = reader["PERINEALSIZE"].ToString();
			if( reader["SUTUREPINNUMBER"] != DBNull.Value ) 
				entity.Suturepinnumber = Convert.ToInt32( reader["SUTUREPINNUMBER"]);
			if( reader["PERINEALELSE"] != DBNull.Value ) 
				entity.Perinealelse = reader["PERINEALELSE"].ToString();
			if( reader["CERVICALTRAITS"] != DBNull.Value ) 
				entity.Cervicaltraits = reader["CERVICALTRAITS"].ToString();
			if( reader["CERVICALPOINT"] != DBNull.Value ) 
				entity.Cervicalpoint = reader["CERVICALPOINT"].ToString();
			if( reader["CERVICALDEPTH"] != DBNull.Value ) 
				entity.Cervicaldepth = Convert.ToInt32( reader["CERVICALDEPTH"]);
			if( reader["CERVICALELSE"] != DBNull.Value ) 
				entity.Cervicalelse = reader["CERVICALELSE"].ToString();
			if( reader["SURGERYTYPE"] != DBNull.Value ) 
				entity.Surgerytype = reader["SURGERYTYPE"].ToString();
			if( reader["SURGERYELSE"] != DBNull.Value ) 
				entity.Surgeryelse = reader["SURGERYELSE"].ToString();
			if( reader["CUTTINGBLOODLOSS"] != DBNull.Value ) 
				entity.Cuttingbloodloss = Convert.ToInt32( reader["CUTTINGBLOODLOSS"]);
			if( reader["VAGINALBLOODLOSS"] != DBNull.Value ) 
				entity.Vaginalbloodloss = Convert.ToInt32( reader["VAGINALBLOODLOSS"]);
			if( reader["GUIDEPERSON"] != DBNull.Value ) 
				entity.Guideperson = reader["GUIDEPERSON"].ToString();
			if( reader["BIRTHPERSON"] != DBNull.Value ) 
				entity.Birthperson = reader["BIRTHPERSON"].ToString();
			if( reader["NURSE"] != DBNull.Value ) 
				entity.Nurse = reader["NURSE"].ToString();
			if( reader["SIGNATURE1"] != DBNull.Value ) 
				entity.Signature1 = reader["SIGNATURE1"].ToString();
			if( reader["ANNALDATE"] != DBNull.Value ) 
				entity.Annaldate = Convert.ToDateTime( reader["ANNALDATE"]);
			if( reader["ANNALMAN"] != DBNull.Value ) 
				entity.Annalman = reader["ANNALMAN"].ToString();
			if( reader["SYMPTOMSSET"] != DBNull.Value ) 
				entity.Symptomsset = reader["SYMPTOMSSET"].ToString();
			if( reader["RAOGENGWEEKS"] != DBNull.Value ) 
				entity.Raogengweeks = Convert.ToInt32( reader["RAOGENGWEEKS"]);
			if( reader["DELIVERYORDER"] != DBNull.Value ) 
				entity.Deliveryorder = Convert.ToInt32( reader["DELIVERYORDER"]);
			if( reader["CHILDBIRTHID"] != DBNull.Value ) 
				entity.Childbirthid = reader["CHILDBIRTHID"].ToString();
			if( reader["MOTHBH"] != DBNull.Value ) 
				entity.Mothbh = reader["MOTHBH"].ToString();
			if( reader["tireOrientation"] != DBNull.Value ) 
				entity.TireOrientation = reader["tireOrientation"].ToString();
			// Unlike the other integer columns, this value is first turned into text and then
			// parsed. A stored 3 gives 3, but a value whose text carries a fractional part, such
			// as "3.0", throws FormatException rather than being rounded.
			if( reader["CURRENTINHOSMARK"] != DBNull.Value )
				entity.Currentinhosmark = Convert.ToInt32(reader["CURRENTINHOSMARK"].ToString());
			if( reader["PlacentaWay"] != DBNull.Value ) 
				entity.PlacentaWay = reader["PlacentaWay"].ToString();
			if( reader["SutureSituation"] != DBNull.Value ) 
				entity.SutureSituation = reader["SutureSituation"].ToString();
			if( reader["auditState"] != DBNull.Value ) 
				entity.AuditState = reader["auditState"].ToString();
			if( reader["symptomsSetElse"] != DBNull.Value ) 
				entity.SymptomsSetElse = reader["symptomsSetElse"].ToString();	
			if( reader["primaryDiagnosis"] != DBNull.Value ) 
				entity.PrimaryDiagnosis = reader["primaryDiagnosis"].ToString();	
			if( reader["AuditMan"] != DBNull.Value ) 
				entity.AuditMan = reader["AuditMan"].ToString();	
			if( reader["AuditId"] != DBNull.Value ) 
				entity.AuditId = reader["AuditId"].ToString();	
			// AuditDate is also turned into text and then parsed back. Reading it relies on
			// Convert.ToDateTime understanding the format that ToString produced under the same
			// current culture.
			if( reader["AuditDate"] != DBNull.Value ) 
				entity.AuditDate = Convert.ToDateTime(reader["AuditDate"].ToString());	
			if( reader["Lindications"] != DBNull.Value )
				entity.Lindications = reader["Lindications"].ToString();
			if (reader["WAYOFBIRTH"] != DBNull.Value)
                entity.WayOfBirth = reader["WAYOFBIRTH"].ToString();
            if (reader["BLOODPIPE"] != DBNull.Value)
                entity.BloodPipe = reader["BLOODPIPE"].ToString();
            if (reader["BLOODPIPEELSE"] != DBNull.Value)
                entity.BloodPipeElse = reader["BLOODPIPEELSE"].ToString();
            if (reader["REMARK"] != DBNull.Value)
                entity.Remark = reader["REMARK"].ToString();
            if (reader["PERINEALTRAITS2"] != DBNull.Value)
                entity.Perinealtraits2 = reader["PERINEALTRAITS2"].ToString();
            if (reader["RAOGENGWEEKS2"] != DBNull.Value)
                entity.Raogengweeks2 = Convert.ToInt32(reader["RAOGENGWEEKS2"]);
            if (reader["RAOGENGWEEKS3"] != DBNull.Value)
                entity.Raogengweeks3 = Convert.ToInt32(reader["RAOGENGWEEKS3"]);
            if (reader["RAOGENGWEEKS4"] != DBNull.Value)
                entity.Raogengweeks4 = Convert.ToInt32(reader["RAOGENGWEEKS4"]);
            if (reader["UmbilicalFour"] != DBNull.Value)
                entity.UmbilicalFour = reader["UmbilicalFour"].ToString();   
            // The AFTERLKPDIAGNOSE column lands in the property whose name ends in 1. Insert and
            // Update read that same property back, so the mapping works in both directions.
            if (reader["AFTERLKPDIAGNOSE"] != DBNull.Value)
                entity.AFTERLKPDIAGNOSE1 = reader["AFTERLKPDIAGNOSE"].ToString();   
			// The optional hook runs after every standard column has been copied. It can therefore
			// read extra columns from the same row or overwrite any property set above. The only
			// caller in this class passes null.
			if (action != null) {
				action(reader, entity);
			}
			
			// Called last, so it comes after every assignment above, including any made by the
			// hook.
			entity.AcceptChange();
			return entity;
		}
		
		/// <summary>
		/// Inserts one delivery row from the entity's mapped properties, including CHILDBIRTHID.
		/// The caller must therefore supply the key; nothing here generates it or looks for an
		/// existing row with the same id.
		/// </summary>
		public int Insert(EntityData.His.DeliveryRoom.DRDeliveryrecordData entity)
		{
			try
			{
				// The column list and the VALUES list are in the same order and must stay paired
				// one to one. Each @name must also have a matching param.Add below. Unlike Update,
				// this statement also writes AuditMan, AuditDate and AuditId.
				string sql = "INSERT INTO DR_DELIVERYRECORD (FETALCHILDBIRTHWAY,REASON,PRODUCEDATE,CAULBREAKMODE,CAULBREAKDATE,PALACEDATE,AMNIOTICFFLUIDPROPERTIES,TURBIDITYLEVEL,AMNIOTICFLUIDQUANTITY,FETALCHILDBIRTHTIME,PLACENTACHILDBIRTHTIME,PLACENTATHICKNESS,PLACENTAWEIGHT,FIRSTTIME,SECONDTIME,THIRDTIME,ALLTIME,PLACENTAINTEGRITY,PLACENTASIZE,LONGNESS,SIZEWIDTH,PLACENTAESPECIALLYCIRCS,TIREMEMBRANEINTEGRITY,AMNIOTICMEMBRANESDEFECT,AMNIOTICMEMBRANESOTHER,UMBILICALCORDLENGTH,UMBILICALCORDCIRCS,AMNIOTICFLUIDPROPERTIES,AMNIOTICFLUIDTURBIDITYLEVEL,AMNIOTICFLUIDELSE,AMNIOTICFLUIDTOTALWEIGHT,PERINEALTRAITS,PERINEALSIZE,SUTUREPINNUMBER,PERINEALELSE,CERVICALTRAITS,CERVICALPOINT,CERVICALDEPTH,CERVICALELSE,SURGERYTYPE,SURGERYELSE,CUTTINGBLOODLOSS,VAGINALBLOODLOSS,GUIDEPERSON,BIRTHPERSON,NURSE,SIGNATURE1,ANNALDATE,ANNALMAN,SYMPTOMSSET,RAOGENGWEEKS,DELIVERYORDER,CHILDBIRTHID,MOTHBH,CURRENTINHOSMARK,tireOrientation,PlacentaWay,SutureSituation,auditState,symptomsSetElse,primaryDiagnosis,AuditMan,AuditDate,AuditId,Lindications, WAYOFBIRTH,BLOODPIPE,BLOODPIPEELSE,REMARK,PERINEALTRAITS2,RAOGENGWEEKS2,RAOGENGWEEKS3,RAOGENGWEEKS4,UmbilicalFour,AFTERLKPDIAGNOSE) "
					+ "VALUES (@FETALCHILDBIRTHWAY,@REASON,@PRODUCEDATE,@CAULBREAKMODE,@CAULBREAKDATE,@PALACEDATE,@AMNIOTICFFLUIDPROPERTIES,@TURBIDITYLEVEL,@AMNIOTICFLUIDQUANTITY,@FETALCHILDBIRTHTIME,@PLACENTACHILDBIRTHTIME,@PLACENTATHICKNESS,@PLACENTAWEIGHT,@FIRSTTIME,@SECONDTIME,@THIRDTIME,@ALLTIME,@PLACENTAINTEGRITY,@PLACENTASIZE,@LONGNESS,@SIZEWIDTH,@PLACENTAESPECIALLYCIRCS,@TIREMEMBRANEINTEGRITY,@AMNIOTICMEMBRANESDEFECT,@AMNIOTICMEMBRANESOTHER,@UMBILICALCORDLENGTH,@UMBILICALCORDCIRCS,@AMNIOTICFLUIDPROPERTIES,@AMNIOTICFLUIDTURBIDITYLEVEL,@AMNIOTICFLUIDELSE,@AMNIOTICFLUIDTOTALWEIGHT,@PERINEALTRAITS,@PERINEALSIZE,@SUTUREPINNUMBER,@PERINEALELSE,@CERVICALTRAITS,@CERVICALPOINT,@CERVICALDEPTH,@CERVICALELSE,@SURGERYTYPE,@SURGERYELSE,@CUTTINGBLOODLOSS,@VAGINALBLOODLOSS,@GUIDEPERSON,@BIRTHPERSON,@NURSE,@SIGNATURE1,@ANNALDATE,@ANNALMAN,@SYMPTOMSSET,@RAOGENGWEEKS,@DELIVERYORDER,@CHILDBIRTHID,@MOTHBH,@CURRENTINHOSMARK,@tireOrientation,@PlacentaWay,@SutureSituation,@auditState,@symptomsSetElse,@primaryDiagnosis,@AuditMan,@AuditDate,@AuditId,@Lindications,@WAYOFBIRTH,@BLOODPIPE,@BLOODPIPEELSE,@REMARK,@PERINEALTRAITS2,@RAOGENGWEEKS2,@RAOGENGWEEKS3,@RAOGENGWEEKS4,@UmbilicalFour,@AFTERLKPDIAGNOSE)";
				// One entry per placeholder. When adding a column, extend the column list, the
				// VALUES list and this block together.
				QueryParameterCollection param = new  QueryParameterCollection();
				param.Add("@FETALCHILDBIRTHWAY", entity.Fetalchildbirthway);
				param.Add("@REASON", entity.Reason);
				param.Add("@PRODUCEDATE", entity.Producedate);
				param.Add("@CAULBREAKMODE", entity.Caulbreakmode);
				param.Add("@CAULBREAKDATE", entity.Caulbreakdate);
				param.Add("@PALACEDATE", entity.Palacedate);
				param.Add("@AMNIOTICFFLUIDPROPERTIES", entity.Amnioticffluidproperties);
				param.Add("@TURBIDITYLEVEL", entity.Turbiditylevel);
				param.Add("@AMNIOTICFLUIDQUANTITY", entity.Amnioticfluidquantity);
				param.Add("@FETALCHILDBIRTHTIME", entity.Fetalchildbirthtime);
				param.Add("@PLACENTACHILDBIRTHTIME", entity.Placentachildbirthtime);
				param.Add("@PLACENTATHICKNESS", entity.Placentathickness);
				param.Add("@PLACENTAWEIGHT", entity.Placentaweight);
				param.Add("@FIRSTTIME", entity.Firsttime);
				param.Add("@SECONDTIME", entity.Secondtime);
				param.Add("@THIRDTIME", entity.Thirdtime);
				param.Add("@ALLTIME", entity.Alltime);
				param.Add("@PLACENTAINTEGRITY", entity.Placentaintegrity);
				param.Add("@PLACENTASIZE", entity.Placentasize);
				param.Add("@LONGNESS", entity.Longness);
				param.Add("@SIZEWIDTH", entity.Sizewidth);
				param.Add("@PLACENTAESPECIALLYCIRCS", entity.Placentaespeciallycircs);
				param.Add("@TIREMEMBRANEINTEGRITY", entity.Tiremembraneintegrity);
				param.Add("@AMNIOTICMEMBRANESDEFECT", entity.Amnioticmembranesdefect);
				param.Add("@AMNIOTICMEMBRANESOTHER", entity.Amnioticmembranesother);
				param.Add("@UMBILICALCORDLENGTH", entity.Umbilicalcordlength);
				param.Add("@UMBILICALCORDCIRCS", entity.Umbilicalcordcircs);
				param.Add("@AMNIOTICFLUIDPROPERTIES", entity.Amnioticfluidproperties);
				param.Add("@AMNIOTICFLUIDTURBIDITYLEVEL", entity.Amnioticfluidturbiditylevel);
				param.Add("@AMNIOTICFLUIDELSE", entity.Amnioticfluidelse);
				param.Add("@AMNIOTICFLUIDTOTALWEIGHT", entity.Amnioticfluidtotalweight);
				param.Add("@PERINEALTRAITS", entity.Perinealtraits);
				param.Add("@PERINEALSIZE", entity.Perinealsize);
				param.Add("@SUTUREPINNUMBER", entity.Suturepinnumber);
				param.Add("@PERINEALELSE", entity.Perinealelse);
				param.Add("@CERVICALTRAITS", entity.Cervicaltraits);
				param.Add("@CERVICALPOINT", entity.Cervicalpoint);
				param.Add("@CERVICALDEPTH", entity.Cervicaldepth);
				param.Add("@CERVICALELSE", entity.Cervicalelse);
				param.Add("@SURGERYTYPE", entity.Surgerytype);
				param.Add("@SURGERYELSE", entity.Surgeryelse);
				param.Add("@CUTTINGBLOODLOSS", entity.Cuttingbloodloss);
				param.Add("@VAGINALBLOODLOSS", entity.Vaginalbloodloss);
				param.Add("@GUIDEPERSON", entity.Guideperson);
				param.Add("@BIRTHPERSON", entity.Birthperson);
				param.Add("@NURSE", entity.Nurse);
				param.Add("@SIGNATURE1", entity.Signature1);
				param.Add("@ANNALDATE", entity.Annaldate);
				param.Add("@ANNALMAN", entity.Annalman);
				param.Add("@SYMPTOMSSET", entity.Symptomsset);
				param.Add("@RAOGENGWEEKS", entity.Raogengweeks);
				param.Add("@DELIVERYORDER", entity.Deliveryorder);
				param.Add("@CHILDBIRTHID", entity.Childbirthid);
				param.Add("@MOTHBH", entity.Mothbh);
				param.Add("@CURRENTINHOSMARK", entity.Currentinhosmark);
				param.Add("@tireOrientation", entity.TireOrientation);
				param.Add("@PlacentaWay", entity.PlacentaWay);
				param.Add("@SutureSituation", entity.SutureSituation);
				param.Add("@auditState", entity.AuditState);
				param.Add("@symptomsSetElse", entity.SymptomsSetElse);
				param.Add("@primaryDiagnosis", entity.PrimaryDiagnosis);
				param.Add("@AuditMan",entity.AuditMan);
				param.Add("@AuditDate",entity.AuditDate);
				param.Add("@AuditId",entity.AuditId);
                param.Add("@Lindications", entity.Lindications);
                param.Add("@WAYOFBIRTH", entity.WayOfBirth);
                param.Add("@BLOODPIPE", entity.BloodPipe);
                param.Add("@BLOODPIPEELSE", entity.BloodPipeElse);
                param.Add("@REMARK", entity.Remark);
                param.Add("@PERINEALTRAITS2", entity.Perinealtraits2);
                param.Add("@RAOGENGWEEKS2", entity.Raogengweeks2);
                param.Add("@RAOGENGWEEKS3", entity.Raogengweeks3);
                param.Add("@RAOGENGWEEKS4", entity.Raogengweeks4);
                param.Add("@UmbilicalFour", entity.UmbilicalFour);
                param.Add("@AFTERLKPDIAGNOSE", entity.AFTERLKPDIAGNOSE1);
				// Returns what data.ExecuteNonQuery reports for the single INSERT. No generated
				// key is read back.
				return data.ExecuteNonQuery(sql, param);
			}
			catch(Exception ex)
			{
				// The original exception is kept as the inner exception, so the database error and
				// its stack survive. Callers catch LogonException rather than provider-specific
				// exception types.
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// Writes only auditState, AuditMan, AuditDate and AuditId, and leaves the clinical columns
		/// untouched. Every row whose CHILDBIRTHID matches is changed. This is the only method here
		/// that changes AuditMan, AuditDate or AuditId on an existing row. It returns what
		/// data.ExecuteNonQuery reports for the UPDATE.
		/// </summary>
		public int UpdateAuditState(EntityData.His.DeliveryRoom.DRDeliveryrecordData entity)
        {
            try
            {
                string sql = "UPDATE DR_DELIVERYRECORD SET auditState=@auditState,AuditMan=@AuditMan,AuditDate=@AuditDate,AuditId=@AuditId WHERE CHILDBIRTHID=@CHILDBIRTHID";
                QueryParameterCollection param = new QueryParameterCollection();
                param.Add("@CHILDBIRTHID", entity.Childbirthid);
                param.Add("@auditState", entity.AuditState);
                param.Add("@AuditMan", entity.AuditMan);
                param.Add("@AuditDate", entity.AuditDate);
                param.Add("@AuditId", entity.AuditId);
                return data.ExecuteNonQuery(sql, param);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


		/// <summary>
		/// Overwrites every content column of the row identified by entity.Childbirthid with the
		/// entity's current values, including properties the caller never set. To change a few
		/// fields, load the row with GetByPrimaryKey, modify it and pass it back, so the other
		/// columns keep their stored values.
		/// </summary>
		public int Update(EntityData.His.DeliveryRoom.DRDeliveryrecordData entity)
		{
			try
			{
                // CHILDBIRTHID appears only in the WHERE clause, so this method cannot change the
                // key. auditState is written here, but AuditMan, AuditDate and AuditId are not, so
                // those three keep the values written by Insert or UpdateAuditState.
                string sql = "UPDATE DR_DELIVERYRECORD SET FETALCHILDBIRTHWAY=@FETALCHILDBIRTHWAY,REASON=@REASON,PRODUCEDATE=@PRODUCEDATE,CAULBREAKMODE=@CAULBREAKMODE,CAULBREAKDATE=@CAULBREAKDATE,PALACEDATE=@PALACEDATE,AMNIOTICFFLUIDPROPERTIES=@AMNIOTICFFLUIDPROPERTIES,TURBIDITYLEVEL=@TURBIDITYLEVEL,AMNIOTICFLUIDQUANTITY=@AMNIOTICFLUIDQUANTITY,FETALCHILDBIRTHTIME=@FETALCHILDBIRTHTIME,PLACENTACHILDBIRTHTIME=@PLACENTACHILDBIRTHTIME,PLACENTATHICKNESS=@PLACENTATHICKNESS,PLACENTAWEIGHT=@PLACENTAWEIGHT,FIRSTTIME=@FIRSTTIME,SECONDTIME=@SECONDTIME,THIRDTIME=@THIRDTIME,ALLTIME=@ALLTIME,PLACENTAINTEGRITY=@PLACENTAINTEGRITY,PLACENTASIZE=@PLACENTASIZE,LONGNESS=@LONGNESS,SIZEWIDTH=@SIZEWIDTH,PLACENTAESPECIALLYCIRCS=@PLACENTAESPECIALLYCIRCS,TIREMEMBRANEINTEGRITY=@TIREMEMBRANEINTEGRITY,AMNIOTICMEMBRANESDEFECT=@AMNIOTICMEMBRANESDEFECT,AMNIOTICMEMBRANESOTHER=@AMNIOTICMEMBRANESOTHER,UMBILICALCORDLENGTH=@UMBILICALCORDLENGTH,UMBILICALCORDCIRCS=@UMBILICALCORDCIRCS,AMNIOTICFLUIDPROPERTIES=@AMNIOTICFLUIDPROPERTIES,AMNIOTICFLUIDTURBIDITYLEVEL=@AMNIOTICFLUIDTURBIDITYLEVEL,AMNIOTICFLUIDELSE=@AMNIOTICFLUIDELSE,AMNIOTICFLUIDTOTALWEIGHT=@AMNIOTICFLUIDTOTALWEIGHT,PERINEALTRAITS=@PERINEALTRAITS,PERINEALSIZE=@PERINEALSIZE,SUTUREPINNUMBER=@SUTUREPINNUMBER,PERINEALELSE=@PERINEALELSE,CERVICALTRAITS=@CERVICALTRAITS,CERVICALPOINT=@CERVICALPOINT,CERVICALDEPTH=@CERVICALDEPTH,CERVICALELSE=@CERVICALELSE,SURGERYTYPE=@SURGERYTYPE,SURGERYELSE=@SURGERYELSE,CUTTINGBLOODLOSS=@CUTTINGBLOODLOSS,VAGINALBLOODLOSS=@VAGINALBLOODLOSS,GUIDEPERSON=@GUIDEPERSON,BIRTHPERSON=@BIRTHPERSON,NURSE=@NURSE,SIGNATURE1=@SIGNATURE1,ANNALDATE=@ANNALDATE,ANNALMAN=@ANNALMAN,SYMPTOMSSET=@SYMPTOMSSET,RAOGENGWEEKS=@RAOGENGWEEKS,DELIVERYORDER=@DELIVERYORDER,MOTHBH=@MOTHBH,CURRENTINHOSMARK=@CURRENTINHOSMARK,tireOrientation=@tireOrientation,PlacentaWay=@PlacentaWay,SutureSituation=@SutureSituation,auditState=@auditState,symptomsSetElse=@symptomsSetElse,primaryDiagnosis=@primaryDiagnosis,Lindications=@Lindications,PERINEALTRAITS2=@PERINEALTRAITS2,UmbilicalFour=@UmbilicalFour ,WAYOFBIRTH=@WAYOFBIRTH,BLOODPIPE=@BLOODPIPE,BLOODPIPEELSE=@BLOODPIPEELSE,REMARK=@REMARK,RAOGENGWEEKS2=@RAOGENGWEEKS2,RAOGENGWEEKS3=@RAOGENGWEEKS3,RAOGENGWEEKS4=@RAOGENGWEEKS4,AFTERLKPDIAGNOSE=@AFTERLKPDIAGNOSE  WHERE CHILDBIRTHID=@CHILDBIRTHID";

                QueryParameterCollection param = new QueryParameterCollection();
                param.Add("@FETALCHILDBIRTHWAY", entity.Fetalchildbirthway);
                param.Add("@REASON", entity.Reason);
                param.Add("@PRODUCEDATE", entity.Producedate);
                param.Add("@CAULBREAKMODE", entity.Caulbreakmode);
                param.Add("@CAULBREAKDATE", entity.Caulbreakdate);
                param.Add("@PALACEDATE", entity.Palacedate);
                param.Add("@AMNIOTICFFLUIDPROPERTIES", entity.Amnioticffluidproperties);
                param.Add("@TURBIDITYLEVEL", entity.Turbiditylevel);
                param.Add("@AMNIOTICFLUIDQUANTITY", entity.Amnioticfluidquantity);
                param.Add("@FETALCHILDBIRTHTIME", entity.Fetalchildbirthtime);
                param.Add("@PLACENTACHILDBIRTHTIME", entity.Placentachildbirthtime);
                param.Add("@PLACENTATHICKNESS", entity.Placentathickness);
                param.Add("@PLACENTAWEIGHT", entity.Placentaweight);
                param.Add("@FIRSTTIME", entity.Firsttime);
                param.Add("@SECONDTIME", entity.Secondtime);
                param.Add("@THIRDTIME", entity.Thirdtime);
                param.Add("@ALLTIME", entity.Alltime);
                param.Add("@PLACENTAINTEGRITY", entity.Placentaintegrity);
                param.Add("@PLACENTASIZE", entity.Placentasize);
                param.Add("@LONGNESS", entity.Longness);
                param.Add("@SIZEWIDTH", entity.Sizewidth);
                param.Add("@PLACENTAESPECIALLYCIRCS", entity.Placentaespeciallycircs);
                param.Add("@TIREMEMBRANEINTEGRITY", entity.Tiremembraneintegrity);
                param.Add("@AMNIOTICMEMBRANESDEFECT", entity.Amnioticmembranesdefect);
                param.Add("@AMNIOTICMEMBRANESOTHER", entity.Amnioticmembranesother);
                param.Add("@UMBILICALCORDLENGTH", entity.Umbilicalcordlength);
                param.Add("@UMBILICALCORDCIRCS", entity.Umbilicalcordcircs);
                param.Add("@AMNIOTICFLUIDPROPERTIES", entity.Amnioticfluidproperties);
                param.Add("@AMNIOTICFLUIDTURBIDITYLEVEL", entity.Amnioticfluidturbiditylevel);
                param.Add("@AMNIOTICFLUIDELSE", entity.Amnioticfluidelse);
                param.Add("@AMNIOTICFLUIDTOTALWEIGHT", entity.Amnioticfluidtotalweight);
                param.Add("@PERINEALTRAITS", entity.Perinealtraits);
                param.Add("@PERINEALSIZE", entity.Perinealsize);
                param.Add("@SUTUREPINNUMBER", entity.Suturepinnumber);
                param.Add("@PERINEALELSE", entity.Perinealelse);
                param.Add("@CERVICALTRAITS", entity.Cervicaltraits);
                param.Add("@CERVICALPOINT", entity.Cervicalpoint);
                param.Add("@CERVICALDEPTH", entity.Cervicaldepth);
                param.Add("@CERVICALELSE", entity.Cervicalelse);
                param.Add("@SURGERYTYPE", entity.Surgerytype);
                param.Add("@SURGERYELSE", entity.Surgeryelse);
                param.Add("@CUTTINGBLOODLOSS", entity.Cuttingbloodloss);
                param.Add("@VAGINALBLOODLOSS", entity.Vaginalbloodloss);
                param.Add("@GUIDEPERSON", entity.Guideperson);
                param.Add("@BIRTHPERSON", entity.Birthperson);
                param.Add("@NURSE", entity.Nurse);
                param.Add("@SIGNATURE1", entity.Signature1);
                param.Add("@ANNALDATE", entity.Annaldate);
                param.Add("@ANNALMAN", entity.Annalman);
                param.Add("@SYMPTOMSSET", entity.Symptomsset);
                param.Add("@RAOGENGWEEKS", entity.Raogengweeks);
                param.Add("@DELIVERYORDER", entity.Deliveryorder);
                param.Add("@MOTHBH", entity.Mothbh);
                // This parameter feeds only the WHERE clause; the SET list has no CHILDBIRTHID.
                param.Add("@CHILDBIRTHID", entity.Childbirthid);
                param.Add("@CURRENTINHOSMARK", entity.Currentinhosmark);
                param.Add("@tireOrientation", entity.TireOrientation);
                param.Add("@PlacentaWay", entity.PlacentaWay);
                param.Add("@SutureSituation", entity.SutureSituation);
                param.Add("@auditState", entity.AuditState);
                param.Add("@symptomsSetElse", entity.SymptomsSetElse);
                param.Add("@primaryDiagnosis", entity.PrimaryDiagnosis);                

                param.Add("@Lindications", entity.Lindications);
                param.Add("@WAYOFBIRTH", entity.WayOfBirth);
                param.Add("@BLOODPIPE", entity.BloodPipe);
                param.Add("@BLOODPIPEELSE", entity.BloodPipeElse);
                param.Add("@REMARK", entity.Remark);
                param.Add("@PERINEALTRAITS2", entity.Perinealtraits2);
                param.Add("@RAOGENGWEEKS2", entity.Raogengweeks2);
                param.Add("@RAOGENGWEEKS3", entity.Raogengweeks3);
                param.Add("@RAOGENGWEEKS4", entity.Raogengweeks4);
                param.Add("@UmbilicalFour", entity.UmbilicalFour);
                param.Add("@AFTERLKPDIAGNOSE", entity.AFTERLKPDIAGNOSE1);
				return data.ExecuteNonQuery(sql, param);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}	
		}

		
		/// <summary>
		/// Deletes every DR_DELIVERYRECORD row with this CHILDBIRTHID. The statement names no other
		/// table, so DR_babyInfo rows, which the reports join on childbirthId, are not part of it.
		/// </summary>
		public int Delete(String childbirthid)
		{
			try
			{
				string sql = "DELETE FROM DR_DELIVERYRECORD WHERE CHILDBIRTHID=@CHILDBIRTHID";
				QueryParameterCollection param = new  QueryParameterCollection();
                // The id is bound as a parameter, so it needs no quoting.
                param.Add("@CHILDBIRTHID",childbirthid);
				return data.ExecuteNonQuery(sql, param);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}	
		}
		
		/// <summary>
		/// Same as GetAll(null, null): the default column list with no ordering.
		/// </summary>
		public EntityList<EntityData.His.DeliveryRoom.DRDeliveryrecordData> GetAll()
		{
			return GetAll(null, null);
		}
		
		/// <summary>
		/// The flag decides what context means. True makes it an ORDER BY expression; false makes
		/// it a complete SELECT that replaces the default. For example, GetAll(true, "PRODUCEDATE
		/// DESC") runs the default SELECT followed by " ORDER BY PRODUCEDATE DESC".
		/// </summary>
		public EntityList<EntityData.His.DeliveryRoom.DRDeliveryrecordData> GetAll(bool isOrderBy,string context)
		{
			if (isOrderBy)
			{
				return GetAll(context, null);
			}
			
			return GetAll(null, context);
		}
		
		/// <summary>
		/// The main list query. Both arguments are optional: null or empty means no ordering and
		/// the default SELECT. The result is an empty list when no rows come back, never null.
		/// </summary>
		public EntityList<EntityData.His.DeliveryRoom.DRDeliveryrecordData> GetAll(string orderBy, string sqlText)
		{
			try
			{
				EntityList<EntityData.His.DeliveryRoom.DRDeliveryrecordData> myList = new EntityList<EntityData.His.DeliveryRoom.DRDeliveryrecordData>();
			
				// The keyword and its leading space are added here, so callers pass only the
				// expression. For example, "DELIVERYORDER" becomes " ORDER BY DELIVERYORDER".
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
				
				// A custom sqlText is used as given, with the ordering appended. It must therefore
				// end where an ORDER BY may follow, and it must return every column GetData reads.
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT FETALCHILDBIRTHWAY,REASON,PRODUCEDATE,CAULBREAKMODE,CAULBREAKDATE,PALACEDATE,AMNIOTICFFLUIDPROPERTIES,TURBIDITYLEVEL,AMNIOTICFLUIDQUANTITY,FETALCHILDBIRTHTIME,PLACENTACHILDBIRTHTIME,PLACENTATHICKNESS,PLACENTAWEIGHT,FIRSTTIME,SECONDTIME,THIRDTIME,ALLTIME,PLACENTAINTEGRITY,PLACENTASIZE,LONGNESS,SIZEWIDTH,PLACENTAESPECIALLYCIRCS,TIREMEMBRANEINTEGRITY,AMNIOTICMEMBRANESDEFECT,AMNIOTICMEMBRANESOTHER,UMBILICALCORDLENGTH,UMBILICALCORDCIRCS,AMNIOTICFLUIDPROPERTIES,AMNIOTICFLUIDTURBIDITYLEVEL,AMNIOTICFLUIDELSE,AMNIOTICFLUIDTOTALWEIGHT,PERINEALTRAITS,PERINEALSIZE,SUTUREPINNUMBER,PERINEALELSE,CERVICALTRAITS,CERVICALPOINT,CERVICALDEPTH,CERVICALELSE,SURGERYTYPE,SURGERYELSE,CUTTINGBLOODLOSS,VAGINALBLOODLOSS,GUIDEPERSON,BIRTHPERSON,NURSE,SIGNATURE1,ANNALDATE,ANNALMAN,SYMPTOMSSET,RAOGENGWEEKS,DELIVERYORDER,CHILDBIRTHID,MOTHBH,CURRENTINHOSMARK,tireOrientation,PlacentaWay,SutureSituation,auditState,symptomsSetElse,primaryDiagnosis,Lindications,AuditMan,AuditDate,AuditId,WAYOFBIRTH,BLOODPIPE,BLOODPIPEELSE,REMARK,PERINEALTRAITS2,RAOGENGWEEKS2,RAOGENGWEEKS3,RAOGENGWEEKS4,UmbilicalFour,AFTERLKPDIAGNOSE FROM DR_DELIVERYRECORD" + orderBy : sqlText + orderBy;
					
				// The reader is disposed when the block exits, even if mapping a row throws
				// partway through.
				using(var reader = data.ExecuteReader(sqlText))
				{
				
					// Each Read advances to the next row and GetData maps it, so the list keeps
					// the order in which the database returns rows.
					while(reader.Read())
					{
						EntityData.His.DeliveryRoom.DRDeliveryrecordData entity = GetData(reader);
						myList.Add(entity);
					}
				}
				return myList;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}	
		}
		
		/// <summary>
		/// Applies whereClause to the default SELECT, with no ordering.
		/// </summary>
		public EntityList<EntityData.His.DeliveryRoom.DRDeliveryrecordData> Get(string whereClause)
		{			
			return Get(whereClause,null, null);
		}
		
		/// <summary>
		/// Follows the same flag rule as GetAll: true makes context the ORDER BY expression, false
		/// makes it a replacement SELECT. whereClause is applied in both cases.
		/// </summary>
		public EntityList<EntityData.His.DeliveryRoom.DRDeliveryrecordData> Get(string whereClause,bool isOrderBy,string context)
		{
			if (isOrderBy)
			{
				return Get(whereClause, context, null);
			}
			
			return Get(whereClause,null, context);
		}
		
		/// <summary>
		/// The main filtered query. whereClause is a bare condition without the WHERE keyword,
		/// inserted as text rather than as a parameter, so any literal value must already be quoted
		/// inside it.
		/// </summary>
		public EntityList<EntityData.His.DeliveryRoom.DRDeliveryrecordData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
				EntityList<EntityData.His.DeliveryRoom.DRDeliveryrecordData> myList = new EntityList<EntityData.His.DeliveryRoom.DRDeliveryrecordData>();
			
				// For example, "CURRENTINHOSMARK=1" becomes " WHERE CURRENTINHOSMARK=1". An empty
				// string adds nothing, and every row is returned.
				whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
				
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
				
				// The pieces are joined as SELECT, then WHERE, then ORDER BY. A custom sqlText
				// must therefore contain no WHERE of its own when whereClause is not empty, or the
				// statement ends up with two WHERE keywords.
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT FETALCHILDBIRTHWAY,REASON,PRODUCEDATE,CAULBREAKMODE,CAULBREAKDATE,PALACEDATE,AMNIOTICFFLUIDPROPERTIES,TURBIDITYLEVEL,AMNIOTICFLUIDQUANTITY,FETALCHILDBIRTHTIME,PLACENTACHILDBIRTHTIME,PLACENTATHICKNESS,PLACENTAWEIGHT,FIRSTTIME,SECONDTIME,THIRDTIME,ALLTIME,PLACENTAINTEGRITY,PLACENTASIZE,LONGNESS,SIZEWIDTH,PLACENTAESPECIALLYCIRCS,TIREMEMBRANEINTEGRITY,AMNIOTICMEMBRANESDEFECT,AMNIOTICMEMBRANESOTHER,UMBILICALCORDLENGTH,UMBILICALCORDCIRCS,AMNIOTICFLUIDPROPERTIES,AMNIOTICFLUIDTURBIDITYLEVEL,AMNIOTICFLUIDELSE,AMNIOTICFLUIDTOTALWEIGHT,PERINEALTRAITS,PERINEALSIZE,SUTUREPINNUMBER,PERINEALELSE,CERVICALTRAITS,CERVICALPOINT,CERVICALDEPTH,CERVICALELSE,SURGERYTYPE,SURGERYELSE,CUTTINGBLOODLOSS,VAGINALBLOODLOSS,GUIDEPERSON,BIRTHPERSON,NURSE,SIGNATURE1,ANNALDATE,ANNALMAN,SYMPTOMSSET,RAOGENGWEEKS,DELIVERYORDER,CHILDBIRTHID,MOTHBH,CURRENTINHOSMARK,tireOrientation,PlacentaWay,SutureSituation,auditState,symptomsSetElse,primaryDiagnosis,Lindications,AuditMan,AuditDate,AuditId,WAYOFBIRTH,BLOODPIPE,BLOODPIPEELSE,REMARK,PERINEALTRAITS2,RAOGENGWEEKS2,RAOGENGWEEKS3,RAOGENGWEEKS4,UmbilicalFour,AFTERLKPDIAGNOSE FROM DR_DELIVERYRECORD" + whereClause + orderBy : sqlText + whereClause + orderBy;
				
				using(var reader = data.ExecuteReader(sqlText))
				{
				
					while(reader.Read())
					{
						EntityData.His.DeliveryRoom.DRDeliveryrecordData entity = GetData(reader);
						myList.Add(entity);
					}
				}
				return myList;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}	
		}
		
		/// <summary>
		/// Looks up a record by CHILDBIRTHID using the default SELECT *.
		/// </summary>
		public EntityData.His.DeliveryRoom.DRDeliveryrecordData GetByPrimaryKey(String childbirthid)
		{
			return GetByPrimaryKey(childbirthid, null);
		}
		
		public EntityData.His.DeliveryRoom.DRDeliveryrecordData GetByPrimaryKey(String childbirthid, string sqlText)
		{
			try
			{
				EntityData.His.DeliveryRoom.DRDeliveryrecordData entity = null;
				
				// A custom sqlText replaces the whole statement, WHERE clause included. The
				// default SELECT * returns the table's own columns, so GetData finds its names as
				// long as the table has them.
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT * FROM DR_DELIVERYRECORD WHERE CHILDBIRTHID=@CHILDBIRTHID" : sqlText;
				
				QueryParameterCollection param = new  QueryParameterCollection();
				param.Add("@CHILDBIRTHID", childbirthid);
					
				using(var reader = data.ExecuteReader(sqlText, param))
				{
					// If several rows share the id, each is mapped in turn and only the last one
					// is kept.
					while(reader.Read())
					{
						entity = GetData(reader);
					}
				}
				// Null here means not found, so callers must check before using the result.
				return entity;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}	
		}


        /// <summary>
        ///  获得where条件的数据
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public String[] GetDeliveryId(String where)
        {

            // Stays null only when the query throws, and then the method throws as well. Callers
            // therefore get either an array or an exception.
            String[] result = null;
            String sqlText = "";
            try
            {
                // The 'where 1=1' lets the caller's text be appended as it is. That text must
                // begin with its own AND, such as " and MOTHBH=...". Without the AND the SQL reads
                // '1=1 MOTHBH=...' and fails.
                sqlText = " select childbirthId from DR_deliveryRecord where 1=1 ";

                // A null or empty filter returns the CHILDBIRTHID of every row in the table.
                if (where != null && where.Length > 0)
                {
                    sqlText = sqlText + where;
                }

                DataSet ds = data.ExecuteDataset(sqlText);
                // The array length equals the row count, so zero rows give an empty array rather
                // than null.
                result = new String[ds.Tables[0].Rows.Count];
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // string.Concat turns a DBNull id into an empty string and any other value
                        // into its ToString form, so the array never holds DBNull.
                        result[i] = string.Concat(ds.Tables[0].Rows[i][0]);
                    }
                }
                          
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            return result;
        }


        #region 
        /// <summary>
        /// 根据条件获取产妇分娩信息
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public DataTable GetDeliveryQuoted(String where)
        {
            DataTable result = new DataTable();
            String sqlText = "";
            try
            {
                // Two SELECTs joined by UNION ALL, differing only in the table behind alias H:
                // H_INHOS_RECORD in the first, H_LEAVEHOS_RECORD in the second. The caller's where
                // text is appended to both, so it may use any alias both share (DR, H, TP, TF, S,
                // DF, ddr) and must start with AND. The delivery and first-visit rows are
                // left-joined, so an antepartum row with no delivery still appears, with a NULL
                // FETALCHILDBIRTHTIME. GestationalWeeks, ddrWeeks and ddrDays are the constants ''
                // and 0 in every row.
                sqlText = " select tp.PATIENTNAME, DR.BIRTHREGISTRATION,tp.AGE,H.INHOSID,H.OFFICEBEDID,TF.OFFICE,"
                         + " H.CURRENTINHOSMARK,DR.GESTATIONPERIOD,DF.FETALYIELDFREQUENCY,DF.ATTIMES,'' GestationalWeeks,DF.BIRTHREGISTRATION,ddr.FETALCHILDBIRTHTIME,"
                         + " 0 as ddrWeeks,0 as ddrDays "
                         + " from DR_ANTEPARTUMCHECKIN DR"
                         + " inner join H_INHOS_RECORD H on DR.CURRENTINHOSMARK = H.CURRENTINHOSMARK and DR.INHOSID = H.INHOSID "
                         + " inner join T_PATIENT_INFO TP on H.DIAGNOSEID = TP.DIAGNOSEID "
                         + " inner join T_OFFICE TF on H.INHOSOFFICEID = TF.OFFICEID  "
                         + " inner join S_CHARGE_KIND S on S.CHARGEKINDID = H.FEETYPEID "
                         + " left join DR_FIRSTVISITRECORD DF on DR.BIRTHREGISTRATION=DF.BIRTHREGISTRATION	 "
						 + " left join DR_deliveryRecord ddr on ddr.mothBh=H.INHOSID and H.CURRENTINHOSMARK=ddr.CURRENTINHOSMARK"
                         + " where     1=1 " 
                         + where
                         + " union all"
                         + " select tp.PATIENTNAME, DR.BIRTHREGISTRATION,tp.AGE,H.INHOSID,H.OFFICEBEDID,TF.OFFICE,"
                         + " H.CURRENTINHOSMARK,DR.GESTATIONPERIOD,DF.FETALYIELDFREQUENCY,DF.ATTIMES,'' GestationalWeeks,DF.BIRTHREGISTRATION,ddr.FETALCHILDBIRTHTIME,"
                         + " 0 as ddrWeeks,0 as ddrDays "
                         + " from DR_ANTEPARTUMCHECKIN DR"
                         + " inner join H_LEAVEHOS_RECORD H on DR.CURRENTINHOSMARK = H.CURRENTINHOSMARK and DR.INHOSID = H.INHOSID "
                         + " inner join T_PATIENT_INFO TP on H.DIAGNOSEID = TP.DIAGNOSEID "
                         + " inner join T_OFFICE TF on H.INHOSOFFICEID = TF.OFFICEID  "
                         + " inner join S_CHARGE_KIND S on S.CHARGEKINDID = H.FEETYPEID "
                         + " left join DR_FIRSTVISITRECORD DF on DR.BIRTHREGISTRATION=DF.BIRTHREGISTRATION	 "
						 + " left join DR_deliveryRecord ddr on ddr.mothBh=H.INHOSID and H.CURRENTINHOSMARK=ddr.CURRENTINHOSMARK"
                         + " where     1=1  "
                         + where;

                // Only the first table of the DataSet is returned. UNION ALL removes no
                // duplicates, so a patient matched in both admission tables appears twice.
                DataSet ds = data.ExecuteDataset(sqlText);
                result = ds.Tables[0];
               
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            return result;
        }
        #endregion

        /// <summary>
        /// 获取产妇为分娩病历
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public DataTable GetDeliveryList(string where)
        {
            DataTable result = new DataTable();
            String sqlText = "";
            try
            {
                // Same two-branch shape as GetDeliveryQuoted, but every join is inner. Only
                // patients with both a first-visit record and a delivery record are listed. No DF
                // or S column is selected, so DISTINCT collapses rows repeated by several matching
                // DF or S rows, but only within each branch; UNION ALL keeps repeats across the
                // two branches. The where text follows '1=1' in both branches and must start with
                // AND.
                sqlText = " select distinct ddr.CHILDBIRTHID,"
                         + " tp.PATIENTNAME,ddr.FETALCHILDBIRTHWAY, H.INHOSID,H.OFFICEBEDID,ddr.DELIVERYORDER,ddr.PRODUCEDATE,"
                         + " ddr.CURRENTINHOSMARK,TF.OFFICE,DR.BIRTHREGISTRATION "
                         + " from DR_ANTEPARTUMCHECKIN DR "
                         + " inner join H_INHOS_RECORD H on DR.CURRENTINHOSMARK = H.CURRENTINHOSMARK and DR.INHOSID = H.INHOSID "
                         + " inner join T_PATIENT_INFO TP on H.DIAGNOSEID = TP.DIAGNOSEID "
                         + " inner join T_OFFICE TF on H.INHOSOFFICEID = TF.OFFICEID  "
                         + " inner join S_CHARGE_KIND S on S.CHARGEKINDID = H.FEETYPEID "
                         + " inner join DR_FIRSTVISITRECORD DF on DR.BIRTHREGISTRATION=DF.BIRTHREGISTRATION	 "
						 + " inner join DR_deliveryRecord ddr on ddr.mothBh=H.INHOSID and H.CURRENTINHOSMARK=ddr.CURRENTINHOSMARK "
                         + " where    1=1 "
                         + where
                         + " union all "
                         + " select distinct ddr.CHILDBIRTHID,"
                         + " tp.PATIENTNAME,ddr.FETALCHILDBIRTHWAY,H.INHOSID,H.OFFICEBEDID,ddr.DELIVERYORDER,ddr.PRODUCEDATE,"
                         + " ddr.CURRENTINHOSMARK,TF.OFFICE,DR.BIRTHREGISTRATION  "
                         + " from DR_ANTEPARTUMCHECKIN DR "
                         + " inner join H_LEAVEHOS_RECORD H on DR.CURRENTINHOSMARK = H.CURRENTINHOSMARK and DR.INHOSID = H.INHOSID "
                         + " inner join T_PATIENT_INFO TP on H.DIAGNOSEID = TP.DIAGNOSEID "
                         + " inner join T_OFFICE TF on H.INHOSOFFICEID = TF.OFFICEID  "
                         + " inner join S_CHARGE_KIND S on S.CHARGEKINDID = H.FEETYPEID "
                         + " inner join DR_FIRSTVISITRECORD DF on DR.BIRTHREGISTRATION=DF.BIRTHREGISTRATION	 "
						 + " inner join DR_deliveryRecord ddr on ddr.mothBh=H.INHOSID and H.CURRENTINHOSMARK=ddr.CURRENTINHOSMARK "
                         + " where     1=1  "
                         + where;

                // No ORDER BY is given, so rows come back in whatever order the database produces.
                DataSet ds = data.ExecuteDataset(sqlText);
                result = ds.Tables[0];
                
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            return result;
        }



        #region  根据条件获取产妇分娩表记录表 两表联合查询
        /// <summary>
        /// 根据条件获取产妇分娩表记录表 两表联合查询
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public DataTable GetDeliveryAndBabyList(String where)
        {
            DataTable result = new DataTable();
            String sqlText = "";
            try
            {
                // Each delivery row is repeated once per matching DR_babyInfo row: a delivery with
                // two babies gives two rows with the same ddr columns. A delivery with no baby row
                // is dropped by the inner join. Only the four named baby columns are added to
                // ddr.*.
                sqlText = " select ddr.*,baby.birthWeight,baby.birthWere,baby.sex,baby.deformity"
                         + " from  DR_deliveryRecord ddr inner join DR_babyInfo baby"
                         + " on ddr.childbirthId=baby.childbirthId "
                         + " where 1=1 ";

                // The where text is appended only when it is not empty. Because it follows '1=1',
                // it must begin with AND.
                if (where != null && where.Length > 0)
                {
                    sqlText = sqlText + where;
                }

                DataSet ds = data.ExecuteDataset(sqlText);
                result = ds.Tables[0];

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            return result;
        }
        #endregion

        #region  根据条件获取分娩次数
        /// <summary>
        /// 根据条件获取分娩次数
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public int GetMaxDeliveryOrder(String where)
        {
            int result = 0;
            DataTable wasdeliveryTable = new DataTable();
            String sqlText = "";
            try
            {
                // MAX over no matching rows still returns one row holding NULL, which is why the
                // conversion below needs its fallback to "0".
                sqlText = "select max(deliveryOrder) from DR_deliveryRecord where 1=1 ";

                if (where != null && where.Length > 0)
                {
                    sqlText = sqlText + where;
                }

                DataSet ds = data.ExecuteDataset(sqlText);
                wasdeliveryTable = ds.Tables[0];
                if (wasdeliveryTable != null && wasdeliveryTable.Rows.Count > 0)
                {
                    // A NULL cell comes back as DBNull, whose ToString is empty, so it maps to "0"
                    // and the result is 0. With DELIVERYORDER values 1 and 2 matching, the cell
                    // holds 2 and the method returns 2. The cell's text is parsed, so it must read
                    // as a whole number.
                    result = Convert.ToInt32(wasdeliveryTable.Rows[0][0] != null && wasdeliveryTable.Rows[0][0].ToString() != "" ? wasdeliveryTable.Rows[0][0].ToString() : "0");
                }

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            return result;
        }
        #endregion

        /// <summary>
        /// 打印输出
        /// </summary>
        /// <param name="where"></param>
        /// <param name="isOperation">1是剖宫产，0是普通</param>
        /// <returns></returns>
        public DataTable PrintToDataTable(String where, int isOperation)
        {
            DataTable result = new DataTable();
          
            String sqlText = "";
            try
            {
                // Only 1 selects the query restricted to the FETALCHILDBIRTHWAY literal that the
                // isOperation doc ties to that value; every other number, not just 0, takes the
                // general branch. In the restricted query's second branch the literal is followed
                // directly by the caller's text, so that text must start with a space as well as
                // with AND.
                if (isOperation == 1)
                {
                    // Each branch joins antepartum, admission, patient, delivery and baby rows.
                    // UNION ALL merges the H_INHOS_RECORD and H_LEAVEHOS_RECORD branches into Q,
                    // and SELECT DISTINCT Q.* drops rows that are identical in every column. The
                    // outer query then numbers the rows with ROW_NUMBER by FetalChildbirthTime
                    // descending, so the newest birth gets ROWNUMBER 1. The left join to
                    // DR_CHILDBIRTHBABYCHECKLIST repeats a baby once per checklist row. TOTALONE,
                    // TOTALFIVE and TOTALTEN are always 0.
                    sqlText = " select  ROW_NUMBER() OVER(ORDER BY T.FetalChildbirthTime DESC) AS ROWNUMBER,T.* from (select Distinct Q.* from ( select DR.EDUCATIONALLEVEL,DR.GESTATIONPERIOD,ddr.FETALCHILDBIRTHWAY,ddr.Lindications,ddr.cuttingBloodLoss,ddr.symptomsSet,ddr.AFTERLKPDIAGNOSE,ddr.birthPerson,o.FIRSTOPERATIONNAME,o.BEFOREDIAGNOSENAME,ddr.primaryDiagnosis as ENTERHOSDIAGNOSEID,"
                        + "H.OFFICEBEDID,H.INHOSID,TF.OFFICE,tp.PATIENTNAME,tp.AGE,tp.EMPLOYMENT,tp.ADDRESS,DF.FETALYIELDFREQUENCY,'' GestationalWeeks,"
                        + "ddr.WAYOFBIRTH,ddr.CAULBREAKDATE,ddr.CAULBREAKMODE,ddr.AMNIOTICFLUIDTOTALWEIGHT,ddr.AMNIOTICFLUIDPROPERTIES,ddr.FETALCHILDBIRTHTIME,"
                        + "ddr.tireOrientation,ddr.FETALCHILDBIRTHWAY,ddr.Lindications,ddr.FIRSTTIME,ddr.SECONDTIME,ddr.THIRDTIME,ddr.ALLTIME,ddr.PERINEALTRAITS,ddr.PERINEALSIZE,ddr.vaginalBloodLoss, "
                        + "ddr.PLACENTAWEIGHT,ddr.longness,ddr.sizeWidth,ddr.PlacentaThickness,ddr.UMBILICALCORDLENGTH,ddr.RAOGENGWEEKS,ddr.BLOODPIPE,baby.SEX,baby.BIRTHWEIGHT,baby.BIRTHWERE,0 TOTALONE,0 TOTALFIVE,0 TOTALTEN,list.TOTALSCORE,list.Checkminutes,baby.Birthmode,baby.birthtype,baby.birthWeight, "
                        + "baby.DEFORMITY,ddr.BIRTHPERSON,ddr.REMARK,ddr.primaryDiagnosis,DR.GESTATIONPERIOD,ddr.CHILDBIRTHID,ddr.SURGERYTYPE,ddr.SURGERYELSE,ddr.auditMan "
                        + "from DR_ANTEPARTUMCHECKIN DR "
                        + "inner join H_INHOS_RECORD H on DR.CURRENTINHOSMARK = H.CURRENTINHOSMARK and DR.INHOSID = H.INHOSID  "
                        + "inner join T_PATIENT_INFO TP on H.DIAGNOSEID = TP.DIAGNOSEID  "
                        + "inner join T_OFFICE TF on H.INHOSOFFICEID = TF.OFFICEID   "
                        + "inner join S_CHARGE_KIND S on S.CHARGEKINDID = H.FEETYPEID  "
                        + "left join DR_FIRSTVISITRECORD DF on DR.BIRTHREGISTRATION=DF.BIRTHREGISTRATION  "
                        + "inner join DR_deliveryRecord ddr on ddr.mothBh=H.INHOSID and H.CURRENTINHOSMARK=ddr.CURRENTINHOSMARK  "
                        + "inner join DR_babyInfo baby on ddr.childbirthId=baby.childbirthId  left join O_OPERATIONAPPLICATION o ON o.inhosid=H.INHOSID and H.CURRENTINHOSMARK=o.CURRENTINHOSMARK left join DR_CHILDBIRTHBABYCHECKLIST list on list.childbirthId=baby.childbirthId "
                        + "where     1=1 AND ddr.FETALCHILDBIRTHWAY='剖宫产' " + where
                        + " union all "
                        + " select DR.EDUCATIONALLEVEL,DR.GESTATIONPERIOD,ddr.FETALCHILDBIRTHWAY,ddr.Lindications,ddr.cuttingBloodLoss,ddr.symptomsSet,ddr.AFTERLKPDIAGNOSE,ddr.birthPerson,o.FIRSTOPERATIONNAME,o.BEFOREDIAGNOSENAME,ddr.primaryDiagnosis as ENTERHOSDIAGNOSEID,"
                        + "H.OFFICEBEDID,H.INHOSID,TF.OFFICE,tp.PATIENTNAME,tp.AGE,tp.EMPLOYMENT,tp.ADDRESS,DF.FETALYIELDFREQUENCY,'' GestationalWeeks,"
                        + "ddr.WAYOFBIRTH,ddr.CAULBREAKDATE,ddr.CAULBREAKMODE,ddr.AMNIOTICFLUIDTOTALWEIGHT,ddr.AMNIOTICFLUIDPROPERTIES,ddr.FETALCHILDBIRTHTIME,"
                        + "ddr.tireOrientation,ddr.FETALCHILDBIRTHWAY,ddr.Lindications,ddr.FIRSTTIME,ddr.SECONDTIME,ddr.THIRDTIME,ddr.ALLTIME,ddr.PERINEALTRAITS,ddr.PERINEALSIZE,ddr.vaginalBloodLoss, "
                        + "ddr.PLACENTAWEIGHT,ddr.longness,ddr.sizeWidth,ddr.PlacentaThickness,ddr.UMBILICALCORDLENGTH,ddr.RAOGENGWEEKS,ddr.BLOODPIPE,baby.SEX,baby.BIRTHWEIGHT,baby.BIRTHWERE,0 TOTALONE,0 TOTALFIVE,0 TOTALTEN,list.TOTALSCORE,list.Checkminutes,baby.Birthmode,baby.birthtype,baby.birthWeight,baby.DEFORMITY,ddr.BIRTHPERSON,ddr.REMARK,ddr.primaryDiagnosis,DR.GESTATIONPERIOD,ddr.CHILDBIRTHID,ddr.SURGERYTYPE,ddr.SURGERYELSE,ddr.auditMan "
                        + "from DR_ANTEPARTUMCHECKIN DR "
                        + "inner join H_LEAVEHOS_RECORD H on DR.CURRENTINHOSMARK = H.CURRENTINHOSMARK and DR.INHOSID = H.INHOSID  "
                        + "inner join T_PATIENT_INFO TP on H.DIAGNOSEID = TP.DIAGNOSEID  "
                        + "inner join T_OFFICE TF on H.INHOSOFFICEID = TF.OFFICEID   "
                        + "inner join S_CHARGE_KIND S on S.CHARGEKINDID = H.FEETYPEID  "
                        + "left join DR_FIRSTVISITRECORD DF on DR.BIRTHREGISTRATION=DF.BIRTHREGISTRATION  "
                        + "inner join DR_deliveryRecord ddr on ddr.mothBh=H.INHOSID and H.CURRENTINHOSMARK=ddr.CURRENTINHOSMARK  "
                        + "inner join DR_babyInfo baby on ddr.childbirthId=baby.childbirthId  left join O_OPERATIONAPPLICATION o ON o.inhosid=H.INHOSID and H.CURRENTINHOSMARK=o.CURRENTINHOSMARK left join DR_CHILDBIRTHBABYCHECKLIST list on list.childbirthId=baby.childbirthId "
                        + "where     1=1 AND ddr.FETALCHILDBIRTHWAY='剖宫产'"
                        + where + ")Q" + " )T ";
                }
                else 
                {
                    // Uses the same layering and numbering as the branch above, but without the
                    // operation and checklist joins and without a filter on FETALCHILDBIRTHWAY.
                    // Columns such as FIRSTOPERATIONNAME, TOTALSCORE and Checkminutes are
                    // therefore absent from this result. The caller's where text follows '1=1 ' in
                    // both branches and must start with AND.
                    sqlText = " select  ROW_NUMBER() OVER(ORDER BY T.FetalChildbirthTime DESC) AS ROWNUMBER,T.* from (select Distinct Q.* from ( select DR.EDUCATIONALLEVEL,ddr.primaryDiagnosis as ENTERHOSDIAGNOSEID,"
                        + "H.OFFICEBEDID,H.INHOSID,TF.OFFICE,tp.PATIENTNAME,tp.AGE,tp.EMPLOYMENT,tp.ADDRESS,DF.FETALYIELDFREQUENCY,'' GestationalWeeks,"
                        + "ddr.WAYOFBIRTH,ddr.CAULBREAKDATE,ddr.CAULBREAKMODE,ddr.AMNIOTICFLUIDTOTALWEIGHT,ddr.AMNIOTICFLUIDPROPERTIES,ddr.FETALCHILDBIRTHTIME,"
                        + "ddr.tireOrientation,ddr.FETALCHILDBIRTHWAY,ddr.Lindications,ddr.FIRSTTIME,ddr.SECONDTIME,ddr.THIRDTIME,ddr.ALLTIME,ddr.PERINEALTRAITS,ddr.PERINEALSIZE,ddr.vaginalBloodLoss, "
                        + "ddr.PLACENTAWEIGHT,ddr.longness,ddr.sizeWidth,ddr.PlacentaThickness,ddr.UMBILICALCORDLENGTH,ddr.RAOGENGWEEKS,ddr.BLOODPIPE,baby.SEX,baby.BIRTHWEIGHT,baby.BIRTHWERE,0 TOTALONE,0 TOTALFIVE,0 TOTALTEN,baby.DEFORMITY,ddr.BIRTHPERSON,ddr.REMARK,ddr.primaryDiagnosis,DR.GESTATIONPERIOD,ddr.CHILDBIRTHID,ddr.SURGERYTYPE,ddr.SURGERYELSE,ddr.auditMan "
                        + "from DR_ANTEPARTUMCHECKIN DR "
                        + "inner join H_INHOS_RECORD H on DR.CURRENTINHOSMARK = H.CURRENTINHOSMARK and DR.INHOSID = H.INHOSID  "
                        + "inner join T_PATIENT_INFO TP on H.DIAGNOSEID = TP.DIAGNOSEID  "
                        + "inner join T_OFFICE TF on H.INHOSOFFICEID = TF.OFFICEID   "
                        + "inner join S_CHARGE_KIND S on S.CHARGEKINDID = H.FEETYPEID  "
                        + "left join DR_FIRSTVISITRECORD DF on DR.BIRTHREGISTRATION=DF.BIRTHREGISTRATION  "
                        + "inner join DR_deliveryRecord ddr on ddr.mothBh=H.INHOSID and H.CURRENTINHOSMARK=ddr.CURRENTINHOSMARK  "
                        + "inner join DR_babyInfo baby on ddr.childbirthId=baby.childbirthId  "
                        + "where     1=1 " + where
                        + " union all "
                        + " select DR.EDUCATIONALLEVEL,ddr.primaryDiagnosis as ENTERHOSDIAGNOSEID,"
                        + "H.OFFICEBEDID,H.INHOSID,TF.OFFICE,tp.PATIENTNAME,tp.AGE,tp.EMPLOYMENT,tp.ADDRESS,DF.FETALYIELDFREQUENCY,'' GestationalWeeks,"
                        + "ddr.WAYOFBIRTH,ddr.CAULBREAKDATE,ddr.CAULBREAKMODE,ddr.AMNIOTICFLUIDTOTALWEIGHT,ddr.AMNIOTICFLUIDPROPERTIES,ddr.FETALCHILDBIRTHTIME,"
                        + "ddr.tireOrientation,ddr.FETALCHILDBIRTHWAY,ddr.Lindications,ddr.FIRSTTIME,ddr.SECONDTIME,ddr.THIRDTIME,ddr.ALLTIME,ddr.PERINEALTRAITS,ddr.PERINEALSIZE,ddr.vaginalBloodLoss, "
                        + "ddr.PLACENTAWEIGHT,ddr.longness,ddr.sizeWidth,ddr.PlacentaThickness,ddr.UMBILICALCORDLENGTH,ddr.RAOGENGWEEKS,ddr.BLOODPIPE,baby.SEX,baby.BIRTHWEIGHT,baby.BIRTHWERE,0 TOTALONE,0 TOTALFIVE,0 TOTALTEN,baby.DEFORMITY,ddr.BIRTHPERSON,ddr.REMARK,ddr.primaryDiagnosis,DR.GESTATIONPERIOD,ddr.CHILDBIRTHID,ddr.SURGERYTYPE,ddr.SURGERYELSE,ddr.auditMan "
                        + "from DR_ANTEPARTUMCHECKIN DR "
                        + "inner join H_LEAVEHOS_RECORD H on DR.CURRENTINHOSMARK = H.CURRENTINHOSMARK and DR.INHOSID = H.INHOSID  "
                        + "inner join T_PATIENT_INFO TP on H.DIAGNOSEID = TP.DIAGNOSEID  "
                        + "inner join T_OFFICE TF on H.INHOSOFFICEID = TF.OFFICEID   "
                        + "inner join S_CHARGE_KIND S on S.CHARGEKINDID = H.FEETYPEID  "
                        + "left join DR_FIRSTVISITRECORD DF on DR.BIRTHREGISTRATION=DF.BIRTHREGISTRATION  "
                        + "inner join DR_deliveryRecord ddr on ddr.mothBh=H.INHOSID and H.CURRENTINHOSMARK=ddr.CURRENTINHOSMARK  "
                        + "inner join DR_babyInfo baby on ddr.childbirthId=baby.childbirthId  " 
                        + "where     1=1 " 
                        + where 
                        + ")Q" + " )T";
                }

                // Only the first table is returned. ROWNUMBER counts from 1 across the whole
                // merged and de-duplicated result.
                DataSet ds = data.ExecuteDataset(sqlText);
                result = ds.Tables[0];
              
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            return result;
        }




        #region  根据住院流水号获取对应的病人出生记录
        /// <summary>
        /// 根据住院流水号获取病人出生记录；
        /// </summary>
        /// <returns></returns>
        public DataSet FindInHosBrithRecord(string inHosId)
        {
            DataSet result = new DataSet();
            try
            {

                // Comma joins with every condition in the WHERE clause act as inner joins. A
                // mother is returned only when baby, delivery, admission, patient, first-visit and
                // antepartum rows all link up, giving one row per baby. The delivery and
                // antepartum tables are matched on INHOSID alone, not on CURRENTINHOSMARK, so rows
                // from every admission sharing that id combine with each other. The weeks column
                // is always ''.
                string sql = "SELECT DR_DELIVERYRECORD.BIRTHPERSON,H_INHOS_RECORD.INHOSID,PATIENTNAME,T_PATIENT_INFO.AGE,DELIVERYORDER,ENTERHOSDATE,CASENUMBER,PLACENTAWAY,DR_BABYINFO.SEX,BABYBIRTH,BABYHEALTH,BIRTHWEIGHT,BIRTHWERE,FETALYIELDFREQUENCY,ATTIMES,GESTATIONPERIOD,FETALCHILDBIRTHTIME,'' as weeks  from DR_BABYINFO,DR_DELIVERYRECORD,H_INHOS_RECORD,T_PATIENT_INFO,DR_FIRSTVISITRECORD,DR_ANTEPARTUMCHECKIN where DR_BABYINFO.CHILDBIRTHID=DR_DELIVERYRECORD.CHILDBIRTHID and H_INHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID and DR_DELIVERYRECORD.MOTHBH=H_INHOS_RECORD.INHOSID and DR_ANTEPARTUMCHECKIN.INHOSID=H_INHOS_RECORD.INHOSID and DR_FIRSTVISITRECORD.BIRTHREGISTRATION=DR_ANTEPARTUMCHECKIN.BIRTHREGISTRATION and H_INHOS_RECORD.INHOSID=@INHOSID";
                QueryParameterCollection param = new QueryParameterCollection();
                param.Add("@INHOSID", inHosId);
                result = data.ExecuteDataset(sql, param);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

            return result;
        }

        /// <summary>
        /// 根据住院流水号和姓名获取病人出生记录；
        /// </summary>
        /// <returns></returns>
        public DataSet FindInHosBrithRecord(string inHosId, string name)
        {
            DataSet result = new DataSet();
            try
            {

                // Same query as the single-argument overload, plus an exact PATIENTNAME match.
                // Both values are bound as parameters, so neither needs quoting.
                string sql = "select DR_DELIVERYRECORD.BIRTHPERSON,H_INHOS_RECORD.INHOSID,PATIENTNAME,T_PATIENT_INFO.AGE,DELIVERYORDER,ENTERHOSDATE,CASENUMBER,PLACENTAWAY,DR_BABYINFO.SEX,BABYBIRTH,BABYHEALTH,BIRTHWEIGHT,BIRTHWERE,FETALYIELDFREQUENCY,ATTIMES,GESTATIONPERIOD,FETALCHILDBIRTHTIME,'' as weeks  from DR_BABYINFO,DR_DELIVERYRECORD,H_INHOS_RECORD,T_PATIENT_INFO,DR_FIRSTVISITRECORD,DR_ANTEPARTUMCHECKIN where DR_BABYINFO.CHILDBIRTHID=DR_DELIVERYRECORD.CHILDBIRTHID and H_INHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID and DR_DELIVERYRECORD.MOTHBH=H_INHOS_RECORD.INHOSID and DR_ANTEPARTUMCHECKIN.INHOSID=H_INHOS_RECORD.INHOSID and DR_FIRSTVISITRECORD.BIRTHREGISTRATION=DR_ANTEPARTUMCHECKIN.BIRTHREGISTRATION and H_INHOS_RECORD.INHOSID=@INHOSID and PATIENTNAME=@PATIENTNAME";
                QueryParameterCollection param = new QueryParameterCollection();
                param.Add("@INHOSID", inHosId);
                param.Add("@PATIENTNAME", name);
                result = data.ExecuteDataset(sql, param);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

            return result;
        }
        /// <summary>
        /// 根据住院流水号获取病人出生记录；离院
        /// </summary>
        /// <returns></returns>
        public DataSet FindLeaveHosBrithRecord(string inHosId)
        {
            DataSet result = new DataSet();
            try
            {

                // Mirrors FindInHosBrithRecord(string), but reads admission data from
                // H_LEAVEHOS_RECORD instead of H_INHOS_RECORD. The joins and returned columns are
                // otherwise the same, so callers can handle both results alike.
                string sql = " SELECT DR_DELIVERYRECORD.BIRTHPERSON,H_LEAVEHOS_RECORD.INHOSID,PATIENTNAME,T_PATIENT_INFO.AGE,DELIVERYORDER,ENTERHOSDATE,CASENUMBER,PLACENTAWAY, DR_BABYINFO.SEX,BABYBIRTH,BABYHEALTH,BIRTHWEIGHT,BIRTHWERE,FETALYIELDFREQUENCY,ATTIMES,GESTATIONPERIOD,FETALCHILDBIRTHTIME,'' as weeks   from DR_BABYINFO,DR_DELIVERYRECORD,H_LEAVEHOS_RECORD,T_PATIENT_INFO,DR_FIRSTVISITRECORD,DR_ANTEPARTUMCHECKIN where DR_BABYINFO.CHILDBIRTHID=DR_DELIVERYRECORD.CHILDBIRTHID and H_LEAVEHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID and DR_DELIVERYRECORD.MOTHBH=H_LEAVEHOS_RECORD.INHOSID and DR_ANTEPARTUMCHECKIN.INHOSID=H_LEAVEHOS_RECORD.INHOSID and DR_FIRSTVISITRECORD.BIRTHREGISTRATION=DR_ANTEPARTUMCHECKIN.BIRTHREGISTRATION  and H_LEAVEHOS_RECORD.INHOSID=@INHOSID";
                QueryParameterCollection param = new QueryParameterCollection();
                param.Add("@INHOSID", inHosId);
                result = data.ExecuteDataset(sql, param);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

            return result;
        }

        /// <summary>
        /// 根据住院流水号和姓名获取病人出生记录；
        /// </summary>
        /// <returns></returns>
        public DataSet FindLeaveHosBrithRecord(string inHosId, string name)
        {
            DataSet result = new DataSet();
            try
            {

                // Two-argument form of the H_LEAVEHOS_RECORD lookup. BIRTHPERSON is not qualified
                // with a table name here, so it resolves only while no other table in the join has
                // a column of that name.
                string sql = " select BIRTHPERSON,H_LEAVEHOS_RECORD.INHOSID,PATIENTNAME,T_PATIENT_INFO.AGE,DELIVERYORDER,ENTERHOSDATE,CASENUMBER,PLACENTAWAY, DR_BABYINFO.SEX,BABYBIRTH,BABYHEALTH,BIRTHWEIGHT,BIRTHWERE,FETALYIELDFREQUENCY,ATTIMES,GESTATIONPERIOD,FETALCHILDBIRTHTIME,'' as weeks   from DR_BABYINFO,DR_DELIVERYRECORD,H_LEAVEHOS_RECORD,T_PATIENT_INFO,DR_FIRSTVISITRECORD,DR_ANTEPARTUMCHECKIN where DR_BABYINFO.CHILDBIRTHID=DR_DELIVERYRECORD.CHILDBIRTHID and H_LEAVEHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID and DR_DELIVERYRECORD.MOTHBH=H_LEAVEHOS_RECORD.INHOSID and DR_ANTEPARTUMCHECKIN.INHOSID=H_LEAVEHOS_RECORD.INHOSID and DR_FIRSTVISITRECORD.BIRTHREGISTRATION=DR_ANTEPARTUMCHECKIN.BIRTHREGISTRATION  and H_LEAVEHOS_RECORD.INHOSID=@INHOSID and PATIENTNAME=@PATIENTNAME";
                QueryParameterCollection param = new QueryParameterCollection();
                param.Add("@INHOSID", inHosId);
                param.Add("@PATIENTNAME", name);
                result = data.ExecuteDataset(sql, param);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

            return result;
        }

        /// <summary>
        /// 根据姓名获取病人住院记录打印出生证数据；
        /// </summary>
        /// <returns></returns>
        public DataSet FindInHosBrithRecordByName(string name)
        {
            DataSet result = new DataSet();
            try
            {

                // Matches on PATIENTNAME alone, so every mother with that name, across all her
                // H_INHOS_RECORD admissions, is returned. Callers that need one admission must
                // choose among the rows.
                string sql = "select BIRTHPERSON,H_INHOS_RECORD.INHOSID,PATIENTNAME,T_PATIENT_INFO.AGE,DELIVERYORDER,ENTERHOSDATE,CASENUMBER,PLACENTAWAY,DR_BABYINFO.SEX,BABYBIRTH,BABYHEALTH,BIRTHWEIGHT,BIRTHWERE,FETALYIELDFREQUENCY,ATTIMES,GESTATIONPERIOD,FETALCHILDBIRTHTIME,'' as weeks  from DR_BABYINFO,DR_DELIVERYRECORD,H_INHOS_RECORD,T_PATIENT_INFO,DR_FIRSTVISITRECORD,DR_ANTEPARTUMCHECKIN where DR_BABYINFO.CHILDBIRTHID=DR_DELIVERYRECORD.CHILDBIRTHID and H_INHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID and DR_DELIVERYRECORD.MOTHBH=H_INHOS_RECORD.INHOSID and DR_ANTEPARTUMCHECKIN.INHOSID=H_INHOS_RECORD.INHOSID and DR_FIRSTVISITRECORD.BIRTHREGISTRATION=DR_ANTEPARTUMCHECKIN.BIRTHREGISTRATION and PATIENTNAME=@PATIENTNAME";
                QueryParameterCollection param = new QueryParameterCollection();
                param.Add("@PATIENTNAME", name);
                result = data.ExecuteDataset(sql, param);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

            return result;
        }
        /// <summary>
        /// 根据姓名获取病人离院院记录打印出生证数据；
        /// </summary>
        /// <returns></returns>
        public DataSet FindLeaveHosBrithRecordByName(string name)
        {
            DataSet result = new DataSet();
            try
            {

                // Name-only lookup over H_LEAVEHOS_RECORD. An empty result only means no match in
                // this table, so finding a patient by name may take both this method and
                // FindInHosBrithRecordByName.
                string sql = "  select BIRTHPERSON,H_LEAVEHOS_RECORD.INHOSID,PATIENTNAME,T_PATIENT_INFO.AGE,DELIVERYORDER,ENTERHOSDATE,CASENUMBER,PLACENTAWAY, DR_BABYINFO.SEX,BABYBIRTH,BABYHEALTH,BIRTHWEIGHT,BIRTHWERE,FETALYIELDFREQUENCY,ATTIMES,GESTATIONPERIOD,FETALCHILDBIRTHTIME,'' as weeks   from DR_BABYINFO,DR_DELIVERYRECORD,H_LEAVEHOS_RECORD,T_PATIENT_INFO,DR_FIRSTVISITRECORD,DR_ANTEPARTUMCHECKIN where DR_BABYINFO.CHILDBIRTHID=DR_DELIVERYRECORD.CHILDBIRTHID and H_LEAVEHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID and DR_DELIVERYRECORD.MOTHBH=H_LEAVEHOS_RECORD.INHOSID and DR_ANTEPARTUMCHECKIN.INHOSID=H_LEAVEHOS_RECORD.INHOSID and DR_FIRSTVISITRECORD.BIRTHREGISTRATION=DR_ANTEPARTUMCHECKIN.BIRTHREGISTRATION  and  PATIENTNAME=@PATIENTNAME";
                QueryParameterCollection param = new QueryParameterCollection();              
                param.Add("@PATIENTNAME", name);
                result = data.ExecuteDataset(sql, param);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

            return result;
        }

        #endregion

        /// <summary>
        /// Returns one numbered row per baby, newest birth first, with mother, contact and birth
        /// details. It then shortens birthPerson to the entry before its first comma.
        /// </summary>
        public DataTable RuleWasBornPrintToDataTable(String where)
        {
            DataTable result = new DataTable();

            String sqlText = "";
            try
            {
                // Here the first branch reads H_LEAVEHOS_RECORD and the second H_INHOS_RECORD,
                // both under alias HLR, so the caller's where text can use HLR, TPI, DRA, DRF, DDR
                // and BABY in either branch and must start with AND. ChildName appends one suffix
                // when BABY.SEX equals the first literal and another for the second; any other
                // value, including NULL, gets the first suffix. CFIDCARD and ZFIDCARD both come
                // from TPI.IDENTITYCARD, and FYADDRESS, REAMARK and LXRQZ are always empty
                // strings.
                sqlText = " select  ROW_NUMBER() OVER(ORDER BY T.FetalChildbirthTime DESC) AS ROWNUMBER,T.* from (select Distinct Q.* from ( select  "
                        + " TPI.PATIENTNAME,TPI.NATION,TPI.IDENTITYCARD AS CFIDCARD,DRF.FETALYIELDFREQUENCY,DDR.FetalChildbirthTime, "
                        + " '' AS FYADDRESS,DDR.FetalChildbirthWay,DDR.birthPerson,HLR.LINKMAN,HLR.RELATION,TPI.IDENTITYCARD AS ZFIDCARD, "
                        + " (case when BABY.SEX='男' then (TPI.PATIENTNAME||'之子') "
                        + " when BABY.SEX='女' then (TPI.PATIENTNAME||'之女') " 
                        + " else TPI.PATIENTNAME||'之子' end) as ChildName, "
                        + " BABY.SEX,(BABY.birthType||BABY.birthType2 ) as BIRTHTYPE,TPI.REGISTEREDADDRESS,TPI.ADDRESS,TPI.TELEPHONE,BABY.BabyHealth,'' AS REAMARK,'' AS LXRQZ "
                        + " from  DR_ANTEPARTUMCHECKIN DRA inner join H_LEAVEHOS_RECORD HLR on DRA.CURRENTINHOSMARK = HLR.CURRENTINHOSMARK and DRA.INHOSID = HLR.INHOSID "
                        + " inner join T_PATIENT_INFO TPI ON HLR.DIAGNOSEID=TPI.DIAGNOSEID "
                        + " left join DR_FIRSTVISITRECORD DRF ON DRF.BIRTHREGISTRATION=DRA.BIRTHREGISTRATION "
                        + " inner join DR_deliveryRecord DDR on DDR.mothBh=HLR.INHOSID and HLR.CURRENTINHOSMARK=DDR.CURRENTINHOSMARK"
                        + " inner join DR_babyInfo BABY on DDR.childbirthId=BABY.childbirthId"
                        + " where 1=1  "
                        + where
                       
                        + " union all "
                        + " select  "
                        + " TPI.PATIENTNAME,TPI.NATION,TPI.IDENTITYCARD AS CFIDCARD,DRF.FETALYIELDFREQUENCY,DDR.FetalChildbirthTime, "
                        + " '' AS FYADDRESS,DDR.FetalChildbirthWay,DDR.birthPerson,HLR.LINKMAN,HLR.RELATION,TPI.IDENTITYCARD AS ZFIDCARD, "
                        + " (case when BABY.SEX='男' then (TPI.PATIENTNAME||'之子') "
                        + " when BABY.SEX='女' then (TPI.PATIENTNAME||'之女') "
                        + " else TPI.PATIENTNAME||'之子' end) as ChildName, "
                        + " BABY.SEX,(BABY.birthType||BABY.birthType2 ) as BIRTHTYPE,TPI.REGISTEREDADDRESS,TPI.ADDRESS,TPI.TELEPHONE,BABY.BabyHealth,'' AS REAMARK,'' AS LXRQZ "
                        + " from  DR_ANTEPARTUMCHECKIN DRA inner join H_INHOS_RECORD HLR on DRA.CURRENTINHOSMARK = HLR.CURRENTINHOSMARK and DRA.INHOSID = HLR.INHOSID "
                        + " inner join T_PATIENT_INFO TPI ON HLR.DIAGNOSEID=TPI.DIAGNOSEID "
                        + " left join DR_FIRSTVISITRECORD DRF ON DRF.BIRTHREGISTRATION=DRA.BIRTHREGISTRATION "
                        + " inner join DR_deliveryRecord DDR on DDR.mothBh=HLR.INHOSID and HLR.CURRENTINHOSMARK=DDR.CURRENTINHOSMARK"
                        + " inner join DR_babyInfo BABY on DDR.childbirthId=BABY.childbirthId"
                        + " where 1=1 "
                        + where 
                        + ")Q" + " )T";

                // Only the first table is used. The loop below edits it in place before it is
                // returned.
                DataSet ds = data.ExecuteDataset(sqlText);
                result = ds.Tables[0];
                //因为本系统只存了母亲的接生人员相关信息，没有存新生儿的接生人员，后续要做参考信息，所以要截取第一个接生人员的名字
                if (result != null && result.Rows.Count > 0)
                {
                    // Reused for each row to hold that row's birthPerson text.
                    String resultStr = "";
                    foreach (DataRow row in result.Rows)
                    {
                        // string.Concat maps DBNull to an empty string. A missing birthPerson
                        // therefore has no comma and is left as it was.
                        resultStr = string.Concat(row["birthPerson"]);
                        if (resultStr.IndexOf(',') > -1)
                        {
                            // Keeps only the text before the first comma, so "A,B,C" becomes "A".
                            // Text without a comma is not written back. Only the ASCII comma is
                            // checked, so names separated by any other character stay whole.
                            row["birthPerson"] = resultStr.Substring(0, resultStr.IndexOf(','));
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            return result;
        }


        #region  根据分娩编号获取分娩记录的审核状态
        /// <summary>
        /// 描述：通过分娩编号获取分娩记录的审核状态
        /// </summary>
        /// <param name="where">分娩编号</param>
        /// <returns></returns>
        public String GetAuditStateByWhere(String where)
        {
            string result ="";
            string sqlText = "";
            DataTable dtTable = new DataTable();
            try
            {
                // The argument is a delivery id despite the parameter name. It is bound as a
                // parameter, so only an exact CHILDBIRTHID match counts.
                sqlText = "select AUDITSTATE from DR_DELIVERYRECORD where CHILDBIRTHID=@CHILDBIRTHID ";
                QueryParameterCollection param = new QueryParameterCollection();
                param.Add("@CHILDBIRTHID", where);
                DataSet ds = data.ExecuteDataset(sqlText, param);
                dtTable = ds.Tables[0];
                if (dtTable != null && dtTable.Rows.Count > 0)
                {
                    // If several rows share the id, the first row's AUDITSTATE is used. A NULL
                    // cell is DBNull, whose ToString is empty, so a NULL state and a missing row
                    // both give "".
                    result = (dtTable.Rows[0][0]==null?"":dtTable.Rows[0][0].ToString());
                }
                return result;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        #endregion


        /// <summary>
        /// Returns the C_MEDRECTYPE rows whose MEDRECTYPE equals the fixed literal, but only when
        /// at least one delivery record exists for this mother id and admission mark; otherwise the
        /// table is empty. Callers test the row count of Tables[0], because no count value is
        /// returned.
        /// </summary>
        public DataSet GetIsDeliveryrecord(string inhosid, string currentinhosmark)
        {
            DataSet ds = new DataSet();
            try
            {
                // The COUNT subquery does not refer to C_MEDRECTYPE, so it has the same value for
                // every row: either all matching C_MEDRECTYPE rows come back or none do. Both
                // values are bound as parameters.
                string strSql =
                               " select * from C_MEDRECTYPE  where MEDRECTYPE='分娩病历' AND ( "
                               + "select COUNT(*)  from DR_DELIVERYRECORD  where MOTHBH = @INHOSID AND CURRENTINHOSMARK= @CURRENTINHOSMARK)!=0";
                QueryParameterCollection param = new QueryParameterCollection();
                param.Add("@INHOSID", inhosid);
                param.Add("@CURRENTINHOSMARK", currentinhosmark);

                ds = data.ExecuteDataset(strSql, param);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 病案查询分娩记录
        /// </summary>
        /// <param name="inhosid"></param>
        /// <param name="currentinhosmark"></param>
        /// <returns></returns>
        public DataSet GetDeliveryrecordCount(string inhosid, string currentinhosmark)
        {
            DataSet result = new DataSet();
            try
            {
                // Returns full delivery rows for one mother and admission, lowest DELIVERYORDER
                // first, rather than a number. The count is the row count of Tables[0], and the
                // column names are whatever SELECT * gives for the table.
                string sql = "SELECT * FROM DR_DELIVERYRECORD WHERE MOTHBH = @INHOSID AND CURRENTINHOSMARK= @CURRENTINHOSMARK ORDER BY DELIVERYORDER ASC ";
                QueryParameterCollection param = new QueryParameterCollection();
                param.Add("@INHOSID", inhosid);
                param.Add("@CURRENTINHOSMARK", currentinhosmark);

                result = data.ExecuteDataset(sql, param);
                return result;

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
	}
}
