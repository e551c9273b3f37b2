// Stand-in for the Enterprise Library data access block: a file configuration source, the database
// factory and the Database execute calls. System.Data.SqlClient databases go to PostgreSQL.
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Npgsql;

namespace Microsoft.Practices.EnterpriseLibrary.Common.Configuration
{
    /// <summary>
    /// The Enterprise Library interface gives out sections through GetSection; this stub only looks
    /// up connectionStrings entries.
    /// </summary>
    public interface IConfigurationSource
    {
        XmlNode GetConnectionString(string name);
    }

    /// <summary>
    /// Reads the connectionStrings section of a configuration file.
    /// </summary>
    public class FileConfigurationSource : IConfigurationSource
    {
        private readonly XmlDocument _config = new XmlDocument();

        public FileConfigurationSource(string configurationFilepath)
        {
            using (Stream s = File.OpenRead(configurationFilepath))
            {
                _config.Load(s);
            }
        }

        public XmlNode GetConnectionString(string name)
        {
            foreach (XmlNode add in _config.SelectNodes("/configuration/connectionStrings/add"))
            {
                if (add.Attributes["name"].Value == name)
                {
                    return add;
                }
            }
            throw new InvalidOperationException("The configuration has no connection string named " + name);
        }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    public class DatabaseProviderFactory
    {
        private readonly IConfigurationSource _source;

        public DatabaseProviderFactory(IConfigurationSource configurationSource)
        {
            _source = configurationSource;
        }

        public Database Create(string name)
        {
            XmlNode add = _source.GetConnectionString(name);
            string provider = add.Attributes["providerName"].Value;
            // Only System.Data.SqlClient is accepted in this stub, while the Enterprise Library
            // factory also builds a GenericDatabase for other providers.
            if (provider != "System.Data.SqlClient")
            {
                throw new NotSupportedException("No database provider " + provider);
            }
            return new Sql.SqlDatabase(add.Attributes["connectionString"].Value);
        }
    }

    public abstract class Database
    {
        public abstract DbCommand GetSqlStringCommand(string query);

        protected abstract DbDataAdapter CreateDataAdapter(DbCommand command);

        public void AddInParameter(DbCommand command, string name, DbType dbType, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.DbType = dbType;
            parameter.Value = value;
            command.Parameters.Add(parameter);
        }

        public DataSet ExecuteDataSet(DbCommand command)
        {
            DataSet result = new DataSet();
            LoadDataSet(command, result, "Table");
            return result;
        }

        /// <summary>
        /// Fills the result sets of the command into dataSet, the first named tableName.
        /// </summary>
        public void LoadDataSet(DbCommand command, DataSet dataSet, string tableName)
        {
            using (command.Connection)
            {
                DbDataAdapter adapter = CreateDataAdapter(command);
                adapter.TableMappings.Add("Table", tableName);
                adapter.Fill(dataSet);
            }
        }

        public int ExecuteNonQuery(DbCommand command)
        {
            using (command.Connection)
            {
                command.Connection.Open();
                return command.ExecuteNonQuery();
            }
        }

        public object ExecuteScalar(DbCommand command)
        {
            using (command.Connection)
            {
                command.Connection.Open();
                return command.ExecuteScalar();
            }
        }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Data.Sql
{
    /// <summary>
    /// The SQL Server database, served by PostgreSQL: T-SQL [bracket] identifiers become "quoted" ones.
    /// </summary>
    public class SqlDatabase : Database
    {
        private readonly string _connectionString;

        public SqlDatabase(string connectionString)
        {
            _connectionString = connectionString;
        }

        public override DbCommand GetSqlStringCommand(string query)
        {
            // This stub gives the command its own new connection, unlike Enterprise Library, whose
            // GetSqlStringCommand returns a command without one and opens a connection for each
            // execute call.
            return new NpgsqlCommand(Regex.Replace(query, @"\[([^\]]*)\]", "\"$1\""), new NpgsqlConnection(_connectionString));
        }

        protected override DbDataAdapter CreateDataAdapter(DbCommand command)
        {
            return new NpgsqlDataAdapter((NpgsqlCommand)command);
        }
    }
}
