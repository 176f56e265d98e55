/*
 * Forwards bed record maintenance and queries to a new BedFileRules object built in each call,
 * returning its result unchanged. This covers inserts, updates, deletes, lookups by office or bed,
 * temporary beds, bed counts, bed state and bed roll changes. Every catch rethrows as
 * LogonException with the original as inner exception; only FindSameOfficeBed changes the message
 * text. The class keeps no fields and derives from MarshalByRefObject, so it can be reached
 * through a proxy across application domains, and its calls need no particular order.
 */
using System;
using System.Data;
using System.Collections;
using BusinessRules.His.Common;

namespace BusinessFacade.His.Common
{
	public class BedFileFacade:MarshalByRefObject 
	{
		
		/// <summary>
		/// Has nothing to set up, because no fields are kept; each method creates its own
		/// BedFileRules.
		/// </summary>
		public BedFileFacade()
		{
			
		}
		
		/// <summary>
		/// Passes the items string along with the DataSet. The one-argument insertEntity below
		/// sends only the DataSet, and how items changes the write is decided in BedFileRules.
		/// </summary>
		public void insertEntity(DataSet entityData,string items)
		{
			try
			{
				BusinessRules.His.Common.BedFileRules bedFileRules = new BusinessRules.His.Common.BedFileRules();
				bedFileRules.insertEntity(entityData,items);
			}
			catch( Exception exp )
			{
				throw new Sylatro.ExceptionManagement.LogonException ( exp.Message, exp );
			}
		}
		
		
		public void insertEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Common.BedFileRules bedFileRules = new BusinessRules.His.Common.BedFileRules();
				bedFileRules.insertEntity(entityData);
			}
			catch( Exception exp )
			{
				throw new Sylatro.ExceptionManagement.LogonException ( exp.Message, exp );
			}
		}
		
		
		/// <summary>
		/// Forwards the DataSet unchanged; any rows it carries are interpreted by BedFileRules.
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Common.BedFileRules bedFileRules = new BusinessRules.His.Common.BedFileRules();
				bedFileRules.updateEntity(entityData);
			}
			catch( Exception exp )
			{
				throw new Sylatro.ExceptionManagement.LogonException ( exp.Message, exp );
			}
		}

		
			
		/// <summary>
		/// Sends the bed and office identifiers alongside the DataSet. The one-argument
		/// deleteEntity below passes only the DataSet.
		/// </summary>
		public void deleteEntity(DataSet entityData,string strBedid,string strOfficeid)
		{
			try
			{
				BusinessRules.His.Common.BedFileRules bedFileRules = new BusinessRules.His.Common.BedFileRules();
				bedFileRules.deleteEntity(entityData,strBedid,strOfficeid);
			}
			catch( Exception exp )
			{
				throw new Sylatro.ExceptionManagement.LogonException ( exp.Message, exp );
			}
		}

		
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Common.BedFileRules bedFileRules = new BusinessRules.His.Common.BedFileRules();
				bedFileRules.deleteEntity(entityData);
			}
			catch( Exception exp )
			{
				throw new Sylatro.ExceptionManagement.LogonException ( exp.Message, exp );
			}
		}

		/// <summary>
		/// Overload choice is made at compile time: an object-typed key binds here even if it holds
		/// an ArrayList, while an ArrayList-typed key or a bare null binds to the ArrayList
		/// overload.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				BusinessRules.His.Common.BedFileRules bedFileRules = new BusinessRules.His.Common.BedFileRules();
				return bedFileRules.FindByPrimaryKey (strKeyValue);
			}
			catch( Exception exp )
			{
				throw new Sylatro.ExceptionManagement.LogonException ( exp.Message, exp );
			}

		}

		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				BusinessRules.His.Common.BedFileRules bedFileRules = new BusinessRules.His.Common.BedFileRules();
				return bedFileRules.FindByPrimaryKey (KeyValue);
			}
			catch( Exception exp )
			{
				throw new Sylatro.ExceptionManagement.LogonException ( exp.Message, exp );
			}

		}

		public DataSet FindAll()
		{
			try
			{
				BusinessRules.His.Common.BedFileRules bedFileRules = new BusinessRules.His.Common.BedFileRules();
				return bedFileRules.FindAll();
			}
			catch( Exception exp )
			{
				throw new Sylatro.ExceptionManagement.LogonException ( exp.Message, exp );
			}

		}

		/// <summary>
		/// officeName is typed as object and forwarded as is, so any value compiles here and its
		/// handling is left to BedFileRules.
		/// </summary>
		public DataSet FindSameOfficeBed(object officeName)
		{
			try
			{
				BusinessRules.His.Common.BedFileRules bedFileRules = new BusinessRules.His.Common.BedFileRules();
				return bedFileRules.FindSameOfficeBed(officeName);
			}
			catch( Exception exp )
			{
				// This is the only catch in the class that alters the message: it puts a fixed
				// Chinese "data query failed" text before the original message. Callers that match
				// on message text will see a different string from this method.
				throw new Sylatro.ExceptionManagement.LogonException ("数据查询失败！" + exp.Message, exp );
			}

		}

		/// <summary>
		/// FindByOffice and FindByOfficeID take the same office string but call two separate
		/// BedFileRules methods; how their results differ is decided there.
		/// </summary>
		public DataSet FindByOffice(string officeID)
		{
			try
			{
				BusinessRules.His.Common.BedFileRules bedFileRules = new BusinessRules.His.Common.BedFileRules();
				return bedFileRules.FindByOffice(officeID);
			}
			catch( Exception exp )
			{
				throw new Sylatro.ExceptionManagement.LogonException ( exp.Message, exp );
			}

		}

		public DataSet FindByOfficeID(string officeID)
		{
			try
			{
				BusinessRules.His.Common.BedFileRules bedFileRules = new BusinessRules.His.Common.BedFileRules();
				return bedFileRules.FindByOfficeID(officeID);
			}
			catch( Exception exp )
			{
				throw new Sylatro.ExceptionManagement.LogonException ( exp.Message, exp );
			}

		}

		/// <summary>
		/// Returns the int count from BedFileRules for an office and bed pair. The overload below
		/// takes the bed number alone.
		/// </summary>
		public int FindBedCount(string OfficeID, string BedID)
		{
			try
			{
				BusinessRules.His.Common.BedFileRules bedFileRules = new BusinessRules.His.Common.BedFileRules();
				return bedFileRules.FindBedCount(OfficeID, BedID);
			}
			catch( Exception exp )
			{
				throw new Sylatro.ExceptionManagement.LogonException ( exp.Message, exp );
			}

		}

		//根据病床号返回病床使用情况
		public int FindBedCount(string BedID)
		{
			try
			{
				// Same per-call rules instance as in the two-argument overload, but only the bed
				// number is sent.
				BusinessRules.His.Common.BedFileRules bedFileRules = new BusinessRules.His.Common.BedFileRules();
				return bedFileRules.FindBedCount(BedID);
			}
			catch( Exception exp )
			{
				throw new Sylatro.ExceptionManagement.LogonException ( exp.Message, exp );
			}

		}

		/// <summary>
		/// Returns the rules layer's DataSet for the office unchanged.
		/// </summary>
		public DataSet FindTempBedByOfficeID(string officeID)
		{
			try
			{
				BusinessRules.His.Common.BedFileRules bedFileRules = new BusinessRules.His.Common.BedFileRules();
				return bedFileRules.FindTempBedByOfficeID(officeID);
			}
			catch( Exception exp )
			{
				throw new Sylatro.ExceptionManagement.LogonException ( exp.Message, exp );
			}

		}

		/// <summary>
		/// Temporary bed rows are written through a separate rules method from insertEntity, so the
		/// two paths can apply different rules.
		/// </summary>
		public void insertTempBed(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Common.BedFileRules bedFileRules = new BusinessRules.His.Common.BedFileRules();
				bedFileRules.insertTempBed(entityData);
			}
			catch( Exception exp )
			{
				throw new Sylatro.ExceptionManagement.LogonException ( exp.Message, exp );
			}
		}

		public DataSet FindByBedID(string OfficeID, string bedID)
		{
			try
			{
				BusinessRules.His.Common.BedFileRules bedFileRules = new BusinessRules.His.Common.BedFileRules();
				return bedFileRules.FindByBedID(OfficeID, bedID);
			}
			catch( Exception exp )
			{
				throw new Sylatro.ExceptionManagement.LogonException ( exp.Message, exp );
			}

		}

		public DataSet FindNotFixedChargeBedByOfficeID(string OfficeID)
		{
			try
			{
				BusinessRules.His.Common.BedFileRules bedFileRules = new BusinessRules.His.Common.BedFileRules();
				return bedFileRules.FindNotFixedChargeBedByOfficeID(OfficeID);
			}
			catch( Exception exp )
			{
				throw new Sylatro.ExceptionManagement.LogonException ( exp.Message, exp );
			}

		}

		/// <summary>
		/// Forwards the DataSet to BedFileRules.updateBedRollFile with nothing added.
		/// </summary>
		public void updateBedRollFile(DataSet AddBedRollData)
		{
			try
			{
				BusinessRules.His.Common.BedFileRules bedFileRules = new BusinessRules.His.Common.BedFileRules();
				bedFileRules.updateBedRollFile(AddBedRollData);
			}
			catch( Exception exp )
			{
				throw new Sylatro.ExceptionManagement.LogonException ( exp.Message, exp );
			}
		}

        /// <summary>
        /// Both item strings are passed along with the DataSet exactly as given.
        /// </summary>
        public void deleteBedRollFile(DataSet delBedRollData,string itemid,string item)
		{
			try
			{
				BusinessRules.His.Common.BedFileRules  bedFileRules = new BusinessRules.His.Common.BedFileRules();
				bedFileRules.deleteBedRollFile(delBedRollData,itemid,item);
			}
			catch( Exception exp )
			{
				throw new Sylatro.ExceptionManagement.LogonException ( exp.Message, exp );
			}
		}

		/// <summary>
		/// Returns the bool from BedFileRules as is; this method does not change the case of the ID
		/// or check it in any way.
		/// </summary>
		public bool IsNewBedIDUnique(string UpperBedID)
		{
			try
			{
				BusinessRules.His.Common.BedFileRules bedFileRules = new BusinessRules.His.Common.BedFileRules();
				return bedFileRules.IsNewBedIDUnique(UpperBedID);
			}
			catch( Exception exp )
			{
				throw new Sylatro.ExceptionManagement.LogonException ( exp.Message, exp );
			}
		}

		public DataSet FindAllBedOffice()
		{
			try
			{
				BusinessRules.His.Common.BedFileRules bedFileRules = new BusinessRules.His.Common.BedFileRules();
				return bedFileRules.FindAllBedOffice(); 
			}
			catch( Exception exp )
			{
				throw new Sylatro.ExceptionManagement.LogonException ( exp.Message, exp );
			}
		}
				/// <summary>
				/// Returns the rules layer's DataSet for the office unchanged.
				/// </summary>
				public DataSet GetUseBedByOfficeID(string officeID)
				{
					try
					{
						BusinessRules.His.Common.BedFileRules bedFileRules = new BusinessRules.His.Common.BedFileRules();
						return bedFileRules.GetUseBedByOfficeID(officeID); 
					}
					catch( Exception exp )
					{
						throw new Sylatro.ExceptionManagement.LogonException ( exp.Message, exp );
					}
				}
				
	/// <summary>
	/// state is forwarded as a plain int with no range check here; which values are valid is
	/// decided in BedFileRules.
	/// </summary>
	public void updateBedState(string officeID,string bedNum,int state)
		{
			try
			{
				BusinessRules.His.Common.BedFileRules bedFileRules = new BusinessRules.His.Common.BedFileRules();
				bedFileRules.updateBedState(officeID,bedNum,state);
			}
			catch( Exception exp )
			{
				throw new Sylatro.ExceptionManagement.LogonException ( exp.Message, exp );
			}
		}	
	}
}
