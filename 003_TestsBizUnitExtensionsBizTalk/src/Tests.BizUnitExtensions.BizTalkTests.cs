/*
 * Runs BizUnit XML test cases for BizTalk extension steps as NUnit tests. Before any test in the
 * fixture, a shared setup case runs once in the test-group setup phase. Each test then builds a
 * BizUnit runner from its own case file and runs it, so the steps of each case live in the XML
 * rather than here.
 */
using NUnit.Framework;
using Microsoft.Services.BizTalkApplicationFramework.BizUnit;

namespace Tests.BizUnitExtensions.BizTalk
{
	[TestFixture]
	public class BizUnitExtensionsBizTalkTests
	{
		[TestFixtureSetUp]
		public void SetUp()
		{
			// The leading ".\..\..\" climbs two directories from the current working directory, so
			// the case files are found only when tests start from a folder two levels below
			// TestCases' parent.
			BizUnit bu = new BizUnit(@".\..\..\TestCases\Test_Setup.xml", BizUnit.TestGroupPhase.TestGroupSetup);
			bu.RunTest();
		}

		/// <summary>
		/// Left empty, so nothing the setup case or the tests create is undone here.
		/// </summary>
		[TestFixtureTearDown]
		public void TearDown()
		{
		}

		[Test]
		public void Test_01_ApplicationConductor()
		{
			// The one-argument constructor runs the case file without the group-phase flag used in
			// SetUp.
			BizUnit bu = new BizUnit(@".\..\..\TestCases\Test_01_ApplicationConductor.xml");
			bu.RunTest();
		}

		[Test]
		public void Test_02_ApplicationStatus()
		{
			BizUnit bu = new BizUnit(@".\..\..\TestCases\Test_02_ApplicationStatus.xml");
			bu.RunTest();
		}

		[Test]
		public void Test_03_ReceivePortConductorExStep()
		{
			BizUnit bu = new BizUnit(@".\..\..\TestCases\Test_03_ReceivePortConductorEx.xml");
			bu.RunTest();
		}

		[Test]
		public void Test_04_OrchestrationConductorExStep()
		{
			BizUnit bu = new BizUnit(@".\..\..\TestCases\Test_04_OrchestrationConductorEx.xml");
			bu.RunTest();
		}

		[Test]
		public void Test_05_SendPortConductor()
		{
			BizUnit bu = new BizUnit(@".\..\..\TestCases\Test_05_SendPortConductor.xml");
			bu.RunTest();
		}

		[Test]
		public void Test_06_SendPortStatus()
		{
			BizUnit bu = new BizUnit(@".\..\..\TestCases\Test_06_SendPortStatus.xml");
			bu.RunTest();
		}

		[Test]
		public void Test_07_MapExecuting()
		{
			BizUnit bu = new BizUnit(@".\..\..\TestCases\Test_07_MapExecuting.xml");
			bu.RunTest();
		}
	}
}
