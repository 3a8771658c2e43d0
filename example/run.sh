#!/usr/bin/env bash
# Starts the example: builds the control, puts it into the site's bin/ and serves the site on
# 127.0.0.1:$PORT (default 8080), nginx in front of fastcgi-mono-server4 on $FASTCGI_PORT, until stopped.
# "example/run.sh test" serves it on every address, builds and runs the tests against it instead, then stops it.
set -e
cd "$(dirname "$0")/.."
PORT=${PORT:-8080}
FASTCGI_PORT=${FASTCGI_PORT:-$((PORT + 1))}
HOST=127.0.0.1
LISTEN=$HOST:$PORT
# the tests reach it on this machine's own address as well, since the editor loads no page of a loopback or private one
if [ "$1" = test ]; then
	HOST=$(hostname -I | cut -d' ' -f1)
	LISTEN=$PORT
fi
SITE=$PWD/example
RUN=$(mktemp -d)
trap 'kill $(jobs -p) 2>/dev/null; wait; rm -rf "$RUN"' EXIT

dotnet build src -c Release -o "$RUN/build"
mkdir -p "$SITE/bin"
cp "$RUN/build/CalviLix.WebControls.RTE.dll" "$SITE/bin/"

cat > "$RUN/nginx.conf" <<CONF
daemon off;
pid $RUN/nginx.pid;
error_log $RUN/error.log;
events {}
http {
	access_log off;
	client_body_temp_path $RUN/client_body;
	proxy_temp_path $RUN/proxy;
	fastcgi_temp_path $RUN/fastcgi;
	uwsgi_temp_path $RUN/uwsgi;
	scgi_temp_path $RUN/scgi;
	server {
		listen $LISTEN;
		root $SITE;
		location / {
			fastcgi_pass 127.0.0.1:$FASTCGI_PORT;
			include /etc/nginx/fastcgi_params;
			fastcgi_param PATH_INFO "";
			fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
		}
	}
}
CONF
fastcgi-mono-server4 /applications=/:$SITE/ /socket=tcp:127.0.0.1:$FASTCGI_PORT &
nginx -c "$RUN/nginx.conf" &

export EXAMPLE_URL=http://$HOST:$PORT/
for i in $(seq 120); do
	curl -sf -o /dev/null "${EXAMPLE_URL}Default.aspx" && break
	sleep 1
done
echo "Serving the example at ${EXAMPLE_URL}Default.aspx"
if [ "$1" = test ]; then
	dotnet test tests
else
	wait
fi
