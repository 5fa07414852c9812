#!/usr/bin/env bash
# Démarre l'agent comme son utilisateur, avec ce qu'il lui faut de stubs/ :
# le logiciel hôte (stand-in) à côté de AgentPim.exe, DataDir.ini, les clefs de registre d'un
# profil Windows, la base de l'hôte, MONO_IOMAP et la sortie son ALSA dans un fichier.
set -euo pipefail
top="$(cd "$(dirname "$0")" && pwd)"
out="$top/src/bin/Release/net48"

dotnet build "$top/src/AgentPim.csproj" -c Release -v q -nologo
dotnet build "$top/stubs/Agenda/Agenda.csproj" -c Release -v q -nologo -o "$out"

# Les données restent à côté de l'exe : l'emplacement par défaut (Root) n'existe pas sous Linux.
printf 'DataLocationDir=Application\n' > "$out/DataDir.ini"
# Clefs HKCU\Software et ...\CurrentVersion\Run qu'un profil Windows a toujours.
mkdir -p "$HOME/.mono/registry/CurrentUser/software/microsoft/windows/currentversion/run"
# Base de l'hôte (vide) ; l'agent crée ses tables au démarrage.
mkdir -p "$out/Data/SQLite"
[ -f "$out/Data/SQLite/Agenda.db" ] || : > "$out/Data/SQLite/Agenda.db"

export MONO_IOMAP=all
export ALSA_CONFIG_PATH="/usr/share/alsa/alsa.conf:$top/stubs/asound.conf"
export AGENT_SOUND_FILE="${AGENT_SOUND_FILE:-$out/sound.raw}"
cd "$out"
exec mono AgentPim.exe
