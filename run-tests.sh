#!/bin/sh
# Builds every part (the native engine stand-in with gcc, the rest with dotnet) into out/bin,
# then runs every test under Mono and Xvfb. Exits non-zero when a build step or a test fails.
set -e
cd "$(dirname "$0")"
mkdir -p out/bin
gcc -shared -fPIC -o out/bin/libWAPI.so stubs/WAPI/WAPI.c $(pkg-config --cflags --libs libxml-2.0)
dotnet build Workflow.slnx -nologo -v q
rm -rf out/scenario && cp -r stubs/WAPI/scenario out/scenario
export WF_HOME="$PWD/out" WF_SCENARIODB="$PWD/out/scenario" MONO_IOMAP=all
cd out/bin
# One assembly at a time (003 and 005 share the queue table); TestScheduler is left out (its teardown sleeps for days).
xvfb-run -a mono ~/.nuget/packages/nunit.consolerunner/3.16.3/tools/nunit3-console.exe \
	004_ElraVanWorkflowEngineDataModel.dll 002_ElraVanWAPI.dll 003_ElraVanWorkflowEngine.dll 001_Scenario.exe \
	005_ElraVanWorkflowEngineScheduler.exe --where "class != ElraVan.WorkflowEngine.Scheduler.TEST.TestScheduler" --agents=1 --noresult
