/*
 * The websocket client of the pages. openSocket opens ws://HOST:PORT/path, sends the run's life
 * code at once, joins as player when the server's hand (#SCH#) comes, and hands each other answer
 * "CODE:::payload" to handlers[CODE]; handlers.close runs when the socket closes. The server reads
 * one message per socket read, so a page sends its next message only after the answer to the
 * last. parseKeyMap reads the key map of #SCF# and #UPO#.
 */
function openSocket(path, life, player, handlers) {
    var socket = new WebSocket('ws://$HOST$:$PORT$' + path + '?$SECURITYUP$');
    socket.onopen = function () {
        socket.send('#SCS#:::' + life);
    };
    socket.onmessage = function (e) {
        var at = e.data.indexOf(':::');
        var code = at < 0 ? e.data : e.data.substring(0, at);
        if (code === '#SCH#') {
            socket.send('#SCP#:::' + player);
        } else if (handlers[code]) {
            handlers[code](at < 0 ? '' : e.data.substring(at + 3));
        }
    };
    socket.onclose = function () {
        if (handlers.close) {
            handlers.close();
        }
    };
    return socket;
}

function parseKeyMap(text) {
    var map = {};
    text.replace('{', '').replace('}', '').split('#;#').forEach(function (item) {
        var kv = item.split('#:#');
        if (kv.length === 2) {
            var v = kv[1].split('#,#');
            map[kv[0]] = { display: v[0], name: v[1], desc: v[2], keycode: v[3] };
        }
    });
    return map;
}
