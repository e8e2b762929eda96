// Stand-in for SQL Server, no part of the library: it listens on 127.0.0.1, speaks TDS to
// Microsoft.Data.SqlClient and hands every statement to SQLite.
namespace SqlServerStandIn
{
    public static class Program
    {
        /// <summary>
        /// dotnet run --project stubs/SqlServer -- PORT DBFILE SCHEMA.sql...
        /// </summary>
        public static void Main(string[] args)
        {
            var server = new TdsServer(args[1], args.Skip(2));
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1," + server.Start(int.Parse(args[0])));
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
