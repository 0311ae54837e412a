/*
 * Colours of the pages; the button and message styles of btn.btn.js and msg.box.js name them.
 */
var ENABLED_BORDER_COLOR = '#8fb3ff';
var ENABLED_BUTTON_COLOR = '#2f5fc4';
var ENABLED_BUTTON_COLOR_MOVEON = '#163a85';
var ENABLED_FONT_COLOR = '#ffffff';
var ENABLED_FONT_COLOR_MOVEON = '#ffd54f';
var DISABLED_BORDER_COLOR = '#9e9e9e';
var DISABLED_BUTTON_COLOR = '#555555';
var DISABLED_BUTTON_COLOR_MOVEON = '#3a3a3a';
var DISABLED_FONT_COLOR = '#cccccc';
var DISABLED_FONT_COLOR_MOVEON = '#eeeeee';
var PANEL_COLOR = '#22262e';
var SHADOW_COLOR = '#000000';
var TITLE_COLOR = '#2f5fc4';
