#!/usr/bin/env bash
# Builds the library, the tests and the example, then runs the xunit tests under Mono and Xvfb.
set -uo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build tests/SelroTro.Tests.csproj -nologo -v q || exit 1
dotnet build example/SelroTro.Example.csproj -nologo -v q || exit 1
# The Windows libraries the terminal file dialogs call (stubs/Windows), under the names Mono's
# DllImport probing finds for Wtsapi32.dll, shell32.dll and user32.dll.
for lib in Wtsapi32 shell32 user32; do
    cc -shared -fPIC -o "tests/bin/Debug/net48/lib$lib.so" stubs/Windows/windows.c -lgdiplus || exit 1
done
nuget="${NUGET_PACKAGES:-$HOME/.nuget/packages}"
runner="$nuget/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
log=$(mktemp)
xvfb-run -a mono "$runner" tests/bin/Debug/net48/SelroTro.Tests.dll -noappdomain -parallel none 2>&1 | tee "$log"
rc=${PIPESTATUS[0]}
summary=$(grep -E "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+" "$log" | tail -n 1)
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$summary")
failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$summary")
skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$summary")
rm -f "$log"
echo "$(( ${total:-0} - ${failed:-0} - ${skipped:-0} )) passed, ${failed:-0} failed"
exit $rc
