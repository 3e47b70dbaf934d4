/*
 * Prices a book from its base price in the Books table, with a markup for buying or a discount for
 * renting by cover type, and adds a finished order's quantity and total to that book's running
 * totals. Each method opens its own DBConnect, passes the ISBN through EscapeSql before building
 * SQL text, and closes the connection afterward; they share no state.
 */
using System;
using System.Globalization;

namespace BookLibrary
{
    public class bookFunc
    {
        public double getBookPrice(string ISBN, string bookType, string buyRent) //gets the price of the book the customer wants
        {
            double basePrice;
            double newPrice = 0;
            string safeISBN = EscapeSql(ISBN);
            Utilities.DBConnect dbConnect = new Utilities.DBConnect();
            try
            {
                // If no row matches the ISBN, Rows[0] throws, and the finally block still closes
                // the connection.
                basePrice = double.Parse(dbConnect.GetDataSet("SELECT BasePrice FROM dbo.Books WHERE ISBN='" + safeISBN + "'").Tables[0].Rows[0][0].ToString());
            }
            finally
            {
                dbConnect.CloseConnection();
            }

            // Any value other than "Buy" is treated as a rental.
            if(buyRent == "Buy")
            {
                if (bookType == "Hardcover")
                {
                    // For example, a base price of 20 gives 20 * 0.30 + 20 = 26; softcover gives
                    // 24; other types give 22.
                    newPrice = (basePrice * .30) + basePrice;
                }
                else if (bookType == "Softcover")
                {
                    newPrice = (basePrice * .20) + basePrice;
                }
                else
                {
                    newPrice = (basePrice * .10) + basePrice;
                }
            }
            else
            {
                if (bookType == "Hardcover")
                {
                    // A base price of 20 gives 18 for hardcover, 16 for softcover and 14 for other
                    // types.
                    newPrice = basePrice - (basePrice * .10);
                }
                else if (bookType == "Softcover")
                {
                    newPrice = basePrice - (basePrice * .20);
                }
                else
                {
                    newPrice = basePrice - (basePrice * .30);
                }
            }

            return newPrice;
        }

        public void finalPrice(string ISBN, string buyRent, int orderQty, double total) //updates the Books table in the database to store Book info
        {
            string query;
            string safeISBN = EscapeSql(ISBN);
            Utilities.DBConnect dbConnect = new Utilities.DBConnect();


            if (buyRent == "Buy")
            {
                // The total is formatted with the invariant culture so the decimal separator is
                // always a period.
                query = "Update dbo.Books Set TotalQuantitySold = TotalQuantitySold + '"+ orderQty + "', TotalSales = TotalSales + '" + total.ToString(CultureInfo.InvariantCulture) + "' WHERE ISBN = '"+ safeISBN + "'";
                dbConnect.DoUpdate(query);
            }
            else
            {
                query = "Update dbo.Books Set TotalQuantityRented = TotalQuantityRented + '" + orderQty + "', TotalSales = TotalSales + '" + total.ToString(CultureInfo.InvariantCulture) + "' WHERE ISBN = '" + safeISBN + "'";
                dbConnect.DoUpdate(query);
            }

            dbConnect.CloseConnection();

        }

        private static string EscapeSql(string value)
        {
            // Doubles each single quote, and turns null into an empty string.
            return (value ?? string.Empty).Replace("'", "''");
        }
    }
}
