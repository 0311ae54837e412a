/*
 * The phone gamepad's socket: joins as the page's player, fetches the key map, then draws the pad,
 * whose buttons send gd:CODE when pressed and gu:CODE when let go.
 */
function startGamepad(life) {
    var status = document.getElementById('status');
    var socket = openSocket('/g/mbws', life, GAMEPAD_PLAYER, {
        '#SCA#': function () {
            socket.send('#SCF#');
        },
        '#SCF#': function (payload) {
            status.textContent = GAMEPAD_PLAYER;
            buildGamepad(parseKeyMap(payload), function (message) {
                socket.send(message);
            });
        },
        '#SMG#': showMessage,
        close: function () {
            status.textContent = 'Disconnected';
            document.getElementById('pad').innerHTML = '';
        }
    });
}
