/*
 * Exposes the occupation records held by the rules layer to callers, which may sit in another
 * application domain because the class derives from MarshalByRefObject. The class holds no state.
 * Each method builds a fresh OccupationRules, forwards its arguments unchanged, and returns
 * whatever that call returns. Any exception raised on the way, including one from the rules
 * constructor, is rethrown as a LogonException that keeps the original message and inner
 * exception.
 */
#region system namespaces
using System;
using System.Data;
using System.Collections;
using BusinessRules.His.Infection;
using Sylatro.ExceptionManagement;
#endregion



namespace BusinessFacade.His.Infection
{
       public class OccupationFacade : MarshalByRefObject
       {
           /// <summary>
           /// The DataSet is passed through as given, so the rules layer alone decides which tables
           /// and rows are written.
           /// </summary>
           public void insertEntity(DataSet entityData)
           { 
               try
               {
                   OccupationRules objRule = new OccupationRules();
                   objRule.insertEntity(entityData);
               }
               catch (Exception oExp)
               {
                   // The catch takes every exception type, so callers see a single LogonException
                   // type and must read InnerException to find the real cause.
                   throw new LogonException(oExp.Message, oExp);
               }

           }
           public void updateEntity(DataSet entityData)
           {
               try
               {
                   OccupationRules objRule = new OccupationRules();
                   objRule.updateEntity(entityData);
               }
               catch (Exception oExp)
               {
                   throw new LogonException(oExp.Message, oExp);
               }


           }
           public void deleteEntity(DataSet entityData)
           {
               try
               {
                   OccupationRules objRule = new OccupationRules();
                   objRule.deleteEntity(entityData);
               }
               catch (Exception oExp)
               {
                   throw new LogonException(oExp.Message, oExp);
               }
           }
           /// <summary>
           /// Overload choice happens at compile time: an argument whose static type is object
           /// binds here even if at run time it holds an ArrayList.
           /// </summary>
           public DataSet FindByPrimaryKey(object strKeyValue)
           {
               try
               {
                   OccupationRules objRule = new OccupationRules();
                   return objRule.FindByPrimaryKey(strKeyValue);
               }
               catch (Exception oExp)
               {
                   throw new LogonException(oExp.Message, oExp);
               }

           }
           /// <summary>
           /// An argument statically typed as ArrayList binds here, for a key with several values,
           /// because ArrayList is more specific than object.
           /// </summary>
           public DataSet FindByPrimaryKey(System.Collections.ArrayList  KeyValue)
           {
               try
               {
                   OccupationRules objRule = new OccupationRules();
                   return objRule.FindByPrimaryKey(KeyValue);
               }
               catch (Exception oExp)
               {
                   throw new LogonException(oExp.Message, oExp);
               }
           }
           public DataSet FindAll()
           {
               try
               {
                   OccupationRules objRule = new OccupationRules();
                   return objRule.FindAll();
               }
               catch (Exception oExp)
               {
                   throw new LogonException(oExp.Message, oExp);
               }
           }
           #region extent functions

                   /// <summary>
                   /// Takes a bare key value rather than a DataSet, unlike deleteEntity, and
                   /// returns nothing to say whether any row matched.
                   /// </summary>
                   public void DeleteByPrimaryKey(object strKeyValue)
                   {
                       try
                       {
                           OccupationRules objRule = new OccupationRules();
                    objRule.DeleteByPrimaryKey(strKeyValue);
                       }
                       catch (Exception oExp)
                       {
                           throw new LogonException(oExp.Message, oExp);
                       }
                   }
                  /// <summary>
                  /// The report id is forwarded as an int with no range check, so zero or a
                  /// negative value reaches the rules layer as is.
                  /// </summary>
                  public DataSet FindByReportID(int rid)
                   {
                       try
                       {
                           OccupationRules objRule = new OccupationRules();
                           return objRule.FindByReportID(rid);
                       }
                       catch (Exception oExp)
                       {
                           throw new LogonException(oExp.Message, oExp);
                       }
                   }
           #endregion
       }
}
