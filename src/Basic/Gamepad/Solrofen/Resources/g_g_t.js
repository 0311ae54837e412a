/*
 * Draws the phone gamepad: one button per control, labelled with its name and mapped key, on the
 * background picture the server chose, plus the key setting and lock buttons. The app menu shows
 * only when the server allows it.
 */
var GAMEPAD_MENU = $MENU$;
var GAMEPAD_BKIMG = '/img/$PLAYER_BKIMG$';

function placeButton(pad, b, at) {
    b.style.gridRow = at[0];
    b.style.gridColumn = at[1];
    pad.appendChild(b);
}

function buildGamepad(keymap, send) {
    var pad = document.getElementById('pad');
    var locked = false;
    pad.innerHTML = '';
    document.body.style.backgroundImage = 'url(' + GAMEPAD_BKIMG + ')';
    document.getElementById('menu').style.display = GAMEPAD_MENU ? '' : 'none';
    GAMEPAD_KEYS.forEach(function (define) {
        var code = define[0];
        var key = keymap[code];
        if (key && GAMEPAD_LAYOUT[code]) {
            placeButton(pad, makeButton(ButtonEnabledStyle, key.name + '<br><small>' + key.display + '</small>',
                function () { send('gd:' + code); }, function () { send('gu:' + code); }), GAMEPAD_LAYOUT[code]);
        }
    });
    placeButton(pad, makeButton(ButtonEnabledStyle, 'Key<br>Setting', function () { send('#SCO#'); }), GAMEPAD_LAYOUT.SET);
    var lock = makeButton(ButtonEnabledStyle, 'Lock', function () {
        locked = !locked;
        send('#CSL#');
        lock.innerHTML = locked ? 'Locked' : 'Lock';
        setButtonStyle(lock, locked ? ButtonDisabledStyle : ButtonEnabledStyle);
    });
    placeButton(pad, lock, GAMEPAD_LAYOUT.LCK);
}
