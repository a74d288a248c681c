/*
 * Exercises CurrencySqlHandle and DenominationSqlHandle against the test database. Most tests make
 * a currency through NewCurrency, which gives it a fresh name, rate 6.5 and symbol "$". Rows are
 * then read back through GetList with a where clause built from the key. Denomination rows hang
 * off that currency's id, so their counts stay exact even while other rows exist.
 */
using System.Data;
using System.Linq;
using MySqlDAL.CurrencyInfo;
using Xunit;

namespace MySqlDAL.Tests
{
    /// <summary>
    /// CurrencySqlHandle and DenominationSqlHandle in one class, so that deleting all currencies
    /// never runs beside another test of this table.
    /// </summary>
    public class CurrencyInfoTests
    {
        private readonly CurrencySqlHandle currencies = new CurrencySqlHandle();
        private readonly DenominationSqlHandle denominations = new DenominationSqlHandle();

        private DataRow Currency(string name)
        {
            // SingleOrDefault gives null when no row has that name and throws if two do; names
            // come from Db.Key, so two rows would mean a repeated key.
            return currencies.GetList("currencyName='" + name + "'").Tables[0].Rows.Cast<DataRow>().SingleOrDefault();
        }

        private string NewCurrency()
        {
            string name = Db.Key("C");
            currencies.Add(name, 0, 6.5m, "$");
            // The id is read back by name because the test takes no id from Add.
            return Currency(name)["currencyID"].ToString();
        }

        [Fact]
        public void AddFormsStoreWhatTheyAreGiven()
        {
            string a = Db.Key("A"), b = Db.Key("B"), c = Db.Key("C");
            currencies.Add(a, 1);
            currencies.Add(b, 0, 7.25m, "¥");
            currencies.NewAdd(c, 1, 0.5m, "€");
            // isMajor is compared through ToString, so the check does not depend on the column's
            // numeric type.
            Assert.Equal("1", Currency(a)["isMajor"].ToString());
            Assert.Equal(7.25m, (decimal)Currency(b)["exchangeRate"]);
            Assert.Equal("¥", Currency(b)["currencySymbol"]);
            Assert.Equal("€", Currency(c)["currencySymbol"]);
        }

        [Fact]
        public void ListsHoldTheNewCurrencyAndMapToTheModel()
        {
            string id = NewCurrency();
            currencies.ADD_downDevAdr("D1", id);
            DataRow row = currencies.GetList().Tables[0].Rows.Cast<DataRow>().Single(r => r["currencyID"].ToString() == id);
            var model = currencies.DataRowToModel(row);
            Assert.Equal(id, model.currencyID);
            Assert.Equal(6.5m, model.exchangeRate);
            // The 0 passed as isMajor comes back as false from DataRowToModel, and devDownAdr
            // carries the "D1" from ADD_downDevAdr above.
            Assert.False(model.isMajor);
            Assert.Equal("D1", model.devDownAdr);
            Assert.Contains(currencies.GetListBycurrencyName().Tables[0].Rows.Cast<DataRow>(), r => r["currencyID"].ToString() == id);
        }

        [Fact]
        public void UpdateWithAndWithoutRate()
        {
            string id = NewCurrency(), name = Db.Key("U");
            currencies.Update(name, 1, 2.5m, id);
            Assert.Equal(2.5m, (decimal)Currency(name)["exchangeRate"]);
            // The three-argument Update renames the currency and sets isMajor but keeps the rate,
            // so it stays 2.5 from the call before.
            currencies.Update(name + "2", 0, id);
            Assert.Equal(2.5m, (decimal)Currency(name + "2")["exchangeRate"]);
            Assert.Equal("0", Currency(name + "2")["isMajor"].ToString());
        }

        [Fact]
        public void DeleteOneThenAll()
        {
            string one = NewCurrency(), other = NewCurrency();
            currencies.Delete(one);
            Assert.Empty(currencies.GetList("currencyID='" + one + "'").Tables[0].Rows);
            Assert.Single(currencies.GetList("currencyID='" + other + "'").Tables[0].Rows);
            // Delete with no arguments leaves no currency rows at all, not only this test's two.
            currencies.Delete();
            Assert.Empty(currencies.GetList().Tables[0].Rows);
        }

        [Fact]
        public void DenominationsAddLookUpAndDelete()
        {
            string id = NewCurrency();
            Assert.True(denominations.NewAdd(id, "1", "B", "1", "100"));
            Assert.True(denominations.NewAdd(id, "1", "C", "0", "0.5"));
            // The filter uses this currency id, "1" and "B", so only the row added with "B" and
            // "100" matches, not the "C" row.
            DataTable bills = denominations.GetDenomination("", id, "1", "B").Tables[0];
            var model = denominations.DataRowToModel(bills.Rows.Cast<DataRow>().Single());
            Assert.Equal(100m, model.denomination);
            Assert.True(model.isAvailable);
            Assert.Equal(2, denominations.GetList("currencyId='" + id + "'").Tables[0].Rows.Count);
            // Delete needs all four values to match; the second call finds no row and returns
            // false.
            Assert.True(denominations.Delete(id, "1", "C", 0.5m));
            Assert.False(denominations.Delete(id, "1", "C", 0.5m));
            Assert.Single(denominations.GetList("currencyId='" + id + "'").Tables[0].Rows);
        }

        [Fact]
        public void DenominationIdFromValueCode()
        {
            string id = NewCurrency(), cents = new System.Random().Next(100000, 999999).ToString();
            denominations.NewAdd(id, "7", "C", "1", (int.Parse(cents) / 100m).ToString());
            string expected = denominations.GetList("currencyId='" + id + "'").Tables[0].Rows[0]["denominationID"].ToString();
            // cents is six random digits, e.g. 123456, stored through NewAdd as 1234.56.
            // "7-C123456" resolves to that row. Appending "1" gives a code that matches no row,
            // and the result is an empty string, not null.
            Assert.Equal(expected, denominations.GetDenominationID("7-C" + cents));
            Assert.Equal("", denominations.GetDenominationID("7-C" + cents + "1"));
        }

        [Fact]
        public void DenominationLinksToDeviceAndShowsInCheckList()
        {
            string id = NewCurrency();
            denominations.NewAdd(id, "1", "B", "1", "20");
            string denominationID = denominations.GetList("currencyId='" + id + "'").Tables[0].Rows[0]["denominationID"].ToString();
            Assert.True(denominations.ADD_downDevAdr("D2", denominationID));
            // An unknown denomination id changes no row, so ADD_downDevAdr returns false.
            Assert.False(denominations.ADD_downDevAdr("D2", Db.Key()));
            DataRow row = denominations.Get_DenominationCheck().Tables[0].Rows.Cast<DataRow>().Single(r => r["denominationID"].ToString() == denominationID);
            Assert.Equal("D2", row["devDownAdr"]);
        }
    }
}
