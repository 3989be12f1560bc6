using System;
using Npgsql;

namespace Tests.PriroTro
{
    /// <summary>
    /// Adds and removes rows of demo firm 001 on the data server the VFP stand-in reads; values bind
    /// in order to $1, $2, ...
    /// </summary>
    internal static class DemoRows
    {
        internal static void Execute(string sql, params object[] values)
        {
            string host = Environment.GetEnvironmentVariable("VFP_PG_HOST") ?? "127.0.0.1", port = Environment.GetEnvironmentVariable("VFP_PG_PORT") ?? "5433";
            using (NpgsqlConnection connection = new NpgsqlConnection("Host=" + host + ";Port=" + port + ";Username=postgres;Database=vfp;Search Path='\"001\",public'"))
            using (NpgsqlCommand command = new NpgsqlCommand(sql, connection))
            {
                foreach (object value in values)
                    command.Parameters.Add(new NpgsqlParameter { Value = value });
                connection.Open();
                command.ExecuteNonQuery();
            }
        }
    }
}
