/*
 * Runs BizUnit test cases described in XML files from NUnit. Each test builds a new BizUnit runner
 * from one case file and calls RunTest, so tests share no state. Any exception RunTest throws
 * fails that test in NUnit. After every test in the fixture has run, the teardown runs one more
 * case file in the test-group teardown phase.
 */
using NUnit.Framework;
using Microsoft.Services.BizTalkApplicationFramework.BizUnit;

namespace BTS.FunctionalTests
{
    /// <summary>
    /// This is not intended as a complete test of the BizUnit functionality but rather a 
    /// sanity test to ensur that the framework is working as expected.
    /// </summary>
    [TestFixture]
	public class BizUnitTests
	{
		/// <summary>
		/// The fixture setup is empty, so nothing is prepared before the tests run.
		/// </summary>
		[TestFixtureSetUp]
		public void SetUp()
		{
		}
        [TestFixtureTearDown]
        public void TearDown()
        {
            // This path is relative to the current working directory: it goes up two folders and
            // then into TestCases. The file is found only when the process starts two levels below
            // the folder that holds TestCases.
            const string xmlTestCase = @".\..\..\TestCases\Test_TearDown.xml";
            // The phase argument marks this case as the group teardown, unlike the tests, which
            // use the one-argument constructor.
            BizUnit bizUnit = new BizUnit(xmlTestCase,BizUnit.TestGroupPhase.TestGroupTearDown);
            bizUnit.RunTest();

        }
		[Test]
		public void Test_01_FILECopyWithXmlValidation()
		{
		    // Every test below repeats this pattern: a case path, a new runner, then RunTest.
		    const string xmlTestCase = @".\..\..\TestCases\Test_01_FILECopyWithXmlValidation.xml";
		    BizUnit bizUnit = new BizUnit(xmlTestCase);
		    bizUnit.RunTest();
		}

        [Test]
        public void Test_02_FILECopyWithBinaryValidation()
        {
            const string xmlTestCase = @".\..\..\TestCases\Test_02_FILECopyWithBinaryValidation.xml";
            BizUnit bizUnit = new BizUnit(xmlTestCase);
            bizUnit.RunTest();
        }

        [Test]
        public void Test_03_RegExTest()
        {
            const string xmlTestCase = @".\..\..\TestCases\Test_03_RegExTest.xml";
            BizUnit bizUnit = new BizUnit(xmlTestCase);
            bizUnit.RunTest();
        }


        [Test]
        public void Test_05_DBQueryTest()
        {
            const string xmlTestCase = @".\..\..\TestCases\Test_05_DBQueryTest.xml";
            BizUnit bizUnit = new BizUnit(xmlTestCase);
            bizUnit.RunTest();
        }

        [Test]
        public void Test_06_FILE_MultipleDelete()
        {
            const string xmlTestCase = @".\..\..\TestCases\Test_06_FILE_MultipleDelete.xml";
            BizUnit bizUnit = new BizUnit(xmlTestCase);
            bizUnit.RunTest();
        }

        [Test]
        public void Test_07_MSMQSteps()
        {
            const string xmlTestCase = @".\..\..\TestCases\Test_07_MSMQSteps.xml";
            BizUnit bizUnit = new BizUnit(xmlTestCase);
            bizUnit.RunTest();
        }
        [Test]
        public void Test_08_A_XmlContextLoad()
        {
            const string xmlTestCase = @".\..\..\TestCases\Test_08_A_XmlContextLoad.xml";
            BizUnit bizUnit = new BizUnit(xmlTestCase);
            bizUnit.RunTest();
        }
        [Test]
        public void Test_08_B_XmlContextLoadWithDB()
        {
            // The case file name ends in _With_DB and does not match the method name, so search
            // for it by this string.
            const string xmlTestCase = @".\..\..\TestCases\Test_08_B_XmlContext_With_DB.xml";
            BizUnit bizUnit = new BizUnit(xmlTestCase);
            bizUnit.RunTest();
        }
        [Test]
        public void Test_09_TextContextLoader()
        {
            const string xmlTestCase = @".\..\..\TestCases\Test_09_TextContextLoader.xml";
            BizUnit bizUnit = new BizUnit(xmlTestCase);
            bizUnit.RunTest();
        }
        [Test]
        [Ignore("This step does not work. Unless the code is rewritten there is no point testing or using it")]
        public void Test_10_ContextManipulator()
        {
            const string xmlTestCase = @".\..\..\TestCases\Test_10_ContextManipulator.xml";
            BizUnit bizUnit = new BizUnit(xmlTestCase);
            bizUnit.RunTest();
        }


	}
}
