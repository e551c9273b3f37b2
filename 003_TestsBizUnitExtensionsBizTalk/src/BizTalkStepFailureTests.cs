/*
 * Checks that each BizTalk step throws an ApplicationException whose message names the missing
 * application, port, location or orchestration, or the status it expected. Each case goes through
 * StepFailure against the test project's binding file. StepFailure fails the test when a step
 * passes, so every assertion also proves that the step rejects that configuration.
 */
extern alias steps;
using Microsoft.Services.BizTalkApplicationFramework.BizUnit;
using NUnit.Framework;
using Tests.BizUnitExtensions;
using steps::BizUnit.Extensions.BizTalk;

namespace Tests.BizUnitExtensions.BizTalk
{
    /// <summary>
    /// The BizTalk steps fail with the name the group does not have, and the status steps on another status.
    /// </summary>
    [TestFixture]
    public class BizTalkStepFailureTests
    {
        /// <summary>
        /// Prefixes every case with the same ConnectionString, so each case supplies only the
        /// elements its step reads. The relative path resolves from the directory the tests run in.
        /// </summary>
        private static string Failure(ITestStep step, string config)
        {
            return StepFailure.Message(step, @"<ConnectionString>..\..\..\..\001_BtsTestProj\BtsTestProj.BindingInfo.xml</ConnectionString>" + config);
        }

        [Test]
        public void StepsFailOnANameTheGroupDoesNotHaveOrAnotherStatus()
        {
            // BizTalkGroup's constructor already throws for NoSuchApp, before Action is read, so
            // no start is attempted.
            StringAssert.Contains("no Application named NoSuchApp", Failure(new ApplicationConductorStep(), "<ApplicationName>NoSuchApp</ApplicationName><Action>Start</Action>"));
            // RP_Orch2_PO must exist so that the lookup gets past the port and fails on the
            // location instead.
            StringAssert.Contains("no ReceiveLocation named RL_None", Failure(new ReceivePortConductorExStep(), "<ApplicationName>BtsTestProj</ApplicationName><ReceivePortName>RP_Orch2_PO</ReceivePortName><ReceiveLocationName>RL_None</ReceiveLocationName><Action>Enable</Action>"));
            // The message carries the CLR type name BtsOrchestration, because Find formats it with
            // typeof(T).Name.
            StringAssert.Contains("no BtsOrchestration named BtsTestProj.None", Failure(new OrchestrationConductorExStep(), "<ApplicationName>BtsTestProj</ApplicationName><OrchestrationName>BtsTestProj.None</OrchestrationName><Action>Start</Action>"));
            StringAssert.Contains("no SendPort named SP_None", Failure(new SendPortConductorStep(), "<ApplicationName>BtsTestProj</ApplicationName><SendPortName>SP_None</SendPortName><Action>Stop</Action>"));
            // Both status cases pass only while the actual status, as text, is something other
            // than Paused.
            StringAssert.Contains("expected status Paused", Failure(new SendPortStatusStep(), "<ApplicationName>BtsTestProj</ApplicationName><SendPortName>SP_Orch2_PO</SendPortName><ExpectedStatus>Paused</ExpectedStatus>"));
            StringAssert.Contains("expected status Paused", Failure(new ApplicationStatusStep(), "<ApplicationName>BtsTestProj</ApplicationName><ExpectedStatus>Paused</ExpectedStatus>"));
        }
    }
}
