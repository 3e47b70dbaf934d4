/*
 * Tests bookFunc against the local booklibrary PostgreSQL database. Before each case it deletes
 * and re-inserts a fixed row for that test's own ISBN using parameterized commands. It then calls
 * bookFunc and checks either the returned price or the counters the call leaves in dbo.Books.
 */
using Npgsql;
using Xunit;

namespace BookLibrary.Tests
{
    public class bookFuncTests
    {
        private static readonly NpgsqlDataSource database = NpgsqlDataSource.Create("Host=localhost;Username=postgres;Password=postgres;Database=booklibrary");

        private static NpgsqlCommand Command(string sql, string ISBN)
        {
            NpgsqlCommand command = database.CreateCommand(sql);
            command.Parameters.AddWithValue("ISBN", ISBN);
            return command;
        }

        private static void AddBook(string ISBN)
        {
            // Deleting before inserting lets repeated runs start from the same row. The row's last
            // three columns are sold 1, rented 1 and sales 1, as the finalPrice test reads back.
            Command("DELETE FROM dbo.Books WHERE ISBN = @ISBN; INSERT INTO dbo.Books VALUES (@ISBN, 20, 1, 1, 1)", ISBN).ExecuteNonQuery();
        }

        [Theory]
        [InlineData("Hardcover", "Buy", 26)]
        [InlineData("Softcover", "Buy", 24)]
        [InlineData("Audio", "Buy", 22)]
        [InlineData("Hardcover", "Rent", 18)]
        [InlineData("Softcover", "Rent", 16)]
        [InlineData("Audio", "Rent", 14)]
        public void getBookPriceRaisesToBuyAndLowersToRent(string bookType, string buyRent, double expected)
        {
            AddBook("P'1");
            Assert.Equal(expected, new bookFunc().getBookPrice("P'1", bookType, buyRent), 6);
        }

        [Theory]
        [InlineData("Buy", 4, 1)]
        [InlineData("Rent", 1, 4)]
        public void finalPriceAddsToItsQuantityAndTotalSales(string buyRent, int sold, int rented)
        {
            AddBook("F'1");
            new bookFunc().finalPrice("F'1", buyRent, 3, 45.5);
            using NpgsqlDataReader reader = Command("SELECT TotalQuantitySold, TotalQuantityRented, TotalSales FROM dbo.Books WHERE ISBN = @ISBN", "F'1").ExecuteReader();
            reader.Read();
            // With quantity 3, Buy raises sold from 1 to 4 and Rent raises rented from 1 to 4.
            // Either way sales goes from 1 to 1 + 45.5 = 46.5.
            Assert.Equal((sold, rented, 46.5m), (reader.GetInt32(0), reader.GetInt32(1), reader.GetDecimal(2)));
        }
    }
}
