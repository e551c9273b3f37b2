// Stand-in for the BizUnit core database query step; the query goes to PostgreSQL through Npgsql.
using System;
using System.Data;
using System.Xml;
using Npgsql;

namespace Microsoft.Services.BizTalkApplicationFramework.BizUnit
{
    /// <summary>
    /// Runs SQLQuery/RawSQLQuery with the SQLQueryParams as @p0, @p1, ... and checks each Rows/Columns
    /// element's attributes against the returned row at the same position.
    /// </summary>
    public class DBQueryStep : ITestStep
    {
        public void Execute(XmlNode testConfig, Context context)
        {
            DataTable table = new DataTable();
            using (NpgsqlConnection connection = new NpgsqlConnection(context.ReadConfigAsString(testConfig, "ConnectionString")))
            using (NpgsqlCommand command = new NpgsqlCommand(context.ReadConfigAsString(testConfig, "SQLQuery/RawSQLQuery"), connection))
            {
                XmlNodeList parameters = testConfig.SelectNodes("SQLQuery/SQLQueryParams/SQLQueryParam");
                for (int i = 0; i < parameters.Count; i++)
                {
                    command.Parameters.AddWithValue("p" + i, context.ReadValue(parameters[i]));
                }
                new NpgsqlDataAdapter(command).Fill(table);
            }
            XmlNodeList rows = testConfig.SelectNodes("Rows/Columns");
            if (rows.Count != table.Rows.Count)
            {
                throw new ApplicationException(string.Format("Expected {0} rows, the query returned {1}", rows.Count, table.Rows.Count));
            }
            for (int i = 0; i < rows.Count; i++)
            {
                foreach (XmlAttribute column in rows[i].Attributes)
                {
                    string actual = Convert.ToString(table.Rows[i][column.Name]);
                    if (actual != column.Value)
                    {
                        throw new ApplicationException(string.Format("Row {0} column {1}: expected '{2}', found '{3}'", i, column.Name, column.Value, actual));
                    }
                }
            }
        }
    }
}
