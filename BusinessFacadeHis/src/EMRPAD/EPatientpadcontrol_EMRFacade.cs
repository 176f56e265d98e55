/*
 * Exposes the EPatientpadcontrolData operations of the rules layer to callers above it as a set of
 * thin pass-through methods. Every public method builds a new EPatientpadcontrolRules, holds it
 * through the IEPatientpadcontrolRules interface, hands its arguments on unchanged and returns
 * whatever that call returns. Nothing is kept between calls: the class has no fields, so methods
 * can be called in any order and no rules instance is shared. Any exception raised while building
 * or calling the rules object reaches the caller as a LogonException with the original message,
 * and the original error is kept as its inner exception.
 */
#region
using System;
using SystemFramework;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;
using EntityData.His.EMRPAD;
using IBusinessRules.His.EMRPAD;
using BusinessRules.His.EMRPAD;
#endregion
namespace BusinessFacade.His.EMRPAD 
{
	/// <summary>
	/// Adds no state of its own to BusinessFacadeBase. Most operations come in pairs, one without
	/// and one with a trailing int? otherConnectionStringIndex. The last two methods exist only in
	/// the indexed form. The index is passed through untouched, so its meaning, including what null
	/// selects, is left to the rules layer.
	/// </summary>
	public class EPatientpadcontrol_EMRFacade : BusinessFacadeBase 
	{
		public int Insert ( EPatientpadcontrolData entity )
		{
             try
            {
	        // Each method builds a new rules object per call, so no state inside the rules object
	        // carries over from one call to the next.
	        IEPatientpadcontrolRules _iEPatientpadcontrolRules = new EPatientpadcontrolRules(); 
		return _iEPatientpadcontrolRules.Insert(entity); 
		}
		catch(Exception ex)
		{
                // Catching Exception also catches a LogonException raised by the rules layer,
                // which is then wrapped a second time. Callers that need the root cause should
                // walk InnerException rather than rely on the outer type alone.
                throw new LogonException(ex.Message, ex);
            }
		}
		/// <summary>
		/// Same as the overload above except that the index is added to the rules call; a null
		/// index is forwarded as null.
		/// </summary>
		public int Insert ( EPatientpadcontrolData entity,int? otherConnectionStringIndex )
		{
                    try
            {
	        IEPatientpadcontrolRules _iEPatientpadcontrolRules = new EPatientpadcontrolRules(); 
		return _iEPatientpadcontrolRules.Insert(entity,otherConnectionStringIndex); 
		}
		catch(Exception ex)
		{
                throw new LogonException(ex.Message, ex);
            }
		}
		/// <summary>
		/// Batch form: the whole list goes to the rules layer as one argument, so per-item handling
		/// and partial-failure behaviour are decided there. The facade returns nothing and reports
		/// failure only through the wrapped exception.
		/// </summary>
		public void Insert ( EntityList < EPatientpadcontrolData > list )
		{
                try
            {
	        IEPatientpadcontrolRules _iEPatientpadcontrolRules = new EPatientpadcontrolRules(); 
		 _iEPatientpadcontrolRules.Insert(list); 
		}
		catch(Exception ex)
		{
                throw new LogonException(ex.Message, ex);
            }
		}
		public void Insert ( EntityList < EPatientpadcontrolData > list,int? otherConnectionStringIndex )
		{
                try
            {
	        IEPatientpadcontrolRules _iEPatientpadcontrolRules = new EPatientpadcontrolRules(); 
		 _iEPatientpadcontrolRules.Insert(list,otherConnectionStringIndex); 
		}
		catch(Exception ex)
		{
                throw new LogonException(ex.Message, ex);
            }
		}
		/// <summary>
		/// Returns the int produced by the rules Update unchanged; the facade gives that number no
		/// meaning of its own.
		/// </summary>
		public int Update ( EPatientpadcontrolData entity )
		{
                  try
            {
	        IEPatientpadcontrolRules _iEPatientpadcontrolRules = new EPatientpadcontrolRules(); 
		return _iEPatientpadcontrolRules.Update(entity); 
		}
		catch(Exception ex)
		{
                throw new LogonException(ex.Message, ex);
            }
		}
		public int Update ( EPatientpadcontrolData entity,int? otherConnectionStringIndex )
		{
                try
            {
	        IEPatientpadcontrolRules _iEPatientpadcontrolRules = new EPatientpadcontrolRules(); 
		return _iEPatientpadcontrolRules.Update(entity,otherConnectionStringIndex); 
		}
		catch(Exception ex)
		{
                throw new LogonException(ex.Message, ex);
            }
		}
		public void Update ( EntityList < EPatientpadcontrolData > list )
		{
                  try
            {
	        IEPatientpadcontrolRules _iEPatientpadcontrolRules = new EPatientpadcontrolRules(); 
		 _iEPatientpadcontrolRules.Update(list); 
		}
		catch(Exception ex)
		{
                throw new LogonException(ex.Message, ex);
            }
		}
		public void Update ( EntityList < EPatientpadcontrolData > list,int? otherConnectionStringIndex )
		{
                try
            {
	        IEPatientpadcontrolRules _iEPatientpadcontrolRules = new EPatientpadcontrolRules(); 
		 _iEPatientpadcontrolRules.Update(list,otherConnectionStringIndex); 
		}
		catch(Exception ex)
		{
                throw new LogonException(ex.Message, ex);
            }
		}
		/// <summary>
		/// Deletes by the four key values inhostimes, inhosid, padnameid and padrecordno, passed on
		/// in the same order. Because the three strings are adjacent, swapping two of them still
		/// compiles but addresses a different key.
		/// </summary>
		public int Delete(int inhostimes,string inhosid,string padnameid,string padrecordno)
		{
                  try
            {
	        IEPatientpadcontrolRules _iEPatientpadcontrolRules = new EPatientpadcontrolRules(); 
		return _iEPatientpadcontrolRules.Delete(inhostimes,inhosid,padnameid,padrecordno); 
		}
		catch(Exception ex)
		{
                throw new LogonException(ex.Message, ex);
            }
		}
		/// <summary>
		/// Key-based delete with the connection index added after the four key values.
		/// </summary>
		public int Delete(int inhostimes,string inhosid,string padnameid,string padrecordno,int? otherConnectionStringIndex)
		{
                try
            {
	        IEPatientpadcontrolRules _iEPatientpadcontrolRules = new EPatientpadcontrolRules(); 
		return _iEPatientpadcontrolRules.Delete(inhostimes,inhosid,padnameid,padrecordno,otherConnectionStringIndex); 
		}
		catch(Exception ex)
		{
                throw new LogonException(ex.Message, ex);
            }
		}
		/// <summary>
		/// Entity-based delete: which of the entity's values identify the row is decided by the
		/// rules layer, not here.
		/// </summary>
		public int Delete ( EPatientpadcontrolData entity )
		{
                  try
            {
	        IEPatientpadcontrolRules _iEPatientpadcontrolRules = new EPatientpadcontrolRules(); 
		return _iEPatientpadcontrolRules.Delete(entity); 
		}
		catch(Exception ex)
		{
                throw new LogonException(ex.Message, ex);
            }
		}
		public int Delete ( EPatientpadcontrolData entity,int? otherConnectionStringIndex )
		{
                try
            {
	        IEPatientpadcontrolRules _iEPatientpadcontrolRules = new EPatientpadcontrolRules(); 
		return _iEPatientpadcontrolRules.Delete(entity,otherConnectionStringIndex); 
		}
		catch(Exception ex)
		{
                throw new LogonException(ex.Message, ex);
            }
		}
		/// <summary>
		/// Batch delete; like the other list overloads it returns nothing, so callers learn of a
		/// failure only from a LogonException.
		/// </summary>
		public void Delete ( EntityList < EPatientpadcontrolData > list )
		{
                  try
            {
	        IEPatientpadcontrolRules _iEPatientpadcontrolRules = new EPatientpadcontrolRules(); 
		 _iEPatientpadcontrolRules.Delete(list); 
		}
		catch(Exception ex)
		{
                throw new LogonException(ex.Message, ex);
            }
		}
		public void Delete ( EntityList < EPatientpadcontrolData > list ,int? otherConnectionStringIndex)
		{
                try
            {
	        IEPatientpadcontrolRules _iEPatientpadcontrolRules = new EPatientpadcontrolRules(); 
		 _iEPatientpadcontrolRules.Delete(list,otherConnectionStringIndex); 
		}
		catch(Exception ex)
		{
                throw new LogonException(ex.Message, ex);
            }
		}
		/// <summary>
		/// Forwards to the rules Save without inspecting the entity. Whether it inserts or updates
		/// is not decided in this class.
		/// </summary>
		public void Save ( EPatientpadcontrolData entity )
		{
                try
            {
	        IEPatientpadcontrolRules _iEPatientpadcontrolRules = new EPatientpadcontrolRules(); 
		 _iEPatientpadcontrolRules.Save(entity); 
		}
		catch(Exception ex)
		{
                throw new LogonException(ex.Message, ex);
            }
		}
		public void Save ( EPatientpadcontrolData entity,int? otherConnectionStringIndex )
		{
                try
            {
	        IEPatientpadcontrolRules _iEPatientpadcontrolRules = new EPatientpadcontrolRules(); 
		 _iEPatientpadcontrolRules.Save(entity,otherConnectionStringIndex); 
		}
		catch(Exception ex)
		{
                throw new LogonException(ex.Message, ex);
            }
		}
		public void Save ( EntityList < EPatientpadcontrolData > list )
		{
                  try
            {
	        IEPatientpadcontrolRules _iEPatientpadcontrolRules = new EPatientpadcontrolRules(); 
		 _iEPatientpadcontrolRules.Save(list); 
		}
		catch(Exception ex)
		{
                throw new LogonException(ex.Message, ex);
            }
		}
		public void Save ( EntityList < EPatientpadcontrolData > list,int? otherConnectionStringIndex )
		{
                try
            {
	        IEPatientpadcontrolRules _iEPatientpadcontrolRules = new EPatientpadcontrolRules(); 
		 _iEPatientpadcontrolRules.Save(list,otherConnectionStringIndex); 
		}
		catch(Exception ex)
		{
                throw new LogonException(ex.Message, ex);
            }
		}
		/// <summary>
		/// Returns the list exactly as the rules GetAll produces it, with no filtering or
		/// reordering here.
		/// </summary>
		public EntityList < EPatientpadcontrolData > GetAll()
		{
                try
            {
	        IEPatientpadcontrolRules _iEPatientpadcontrolRules = new EPatientpadcontrolRules(); 
		return _iEPatientpadcontrolRules.GetAll(); 
		}
		catch(Exception ex)
		{
                throw new LogonException(ex.Message, ex);
            }
		}
		/// <summary>
		/// Indexed form of GetAll(); GetAll(null) binds here without ambiguity, since it is the
		/// only one-argument overload.
		/// </summary>
		public EntityList < EPatientpadcontrolData > GetAll(int? otherConnectionStringIndex)
		{
                try
            {
	        IEPatientpadcontrolRules _iEPatientpadcontrolRules = new EPatientpadcontrolRules(); 
		return _iEPatientpadcontrolRules.GetAll(otherConnectionStringIndex); 
		}
		catch(Exception ex)
		{
                throw new LogonException(ex.Message, ex);
            }
		}
		/// <summary>
		/// isOrderBy and context are handed on as given; how they shape the result is left to the
		/// rules layer.
		/// </summary>
		public EntityList < EPatientpadcontrolData > GetAll ( bool isOrderBy ,string context)
		{
                  try
            {
	        IEPatientpadcontrolRules _iEPatientpadcontrolRules = new EPatientpadcontrolRules(); 
		return _iEPatientpadcontrolRules.GetAll( isOrderBy ,context); 
		}
		catch(Exception ex)
		{
                throw new LogonException(ex.Message, ex);
            }
		}
		public EntityList < EPatientpadcontrolData > GetAll ( bool isOrderBy ,string context, int? otherConnectionStringIndex)
		{
                  try
            {
	        IEPatientpadcontrolRules _iEPatientpadcontrolRules = new EPatientpadcontrolRules(); 
		return _iEPatientpadcontrolRules.GetAll( isOrderBy ,context,otherConnectionStringIndex); 
		}
		catch(Exception ex)
		{
                throw new LogonException(ex.Message, ex);
            }
		}
		/// <summary>
		/// orderBy and sqlText are passed straight through as strings; the facade performs no
		/// checks on either.
		/// </summary>
		public EntityList < EPatientpadcontrolData > GetAll (string orderBy , string sqlText)
		{
                try
            {
	        IEPatientpadcontrolRules _iEPatientpadcontrolRules = new EPatientpadcontrolRules(); 
		return _iEPatientpadcontrolRules.GetAll( orderBy ,sqlText); 
		}
		catch(Exception ex)
		{
                throw new LogonException(ex.Message, ex);
            }
		}
		public EntityList < EPatientpadcontrolData > GetAll (string orderBy , string sqlText , int? otherConnectionStringIndex)
		{
                  try
            {
	        IEPatientpadcontrolRules _iEPatientpadcontrolRules = new EPatientpadcontrolRules(); 
		return _iEPatientpadcontrolRules.GetAll( orderBy ,sqlText ,otherConnectionStringIndex); 
		}
		catch(Exception ex)
		{
                throw new LogonException(ex.Message, ex);
            }
		}
		/// <summary>
		/// whereClause is forwarded exactly as the caller built it.
		/// </summary>
		public EntityList < EPatientpadcontrolData > Get(string whereClause)
		{
                try
            {
	        IEPatientpadcontrolRules _iEPatientpadcontrolRules = new EPatientpadcontrolRules(); 
		return _iEPatientpadcontrolRules.Get(whereClause); 
		}
		catch(Exception ex)
		{
                throw new LogonException(ex.Message, ex);
            }
		}
		public EntityList < EPatientpadcontrolData > Get( string whereClause ,int? otherConnectionStringIndex)
		{
                try
            {
	        IEPatientpadcontrolRules _iEPatientpadcontrolRules = new EPatientpadcontrolRules(); 
		return _iEPatientpadcontrolRules.Get( whereClause ,otherConnectionStringIndex); 
		}
		catch(Exception ex)
		{
                throw new LogonException(ex.Message, ex);
            }
		}
		/// <summary>
		/// The bool second parameter keeps this overload apart from Get(string, string, string)
		/// below. A null second argument cannot convert to bool, so it always binds to the string
		/// overload.
		/// </summary>
		public EntityList < EPatientpadcontrolData > Get(string whereClause ,  bool isOrderBy ,string context)
		{
                  try
            {
	        IEPatientpadcontrolRules _iEPatientpadcontrolRules = new EPatientpadcontrolRules(); 
		return _iEPatientpadcontrolRules.Get( whereClause  , isOrderBy ,context); 
		}
		catch(Exception ex)
		{
                throw new LogonException(ex.Message, ex);
            }
		}
		public EntityList < EPatientpadcontrolData > Get(string whereClause ,  bool isOrderBy ,string context ,int? otherConnectionStringIndex)
		{
                  try
            {
	        IEPatientpadcontrolRules _iEPatientpadcontrolRules = new EPatientpadcontrolRules(); 
		return _iEPatientpadcontrolRules.Get( whereClause  , isOrderBy ,context ,otherConnectionStringIndex); 
		}
		catch(Exception ex)
		{
                throw new LogonException(ex.Message, ex);
            }
		}
		public EntityList < EPatientpadcontrolData > Get(string whereClause ,string orderBy , string sqlText)
		{
                  try
            {
	        IEPatientpadcontrolRules _iEPatientpadcontrolRules = new EPatientpadcontrolRules(); 
		return _iEPatientpadcontrolRules.Get( whereClause  ,orderBy ,sqlText); 
		}
		catch(Exception ex)
		{
                throw new LogonException(ex.Message, ex);
            }
		}
		public EntityList < EPatientpadcontrolData > Get( string whereClause ,string orderBy , string sqlText,int? otherConnectionStringIndex)
		{
                  try
            {
	        IEPatientpadcontrolRules _iEPatientpadcontrolRules = new EPatientpadcontrolRules(); 
		return _iEPatientpadcontrolRules.Get( whereClause  ,orderBy ,sqlText,otherConnectionStringIndex); 
		}
		catch(Exception ex)
		{
                throw new LogonException(ex.Message, ex);
            }
		}
		/// <summary>
		/// Returns a single EPatientpadcontrolData for the four key values. What comes back when
		/// nothing matches is up to the rules layer.
		/// </summary>
		public EPatientpadcontrolData GetByPrimaryKey(int inhostimes,string inhosid,string padnameid,string padrecordno)
		{
                  try
            {
	        IEPatientpadcontrolRules _iEPatientpadcontrolRules = new EPatientpadcontrolRules(); 
		return _iEPatientpadcontrolRules.GetByPrimaryKey(inhostimes,inhosid,padnameid,padrecordno); 
		}
		catch(Exception ex)
		{
                throw new LogonException(ex.Message, ex);
            }
		}
		public EPatientpadcontrolData GetByPrimaryKey(int inhostimes,string inhosid,string padnameid,string padrecordno,int? otherConnectionStringIndex)
		{
                try
            {
	        IEPatientpadcontrolRules _iEPatientpadcontrolRules = new EPatientpadcontrolRules(); 
		return _iEPatientpadcontrolRules.GetByPrimaryKey(inhostimes,inhosid,padnameid,padrecordno,otherConnectionStringIndex); 
		}
		catch(Exception ex)
		{
                throw new LogonException(ex.Message, ex);
            }
		}
		/// <summary>
		/// This overload and the indexed one above both take five arguments and differ only in the
		/// fifth type, string versus int?. A bare null in that position converts to both, so C#
		/// reports an ambiguous call and the caller must cast, e.g. (string)null or (int?)null.
		/// </summary>
		public EPatientpadcontrolData GetByPrimaryKey( int inhostimes,string inhosid,string padnameid,string padrecordno,string sqlText)
		{
                try
            {
	        IEPatientpadcontrolRules _iEPatientpadcontrolRules = new EPatientpadcontrolRules(); 
		return _iEPatientpadcontrolRules.GetByPrimaryKey( inhostimes,inhosid,padnameid,padrecordno,sqlText); 
		}
		catch(Exception ex)
		{
                throw new LogonException(ex.Message, ex);
            }
		}
		/// <summary>
		/// Combines sqlText with the connection index; no ambiguity arises here because only one
		/// overload takes six arguments.
		/// </summary>
		public EPatientpadcontrolData GetByPrimaryKey( int inhostimes,string inhosid,string padnameid,string padrecordno,string sqlText,int? otherConnectionStringIndex)
		{
                try
            {
	        IEPatientpadcontrolRules _iEPatientpadcontrolRules = new EPatientpadcontrolRules(); 
		return _iEPatientpadcontrolRules.GetByPrimaryKey( inhostimes,inhosid,padnameid,padrecordno,sqlText,otherConnectionStringIndex); 
		}
		catch(Exception ex)
		{
                throw new LogonException(ex.Message, ex);
            }
		}
		
