using System;
using System.Data;
using EntityDAO.His.Medicare;
using EntityData.His.Medicare;
using IBusinessRules.His.Medicare;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;

namespace BusinessRules.His.Medicare
{
    /// <summary>
    /// YBMTAdvanceRecordRules ŠµÚÅ
    /// </summary>
    public class YBMTAdvanceRecordRules : BusinessRulesBase, IYBMTAdvanceRecordRules
    {
        #region Common

        /// <summary>
        /// ¨Ø½¼ÂõžöÅÆZšb«W©µØÐ€èÇÔ€žö©÷YÁö¢wéîççšbŽçñÚYÂö€ÑÚÅ€û
        /// ¨Ø¯ÄÃGšbËÅÃGžöÅÆZš±ŸÇÉÑQÃT¿TÃTšbÃGïáÂTŸTÃTéáÉÑQ÷uñåÐ€ÓØY¿Î utÃžöÅÆÃGïáU60¢dÏÄš bq
        /// </summary>
        /// <param name="func"></param>
        /// <returns></returns>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, YBMTAdvanceRecordDAO, int> func)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                YBMTAdvanceRecordDAO dao = new YBMTAdvanceRecordDAO(data);

                int r = func(data, dao);

                trans.Commit();
                return r;
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        /// <summary>
        /// ¥[·s¸ê®Æ
        /// 
        /// ¨Ø½¼
        /// 
        /// ¨Ø¯Ä
        /// </summary>
        /// <param name="entity">YBMTAdvanceRecordData ¹êÅé</param>
        public int Insert(YBMTAdvanceRecordData entity)
        {
            return Insert(entity, null);
        }

        /// <summary>
        /// ¥[·s¸ê®Æ
        /// 
        /// ¨Ø½¼
        /// 
        /// ¨Ø¯Ä
        /// </summary>
        /// <param name="entity">YBMTAdvanceRecordData ¹êÅé</param>
        ///<param name="otherConnectionStringIndex">šš®¬rÜè ¹ê³ú¿ÐéL¸êæÆwchXUYBS[</param>
        public int Insert(YBMTAdvanceRecordData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
                {
                    int r = dao.Insert(entity);
                    entity.AcceptChange();
                    //eƒ­»èž€¤yuç elƒ®þvƒ­YT“Â¯ôÉ»
                    //ÖŽfÅÆµ¼ÅÆ
                    YBMTApplyDAO ybmtapplydao = new YBMTApplyDAO(data);
                    YBMTApplyData ybmtapplydr = ybmtapplydao.GetByPrimaryKey(entity.Mtapplyno);
                    if (ybmtapplydr.AdvanceMoney == null)
                        ybmtapplydr.AdvanceMoney = 0;
                    ybmtapplydr.AdvanceMoney = ybmtapplydr.AdvanceMoney + entity.Money;
                    ybmtapplydao.Update(ybmtapplydr);
                    return r;
                });
        }

        /// <summary>
        /// ¥[·s¸ê®Æ
        /// 
        /// ¨Ø½¼
        /// 
        /// ¨Ø¯Ä
        /// </summary>
        /// <param name="list">YBMTAdvanceRecordData ªíŸÇ</param>
        public void Insert(EntityList<YBMTAdvanceRecordData> list)
        {
            Insert(list, null);
        }

