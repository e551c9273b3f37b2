/*
 * Checks the database helper in two ways. Some tests run SQL through it against the AdventureWorks
 * connection named in a config file. Others feed it an in-memory DataSet plus an XML constraints
 * node and inspect the resulting table schema. The constraint tests share two private builders:
 * LoadDataSet fills a DataSet from an XSD and XML pair, and BuildConfigNode turns table, key and
 * generated-column values into the TableConstraints XML that AddConstraints reads. Both builders
 * have their own harness tests, so a failure there points at test setup rather than the helper.
 * Tests in the SQL category need a reachable database; the harness tests do not.
 */
using System;
using System.Data;
using System.Xml;
using BizUnit.Extensions.EntLib.Utilities;
using NUnit.Framework;

namespace BizUnit.Extensions.Tests
{
    /// <summary>
    /// Exercises BizUnitUtilityHelper through the assertion BizUnit steps
    /// </summary>

    [TestFixture]
    public class BizUnitUtilityHelperTests
    {
        #region "Interaction with Database Tests"

        [Category("SQL")]
        [Test]
        public void GetDataSetWithSingleTable()
        {
            // Passes the config file path, the connection name inside it and the SQL text; the
            // path is relative to the working directory, two folders up. A single SELECT is
            // expected to come back as exactly one table.
            DataSet result =  EntLibDatabaseHelper.ExecuteSqlCommand(
                @"..\..\Config\db.config",
                    "AdventureWorks",
                    @"select * from [AdventureWorks].[Person].[Address];" );
            
            // These lines only write names to the test output, but Tables[0] throws if the helper
            // returned no tables, before the count assertion is reached.
            Console.WriteLine(result.DataSetName);
            Console.WriteLine(result.Tables[0].TableName);
            Assert.AreEqual(1,result.Tables.Count);
            
        }
                
        [Category("SQL")]
        [Test]
        public void GetDataSetWithMultipleTables()
        {
            
            // Two statements are separated by a semicolon in one command text; the test expects
            // one DataTable per result set, in statement order.
            DataSet result = EntLibDatabaseHelper.ExecuteSqlCommand(
                    @"..\..\Config\db.config",
                    "AdventureWorks",
                    @"select * from [AdventureWorks].[Person].[Address];select * from [AdventureWorks].[Person].[Contact];");
            
            Console.WriteLine(result.DataSetName);
            Console.WriteLine(result.Tables[0].TableName);
            Console.WriteLine(result.Tables[1].TableName);
            Assert.AreEqual(2,result.Tables.Count);
            
        }
        #endregion

        #region "Test Constraints"

        [Category("SQL")]
        [Test]
        public void CheckConstraintsCorrectlyAddedToDataTablesInCreatedDataSet()
        {
            string schemaPath = @"..\..\TestData\DataSets\Schema\TestTable.xsd";
            string dataPath = @"..\..\TestData\DataSets\Data\TestTable.xml";

            // Test values
            string testTableName = "TestTable";
            // The key name should come back as the ConstraintName, and Col1 is used as both the
            // key column and the auto-increment column.
            string testPKeyName = "PK_Test";
            string testPKeyCols = "Col1";
            string testGenColumns = "Col1";

            // The count check below assumes the XSD itself declares no constraint on TestTable, so
            // the single constraint found must come from AddConstraints.
            DataSet newDataSet = LoadDataSet(schemaPath, dataPath);

            // Config Node that holds constraint and DB Generated column information
            XmlNode nConfigNode = BuildConfigNode(testTableName, testPKeyName,
                                                  testPKeyCols, testGenColumns);

            // Any return value is ignored: the assertions read newDataSet, so the helper is
            // expected to change it in place.
            EntLibDatabaseHelper.AddConstraints(newDataSet, nConfigNode);

            // Test the number of constraints added  
            Assert.AreEqual(1, newDataSet.Tables[testTableName].Constraints.Count);
            // Test the name of the constraint
            Assert.AreEqual(newDataSet.Tables[testTableName].Constraints[0].ConstraintName, testPKeyName);
            // Test the constraint is of the correct type
            Assert.AreEqual(newDataSet.Tables[testTableName].Constraints[0].GetType().Name, "UniqueConstraint");
            // Test the DBGenerated column is correctly turned on (will be one element)
            Assert.IsTrue(newDataSet.Tables[testTableName].Columns["Col1"].AutoIncrement);
        }

