/*
 * The PC page's socket: joins as the monitor, asks for the phone's address (#SQR#) and shows it as
 * a QR code and as text with the key setting link (su added under security), lists the phones that
 * come and go, and closes when the service goes down.
 */
function PcSocket(life) {
    var self = this;
    this.socket = openSocket('/g/pcws', life, PC_PLAYER, {
        '#SCA#': function (sid) {
            self.sid = sid;
            self.socket.send('#SQR#');
        },
        '#SQR#': function (payload) {
            var parts = payload.split('#0#;#');
            var address = 'http://$HOST$:$PORT$/' + parts[0];
            new QRCode(document.getElementById('qr'), { text: address, width: PC_QR_SIZE, height: PC_QR_SIZE });
            document.getElementById('address').textContent = address;
            var setting = document.getElementById('setting');
            setting.innerHTML = parts[1];
            if ('$SECURITYUP$') {
                var link = setting.getElementsByTagName('a')[0];
                link.setAttribute('href', link.getAttribute('href') + '&$SECURITYUP$');
            }
        },
        '#SCC#': function (payload) {
            self.showClient(payload, 'connected');
        },
        '#SCD#': function (payload) {
            self.showClient(payload, 'left');
        },
        '#SMG#': showMessage,
        '#SSD#': function () {
            self.close();
        }
    });
}

PcSocket.prototype.showClient = function (payload, what) {
    var client = payload.split(':::');
    if (client[1] !== this.sid) {
        var item = document.createElement('li');
        item.textContent = new Date().toLocaleTimeString() + '\u00a0' + client[0] + '\u00a0' + what;
        document.getElementById('clients').appendChild(item);
    }
};

PcSocket.prototype.close = function () {
    $SOCKET_CLOSE1$
    $SOCKET_CLOSE2$
};
