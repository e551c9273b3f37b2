using Microsoft.Services.BizTalkApplicationFramework.BizUnit;
using NUnit.Framework;
namespace SampleSolutionFunctionalTests
{
	/// <summary> 
	///	This class contains a list of BizUnit NUnit tests that mirror the directory and file structure
	///	of the project.
	/// </summary>
	/// <remarks>
	///	For each unit test tests are needed for: 
	///	*| positive testing
	///	*| negative testing
	///	*| boundary checking
	///	*| commenting
	///	*| formatting which conforms to our standards
	///	*| spelling
	///	*| following all guidelines
	///	*| localization testing (special cases like byte order, separate paths, alternative endian-ness, leading
	///	zeroes [blank spaces hard or impossible], unicode, etc).
	/// </remarks>
	[TestFixture]
	public class TestSampleProject
	{
		/// <summary>
		///	Setup for the unit testing harness. This code runs once per class
		/// </summary>
		[TestFixtureSetUp]
		public static void SetUp ()
		{
			// The paths are relative to the working directory, which the two ".." steps assume is
			// a build output folder two levels below the project, so moving the output folder or
			// the TestCases folder breaks every test here. The TestGroupSetup phase makes this case run
			// once before any test in the fixture.
			BizUnit bizUnit = new BizUnit(@".\..\..\TestCases\Test_Setup.xml", BizUnit.TestGroupPhase.TestGroupSetup);
			
			// Run the test case
			bizUnit.RunTest();
			
			
		}

		[Test]
		public void Test_01_Orchestration1()
		{
			// Each test builds a fresh BizUnit from its own XML definition; the steps and their
			// checks live in that file, not here.
			BizUnit bizUnit = new BizUnit(@".\..\..\TestCases\Test_01_Orchestration1.xml");
			
			// Run the test case
			bizUnit.RunTest();
		}

		[Test]
		public void Test_02_Orchestration2()
		{
			BizUnit bizUnit = new BizUnit(@".\..\..\TestCases\Test_02_Orchestration2.xml");
			
			// Run the test case
			bizUnit.RunTest();
		}	

		[Test]
		public void Test_03_Orchestration1_Negative()
		{
			BizUnit bizUnit = new BizUnit(@".\..\..\TestCases\Test_03_Orchestration1_Negative.xml");
			
			// Run the test case
			bizUnit.RunTest();
		}	
		
		[Test]
		public void Test_04_Orchestration1_Negative()
		{
			BizUnit bizUnit = new BizUnit(@".\..\..\TestCases\Test_04_Orchestration1_Negative.xml");
			
			// Run the test case
			bizUnit.RunTest();
		}

		[Test]
		public void Test_05_Orchestration1_FILEOnly()
		{
			// This test reuses the Orchestration1 case name without the FILEOnly suffix, so
			// renaming either XML file must keep this path in step.
			BizUnit bizUnit = new BizUnit(@".\..\..\TestCases\Test_05_Orchestration1.xml");
			
			// Run the test case
			bizUnit.RunTest();
		}	

	}
}
