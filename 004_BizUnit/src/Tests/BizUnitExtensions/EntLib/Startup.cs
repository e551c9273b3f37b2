/*
 * Drives BizUnit test cases for the EntLib database steps, each defined in an XML file under
 * TestCases and run through the BizUnit engine. One setup case runs once before the fixture's
 * tests and one teardown case runs once after them, so the cases in between can rely on whatever
 * state Test_Setup.xml prepares. Each test method only loads its case file and runs it.
 */
using NUnit.Framework;
 
using Microsoft.Services.BizTalkApplicationFramework.BizUnit;

namespace Tests.BizUnitExtensions.EntLib
{
	public class Startup
	{
        /// <summary>
        /// Main has an empty body and does nothing when run.
        /// </summary>
        public static void Main()
		{
		}
	}

    [TestFixture]
    public class BizUnitExtensionsEntLibTests
    {
        [TestFixtureSetUp]
        public void SetUp()
        {
			// Performs Global setup tasks which may be optionally performed
			// TO setup / enable standard compliance scenarios.
			Microsoft.Services.BizTalkApplicationFramework.BizUnit.BizUnit bizUnit;

			// ------------------------------------------------------------
			// Executing test setup
			// ------------------------------------------------------------
			bizUnit = new Microsoft.Services.BizTalkApplicationFramework.BizUnit.BizUnit(@".\..\..\TestCases\Test_Setup.xml", Microsoft.Services.BizTalkApplicationFramework.BizUnit.BizUnit.TestGroupPhase.TestGroupSetup);
			// TestFixtureSetUp runs once per fixture, so a failing setup case marks every test in
			// this class as failed.
			bizUnit.RunTest();
        }

        [TestFixtureTearDown]
        public void TearDown()
        {
			// Performs Global teardown tasks which may be optionally performed
			// TO clean up standard compliance scenarios.
			Microsoft.Services.BizTalkApplicationFramework.BizUnit.BizUnit bizUnit;

			// ------------------------------------------------------------
			// Executing test teardown
			// ------------------------------------------------------------
			bizUnit = new Microsoft.Services.BizTalkApplicationFramework.BizUnit.BizUnit(@".\..\..\TestCases\Test_TearDown.xml", Microsoft.Services.BizTalkApplicationFramework.BizUnit.BizUnit.TestGroupPhase.TestGroupTearDown);
			// Runs once after the fixture's tests finish, with the TestGroupTearDown phase
			// matching the role of this case file.
			bizUnit.RunTest();
        }

        [Test]
        public void Test_17_EntLibDBQueryStep()
        {
            Microsoft.Services.BizTalkApplicationFramework.BizUnit.BizUnit bizUnit = new Microsoft.Services.BizTalkApplicationFramework.BizUnit.BizUnit(@".\..\..\TestCases\Test_17_EntLibDBQueryStep.xml");
            // There is no assertion here, so the outcome rests on RunTest; the relative path is
            // resolved against the working directory.
            bizUnit.RunTest();
        }


        [Test]
        public void Test_18_EntLibDBExecuteNonQueryStep()
        {
            Microsoft.Services.BizTalkApplicationFramework.BizUnit.BizUnit bizUnit = new Microsoft.Services.BizTalkApplicationFramework.BizUnit.BizUnit(@".\..\..\TestCases\Test_18_EntLibDBExecuteNonQueryStep.xml");
            bizUnit.RunTest();
        }

        [Test]
        public void Test_19_EntLibDatabaseRowCount()
        {
            Microsoft.Services.BizTalkApplicationFramework.BizUnit.BizUnit bizUnit = new Microsoft.Services.BizTalkApplicationFramework.BizUnit.BizUnit(@".\..\..\TestCases\Test_19_EntLibDatabaseRowCount.xml");
            bizUnit.RunTest();
        }


        [Test]
        public void Test_21_EntLibExportDBToDataSet()
        {
            Microsoft.Services.BizTalkApplicationFramework.BizUnit.BizUnit bizUnit = new Microsoft.Services.BizTalkApplicationFramework.BizUnit.BizUnit(@".\..\..\TestCases\Test_21_EntLibExportDBToDataSet.xml");
            bizUnit.RunTest();
        }


        [Test]
        public void Test_22_EntLibExportDBToDataSetMultipleTables()
        {
            Microsoft.Services.BizTalkApplicationFramework.BizUnit.BizUnit bizUnit = new Microsoft.Services.BizTalkApplicationFramework.BizUnit.BizUnit(@".\..\..\TestCases\Test_22_EntLibExportDBToDataSetMultipleTables.xml");
            // Uses the single-argument constructor, like the other tests, so no group phase is
            // passed for this case.
            bizUnit.RunTest();
        }
    }
}
