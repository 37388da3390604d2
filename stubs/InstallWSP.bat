#!/bin/sh
# Stand-in for InstallWSP.bat, which runs stsadm's addsolution and deploysolution: each Output/*.wsp
# is copied into the folder "solutions" beside the SharePoint stand-in's farm file, and the
# solution's name and the features it holds are printed.
farm=${SHAREPOINT_FARM:-farm.xml}
solutions="$(dirname "$farm")/solutions"
mkdir -p "$solutions"
for wsp in Output/*.wsp; do
    [ -f "$wsp" ] || { echo "No solution (.wsp) found in Output."; exit 1; }
    cp "$wsp" "$solutions/" || exit 1
    echo "Solution $(basename "$wsp") added to the farm."
    cabextract -l "$wsp" | sed -n 's#.* | \(.*\)/feature.xml$#    Feature: \1#p'
    echo "Solution $(basename "$wsp") deployed."
done
