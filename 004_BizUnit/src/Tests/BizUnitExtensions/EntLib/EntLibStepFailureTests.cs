/*
 * Runs each EntLib query step against the AdventureWorks database named in db.config. The expected
 * values are chosen to differ from the data, and each case checks, through StepFailure, the
 * message the step fails with.
 */
extern alias steps;
using Microsoft.Services.BizTalkApplicationFramework.BizUnit;
using NUnit.Framework;
using Tests.BizUnitExtensions;
using steps::BizUnit.Extensions.EntLib;

namespace Tests.BizUnitExtensions.EntLib
{
    /// <summary>
    /// The EntLib steps fail when the database differs from what the case expects, so a passing case means a match.
    /// </summary>
    [TestFixture]
    public class EntLibStepFailureTests
    {
        private static string Failure(ITestStep step, string config)
        {
            return StepFailure.Message(step, @"<ConfigFile>..\..\..\..\..\BizUnit\Extensions\Tests\Config\db.config</ConfigFile><DatabaseName>AdventureWorks</DatabaseName>" + config);
        }

        [Test]
        public void StepsFailWhenTheDatabaseDiffersFromTheExpectedValues()
        {
            // The single SQLQueryParam is bound as p0 by its position, which matches @p0 in the
            // query.
            const string query = "<SQLQuery><RawSQLQuery>SELECT [City] FROM [Person].[Address] WHERE [AddressLine1] = @p0</RawSQLQuery><SQLQueryParams><SQLQueryParam>1970 Napa Ct.</SQLQueryParam></SQLQueryParams></SQLQuery>";
            StringAssert.Contains("expected 'Seattle', found 'Bothell'", Failure(new EntLibDBQueryStep(), query + "<Rows><Columns City=\"Seattle\"/></Rows>"));
            // The empty Rows expects no rows, so the row count check fails before any column is
            // compared.
            StringAssert.Contains("Expected 0 rows, the query returned 1", Failure(new EntLibDBQueryStep(), query + "<Rows/>"));
            // Setting each City to itself changes no values, yet every matched row counts as
            // affected.
            StringAssert.Contains("Expected 5 rows affected, found 3", Failure(new EntLibDBExecuteNonQueryStep(), "<SQLQuery><RawSQLQuery>UPDATE [Person].[Address] SET [City] = [City]</RawSQLQuery></SQLQuery><NumberOfRowsAffected>5</NumberOfRowsAffected>"));
            // The bracketed table name passes unchanged into the step's SELECT COUNT(*).
            StringAssert.Contains("Expected 5 rows in [Person].[Contact], found 2", Failure(new EntLibDatabaseRowCountStep(), "<TableName>[Person].[Contact]</TableName><ExpectedRows>5</ExpectedRows>"));
        }
    }
}
