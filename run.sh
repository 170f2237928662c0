#!/bin/bash
# ./run.sh test | start [editor args] | example
set -e
cd "$(dirname "$0")"
ROOT=$PWD

deps() {
	local missing=""
	command -v mono >/dev/null && command -v mcs >/dev/null || missing="$missing mono-devel"
	[ -e /usr/lib/libgdiplus.so ] || ls /usr/lib/*/libgdiplus.so* >/dev/null 2>&1 || missing="$missing libgdiplus"
	command -v Xvfb >/dev/null || missing="$missing xvfb"
	command -v gcc >/dev/null || missing="$missing gcc"
	if [ -n "$missing" ]; then
		apt-get update -qq
		DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing >/dev/null
	fi
}

display() {
	if [ -z "$DISPLAY" ]; then
		Xvfb :77 -screen 0 1280x1024x24 >/dev/null 2>&1 &
		XVFB_PID=$!
		export DISPLAY=:77
		sleep 1
	fi
}

build() {
	dotnet build "$ROOT/$1" -v q -nologo -clp:ErrorsOnly
}

case "$1" in
test)
	deps
	build tests/Tests.csproj
	display
	RUNNER="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
	# the tests keep their settings and cache in a folder of their own
	# and a home of their own, so that no earlier run's file dialog settings (~/.mono) carry over
	export XDG_DATA_HOME=$(mktemp -d) HOME=$(mktemp -d)
	set +e
	mono "$RUNNER" tests/bin/Debug/net48/Tests.dll -parallel none -noshadow -noappdomain | tee /tmp/xunit.$$.log
	rc=${PIPESTATUS[0]}
	[ -n "$XVFB_PID" ] && kill $XVFB_PID
	line=$(grep -E "Total: [0-9]+" /tmp/xunit.$$.log | tail -1)
	total=$(echo "$line" | sed -E 's/.*Total: ([0-9]+).*/\1/')
	failed=$(echo "$line" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
	errors=$(echo "$line" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
	skipped=$(echo "$line" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
	rm -f /tmp/xunit.$$.log
	[ -z "$total" ] && { echo "0 passed, 1 failed"; exit 1; }
	failed=$((failed + errors))
	echo "$((total - failed - skipped)) passed, $failed failed"
	[ "$rc" -eq 0 ] && [ "$failed" -eq 0 ]
	;;
start)
	shift
	deps
	build 001_nsGARNOTIA/GARNOTIA.csproj
	build stubs/QUARALORServer/QUARALORServer.csproj
	display
	mono stubs/QUARALORServer/bin/Debug/net48/QUARALORServer.exe 8080 &
	SERVER_PID=$!
	sleep 1
	set +e
	mono 001_nsGARNOTIA/bin/Debug/net48/GARNOTIA.exe "$@"
	rc=$?
	kill $SERVER_PID
	[ -n "$XVFB_PID" ] && kill $XVFB_PID
	exit $rc
	;;
example)
	deps
	build 002_RendaDex/example/Example.csproj
	display
	mono 002_RendaDex/example/bin/Debug/net48/Example.exe
	;;
*)
	echo "usage: $0 test | start [-D<n>] | example"
	exit 2
	;;
esac
