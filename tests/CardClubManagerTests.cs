/*
 * Exercises the card-club facades taken from a shared server fixture: card types, issued cards,
 * savings on cards, batch issuing, password changes and payment modes. Each test builds its input
 * as a row of a typed DataSet and passes it to a facade's insert method. It then reads the record
 * back through a finder, so every test checks both the write and the query. Numbered records take
 * their key from SelectCurrentItemsNo before the insert. A saving names its card by the
 * ACCOUNT_ID, CARDID and DIAGNOSEID that issuing returned, so the card must be issued first.
 */
using System;
using System.Data;
using BusinessFacade.His.CardClubManager;
using EntityData.His.CardClubManager;
using Xunit;

namespace Tests
{
    /// <summary>CardClubManager, through the server's facades.</summary>
    [Collection("server")]
    public class CardClubManagerTests
    {
        /// <summary>
        /// Given by xUnit to every class in the "server" collection, whose tests xUnit runs one
        /// after another rather than in parallel; the database is shared, so tests pick their own
        /// rows out by key.
        /// </summary>
        private readonly ServerFixture server;

        public CardClubManagerTests(ServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void CardTypeIsAddedFoundByKeyAndListedWhileActive()
        {
            CardTypesFacade types = server.Get<CardTypesFacade>();
            // Read before the insert and used as the new TYPE_NO; after the insert the test
            // expects the same call to give this number plus one.
            int typeNo = types.SelectCurrentItemsNo();
            CardTypesData input = new CardTypesData();
            DataRow row = input.Tables["T_CARD_TYPES"].NewRow();
            row["TYPE_NO"] = typeNo;
            row["TYPE_NAME"] = "Gold " + typeNo;
            row["FEES"] = 20m;
            row["INTERNAL_AUDITING"] = 1;
            row["IS_SET_PWD"] = 0;
            row["IS_FEECHARGING_CARD"] = 1;
            row["ACTIVE_CONDITION"] = 1;
            row["CARDKIND"] = 0;
            row["CREATE_DT"] = new DateTime(2026, 12, 1);
            input.Tables["T_CARD_TYPES"].Rows.Add(row);
            // insertEntity stores every row added to T_CARD_TYPES; here that is the single new
            // type.
            types.insertEntity(input);

            // The lookup by key must give exactly one row in T_CARD_TYPES, carrying the name that
            // was set.
            DataTable found = types.FindByPrimaryKey(typeNo).Tables["T_CARD_TYPES"];
            Assert.Single(found.Rows);
            Assert.Equal("Gold " + typeNo, found.Rows[0]["TYPE_NAME"]);
            Assert.Equal(typeNo + 1, types.SelectCurrentItemsNo());

            // The full list can hold other tests' types, so the row is picked out by its TYPE_NO.
            DataRow[] listed = types.SelectAllItems().Tables["T_CARD_TYPES"].Select("TYPE_NO=" + typeNo);
            Assert.Single(listed);
            // Pins the listing's text columns: a stored IS_SET_PWD of 0 lists as 是, and a stored
            // IS_FEECHARGING_CARD of 1 lists as 否.
            Assert.Equal("是", listed[0]["IS_SET_PWD_C"]);
            Assert.Equal("否", listed[0]["IS_FEECHARGING_CARD_C"]);
        }

        [Fact]
        public void SavingOnAnIssuedCardIsFoundByCardAndMakesItsBalance()
        {
            CardTypesFacade types = server.Get<CardTypesFacade>();
            // A new card type with no fee and no fee charging, for the card issued below.
            int typeNo = types.SelectCurrentItemsNo();
            CardTypesData type = new CardTypesData();
            DataRow t = type.Tables["T_CARD_TYPES"].NewRow();
            t["TYPE_NO"] = typeNo;
            t["TYPE_NAME"] = "Saving " + typeNo;
            t["FEES"] = 0m;
            t["IS_FEECHARGING_CARD"] = 0;
            t["ACTIVE_CONDITION"] = 1;
            t["CARDKIND"] = 0;
            type.Tables["T_CARD_TYPES"].Rows.Add(t);
            types.insertEntity(type);

            CardAuthorizationData card = new CardAuthorizationData();
            DataRow c = card.Tables["T_CARD_AUTHORIZATION"].NewRow();
            // ACCOUNT_ID, DIAGNOSEID and CARDID are read back from the row that insertEntity
            // returns instead of being taken from these inputs.
            c["ACCOUNT_ID"] = "0";
            c["TYPEID"] = typeNo;
            c["DIAGNOSEID"] = "";
            c["RANDOMCODE"] = "77";
            c["PASSWORD"] = "1234";
            c["PATIENTNAME"] = "Card holder " + typeNo;
            c["SEX"] = "男";
            c["CIRCUIT_STATE"] = 1;
            card.Tables["T_CARD_AUTHORIZATION"].Rows.Add(c);
            DataRow issued = server.Get<CardAuthorizationFacade>().insertEntity(card).Tables["T_CARD_AUTHORIZATION"].Rows[0];
            string cardId = issued["CARDID"].ToString(), diagnoseId = issued["DIAGNOSEID"].ToString();
            // The issued CARDID is the returned DIAGNOSEID followed by RANDOMCODE: with RANDOMCODE
            // "77", a DIAGNOSEID of D gives card D77.
            Assert.Equal(diagnoseId + "77", cardId);

            // The saving goes in through the card table T_CARD_AUTHORIZATION, with ADDMONEY as the
            // amount, although it is read back from T_CARD_SAVING.
            CardAuthorizationData saving = new CardAuthorizationData();
            DataRow s = saving.Tables["T_CARD_AUTHORIZATION"].NewRow();
            s["ACCOUNT_ID"] = issued["ACCOUNT_ID"];
            s["CARDID"] = cardId;
            s["DIAGNOSEID"] = diagnoseId;
            s["ADDMONEY"] = 150m;
            s["SAVINGMODE"] = 1;
            s["OPERATOR"] = "0001";
            s["MODETYPE"] = "现金";
            s["BUSINESSTYPE"] = "充值";
            saving.Tables["T_CARD_AUTHORIZATION"].Rows.Add(s);
            CardSavingFacade savings = server.Get<CardSavingFacade>();
            savings.insertEntity(saving);

            // The saving found by card number also carries the holder's PATIENTNAME from the
            // issued card.
            DataTable found = savings.FindCardMoneyByCardID(cardId).Tables["T_CARD_SAVING"];
            Assert.Single(found.Rows);
            Assert.Equal(150m, found.Rows[0]["ADDMONEY"]);
            Assert.Equal("Card holder " + typeNo, found.Rows[0]["PATIENTNAME"]);
            // One saving of 150 on a newly issued card gives a balance of 150 when the card is
            // looked up by its DIAGNOSEID.
            Assert.Equal(150m, server.Get<CardAuthorizationFacade>().FindCardBalance(diagnoseId));
        }

        [Fact]
        public void PatientOfACardIssuedInABatchIsFoundByTheCardNumber()
        {
            // Drops the leading, slowly changing digits of the tick count, so the card number is
            // short but differs from run to run.
            string cardId = "BC" + DateTime.Now.Ticks.ToString().Substring(8);
            CardAuthorizationData batch = new CardAuthorizationData();
            DataRow c = batch.Tables["T_CARD_AUTHORIZATION"].NewRow();
            c["ACCOUNT_ID"] = "0";
            c["CARDID"] = cardId;
            c["PASSWORD"] = "1234";
            c["PATIENTNAME"] = "Batch holder " + cardId;
            c["SEX"] = "女";
            c["OPERATOR"] = "0001";
            c["PROVIDECARDDATE"] = new DateTime(2026, 12, 1, 9, 0, 0);
            c["INITMONEY"] = 0m;
            c["UNITID"] = "7";
            // The section runs from this card number to the same number, so the batch issues a
            // single card.
            c["CARDSECTION_FROM"] = cardId;
            c["CARDSECTION_TO"] = cardId;
            batch.Tables["T_CARD_AUTHORIZATION"].Rows.Add(c);
            // The batch insert must leave a patient record under the card number, which the
            // patient finder below reads.
            server.Get<CardAuthorizationFacade>().insertEntity_Batch(batch);

            DataTable found = server.Get<BusinessFacade.His.Common.PatientInfoFacade>().FindByCardID(cardId).Tables["T_PATIENT_INFO"];
            Assert.Single(found.Rows);
            Assert.Equal("Batch holder " + cardId, found.Rows[0]["PATIENTNAME"]);
        }

        [Fact]
        public void CardPasswordIsChangedByTheAccountId()
        {
            CardTypesFacade types = server.Get<CardTypesFacade>();
            int typeNo = types.SelectCurrentItemsNo();
            CardTypesData type = new CardTypesData();
            DataRow t = type.Tables["T_CARD_TYPES"].NewRow();
            t["TYPE_NO"] = typeNo;
            t["TYPE_NAME"] = "Password " + typeNo;
            t["FEES"] = 0m;
            t["IS_FEECHARGING_CARD"] = 0;
            t["ACTIVE_CONDITION"] = 1;
            t["CARDKIND"] = 0;
            type.Tables["T_CARD_TYPES"].Rows.Add(t);
            types.insertEntity(type);

            CardAuthorizationData card = new CardAuthorizationData();
            DataRow c = card.Tables["T_CARD_AUTHORIZATION"].NewRow();
            c["ACCOUNT_ID"] = "0";
            c["TYPEID"] = typeNo;
            c["DIAGNOSEID"] = "";
            c["RANDOMCODE"] = "55";
            c["PASSWORD"] = "1234";
            c["PATIENTNAME"] = "Password holder " + typeNo;
            c["SEX"] = "男";
            c["CIRCUIT_STATE"] = 1;
            card.Tables["T_CARD_AUTHORIZATION"].Rows.Add(c);
            CardAuthorizationFacade cards = server.Get<CardAuthorizationFacade>();
            // The ACCOUNT_ID comes from the issued row and is the key for both the status lookup
            // and the password change.
            string accountId = cards.insertEntity(card).Tables["T_CARD_AUTHORIZATION"].Rows[0]["ACCOUNT_ID"].ToString();
            // The stored password is read before the change so that the check afterwards does not
            // depend on the form the password is stored in.
            object before = cards.getCardStatusAndPassWord(accountId).Tables["T_CARD_AUTHORIZATION"].Rows[0]["PASSWORD"];

            cards.updatePasswordByAccount_ID(accountId, "5678");

            // Only asserts that the stored value changed, not that it equals "5678".
            Assert.NotEqual(before, cards.getCardStatusAndPassWord(accountId).Tables["T_CARD_AUTHORIZATION"].Rows[0]["PASSWORD"]);
        }

        [Fact]
        public void PaymentModeIsFoundByItsNumber()
        {
            CardSaveModeFacade modes = server.Get<CardSaveModeFacade>();
            // The next free SAVINGMODE, used as the new payment mode's key.
            int modeNo = modes.SelectCurrentItemsNo();
            CardSaveModeData input = new CardSaveModeData();
            DataRow row = input.Tables["T_CARD_AUTHORIZATION_SAVEMODE"].NewRow();
            row["SAVINGMODE"] = modeNo;
            row["SAVING_NAME"] = "Transfer " + modeNo;
            row["MODE_USEAGE"] = 1;
            input.Tables["T_CARD_AUTHORIZATION_SAVEMODE"].Rows.Add(row);
            modes.insertEntity(input);

            DataTable found = modes.FindByPrimaryKey(modeNo).Tables["T_CARD_AUTHORIZATION_SAVEMODE"];
            Assert.Single(found.Rows);
            Assert.Equal("Transfer " + modeNo, found.Rows[0]["SAVING_NAME"]);
        }
    }
}
