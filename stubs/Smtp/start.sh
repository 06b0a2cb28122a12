#!/usr/bin/env bash
# Starts the SMTP sink on 127.0.0.1:${SMTP_PORT:-25}, keeping each message it is sent as .run/smtp/<time>-<n>.eml
# (server.log lists sender and recipients); returns once it answers, does nothing if it already does.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
. "$here/../common/start-standin.sh"
export SMTP_PORT=${SMTP_PORT:-25}
start_standin SMTP smtp "$SMTP_PORT" "$here/Smtp.csproj" "$here/bin/Debug/net10.0/SmtpStandIn.dll"
