#!/usr/bin/env bash
# Builds everything and runs all the tests on a clean checkout: installs Mono, Xvfb and PostgreSQL
# where they are missing (Debian's packages), starts what the tests need (scripts/servicios.sh)
# and runs the xunit tests with xunit.runner.console under Mono and Xvfb.
set -eu
raiz=$(cd "$(dirname "$0")/.." && pwd)
faltan=""
command -v mono >/dev/null && command -v mcs >/dev/null || faltan="$faltan mono-devel"
command -v xvfb-run >/dev/null || faltan="$faltan xvfb xauth"
ls /usr/lib/postgresql/*/bin/initdb >/dev/null 2>&1 || faltan="$faltan postgresql"
if [ -n "$faltan" ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $faltan >/dev/null
fi
dotnet build -v q -nologo "$raiz/tests" >/dev/null
"$raiz/scripts/servicios.sh"
paquetes=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
consola="$paquetes/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
resultado=0
xvfb-run -a -s "-screen 0 1400x800x24" mono "$consola" "$raiz/tests/bin/Debug/net48/Tests.dll" -parallel none \
  -xml "$raiz/run/pruebas.xml" || resultado=$?
python3 - "$raiz/run/pruebas.xml" <<'PY' || true
import sys, xml.etree.ElementTree as ET
a = ET.parse(sys.argv[1]).getroot().find('assembly')
print("%s passed, %s failed" % (a.get('passed'), int(a.get('failed')) + int(a.get('errors'))))
PY
exit $resultado
