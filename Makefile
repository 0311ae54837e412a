# Builds the user32 stand-in, the program (with the npm package it embeds) and its tests. Tests and
# the program run in a network namespace with only loopback up, where Host.IP is 127.0.0.1;
# MONO_IOMAP maps the Windows paths.
USER32 = stubs/user32/libuser32.so
QRCODE = node_modules/qrcodejs/qrcode.min.js
LOOPBACK = unshare -n sh -c 'ip link set lo up; export MONO_IOMAP=all LD_LIBRARY_PATH=$(CURDIR)/stubs/user32; $(1)'

build: $(USER32) $(QRCODE)
	dotnet build tests/Solrofen.Gamepad.Tests

$(QRCODE): package.json package-lock.json
	npm ci

$(USER32): stubs/user32/user32.c
	gcc -shared -fPIC -O2 -Wall -o $@ $<

test: build
	$(call LOOPBACK,export HOME=$$(mktemp -d) DOTNET_CLI_HOME=$(HOME); dotnet test --no-build tests/Solrofen.Gamepad.Tests)

run: build
	$(call LOOPBACK,mono src/bin/Debug/net48/Solrofen.Gamepad.exe)

.PHONY: build test run
