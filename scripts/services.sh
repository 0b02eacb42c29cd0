# Sourced by scripts/test.sh and scripts/start.sh: installs what the program needs on a new
# machine, builds it, and starts and stops what it needs from stubs/ (the database stand-in,
# a display, a PDF printer). Everything started is stopped again by its process id.
root=$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)
run="$root/.db/run"

install_and_build() {
	if ! command -v mono >/dev/null || ! command -v Xvfb >/dev/null || ! command -v cupsd >/dev/null \
		|| ! command -v mariadbd >/dev/null || [ ! -e /usr/lib/cups/backend/cups-pdf ] \
		|| [ -z "$(ls /usr/lib/libgdiplus.so* /usr/lib/*/libgdiplus.so* 2>/dev/null)" ]; then
		apt-get update -q
		DEBIAN_FRONTEND=noninteractive apt-get install -y -q mono-complete libgdiplus xvfb mariadb-server cups cups-pdf
	fi
	dotnet build "$root/DocumentScan.sln" -v q -nologo
}

start_services() {
	mkdir -p "$run"
	bash "$root/stubs/mariadb.sh" start
	if [ -z "${DISPLAY:-}" ]; then
		Xvfb :77 -screen 0 1280x1024x24 -nolisten tcp >"$run/xvfb.log" 2>&1 &
		echo $! >"$run/xvfb.pid"
		export DISPLAY=:77
	fi
	cupsd -f >"$run/cupsd.log" 2>&1 &
	echo $! >"$run/cupsd.pid"
	for i in $(seq 1 50); do lpstat -r 2>/dev/null | grep -q "is running" && break; sleep 0.2; done
	lpadmin -p PDF -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd -E
	lpadmin -d PDF
	export MONO_IOMAP=all
}

stop_services() {
	for p in cupsd xvfb; do
		[ -f "$run/$p.pid" ] && kill "$(cat "$run/$p.pid")" 2>/dev/null
		rm -f "$run/$p.pid"
	done
	bash "$root/stubs/mariadb.sh" stop
}
