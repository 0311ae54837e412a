/*
 * Shows a #SMG# message: its payload holds key#:#value#;# pairs (title text and icon, message
 * text and picture, close button, code). showMessage returns the pairs, so a page can read the
 * message's code.
 */
var ImageMessageStyle = { $ImageMessageStyle$ };
var TextMessageStyle = { $TextMessageStyle$ };

function parseMessage(text) {
    var m = {};
    text.split('#;#').forEach(function (pair) {
        var kv = pair.split('#:#');
        if (kv.length === 2) {
            m[kv[0]] = kv[1];
        }
    });
    return m;
}

function hideMessage() {
    var box = document.getElementById('msgbox');
    if (box) {
        box.parentNode.removeChild(box);
    }
}

function addBlock(parent, tag, text) {
    var e = document.createElement(tag);
    e.textContent = text;
    parent.appendChild(e);
    return e;
}

function showMessage(text) {
    var m = parseMessage(text);
    var s = m.msp ? ImageMessageStyle : TextMessageStyle;
    hideMessage();
    var box = document.createElement('div');
    box.id = 'msgbox';
    box.style.cssText = 'position:fixed;left:5%;right:5%;top:15%;z-index:10;font-family:sans-serif;';
    box.style.background = s.panelcolor;
    box.style.boxShadow = '0 0 ' + s.panelshadow + 'px ' + s.panelshadowcolor;
    var title = addBlock(box, 'div', m.ttt);
    title.style.cssText = 'display:flex;align-items:center;gap:8px;padding:0 8px;';
    title.style.background = s.titlecolor;
    title.style.color = s.titletxtcolor;
    title.style.fontSize = s.titlefnt + 'px';
    title.style.height = s.titleheight + 'px';
    if (m.tti && s.iconw > 0) {
        var icon = document.createElement('img');
        icon.src = m.tti;
        icon.width = s.iconw;
        icon.height = s.iconh;
        title.insertBefore(icon, title.firstChild);
    }
    if (m.msp) {
        box.appendChild(document.createElement('img')).src = m.msp;
    }
    var body = addBlock(box, 'div', m.mgt);
    body.style.cssText = 'white-space:pre-wrap;padding:12px;';
    body.style.color = s.messagetxtcolor;
    body.style.fontSize = s.messagefnt + 'px';
    if (m.cl === 'True') {
        var close = addBlock(box, 'button', m.cln);
        close.style.cssText = 'margin:0 12px 12px;padding:4px 16px;';
        close.style.fontSize = s.fntsize + 'px';
        close.onclick = hideMessage;
    }
    document.body.appendChild(box);
    return m;
}