        /// <summary>
        /// ¥[·s¸ê®Æ
        /// 
        /// ¨Ø½¼
        /// 
        /// ¨Ø¯Ä
        /// </summary>
        /// <param name="list">YBMTAdvanceRecordData ªíŸÇ</param>
        ///<param name="otherConnectionStringIndex">šš®¬rÜè ¹ê³ú¿ÐéL¸êæÆwchXUYBS[</param>
        public void Insert(EntityList<YBMTAdvanceRecordData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (YBMTAdvanceRecordData entity in list)
                {
                    dao.Insert(entity);
                }
                list.AcceptChange();
                return 1;
            });
        }


        /// <summary>
        /// §ó·s¸ê®Æ
        /// 
        /// ¨Ø½¼
        /// 
        /// ¨Ø¯Ä
        /// </summary>
        /// <param name="entity">YBMTAdvanceRecordData ¹êÅé</param>
        /// <returns>¦^¶Ç­È¹w³]¬°1</returns>
        public int Update(YBMTAdvanceRecordData entity)
        {
            return Update(entity, null);
        }

        /// <summary>
        /// §ó·s¸ê®Æ
        /// 
        /// ¨Ø½¼
        /// 
        /// ¨Ø¯Ä
        /// </summary>
        /// <param name="entity">YBMTAdvanceRecordData ¹êÅé</param>
        ///<param name="otherConnectionStringIndex">šš®¬rÜè ¹ê³ú¿ÐéL¸êæÆwchXUYBS[</param>
        /// <returns>¦^¶Ç­È¹w³]¬°1</returns>
        public int Update(YBMTAdvanceRecordData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
                {
                    int r = dao.Update(entity);
                    entity.AcceptChange();
                    return r;
                });
        }

        /// <summary>
        /// §ó·s¸ê®Æ
        /// 
        /// ¨Ø½¼
        /// 
        /// ¨Ø¯Ä
        /// </summary>
        /// <param name="list">YBMTAdvanceRecordData ªíŸÇ</param>
        public void Update(EntityList<YBMTAdvanceRecordData> list)
        {
            Update(list, null);
        }

        /// <summary>
        /// §ó·s¸ê®Æ
        /// 
        /// ¨Ø½¼
        /// 
        /// ¨Ø¯Ä
        /// </summary>
        /// <param name="list">YBMTAdvanceRecordData ªíŸÇ</param>
        ///<param name="otherConnectionStringIndex">šš®¬rÜè ¹ê³ú¿ÐéL¸êæÆwchXUYBS[</param>
        public void Update(EntityList<YBMTAdvanceRecordData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (YBMTAdvanceRecordData entity in list)
                {
                    dao.Update(entity);
                }
                list.AcceptChange();
                return 1;
            });
        }

        /// <summary>
        /// §R°£ž€data
        /// 
        /// ¨Ø½¼
        /// mtadvanceno (·í°j°} ¥D«ü¼Ð)šbaªŒmtadvanceno ¡Ajoin
        ///  Ac.cancelmark = 0
        /// and  Ac.mtapplyno = #mtapplyno#
        /// 
        /// ¨Ø¯Ä
        /// </summary>
        /// <param name="mtadvanceno">System.String | size: 20 | Ajoin</param>
        /// <param name="cancelmark">System.Int32 | size: 10 | Ajoin</param>
        public int Delete(string mtadvanceno, int cancelmark)
        {
            return Delete(mtadvanceno, cancelmark, null);
        }

        /// <summary>
        /// §R°£ž€data
        /// 
        /// ¨Ø½¼
        /// mtadvanceno (·í°j°} ¥D«ü¼Ð)šbaªŒmtadvanceno ¡Ajoin
        ///  Ac.cancelmark = 0
        /// and  Ac.mtapplyno = #mtapplyno#
        /// 
        /// ¨Ø¯Ä
        /// </summary>
        /// <param name="mtadvanceno">System.String | size: 20 | Ajoin</param>
        /// <param name="cancelmark">System.Int32 | size: 10 | Ajoin</param>
        ///<param name="otherConnectionStringIndex">šš®¬rÜè ¹ê³ú¿ÐéL¸êæÆwchXUYBS[</param>
        public int Delete(string mtadvanceno, int cancelmark, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                return dao.Delete(mtadvanceno, cancelmark);
            });
        }

        /// <summary>
        /// §R°£ž€data
        /// 
        /// ¨Ø½¼
        /// mtadvanceno (·í°j°} ¥D«ü¼Ð)šbaªŒmtadvanceno ¡Ajoin
        ///  Ac.cancelmark = 0
        /// and  Ac.mtapplyno = #mtapplyno#
        /// 
        /// ¨Ø¯Ä
        /// </summary>
        /// <param name="entity">YBMTAdvanceRecordData ¹êÅé</param>
        public int Delete(YBMTAdvanceRecordData entity)
        {
            return Delete(entity.Mtadvanceno, entity.Cancelmark);
        }

        /// <summary>
        /// §R°£ž€data
        /// 
        /// ¨Ø½¼
        /// mtadvanceno (·í°j°} ¥D«ü¼Ð)šbaªŒmtadvanceno ¡Ajoin
        ///  Ac.cancelmark = 0
        /// and  Ac.mtapplyno = #mtapplyno#
        /// 
        /// ¨Ø¯Ä
        /// </summary>
        /// <param name="entity">YBMTAdvanceRecordData ¹êÅé</param>
        ///<param name="otherConnectionStringIndex">šš®¬rÜè ¹ê³ú¿ÐéL¸êæÆwchXUYBS[</param>
        public int Delete(YBMTAdvanceRecordData entity, int? otherConnectionStringIndex)
        {
            int r = Delete(entity.Mtadvanceno, entity.Cancelmark, otherConnectionStringIndex);
            return r;
        }


        /// <summary>
        /// §R°£ž€data
        /// 
        /// ¨Ø½¼
        /// mtadvanceno (·í°j°} ¥D«ü¼Ð)šbaªŒmtadvanceno ¡Ajoin
        ///  Ac.cancelmark = 0
        /// and  Ac.mtapplyno = #mtapplyno#
        /// 
        /// ¨Ø¯Ä
        /// </summary>
        /// <param name="list">YBMTAdvanceRecordData ªíŸÇ</param>
        public void Delete(EntityList<YBMTAdvanceRecordData> list)
        {
            Delete(list, null);
        }

        /// <summary>
        /// §R°£ž€data
        /// 
        /// ¨Ø½¼
        /// mtadvanceno (·í°j°} ¥D«ü¼Ð)šbaªŒmtadvanceno ¡Ajoin
        ///  Ac.cancelmark = 0
        /// and  Ac.mtapplyno = #mtapplyno#
        /// 
        /// ¨Ø¯Ä
        /// </summary>
        /// <param name="list">YBMTAdvanceRecordData ªíŸÇ</param>
        ///<param name="otherConnectionStringIndex">šš®¬rÜè ¹ê³ú¿ÐéL¸êæÆwchXUYBS[</param>
        public void Delete(EntityList<YBMTAdvanceRecordData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (YBMTAdvanceRecordData entity in list)
                {
                    dao.Delete(entity.Mtadvanceno, entity.Cancelmark);
                }
                return 1;
            });
        }

        /// <summary>
        /// ÀxždŒÛž€data
        /// 
        /// ¨Ø½¼
        /// 
        /// ¨Ø¯Ä
        /// </summary>
        /// <param name="entity">YBMTAdvanceRecordData ¹êÅé</param>
        public void Save(YBMTAdvanceRecordData entity)
        {
            Save(entity, null);
        }

        /// <summary>
        /// ÀxždŒÛž€data
        /// 
        /// ¨Ø½¼
        /// 
        /// ¨Ø¯Ä
        /// </summary>
        /// <param name="entity">YBMTAdvanceRecordData ¹êÅé</param>
        ///<param name="otherConnectionStringIndex">šš®¬rÜè ¹ê³ú¿ÐéL¸êæÆwchXUYBS[</param>
        public void Save(YBMTAdvanceRecordData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                switch (entity.EditState)
                {
                    case EntityState.UnChanged:
                        return 1;
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case EntityState.Added:
                        dao.Insert(entity);
                        break;
                    case EntityState.Deleted:
                        dao.Delete(entity.Mtadvanceno, entity.Cancelmark);
                        break;
                    default:
                        return 1;
                }

                entity.AcceptChange();

                return 1;
            });
        }

        /// <summary>
        /// ÀxždŒÛž€data
        /// 
        /// ¨Ø½¼
        /// 
        /// ¨Ø¯Ä
        /// </summary>
        /// <param name="list">YBMTAdvanceRecordData ªíŸÇ</param>
        public void Save(EntityList<YBMTAdvanceRecordData> list)
        {
            Save(list, null);
        }
        /// <summary>
        /// ÀxždŒÛž€data
        /// 
        /// ¨Ø½¼
        /// 
        /// ¨Ø¯Ä
        /// </summary>
        /// <param name="list">YBMTAdvanceRecordData ªíŸÇ</param>
        ///<param name="otherConnectionStringIndex">šš®¬rÜè ¹ê³ú¿ÐéL¸êæÆwchXUYBS[</param>
        public void Save(EntityList<YBMTAdvanceRecordData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (YBMTAdvanceRecordData entity in list)
                {
                    switch (entity.EditState)
                    {
                        case EntityState.UnChanged:
                            break;
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case EntityState.Added:
                            dao.Insert(entity);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(entity.Mtadvanceno, entity.Cancelmark);
                            break;
                    }
                }

                if (list.DeleteList != null)
                {
                    foreach (YBMTAdvanceRecordData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Mtadvanceno, entity.Cancelmark);
                    }
                }

                list.AcceptChange();

                return 1;
            });
        }

        /// <summary>
        /// ÀxŸoŸþ€­Ÿþƒi²³a€ €ÑÄÚÅ
        /// </summary>
        public EntityList<YBMTAdvanceRecordData> GetAll()
        {
            return GetAll(null, null, null);
        }

        /// <summary>
        /// ÀxŸoŸþ€­Ÿþƒi²³a€ €ÑÄÚÅ
        /// </summary>
        ///<param name="otherConnectionStringIndex">šš®¬rÜè ¹ê³ú¿ÐéL¸êæÆwchXUYBS[</param>
        public EntityList<YBMTAdvanceRecordData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// ÀxŸoŸþ€­Ÿþƒi²³a€ €ÑÄÚÅ
        /// </summary>
        /// <param name="isOrderBy">šO§_z«clŸÇ</param>
        /// <param name="context">ž¹ógÄêis</param>
        public EntityList<YBMTAdvanceRecordData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return GetAll(context, null);
            }
            else
            {
                return GetAll(null, context);
            }

        }

        /// <summary>
        /// ÀxŸoŸþ€­Ÿþƒi²³a€ €ÑÄÚÅ
        /// </summary>
        /// <param name="isOrderBy">šO§_z«clŸÇ</param>
        /// <param name="context">ž¹ógÄêis</param>
        ///<param name="otherConnectionStringIndex">šš®¬rÜè ¹ê³ú¿ÐéL¸êæÆwchXUYBS[</param>
        public EntityList<YBMTAdvanceRecordData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return GetAll(context, null, otherConnectionStringIndex);
            }
            else
            {
                return GetAll(null, context, otherConnectionStringIndex);
            }

        }


        /// <summary>
        /// ÀxŸoŸþ€­Ÿþƒi²³a€ €ÑÄÚÅ
        /// </summary>
        /// <param name="orderBy">yÞ»su 0 ‚²³q±ÀxŸo 1 ŸoŸÀxŸo 2 ‚lŸoŸÀxŸo 3 Ÿþ€kŸoŸÀxŸo
        /// €£­nŸcŽgŸè¬O€£®Ìœkp žÑšÁÙi bž¢§O z«clŸÇêis ž¿ÄœŽÃpšb
        /// Ÿè¬or¹wšÁBy .€£­n by €Ÿì œ®§Ÿå bqªðttrÜ
        /// ¹zY ¹z€èÛo³æ©¹é¹zÚÅ SQL ¬°
        /// Select Column1,Column2,... from Table1 where ... order by xxx  xxx œÄzÚž¹ógÄêis
        /// </param>
        /// <param name="sqlText">Àx€£¶€³~»ÚÅ ž¿€£ Àx€¶€³~»ÚÅ€Ç­žöÅÆ€êîöÅÆŸè¬O Select Column1,Column2,... from Table1 where ... order by xxxœÄÃº ŒÔÚÅeÀx€¶€³~Ÿí¯≠žö¬‚²³q±ÀxŸoÃº</param>
        public EntityList<YBMTAdvanceRecordData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// ÀxŸoŸþ€­Ÿþƒi²³a€ €ÑÄÚÅ
        /// </summary>
        /// <param name="orderBy">yÞ»su 0 ‚²³q±ÀxŸo 1 ŸoŸÀxŸo 2 ‚lŸoŸÀxŸo 3 Ÿþ€kŸoŸÀxŸo
        /// €£­nŸcŽgŸè¬O€£®Ìœkp žÑšÁÙi bž¢§O z«clŸÇêis ž¿ÄœŽÃpšb
        /// Ÿè¬or¹wšÁBy .€£­n by €Ÿì œ®§Ÿå bqªðttrÜ
        /// ¹zY ¹z€èÛo³æ©¹é¹zÚÅ SQL ¬°
        /// Select Column1,Column2,... from Table1 where ... order by xxx  xxx œÄzÚž¹ógÄêis
        /// </param>
        /// <param name="sqlText">Àx€£¶€³~»ÚÅ ž¿€£ Àx€¶€³~»ÚÅ€Ç­žöÅÆ€êîöÅÆŸè¬O Select Column1,Column2,... from Table1 where ... order by xxxœÄÃº ŒÔÚÅeÀx€¶€³~Ÿí¯≠žö¬‚²³q±ÀxŸoÃº</param>
        ///<param name="otherConnectionStringIndex">šš®¬rÜè ¹ê³ú¿ÐéL¸êæÆwchXUYBS[</param>
        public EntityList<YBMTAdvanceRecordData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                YBMTAdvanceRecordDAO dao = new YBMTAdvanceRecordDAO(data);
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// ÀxŸoŸþ€­Ÿþƒi²³a€ €ÑÄÚÅ
        /// </summary>
        /// <param name="whereClause">žöŽgÄ </param>
        public EntityList<YBMTAdvanceRecordData> Get(string whereClause)
        {
            return Get(whereClause, null, null, null);
        }

        /// <summary>
        /// ÀxŸoŸþ€­Ÿþƒi²³a€ €ÑÄÚÅ
        /// </summary>
        /// <param name="whereClause">žöŽgÄ </param>
        ///<param name="otherConnectionStringIndex">šš®¬rÜè ¹ê³ú¿ÐéL¸êæÆwchXUYBS[</param>
        public EntityList<YBMTAdvanceRecordData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// ÀxŸoŸþ€­Ÿþƒi²³a€ €ÑÄÚÅ
        /// </summary>
        /// <param name="whereClause">žöŽgÄ </param>
        /// <param name="isOrderBy">šO§_z«clŸÇ</param>
        /// <param name="context">ž¹ógÄêis</param>
        public EntityList<YBMTAdvanceRecordData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return Get(whereClause, context, null, null);
            }
            else
            {
                return Get(whereClause, null, context, null);
            }

        }


        /// <summary>
        /// ÀxŸoŸþ€­Ÿþƒi²³a€ €ÑÄÚÅ
        /// </summary>
        /// <param name="whereClause">žöŽgÄ </param>
        /// <param name="isOrderBy">šO§_z«clŸÇ</param>
        /// <param name="context">ž¹ógÄêis</param>
        ///<param name="otherConnectionStringIndex">šš®¬rÜè ¹ê³ú¿ÐéL¸êæÆwchXUYBS[</param>
        public EntityList<YBMTAdvanceRecordData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return Get(whereClause, context, null, otherConnectionStringIndex);
            }
            else
            {
                return Get(whereClause, null, context, otherConnectionStringIndex);
            }
        }


        /// <summary>
        /// ÀxŸoŸþ€­Ÿþƒi²³a€ €ÑÄÚÅ
        /// </summary>
        /// <param name="whereClause">žöŽgÄ </param>
        /// <param name="orderBy">yÞ»su 0 ‚²³q±ÀxŸo 1 ŸoŸÀxŸo 2 ‚lŸoŸÀxŸo 3 Ÿþ€kŸoŸÀxŸo
        /// €£­nŸcŽgŸè¬O€£®Ìœkp žÑšÁÙi bž¢§O z«clŸÇêis ž¿ÄœŽÃpšb
        /// Ÿè¬or¹wšÁBy .€£­n by €Ÿì œ®§Ÿå bqªðttrÜ
        /// ¹zY ¹z€èÛo³æ©¹é¹zÚÅ SQL ¬°
        /// Select Column1,Column2,... from Table1 where ... order by xxx  xxx œÄzÚž¹ógÄêis
        /// </param>
        /// <param name="sqlText">Àx€£¶€³~»ÚÅ ž¿€£ Àx€¶€³~»ÚÅ€Ç­žöÅÆ€êîöÅÆŸè¬O Select Column1,Column2,... from Table1 where ... order by xxxœÄÃº ŒÔÚÅeÀx€¶€³~Ÿí¯≠žö¬‚²³q±ÀxŸoÃº</param>
        public EntityList<YBMTAdvanceRecordData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// ÀxŸoŸþ€­Ÿþƒi²³a€ €ÑÄÚÅ
        /// </summary>
        /// <param name="whereClause">žöŽgÄ </param>
        /// <param name="orderBy">yÞ»su 0 ‚²³q±ÀxŸo 1 ŸoŸÀxŸo 2 ‚lŸoŸÀxŸo 3 Ÿþ€kŸoŸÀxŸo
        /// €£­nŸcŽgŸè¬O€£®Ìœkp žÑšÁÙi bž¢§O z«clŸÇêis ž¿ÄœŽÃpšb
        /// Ÿè¬or¹wšÁBy .€£­n by €Ÿì œ®§Ÿå bqªðttrÜ
        /// ¹zY ¹z€èÛo³æ©¹é¹zÚÅ SQL ¬°
        /// Select Column1,Column2,... from Table1 where ... order by xxx  xxx œÄzÚž¹ógÄêis
        /// </param>
        /// <param name="sqlText">Àx€£¶€³~»ÚÅ ž¿€£ Àx€¶€³~»ÚÅ€Ç­žöÅÆ€êîöÅÆŸè¬O Select Column1,Column2,... from Table1 where ... order by xxxœÄÃº ŒÔÚÅeÀx€¶€³~Ÿí¯≠žö¬‚²³q±ÀxŸoÃº</param>
        ///<param name="otherConnectionStringIndex">šš®¬rÜè ¹ê³ú¿ÐéL¸êæÆwchXUYBS[</param>
        public EntityList<YBMTAdvanceRecordData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                YBMTAdvanceRecordDAO dao = new YBMTAdvanceRecordDAO(data);
                return dao.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// ÀxŸoŸþ€­±ÀžöŽgÄ ÀxŸo€£¶€³~»ÚÅ
        /// </summary>
        /// <param name="mtadvanceno">System.String | size: 20 | Ajoin</param>
        /// <param name="cancelmark">System.Int32 | size: 10 | Ajoin</param>
        public YBMTAdvanceRecordData GetByPrimaryKey(string mtadvanceno, int cancelmark)
        {
            return GetByPrimaryKey(mtadvanceno, cancelmark, null, null);
        }

        /// <summary>
        /// ÀxŸoŸþ€­±ÀžöŽgÄ ÀxŸo€£¶€³~»ÚÅ
        /// </summary>
        /// <param name="mtadvanceno">System.String | size: 20 | Ajoin</param>
        /// <param name="cancelmark">System.Int32 | size: 10 | Ajoin</param>
        ///<param name="otherConnectionStringIndex">šš®¬rÜè ¹ê³ú¿ÐéL¸êæÆwchXUYBS[</param>
        public YBMTAdvanceRecordData GetByPrimaryKey(string mtadvanceno, int cancelmark, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(mtadvanceno, cancelmark, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// ÀxŸoŸþ€­±ÀžöŽgÄ ÀxŸo€£¶€³~»ÚÅ
        /// </summary>
        /// <param name="mtadvanceno">System.String | size: 20 | Ajoin</param>
        /// <param name="cancelmark">System.Int32 | size: 10 | Ajoin</param>
        /// <param name="sqlText">Àx€£¶€³~»ÚÅ ž¿€£ Àx€¶€³~»ÚÅ€Ç­žöÅÆ€êîöÅÆŸè¬O Select Column1,Column2,... from Table1 where ... order by xxxœÄÃº ŒÔÚÅeÀx€¶€³~Ÿí¯≠žö¬‚²³q±ÀxŸoÃº</param>
        public YBMTAdvanceRecordData GetByPrimaryKey(string mtadvanceno, int cancelmark, string sqlText)
        {
            return GetByPrimaryKey(mtadvanceno, cancelmark, sqlText, null);
        }

        /// <summary>
        /// ÀxŸoŸþ€­±ÀžöŽgÄ ÀxŸo€£¶€³~»ÚÅ
        /// </summary>
        /// <param name="mtadvanceno">System.String | size: 20 | Ajoin</param>
        /// <param name="cancelmark">System.Int32 | size: 10 | Ajoin</param>
        /// <param name="sqlText">Àx€£¶€³~»ÚÅ ž¿€£ Àx€¶€³~»ÚÅ€Ç­žöÅÆ€êîöÅÆŸè¬O Select Column1,Column2,... from Table1 where ... order by xxxœÄÃº ŒÔÚÅeÀx€¶€³~Ÿí¯≠žö¬‚²³q±ÀxŸoÃº</param>
        ///<param name="otherConnectionStringIndex">šš®¬rÜè ¹ê³ú¿ÐéL¸êæÆwchXUYBS[</param>
        public YBMTAdvanceRecordData GetByPrimaryKey(string mtadvanceno, int cancelmark, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                YBMTAdvanceRecordDAO dao = new YBMTAdvanceRecordDAO(data);
                return dao.GetByPrimaryKey(mtadvanceno, cancelmark, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// ž¹ógDataSet ¯A²ÖžÚÅ
        /// </summary>
        public DataSet GetAdvanceCountByOperatorID(string OperatorID, DateTime Startdate, DateTime Enddate)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                YBMTAdvanceRecordDAO dao = new YBMTAdvanceRecordDAO(data);
                return dao.GetAdvanceCountByOperatorID(OperatorID, Startdate, Enddate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

    }
}
