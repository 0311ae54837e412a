/*
 * The key setting page's socket: joins as the page's player and lists its keys. Choosing a control
 * asks the server for a change (#SCG#), whose message carries the change's code; the next key
 * pressed on the PC that a control can take is then sent with that code (#SCB#), and the server
 * answers the changed row (#UPO#) and a message.
 */
function startSetting(life) {
    var pending = null;
    var socket = openSocket('/g/mbgs', life, GAMEPAD_PLAYER, {
        '#SCA#': function () {
            socket.send('#SCF#');
        },
        '#SCF#': function (payload) {
            buildSettingList(parseKeyMap(payload), function (code) {
                pending = { button: code };
                socket.send('#SCG#:::' + code);
            });
        },
        '#SMG#': function (payload) {
            var m = showMessage(payload);
            if (pending && m.cod) {
                pending.code = m.cod;
            }
        },
        '#UPO#': function (payload) {
            var map = parseKeyMap(payload);
            Object.keys(map).forEach(function (code) {
                showKeyRow(code, map[code]);
            });
        }
    });
    document.addEventListener('keydown', function (e) {
        if (pending && pending.code && KEYBOARD_KEYS.indexOf(e.keyCode) >= 0) {
            e.preventDefault();
            socket.send('#SCB#:::G:' + pending.button + ',K:' + e.keyCode + ',C:' + pending.code);
            pending = null;
            hideMessage();
        }
    });
}
