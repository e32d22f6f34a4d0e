#!/usr/bin/env bash
# Builds the Updater, then runs it once a job as the start command does, in a scratch folder.
set -u
root=$(cd "$(dirname "$0")/.." && pwd)
dotnet build "$root/src" -nologo -v q || exit 1
scratch=$(mktemp -d)
trap 'rm -rf "$scratch"' EXIT
pass=0 fail=0

run() { out=$(cd "$1" && MONO_IOMAP=all mono "$root/src/bin/Debug/net48/Updater.exe" </dev/null 2>&1); rc=$?; }
has() { grep -qF -- "$1" <<<"$out"; }

no_update() {
  mkdir "$scratch/none" && run "$scratch/none"
  has "Couldn't find an update to execute." && has "Couldn't execute update."
}

bad_archive() {
  local d=$scratch/bad
  mkdir -p "$d/Temp/Launchers" && echo "plain text" > "$d/Temp/Launchers/Launcher.7z" && run "$d"
  has "Cannot determine compressed stream type" && has "Couldn't execute update." &&
    ! has "Decompress complete" && [ -f "$d/Temp/Launchers/Launcher.7z" ]
}

update() {
  local d=$scratch/update
  mkdir -p "$d/pack/sub" "$d/run" && echo 1 > "$d/run/version.txt" &&
    echo 2 > "$d/pack/version.txt" && echo x > "$d/pack/sub/file.txt" &&
    mcs -out:"$d/pack/PrimalLauncher.exe" "$root/stubs/PrimalLauncher.cs" &&
    (cd "$d/pack" && 7z a ../run/Temp/Launchers/Launcher.7z . >/dev/null) && run "$d/run"
  [ "$rc" = 0 ] && has "Update executed." && has "PrimalLauncher started in $d/run" &&
    [ "$(cat "$d/run/version.txt")" = 2 ] && [ -f "$d/run/sub/file.txt" ] &&
    [ ! -e "$d/run/Temp/Launchers/Launcher.7z" ]
}

for job in no_update bad_archive update; do
  if $job; then pass=$((pass + 1)); echo "ok: $job"; else fail=$((fail + 1)); printf 'FAIL: %s\n%s\n' "$job" "$out"; fi
done
echo "$pass passed, $fail failed"
[ "$fail" = 0 ]
