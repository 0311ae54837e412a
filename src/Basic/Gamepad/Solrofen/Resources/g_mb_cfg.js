/*
 * The phone gamepad's settings: the controls the server defines, the player of the page's p
 * parameter, and where each control sits on the pad (row, column).
 */
var GAMEPAD_KEYS = $GAMEPAD_KEYS_DEFINE$;
var GAMEPAD_PLAYER = new URLSearchParams(location.search).get('p') || 'P1';
var GAMEPAD_LAYOUT = {
    B_N: [1, 2], B_W: [2, 1], B_E: [2, 3], B_S: [3, 2],
    SET: [1, 4], LCK: [1, 6], FSL: [3, 4], FST: [3, 6],
    B_X: [1, 8], B_Y: [2, 7], B_A: [2, 9], B_B: [3, 8]
};
