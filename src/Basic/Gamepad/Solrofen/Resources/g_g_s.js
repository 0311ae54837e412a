/*
 * Draws the key setting list: one row per control with its key; clicking a row chooses it.
 */
function showKeyRow(code, key) {
    var row = document.getElementById('key_' + code);
    row.innerHTML = '<td></td><td></td>';
    row.cells[0].textContent = key ? key.name : code;
    row.cells[1].textContent = key ? key.display : '';
}

function buildSettingList(keymap, choose) {
    var list = document.getElementById('keys');
    list.innerHTML = '';
    GAMEPAD_KEYS.forEach(function (define) {
        var code = define[0];
        var row = list.insertRow();
        row.id = 'key_' + code;
        row.onclick = function () {
            choose(code);
        };
        showKeyRow(code, keymap[code]);
    });
}
