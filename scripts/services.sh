# Starts and stops what the program needs on this machine: MariaDB, the SQL Server stand-in,
# one fastcgi-mono-server4 per site and nginx in front of them. Sourced by scripts/start and
# scripts/test. Run-time data goes to .run/ (git-ignored).
ROOT=$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)
RUN="$ROOT/.run"
DB_PORT=${DB_PORT:-13306}
DB_NAME=veltalix
TDS_PORT=${TDS_PORT:-11433}
# site folder, nginx port, fastcgi port
SITES="Web.Shop 8081 9081
VELTALIX.Shop.Web.Manage 8082 9082
VELTALIX.Shop.AgentS 8083 9083"
# the 99bill stand-in (stubs/99bill) answers at the gateway address the seed's PayMethod KQ names, on this port
KQ_PORT=8083

log() { echo "[services] $*"; }

wait_port() {
    for _ in $(seq 1 120); do
        (exec 3<>/dev/tcp/127.0.0.1/"$1") 2>/dev/null && return 0
        sleep 0.5
    done
    log "nothing answers on port $1"; return 1
}

start_db() {
    mkdir -p "$RUN"
    if [ ! -d "$RUN/mariadb/mysql" ]; then
        mariadb-install-db --no-defaults --datadir="$RUN/mariadb" --user=root --lower-case-table-names=1 > "$RUN/mariadb-install.log" 2>&1 || { cat "$RUN/mariadb-install.log"; return 1; }
    fi
    mariadbd --no-defaults --datadir="$RUN/mariadb" --user=root --port=$DB_PORT --bind-address=127.0.0.1 \
        --socket="$RUN/mariadb.sock" --lower-case-table-names=1 --character-set-server=utf8mb4 \
        --collation-server=utf8mb4_general_ci --pid-file="$RUN/mariadb.pid" > "$RUN/mariadb.log" 2>&1 &
    wait_port $DB_PORT || return 1
    local sql="mariadb --no-defaults --socket=$RUN/mariadb.sock -uroot"
    for _ in $(seq 1 60); do $sql -e "select 1" > /dev/null 2>&1 && break; sleep 0.5; done
    # the stand-in logs in over TCP as root, without a password
    $sql -e "ALTER USER root@localhost IDENTIFIED VIA mysql_native_password USING PASSWORD('') OR unix_socket;" || return 1
    $sql -e "DROP DATABASE IF EXISTS $DB_NAME; CREATE DATABASE $DB_NAME CHARACTER SET utf8mb4;" || return 1
    for f in "$ROOT"/db/schema/*.sql "$ROOT"/db/procs/*.sql "$ROOT"/db/seed/*.sql; do
        [ -e "$f" ] || continue
        $sql --default-character-set=utf8mb4 $DB_NAME < "$f" || { log "loading $f failed"; return 1; }
    done
    log "MariaDB on 127.0.0.1:$DB_PORT, database $DB_NAME loaded from db/"
}

start_tds() {
    mono "$ROOT/stubs/SqlServer/bin/Debug/SqlServer.exe" --ListenPort=$TDS_PORT \
        "--MariaDb=Server=127.0.0.1;Port=$DB_PORT;User ID=root;Database=$DB_NAME;SslMode=None;AllowUserVariables=True;CharacterSet=utf8mb4;ConvertZeroDateTime=True" \
        > "$RUN/sqlserver.log" 2>&1 &
    echo $! > "$RUN/sqlserver.pid"
    wait_port $TDS_PORT || return 1
    log "SQL Server stand-in on 127.0.0.1:$TDS_PORT"
}

start_sites() {
    [ -n "$SITES" ] || return 0
    mkdir -p "$RUN/nginx/logs"
    local servers=""
    while read -r dir port fport; do
        [ -n "$dir" ] || continue
        local apps="/:$ROOT/$dir/src" kq=""
        if [ "$port" = "$KQ_PORT" ]; then
            apps="$apps,/99bill:$ROOT/stubs/99bill"
            kq="location = /99bill/gateway {
            fastcgi_pass 127.0.0.1:$fport;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO \"\";
            fastcgi_param SCRIPT_NAME /99bill/gateway.aspx;
            fastcgi_param SCRIPT_FILENAME $ROOT/stubs/99bill/gateway.aspx;
            fastcgi_param REQUEST_URI /99bill/gateway.aspx;
            fastcgi_param DOCUMENT_URI /99bill/gateway.aspx;
        }"
        fi
        fastcgi-mono-server4 /applications="$apps" /socket=tcp:127.0.0.1:$fport \
            > "$RUN/fastcgi-$port.log" 2>&1 &
        echo $! > "$RUN/fastcgi-$port.pid"
        servers="$servers
    server {
        listen 127.0.0.1:$port;
        root $ROOT/$dir/src;
        # the storefront's rewritten addresses (product, class menu, hot search key, notice) go on to their page
        rewrite ^/product/(\d+)\.\w+\$ /Productshow.aspx?d=\$1 redirect;
        rewrite ^/products/\w+/0/0/0/0/0/0/0/\d+\.\w+\$ /Productlist.aspx redirect;
        rewrite ^/products/0/0/0/0/0/0/0/(\w+)/\d+\.\w+\$ /Productlist.aspx?t=\$1 redirect;
        rewrite ^/note/(\d+)\.\w+\$ /News.aspx?t=\$1 redirect;
        $kq
        location ~* \.(cs|csproj|config|dll|pdb)\$ { return 404; }
        location ~* \.(aspx|ashx|asax|asmx|axd)\$ {
            fastcgi_pass 127.0.0.1:$fport;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO \"\";
            fastcgi_param SCRIPT_NAME \$real_uri;
            fastcgi_param SCRIPT_FILENAME \$document_root\$real_uri;
            fastcgi_param REQUEST_URI \$real_uri\$is_args\$args;
            fastcgi_param DOCUMENT_URI \$real_uri;
        }
        location / {
            try_files \$real_uri \$real_uri/ =404;
            index Default.aspx default.aspx;
        }
    }"
    done <<< "$SITES"
    cat > "$RUN/nginx/nginx.conf" <<CONF
load_module /usr/lib/nginx/modules/ngx_http_perl_module.so;
user root;
pid $RUN/nginx/nginx.pid;
error_log $RUN/nginx/logs/error.log;
events { worker_connections 256; }
http {
    include /etc/nginx/mime.types;
    access_log $RUN/nginx/logs/access.log;
    client_body_temp_path $RUN/nginx/body;
    fastcgi_temp_path $RUN/nginx/fastcgi;
    client_max_body_size 20m;
    # IIS finds files whatever their case; this finds the file whose name fits the request's.
    perl_set \$real_uri 'sub { my \$r = shift; my \$root = \$r->variable("document_root"); my \$path = "";
        for my \$part (grep { length } split m{/}, \$r->uri) {
            if (-e "\$root\$path/\$part") { \$path .= "/\$part"; next; }
            opendir(my \$dh, "\$root\$path") or return \$r->uri;
            my (\$hit) = grep { lc(\$_) eq lc(\$part) } readdir(\$dh); closedir(\$dh);
            return \$r->uri unless defined \$hit; \$path .= "/\$hit"; }
        return \$path eq "" ? "/" : \$path; }';
$servers
}
CONF
    nginx -p "$RUN/nginx" -c "$RUN/nginx/nginx.conf" || return 1
    while read -r dir port fport; do
        [ -n "$dir" ] || continue
        wait_port $fport || return 1
        log "$dir on http://127.0.0.1:$port/"
    done <<< "$SITES"
}

stop_all() {
    [ -e "$RUN/nginx/nginx.pid" ] && kill "$(cat "$RUN/nginx/nginx.pid")" 2>/dev/null
    for p in "$RUN"/fastcgi-*.pid "$RUN/sqlserver.pid"; do
        [ -e "$p" ] && kill "$(cat "$p")" 2>/dev/null && rm -f "$p"
    done
    [ -e "$RUN/mariadb.pid" ] && kill "$(cat "$RUN/mariadb.pid")" 2>/dev/null
    sleep 1
}

start_all() {
    stop_all
    start_db && start_tds && start_sites
}
