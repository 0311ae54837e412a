/*
 * Buttons drawn in the server's button styles. makeButton calls onDown when the button is pressed
 * (touch or mouse) and onUp when it is let go; setButtonStyle repaints it in another style.
 */
var ButtonEnabledStyle = { $ButtonEnabledStyle$ };
var ButtonDisabledStyle = { $ButtonDisabledStyle$ };

function paintButton(b, pressed) {
    var s = b.buttonStyle;
    b.style.border = s.border + 'px solid ' + s.bordercolor;
    b.style.borderRadius = s.cornerradius + 'px';
    b.style.background = pressed ? s.btnpressedcolor : s.btncolor;
    b.style.color = pressed ? s.fntpressedcolor : s.fntcolor;
    b.style.fontSize = s.fntsize + 'px';
    b.style.opacity = pressed ? 1 : s.opacity;
}

function setButtonStyle(b, style) {
    b.buttonStyle = style;
    paintButton(b, false);
}

function makeButton(style, html, onDown, onUp) {
    var b = document.createElement('button');
    var pressed = false;
    b.innerHTML = html;
    setButtonStyle(b, style);
    function down(e) {
        e.preventDefault();
        if (!pressed) {
            pressed = true;
            paintButton(b, true);
            onDown();
        }
    }
    function up(e) {
        e.preventDefault();
        if (pressed) {
            pressed = false;
            paintButton(b, false);
            if (onUp) {
                onUp();
            }
        }
    }
    b.addEventListener('touchstart', down);
    b.addEventListener('touchend', up);
    b.addEventListener('touchcancel', up);
    b.addEventListener('mousedown', down);
    b.addEventListener('mouseup', up);
    b.addEventListener('mouseleave', up);
    return b;
}
