#!/bin/bash
# Builds the program, runs it on sample files and checks the results.
d=$(mktemp -d); p=0; f=0
dotnet build src/B1LocalMachineFileFixer -o "$d/bin" || exit 1
run() { dotnet "$d/bin/B1LocalMachineFileFixer.dll" "$@"; }
ok() { if eval "$1"; then p=$((p+1)); else f=$((f+1)); echo "FAIL: $1"; fi; }
mkdir "$d/a" "$d/b"; x=$d/a/b1-local-machine.xml; y=$d/b/b1-local-machine.xml
echo '<c><leaf name="LicenseServer"><value>old:1</value></leaf><leaf name="Other"><value>keep</value></leaf></c>' > $x
echo '<c><leaf name="Other"><value>keep</value></leaf></c>' > $y; cp $x $d/x; cp $y $d/y
run $x
ok 'cmp -s $x $d/x && [ $(ls $d/a | wc -l) = 1 ]'
run $x new:30000; t=$(tr -d ' \n' < $x)
ok '[[ $t == *LicenseServer\"\>\<value\>new:30000\<* && $t == *Other\"\>\<value\>keep\<* ]] && grep -q old:1 $d/a/b1-local-machine_ElderixBackup*.xml'
run $y new:30000; e=$?
ok '[ $e = 0 ] && cmp -s $y $d/y'
echo "$p passed, $f failed"; [ $f = 0 ]