        [Category("SQL")]
        [Test]
        public void CheckConstraintsCorrectlyAddedToDataTablesInCreatedDataSetMultiplePKeys()
        {
            string schemaPath = @"..\..\TestData\DataSets\Schema\TestTable.xsd";
            string dataPath = @"..\..\TestData\DataSets\Data\TestTable.xml";

            DataSet newDataSet = LoadDataSet(schemaPath, dataPath);

            string testTableName = "TestTable";
            string testPKeyName = "PK_Test";
            // '|' separates key columns; with Col1|Col2 the test expects one composite constraint
            // rather than two, so the count stays 1. The empty generated-column list yields an
            // empty DBGeneratedColumns element, which the helper has to accept without error.
            string testPKeyCols = "Col1|Col2";
            string testGenColumns = "";

            XmlNode nConfigNode = BuildConfigNode(testTableName, testPKeyName,
                                                  testPKeyCols, testGenColumns);

            EntLibDatabaseHelper.AddConstraints(newDataSet, nConfigNode);


            // Test the number of constraints added  
            Assert.AreEqual(newDataSet.Tables[testTableName].Constraints.Count, 1);
            // Test the name of the constraint
            Assert.AreEqual(newDataSet.Tables[testTableName].Constraints[0].ConstraintName, testPKeyName);
            // Test the constraint is of the correct type
            Assert.AreEqual(newDataSet.Tables[testTableName].Constraints[0].GetType().Name, "UniqueConstraint");
        }

        [Category("SQL")]
        [Test]
        public void CheckConstraintsCorrectlyAddedToDataTablesInCreatedDataSetMultipleGeneratedColumns()
        {
            string schemaPath = @"..\..\TestData\DataSets\Schema\TestTable.xsd";
            string dataPath = @"..\..\TestData\DataSets\Data\TestTable.xml";

            DataSet newDataSet = LoadDataSet(schemaPath, dataPath);

            string testTableName = "TestTable";
            // Empty key name and columns produce a PrimaryKeyColumns element with an empty keyName
            // and no text; the helper must tolerate that, and only the auto-increment flags are
            // checked.
            string testPKeyName = "";
            string testPKeyCols = "";
            string testGenColumns = "Col1|Col2";

            XmlNode nConfigNode = BuildConfigNode(testTableName, testPKeyName,
                                                  testPKeyCols, testGenColumns);

            EntLibDatabaseHelper.AddConstraints(newDataSet, nConfigNode);
            
            // Test the DBGenerated column is correctly turned on (will be multiple elements)
            Assert.IsTrue(newDataSet.Tables[testTableName].Columns["Col1"].AutoIncrement);
            // Each '|'-separated name is expected to be flagged on its own, so both columns end up
            // auto-incrementing.
            Assert.IsTrue(newDataSet.Tables[testTableName].Columns["Col2"].AutoIncrement);
        }

        #endregion

        #region "Test Utility Methods"

        [Category("Test harness tests")]
        [Test]
        public void LoadDataSetWithOneTableCheckFirstField()
        {
            string schemaPath = @"..\..\TestData\DataSets\Schema\TestTable.xsd";
            string dataPath = @"..\..\TestData\DataSets\Data\TestTable.xml";
            
            DataSet newDataSet = LoadDataSet(schemaPath, dataPath);
            // One table confirms that the XSD and XML files agree on a single table.
            Assert.AreEqual(1, newDataSet.Tables.Count);            
        }

        /// <summary>
        /// Loads a data set from an xsd and xml file
        /// </summary>
        /// <param name="schemaPath">Path to the data set schema</param>
        /// <param name="dataPath">Path to the data for said schema</param>
        /// <returns>Dataset</returns>
        private static DataSet LoadDataSet(string schemaPath, string dataPath)
        {
            // The schema is read first so that ReadXml loads rows into the XSD's tables and column
            // types; without it, ReadXml would infer a schema from the data, with string-typed
            // columns.
            DataSet newDataSet = new DataSet();
            newDataSet.ReadXmlSchema(schemaPath);
            newDataSet.ReadXml(dataPath);
            return newDataSet;
        }
        
