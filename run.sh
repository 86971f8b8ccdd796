#!/usr/bin/env bash
# Starts BrandingTool against the stand-ins: ToolPath in the registry points at the stand-in tool
# folder stubs/tool, stubs/lib holds the msi.dll, bcrypt.dll and advapi32.dll replacements, and
# CSP_ROOT the stand-in CSPs. It builds them and the program first.
set -euo pipefail
root="$(cd "$(dirname "$0")" && pwd)"
bash "$root/install.sh"
bash "$root/stubs/build.sh"
dotnet build -nologo -v q "$root/src/BrandingTool.csproj" >/dev/null
export LD_LIBRARY_PATH="$root/stubs/lib${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
export CSP_ROOT="$root/stubs/tool/csp" MONO_IOMAP=all
csharp -e 'Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine,
  Microsoft.Win32.RegistryView.Registry32).CreateSubKey(@"SOFTWARE\NorriTor\Authentication\SACAdmin")
  .SetValue("ToolPath", "'"$root/stubs/tool/"'");' >/dev/null
exec mono "$root/src/bin/Debug/net48/BrandingTool.exe" "$@"
