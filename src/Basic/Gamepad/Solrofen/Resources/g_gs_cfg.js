/*
 * The key setting page's settings: the controls, the key codes a control can take, and the player
 * of the page's p parameter.
 */
var GAMEPAD_KEYS = $GAMEPAD_KEYS_DEFINE$;
var KEYBOARD_KEYS = $KEYBOARD_KEYS_DEFINE$;
var GAMEPAD_PLAYER = new URLSearchParams(location.search).get('p') || 'P1';