        [Test]
        [Category("Test harness tests")]
        public void BuildConfigNode()
        {
            string tableName = "TestTable";
            string keyName = "PK_Test";
            string primKeyColumns = "Col1|Col2";
            string dbGenedColumns = "Col3";

            // Must match what BuildConfigNode produces; LoadXml drops the whitespace between
            // elements, so only the markup is compared.
            string strTestXmlDoc = @"<TableConstraints>
                                        <Table name=""TestTable""> 
                                            <PrimaryKeyColumns keyName=""PK_Test"">Col1|Col2</PrimaryKeyColumns>
                                            <DBGeneratedColumns>Col3</DBGeneratedColumns>
                                        </Table>
                                       </TableConstraints>";

           
            
            // Initialiase the XmlDocument
            XmlDocument nTestXmlDoc = new XmlDocument();
            nTestXmlDoc.LoadXml(strTestXmlDoc);
           
            // This calls the private static overload with four string arguments, not this test
            // method of the same name.
            XmlNode nConfigNode = BuildConfigNode (tableName,keyName,
                primKeyColumns,dbGenedColumns);

            // Both documents were loaded without their whitespace, so the indentation of the two
            // literals may differ.
            Assert.AreEqual(nTestXmlDoc.OuterXml, nConfigNode.OuterXml) ;                
        }

        /// <summary>
        /// Builds the table constraints configuration node
        /// </summary>
        /// <param name="tableName">Name of the table</param>
        /// <param name="keyName">Name of the primary key</param>
        /// <param name="primKeyColumns">Primary key columns, separated by '|'</param>
        /// <param name="dbGenedColumns">Database generated columns, separated by '|'</param>
        /// <returns>The configuration node</returns>
        private static XmlNode BuildConfigNode(string tableName, string keyName, string primKeyColumns,
            string dbGenedColumns)
        {
            // Values go into the markup unescaped, so a name containing <, & or a double quote
            // makes LoadXml throw, while empty strings give empty attributes or elements. Example:
            // (TestTable, PK_Test, Col1|Col2, Col3) gives Table name="TestTable",
            // keyName="PK_Test" and the texts Col1|Col2 and Col3.
            string strTestXmlDoc = string.Format(@"<TableConstraints>
                                            <Table name=""{0}""> 
                                                <PrimaryKeyColumns keyName=""{1}"">{2}</PrimaryKeyColumns>
                                                <DBGeneratedColumns>{3}</DBGeneratedColumns>
                                            </Table>
                                           </TableConstraints>",
                                           tableName, keyName, primKeyColumns,
                                           dbGenedColumns);
            XmlDocument nTestXmlDoc = new XmlDocument();
            nTestXmlDoc.LoadXml(strTestXmlDoc);

            // "/" selects the XmlDocument itself, so the returned node's OuterXml is the whole
            // document, and callers can query from the TableConstraints root down.
            return nTestXmlDoc.SelectSingleNode("/");
        }
        #endregion

        #region "Test generic database exporter"
        [Category("SQL")]
        [Test]
        public void GetDataSetFromSQLWithMultipleTableUsingHelper()
        {
            // The first argument is a comma-separated list of fully qualified table names; each is
            // expected to become one DataTable named by its bracketed name exactly as written, in
            // list order.
            DataSet result = EntLibDatabaseHelper.GetDataSetForExport(
                "[AdventureWorks].[Person].[Address]," +
                "[AdventureWorks].[Person].[Contact]",
                @"..\..\Config\db.config",
                "AdventureWorks");

            Console.WriteLine(result.DataSetName);
            Console.WriteLine(result.Tables[0].TableName);
            Console.WriteLine(result.Tables[1].TableName);
            Assert.AreEqual("[AdventureWorks].[Person].[Address]", result.Tables[0].TableName);
            Assert.AreEqual("[AdventureWorks].[Person].[Contact]", result.Tables[1].TableName);
            Assert.AreEqual(2, result.Tables.Count);

        }

        #endregion        
    }
}
