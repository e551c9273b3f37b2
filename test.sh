#!/bin/bash
# Builds the solution, reseeds the database and runs every test assembly in its own nunit-console call.
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build BizUnitSolution.slnx -v q -nologo || { echo "0 passed, 1 failed"; exit 1; }
PGPASSWORD=BizUnit2006 psql -h localhost -U postgres -q -v ON_ERROR_STOP=1 -f AdventureWorks.sql >/dev/null || { echo "0 passed, 1 failed"; exit 1; }
passed=0; failed=0
for assembly in \
  002_BTSFunctionalTests/src/bin/Debug/BTSFunctionalTests.dll \
  003_TestsBizUnitExtensionsBizTalk/src/bin/Debug/Tests.BizUnitExtensions.BizTalk.dll \
  004_BizUnit/src/BizUnit/Extensions/Tests/bin/Debug/BizUnit.Extensions.Tests.dll \
  004_BizUnit/src/Tests/BizUnitExtensions/EntLib/bin/Debug/Tests.BizUnitExtensions.EntLib.exe \
  005_SampleSolutionFunctionalTests/src/bin/Debug/SampleSolutionFunctionalTests.dll
do
  output=$(nunit-console -nologo -noresult "$assembly" 2>&1); echo "$output"
  summary=$(echo "$output" | grep -o 'Tests run: [0-9]*, Errors: [0-9]*, Failures: [0-9]*, Inconclusive: [0-9]*' | tr -dc '0-9,\n')
  if [ -z "$summary" ]; then failed=$((failed + 1)); continue; fi
  IFS=, read run errors failures inconclusive <<< "$summary"
  passed=$((passed + run - errors - failures - inconclusive)); failed=$((failed + errors + failures))
  echo "$output" | grep -q '^[0-9]*) TearDown ' && failed=$((failed + 1))
done
echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ]
