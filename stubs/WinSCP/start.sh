#!/usr/bin/env bash
# Stand-in for the customers' SFTP servers: Debian's OpenSSH sshd on 127.0.0.1:${SFTP_PORT:-2222}, SFTP only, with its
# own config, host key and pid file under .run/sftp/, and the test host's password user pdcsftp/pdcsftp (home
# /home/pdcsftp). The host key's fingerprint, in the form SessionOptions.SshHostKeyFingerprint takes, is written
# to .run/sftp/fingerprint. Idempotent; returns once the server answers.
set -euo pipefail
cd "$(dirname "$0")/../.."
port="${SFTP_PORT:-2222}"
dir="$PWD/.run/sftp"
mkdir -p "$dir" /run/sshd

if ! id -u pdcsftp >/dev/null 2>&1; then
    useradd -M -d /home/pdcsftp -s /usr/sbin/nologin pdcsftp
fi
install -d -o pdcsftp -g pdcsftp /home/pdcsftp
echo "pdcsftp:pdcsftp" | chpasswd

[ -f "$dir/ssh_host_ed25519_key" ] || ssh-keygen -q -t ed25519 -N "" -f "$dir/ssh_host_ed25519_key"
hash=$(ssh-keygen -l -E sha256 -f "$dir/ssh_host_ed25519_key.pub" | awk '{print $2}')
echo "ssh-ed25519 255 ${hash#SHA256:}" > "$dir/fingerprint"

cat > "$dir/sshd_config" <<EOF
ListenAddress 127.0.0.1
Port $port
HostKey $dir/ssh_host_ed25519_key
PidFile $dir/sshd.pid
UsePAM no
PasswordAuthentication yes
KbdInteractiveAuthentication no
PubkeyAuthentication no
PermitRootLogin no
AllowUsers pdcsftp
AllowTcpForwarding no
X11Forwarding no
Subsystem sftp internal-sftp
ForceCommand internal-sftp
EOF

answers() { timeout 2 bash -c "exec 3<>/dev/tcp/127.0.0.1/$port && head -c 4 <&3 | grep -q SSH-" 2>/dev/null; }

if [ -f "$dir/sshd.pid" ] && kill -0 "$(cat "$dir/sshd.pid")" 2>/dev/null && answers; then
    exit 0
fi
/usr/sbin/sshd -f "$dir/sshd_config" -E "$dir/sshd.log"
for _ in $(seq 50); do
    if answers; then exit 0; fi
    sleep 0.2
done
echo "SFTP server did not answer on 127.0.0.1:$port (see $dir/sshd.log)" >&2
exit 1
