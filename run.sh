#!/usr/bin/env bash
# Nortevo: installs what the site needs, builds it, and starts it with its stand-ins.
#   bash run.sh start [data.sql ...]   PostgreSQL, the stand-ins and the site on http://127.0.0.1:8080/
#   bash run.sh test                   start with tests/data.sql, then run the tests
#   bash run.sh stop
set -euo pipefail
cd "$(dirname "$0")"
root=$PWD
run=$root/.run

install() {
    local packages="mono-complete mono-fastcgi-server4 ca-certificates-mono nginx postgresql openssl"
    if ! dpkg -s $packages >/dev/null 2>&1; then
        apt-get update
        DEBIAN_FRONTEND=noninteractive apt-get install -y $packages
    fi
    [ -d stubs/node_modules/smtp-server ] || (cd stubs && npm install --no-audit --no-fund)
    dotnet build src -v q -nologo
    dotnet build stubs/sqlserver -v q -nologo -o "$run/sqlserver"
}

wait_port() {
    for _ in $(seq 1 120); do
        (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null && return 0
        sleep 0.5
    done
    echo "nothing listens on port $1; see $run/*.log" >&2
    return 1
}

background() {
    local name=$1; shift
    nohup "$@" >"$run/$name.log" 2>&1 &
    echo $! >"$run/$name.pid"
}

stop() {
    for pid in "$run"/*.pid; do
        [ -e "$pid" ] && { kill "$(cat "$pid")" 2>/dev/null || true; rm -f "$pid"; }
    done
    sleep 1
}

certificate() {
    # The SMTP stand-in's certificate for localhost, made once for the machine and trusted by it (and by
    # Mono, through ca-certificates-mono). Synced each time: Mono's cert-sync drops a replaced certificate
    # of the same name together with the old one, and the next sync brings it back.
    local key=/etc/ssl/private/nortevo-localhost.key crt=/usr/local/share/ca-certificates/nortevo-localhost.crt
    if [ ! -f "$key" ] || [ ! -f "$crt" ]; then
        mkdir -p /etc/ssl/private
        openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj /CN=localhost -addext subjectAltName=DNS:localhost \
            -keyout "$key" -out "$crt" 2>/dev/null
    fi
    update-ca-certificates >/dev/null
}

start() {
    mkdir -p "$run/mail" /tmp/nortevo-nginx
    install
    stop
    service postgresql start
    runuser -u postgres -- psql -q -c "DO \$\$ BEGIN CREATE ROLE nortevo LOGIN PASSWORD 'nortevo'; EXCEPTION WHEN duplicate_object THEN NULL; END \$\$"
    runuser -u postgres -- dropdb --if-exists --force nortevo
    runuser -u postgres -- createdb -O nortevo nortevo
    certificate
    background sqlserver dotnet "$run/sqlserver/SqlServerStub.dll" db/schema.sql "$@"
    SMTP_USER=contacto@sitio.example SMTP_PASSWORD=YOUR_SMTP_PASSWORD MAIL_DIR="$run/mail" TLS_KEY=/etc/ssl/private/nortevo-localhost.key TLS_CERT=/usr/local/share/ca-certificates/nortevo-localhost.crt \
        background smtp node stubs/smtp.js
    background cepalstat node stubs/cepalstat.js
    wait_port 1433; wait_port 587; wait_port 8090
    background fastcgi fastcgi-mono-server4 /applications=/:"$root/src" /socket=tcp:127.0.0.1:9000
    background nginx nginx -p "$root/" -c deploy/nginx.conf
    wait_port 9000; wait_port 8080
    echo "Nortevo on http://127.0.0.1:8080/"
}

case "${1:-start}" in
    start) shift || true; start "$@" ;;
    test) start "$root/tests/data.sql"; NORTEVO_MAIL="$run/mail" dotnet test tests -nologo ;;
    stop) stop ;;
    *) echo "usage: bash run.sh start [data.sql ...] | test | stop" >&2; exit 2 ;;
esac
