#!/usr/bin/env bash
# Stand-in for the Windows domain behind "Integrated Security": Debian's MIT Kerberos KDC (krb5-kdc) for a realm of
# this machine, on 127.0.0.1:${KDC_PORT:-88} only, with its config, database, log and pid under .run/krb/ (.ci/env
# points KRB5_CONFIG, KRB5_KDC_PROFILE and KRB5CCNAME there). It holds the SQL Server stand-in's service principal
# MSSQLSvc/<host>[:${SQL_PORT:-1433}], as SqlClient names it, and the user who runs the programs, who gets a ticket.
# Idempotent; returns once the KDC answers and the ticket is there.
set -euo pipefail
cd "$(dirname "$0")/../.."
port="${KDC_PORT:-88}"
sql_port="${SQL_PORT:-1433}"
dir="$PWD/.run/krb"
realm="PDCGATEWAY.TEST"
me="$(id -un)"
export KRB5_CONFIG="$dir/krb5.conf" KRB5_KDC_PROFILE="$dir/kdc.conf" KRB5CCNAME="FILE:$dir/ccache"
mkdir -p "$dir"

cat > "$dir/krb5.conf" <<EOF
[libdefaults]
    default_realm = $realm
    dns_lookup_kdc = false
    dns_lookup_realm = false
    dns_canonicalize_hostname = false
    rdns = false
[realms]
    $realm = {
        kdc = 127.0.0.1:$port
    }
EOF
cat > "$dir/kdc.conf" <<EOF
[kdcdefaults]
    kdc_listen = 127.0.0.1:$port
    kdc_tcp_listen = 127.0.0.1:$port
[realms]
    $realm = {
        database_name = $dir/principal
        key_stash_file = $dir/stash
        acl_file = $dir/kadm5.acl
    }
[logging]
    kdc = FILE:$dir/kdc.log
EOF
touch "$dir/kadm5.acl"

if [ ! -f "$dir/principal" ]; then
    kdb5_util create -s -r "$realm" -P "$(head -c 24 /dev/urandom | base64)" >/dev/null
fi
if ! [ -f "$dir/kdc.pid" ] || ! kill -0 "$(cat "$dir/kdc.pid")" 2>/dev/null; then
    krb5kdc -r "$realm" -P "$dir/kdc.pid"
fi

# SqlClient asks for MSSQLSvc/<the name Dns.GetHostEntry gives for the Data Source host>:<port>, without ":<port>"
# when the Data Source names none (1433); for 127.0.0.1 that is the first name of 127.0.0.1 in the hosts file (localhost).
for host in $(getent hosts 127.0.0.1 | awk '{print $2}') localhost; do
    for spn in "MSSQLSvc/$host:$sql_port" "MSSQLSvc/$host"; do
        kadmin.local -q "getprinc $spn" 2>/dev/null | grep -q "^Principal:" || kadmin.local -q "addprinc -randkey $spn" >/dev/null 2>&1
    done
done
if ! kadmin.local -q "getprinc $me" 2>/dev/null | grep -q "^Principal:"; then
    kadmin.local -q "addprinc -randkey $me" >/dev/null 2>&1
    kadmin.local -q "ktadd -k $dir/user.keytab $me" >/dev/null 2>&1
fi
for _ in $(seq 50); do
    if klist -s || kinit -k -t "$dir/user.keytab" "$me" 2>/dev/null; then exit 0; fi
    sleep 0.2
done
echo "No Kerberos ticket for $me from the KDC on 127.0.0.1:$port (see $dir/kdc.log)" >&2
exit 1
