// Stand-in for DBConnect of the outside Utilities library (SQL Server): runs the same SQL on PostgreSQL.
using System.Data;
using Npgsql;

namespace Utilities
{
    public class DBConnect
    {
        private NpgsqlConnection connection = new NpgsqlConnection("Host=localhost;Username=postgres;Password=postgres;Database=booklibrary");

        public DBConnect()
        {
            connection.Open();
        }

        public DataSet GetDataSet(string sql)
        {
            DataSet dataSet = new DataSet();
            new NpgsqlDataAdapter(sql, connection).Fill(dataSet);
            return dataSet;
        }

        public void DoUpdate(string sql)
        {
            new NpgsqlCommand(sql, connection).ExecuteNonQuery();
        }

        public void CloseConnection()
        {
            connection.Close();
        }
    }
}
