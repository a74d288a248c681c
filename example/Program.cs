using System;
using System.Data;
using MySqlDAL.CurrencyInfo;

namespace Example
{
    /// <summary>
    /// Adds a currency through CurrencySqlHandle (the connection string comes from App.config), then
    /// lists the currencies and prints the rows that came back.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            CurrencySqlHandle currencies = new CurrencySqlHandle();
            string name = args.Length > 0 ? args[0] : "Example " + DateTime.Now.ToString("HHmmss");
            currencies.Add(name, 0, 7.1m, "$");
            Console.WriteLine("added " + name);
            foreach (DataRow row in currencies.GetList().Tables[0].Rows)
            {
                Console.WriteLine("{0}  {1}  {2}  {3}", row["currencyID"], row["currencyName"], row["currencySymbol"], row["exchangeRate"]);
            }
        }
    }
}
