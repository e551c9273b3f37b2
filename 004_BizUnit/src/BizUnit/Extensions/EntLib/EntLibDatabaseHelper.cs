using System;
using System.Data;
using System.Xml;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace BizUnit.Extensions.EntLib.Utilities
{
    /// <summary>
    /// Database access for the EntLib steps and tests, through the Enterprise Library data access block.
    /// </summary>
    public class EntLibDatabaseHelper
    {
        /// <summary>
        /// Creates the database named in the connectionStrings of the configuration file.
        /// </summary>
        public static Database CreateDatabase(string configPath, string databaseName)
        {
            return new DatabaseProviderFactory(new FileConfigurationSource(configPath)).Create(databaseName);
        }

        /// <summary>
        /// Runs the SQL and returns a DataSet with one table per result set.
        /// </summary>
        public static DataSet ExecuteSqlCommand(string configPath, string databaseName, string sqlCommand)
        {
            Database db = CreateDatabase(configPath, databaseName);
            return db.ExecuteDataSet(db.GetSqlStringCommand(sqlCommand));
        }

        /// <summary>
        /// Reads every row of each table in the comma-separated list into a table named as given, in that order.
        /// </summary>
        public static DataSet GetDataSetForExport(string tableNames, string configPath, string databaseName)
        {
            Database db = CreateDatabase(configPath, databaseName);
            DataSet result = new DataSet();
            foreach (string tableName in tableNames.Split(','))
            {
                db.LoadDataSet(db.GetSqlStringCommand("SELECT * FROM " + tableName.Trim()), result, tableName.Trim());
            }
            return result;
        }

        /// <summary>
        /// Adds the primary keys and database generated columns that TableConstraints/Table describes.
        /// </summary>
        public static void AddConstraints(DataSet dataSet, XmlNode tableConstraints)
        {
            foreach (XmlNode tableConfig in tableConstraints.SelectNodes("//TableConstraints/Table"))
            {
                DataTable table = dataSet.Tables[tableConfig.Attributes["name"].Value];
                XmlNode primaryKey = tableConfig.SelectSingleNode("PrimaryKeyColumns");
                string[] keyColumns = primaryKey.InnerText.Split(new char[] {'|'}, StringSplitOptions.RemoveEmptyEntries);
                if (keyColumns.Length > 0)
                {
                    DataColumn[] columns = new DataColumn[keyColumns.Length];
                    for (int i = 0; i < keyColumns.Length; i++)
                    {
                        columns[i] = table.Columns[keyColumns[i]];
                    }
                    table.Constraints.Add(new UniqueConstraint(primaryKey.Attributes["keyName"].Value, columns, true));
                }
                foreach (string generated in tableConfig.SelectSingleNode("DBGeneratedColumns").InnerText.Split(new char[] {'|'}, StringSplitOptions.RemoveEmptyEntries))
                {
                    table.Columns[generated].AutoIncrement = true;
                }
            }
        }
    }
}
