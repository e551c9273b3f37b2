/*
 * Database test steps built on the Enterprise Library data block. Each step builds an
 * EntLibStepCommand, which creates the Database from ConfigFile and DatabaseName. It prepares
 * either the configured RawSQLQuery or SQL supplied by the step, and binds each SQLQueryParam as a
 * string parameter p0, p1 and so on, in document order. The steps compare query rows, the affected
 * row count or a table's row count with the configuration and throw ApplicationException on any
 * difference. The export step instead writes the listed tables to an XML file through
 * EntLibDatabaseHelper.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Xml;
using BizUnit.Extensions.EntLib.Utilities;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Services.BizTalkApplicationFramework.BizUnit;

namespace BizUnit.Extensions.EntLib
{
    /// <summary>
    /// The database (ConfigFile, DatabaseName) and the command (SQLQuery/RawSQLQuery with its
    /// SQLQueryParams as @p0, @p1, ...) that the EntLib steps read from their configuration.
    /// </summary>
    internal class EntLibStepCommand
    {
        /// <summary>
        /// The Database that built Command and holds its parameters; the steps run Command through
        /// it.
        /// </summary>
        internal readonly Database Db;
        internal readonly DbCommand Command;

        internal EntLibStepCommand(XmlNode testConfig, Context context, string sql)
        {
            Db = EntLibDatabaseHelper.CreateDatabase(context.ReadConfigAsString(testConfig, "ConfigFile"), context.ReadConfigAsString(testConfig, "DatabaseName"));
            // A null sql means the query comes from RawSQLQuery. The row count step passes its own
            // SELECT COUNT(*) instead, but any configured SQLQueryParams are still bound to it.
            Command = Db.GetSqlStringCommand(sql == null ? context.ReadConfigAsString(testConfig, "SQLQuery/RawSQLQuery") : sql);
            XmlNodeList parameters = testConfig.SelectNodes("SQLQuery/SQLQueryParams/SQLQueryParam");
            for (int i = 0; i < parameters.Count; i++)
            {
                // Names come from position. For example, the second SQLQueryParam becomes p1,
                // which the SQL refers to as @p1.
                Db.AddInParameter(Command, "p" + i, DbType.String, context.ReadValue(parameters[i]));
            }
        }
    }

    /// <summary>
    /// Runs the query and checks each Rows/Columns element's attributes against the row at the same position.
    /// </summary>
    public class EntLibDBQueryStep : ITestStep
    {
        public void Execute(XmlNode testConfig, Context context)
        {
            EntLibStepCommand query = new EntLibStepCommand(testConfig, context, null);
            // Only the first result set is checked.
            DataTable table = query.Db.ExecuteDataSet(query.Command).Tables[0];
            XmlNodeList rows = testConfig.SelectNodes("Rows/Columns");
            // The count is checked before any values, so an empty Rows against a one-row result
            // gives "Expected 0 rows, the query returned 1".
            if (rows.Count != table.Rows.Count)
            {
                throw new ApplicationException(string.Format("Expected {0} rows, the query returned {1}", rows.Count, table.Rows.Count));
            }
            for (int i = 0; i < rows.Count; i++)
            {
                // Only the columns named as attributes are compared; any other columns in the
                // result are ignored. An attribute naming no column throws ArgumentException from
                // the row indexer rather than ApplicationException.
                foreach (XmlAttribute column in rows[i].Attributes)
                {
                    // Values are compared as text. Convert.ToString turns a database NULL into an
                    // empty string, so City="" matches a NULL.
                    if (Convert.ToString(table.Rows[i][column.Name]) != column.Value)
                    {
                        throw new ApplicationException(string.Format("Row {0} column {1}: expected '{2}', found '{3}'", i, column.Name, column.Value, table.Rows[i][column.Name]));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Runs the command and, where NumberOfRowsAffected is given, checks how many rows it changed.
    /// </summary>
    public class EntLibDBExecuteNonQueryStep : ITestStep
    {
        public void Execute(XmlNode testConfig, Context context)
        {
            EntLibStepCommand command = new EntLibStepCommand(testConfig, context, null);
            int affected = command.Db.ExecuteNonQuery(command.Command);
            // A null default makes the check optional: with no NumberOfRowsAffected, any count
            // passes. Text that is not a number makes int.Parse throw FormatException.
            string expected = context.ReadConfigAsString(testConfig, "NumberOfRowsAffected", null);
            if (expected != null && int.Parse(expected) != affected)
            {
                throw new ApplicationException(string.Format("Expected {0} rows affected, found {1}", expected, affected));
            }
        }
    }

    /// <summary>
    /// Checks the number of rows in TableName against ExpectedRows.
    /// </summary>
    public class EntLibDatabaseRowCountStep : ITestStep
    {
        public void Execute(XmlNode testConfig, Context context)
        {
            string tableName = context.ReadConfigAsString(testConfig, "TableName");
            // TableName is pasted into the SQL as given, so a bracketed name such as
            // [Person].[Contact] works.
            EntLibStepCommand count = new EntLibStepCommand(testConfig, context, "SELECT COUNT(*) FROM " + tableName);
            int actual = Convert.ToInt32(count.Db.ExecuteScalar(count.Command));
            // 0 is passed as the default for ExpectedRows.
            int expected = context.ReadConfigAsInt32(testConfig, "ExpectedRows", 0);
            if (actual != expected)
            {
                throw new ApplicationException(string.Format("Expected {0} rows in {1}, found {2}", expected, tableName, actual));
            }
        }
    }

    /// <summary>
    /// Exports the comma-separated TableNames to OutputFile as a DataSet.
    /// </summary>
    public class EntLibExportDBToDataSetStep : ITestStep
    {
        public void Execute(XmlNode testConfig, Context context)
        {
            DataSet export = EntLibDatabaseHelper.GetDataSetForExport(context.ReadConfigAsString(testConfig, "TableNames"),
                context.ReadConfigAsString(testConfig, "ConfigFile"), context.ReadConfigAsString(testConfig, "DatabaseName"));
            // WriteXml with only a file name writes the rows without an inline schema.
            export.WriteXml(context.ReadConfigAsString(testConfig, "OutputFile"));
        }
    }
}