    /// <summary>
    /// Looks up rows by inhosid and inhostimes alone. The parameter order here is inhosid then
    /// inhostimes, the reverse of the key-based methods, and the call below keeps it. For example,
    /// ("X", 2, null) reaches the rules layer as ("X", 2, null).
    /// </summary>
    public EntityList < EPatientpadcontrolData > GeyByInhosIdAndInhosTimes(string inhosid,int inhostimes,int? otherConnectionStringIndex){
    try
    {
     IEPatientpadcontrolRules _iEPatientpadcontrolRules = new EPatientpadcontrolRules(); 
	return _iEPatientpadcontrolRules.GeyByInhosIdAndInhosTimes(inhosid,inhostimes,otherConnectionStringIndex); 
	}
		catch(Exception ex)
		{
                throw new LogonException(ex.Message, ex);
            }
		}
		/// <summary>
		/// Takes the same four key values as GetByPrimaryKey plus the index and returns the
		/// rules-layer int. The facade passes no time value, only the key and the index.
		/// </summary>
		public int ChangeStartTimeByPrimaryKey(int inhostimes,string inhosid,string padnameid,string padrecordno,int? otherConnectionStringIndex)
		{
                try
            {
	        IEPatientpadcontrolRules _iEPatientpadcontrolRules = new EPatientpadcontrolRules(); 
		return _iEPatientpadcontrolRules.ChangeStartTimeByPrimaryKey(inhostimes,inhosid,padnameid,padrecordno,otherConnectionStringIndex); 
		}
		catch(Exception ex)
		{
                throw new LogonException(ex.Message, ex);
            }
		}
	}
}
