#!/usr/bin/env bash
# Builds the program, starts what it needs (scripts/servicios.sh) and opens a screen:
#   scripts/inicia.sh descarga|matriz|seguimiento <usuario> <contraseña>
# Under Xvfb where there is no display. Sample users: capturista1 / clave1, capturista2 / clave2.
set -eu
raiz=$(cd "$(dirname "$0")/.." && pwd)
dotnet build -v q -nologo "$raiz/src" >/dev/null
"$raiz/scripts/servicios.sh"
cd "$raiz/run"
programa="$raiz/src/bin/Debug/net48/WindowsFormsAppClienteDescarga.exe"
if [ -n "${DISPLAY:-}" ]; then exec mono "$programa" "$@"; else exec xvfb-run -a -s "-screen 0 1400x800x24" mono "$programa" "$@"; fi
