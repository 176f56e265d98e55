using System;
using System.Data;
using BusinessFacade.His.CardClubManager;
using EntityData.His.CardClubManager;
using Xunit;

namespace Tests
{
    /// <summary>Job 3: CardClubManager, through the server's facades.</summary>
    [Collection("server")]
    public class CardClubManagerTests
    {
        private readonly ServerFixture server;

        public CardClubManagerTests(ServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void CardTypeIsAddedFoundByKeyAndListedWhileActive()
        {
            CardTypesFacade types = server.Get<CardTypesFacade>();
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
            types.insertEntity(input);

            DataTable found = types.FindByPrimaryKey(typeNo).Tables["T_CARD_TYPES"];
            Assert.Single(found.Rows);
            Assert.Equal("Gold " + typeNo, found.Rows[0]["TYPE_NAME"]);
            Assert.Equal(typeNo + 1, types.SelectCurrentItemsNo());

            DataRow[] listed = types.SelectAllItems().Tables["T_CARD_TYPES"].Select("TYPE_NO=" + typeNo);
            Assert.Single(listed);
            Assert.Equal("是", listed[0]["IS_SET_PWD_C"]);
            Assert.Equal("否", listed[0]["IS_FEECHARGING_CARD_C"]);
        }
    }
}
