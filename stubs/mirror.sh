# Builds the stand-in runtime and zips it into the stand-in mirror.
set -e
cd "$(dirname "$0")"
mkdir -p bin
mcs -out:bin/javaw.exe runtime.cs
cp bin/javaw.exe bin/java.exe
python3 -m zipfile -c mirror/jre-x64.zip bin
