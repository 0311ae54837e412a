/*
 * Carries an error that can be pushed to the phone as an error alert. The constructor used records
 * either a handler or a single client. SendMessage builds an error Messages and either broadcasts
 * it through the handler or sends it to that one client, swallowing any send failure.
 */
using System;

namespace Solrofen.Utils
{
    public class SolrofenException : Exception
    {
        private Handler _handler = null;
        private ClientPoint _client = null;

        public SolrofenException(string message, ClientPoint client = null) : base(message)
        {
            _client = client;
        }

        public SolrofenException(string message, Handler handler = null) : base(message)
        {
            _handler = handler;
        }

        public SolrofenException(string message) : base(message)
        {
        }

        public void SendMessage()
        {
            // With neither target stored, as after the message-only constructor, there is nowhere
            // to send, so the call does nothing.
            if (_handler == null && _client == null)
            {
                // Nothing need doing
                return;
            }
            var message = new Messages(this.Message, "error", Messages.MessageLevel.Error);
            message.OkButton = false;
            message.NoButton = false;
            message.CancelButton = true;
            message.CancelButtonName = "Close";
            message.CancelButtonCommand = "Close";
            // The wire form begins "#SMG#:::nm#:#error#;#lvl#:#e#;#".
            var data = WebsocketKeys.SYS_MESSAGE + WebsocketKeys.KEY_MERGER + message.ToMessageString();
            try
            {
                // A stored handler takes precedence over a client; the client path also requires
                // the connection to still be Open.
                if (this._handler != null)
                {
                    _handler.Boardcast(data, ClientPoint.PlayerType.All);
                }
                else if (_client != null && _client.Status == ConnectStatus.Open)
                {
                    _client.Send(data, ClientPoint.PlayerType.Self);
                }
            }
            catch
            {
                // Nothing need doing
            }
        }
    }
}
