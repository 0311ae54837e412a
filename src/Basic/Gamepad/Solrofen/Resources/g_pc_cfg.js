/*
 * The PC page's settings: the monitor it joins as and the size of the QR code.
 */
var PC_PLAYER = 'M0';
var PC_QR_SIZE = 256;
