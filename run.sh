#!/bin/bash
# bash run.sh test   -> installs what is missing, starts a private MariaDB, builds everything and runs the tests
# bash run.sh start  -> the same database and build, then starts the program (needs an X display)
set -uo pipefail
cd "$(dirname "$0")"
ROOT=$PWD
export DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1 MONO_IOMAP=all
need=""
for c in mono:mono-complete xvfb-run:xvfb xauth:xauth xdotool:xdotool mariadbd:mariadb-server; do
  command -v "${c%%:*}" >/dev/null || [ -x "/usr/sbin/${c%%:*}" ] || need="$need ${c#*:}"
done
if [ -n "$need" ]; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need >/dev/null || exit 1
fi
PATH=$PATH:/usr/sbin

# MariaDB in a temporary data folder on 127.0.0.1:${VALLAREL_DB_PORT:-3306}, stopped on exit
DB=$(mktemp -d /tmp/vallarel-db.XXXXXX); PORT=${VALLAREL_DB_PORT:-3306}
mariadb-install-db --user=root --datadir="$DB/data" --auth-root-authentication-method=normal --skip-test-db >"$DB/install.log" 2>&1 || { cat "$DB/install.log"; exit 1; }
mariadbd --no-defaults --user=root --datadir="$DB/data" --socket="$DB/sock" --pid-file="$DB/pid" \
  --bind-address=127.0.0.1 --port="$PORT" --skip-name-resolve \
  --old-mode=UTF8_IS_UTF8MB3,NO_NULL_COLLATION_IDS >"$DB/server.log" 2>&1 &
trap 'kill $(cat "$DB/pid" 2>/dev/null) 2>/dev/null; sleep 1; rm -rf "$DB"' EXIT
for i in $(seq 100); do mariadb-admin --socket="$DB/sock" -uroot ping >/dev/null 2>&1 && break; sleep 0.2; done
mariadb --socket="$DB/sock" -uroot -e "CREATE DATABASE vallarel CHARACTER SET utf8mb4;
  CREATE USER 'valla'@'%' IDENTIFIED BY 'valla'; GRANT ALL ON *.* TO 'valla'@'%';" || exit 1
mariadb --socket="$DB/sock" -uroot vallarel < BancoDados/schema.sql || exit 1

dotnet build VallaRel.sln -c Release -nologo -v q || exit 1

if [ "${1:-test}" = start ]; then
  cd src/bin/Release/net48 && mono VallaRel.exe
  exit $?
fi

# the runner copied beside the tests (Application.ExecutablePath is its path; Cadastros.dll must be next to it), run in
# the runner's own domain with the tests' configuration: Mono's GDI+ can fail while a test domain is unloaded
executar() {
  ( cd tests/bin/Release/net48 && cp Tests.dll.config xunit.console.exe.config && LANG=pt_BR.UTF-8 xvfb-run -a -s "-screen 0 1280x1024x24" \
    mono "$PWD/xunit.console.exe" Tests.dll -noshadow -noappdomain -parallel none "$@" ) 2>&1
}
# xunit's "Total: N, Errors: N, Failed: N, Skipped: N" of a log as "total failed skipped"
resumo() { awk '/ Total: [0-9]+, Errors:/ { gsub(",",""); t=$3; f=$5+$7; s=$9 } END { print (t=="" ? "0 1 0" : t" "f" "s) }' "$1"; }
executar | tee "$DB/test.log"
read t f s < <(resumo "$DB/test.log")
# Mono's X11 driver can hang a window test now and then (a wait for an X event that never comes); the test fails alone
# (Ui.Executar ends its thread) and the tests that timed out run once more in a new runner
repetir=$(awk '/\[FAIL\]$/ { nome=$1; sub(/\(.*/, "", nome) } /TimeoutException : não terminou/ && nome { print nome; nome = "" }' "$DB/test.log" | sort -u)
if [ -n "$repetir" ] && [ "$t" != 0 ]; then
  travados=$(grep -c "TimeoutException : não terminou" "$DB/test.log")
  echo "== again, in a new runner: $repetir"
  executar $(printf -- '-method %s ' $repetir) | tee "$DB/test2.log"
  read t2 f2 s2 < <(resumo "$DB/test2.log")
  f=$((f - travados + f2))
fi
printf "%d passed, %d failed, %d skipped\n" $((t - f - s)) "$f" "$s"
[ "$t" != 0 ] && [ "$f" = 0 ]
