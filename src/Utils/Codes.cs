using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Solrofen.Utils
{
    public class Codes
    {
        public static string DecodeMessage(byte[] bytes, int len)
        {
            var msglen = bytes[1] & 127;
            int offset = 2;

            if (msglen == 126)
            {
                offset = 4;
            }
            else if (msglen == 127)
            {
                offset = 10;
            }

            var mask = bytes.Skip(offset).Take(4);
            int ss = offset + 4;
            byte[] tb = new byte[len - ss];
            for (int i = ss, j = 0; i < len; i++, j++)
            {
                tb[j] = (byte)(bytes[i] ^ mask.ElementAt(j % 4));
            }
            return Encoding.UTF8.GetString(tb, 0, tb.Length);
        }

        public static byte[] MakeBigObjectToByte(byte[] payload, bool masked = false)
        {
            byte[] frame;
            if (payload.Length >= 0 && payload.Length <= 125)
            {
                frame = new byte[2];
                frame[0] = 0x82;
                frame[1] = (byte)(payload.Length & 0x7F);
            }
            else if (payload.Length >= 126 && payload.Length <= 0xFFFF)
            {
                frame = new byte[4];
                frame[0] = 0x82;
                frame[1] = 126;
                if (payload.Length > 0xFF)
                {
                    frame[2] = (byte)((payload.Length >> 8) & 0xFF);
                }
                else {
                    frame[2] = 0x00;
                }
                frame[3] = (byte)(payload.Length & 0xFF);
            }
            else
            {
                frame = new byte[10];
                frame[0] = 0x82;
                frame[1] = 127;
                frame[2] = 0x00;
                frame[3] = 0x00;
                frame[4] = 0x00;
                frame[5] = 0x00;
                frame[6] = (byte)((payload.Length >> 24) & 0xFF);
                if (payload.Length > 0xFFFF)
                {
                    frame[7] = (byte)((payload.Length >> 16) & 0xFF);
                }
                else { 
                    frame[7] = 0x00;
                }
                frame[8] = (byte)((payload.Length >> 8) & 0xFF);
                frame[9] = (byte)(payload.Length & 0xFF);
            }
            var all = new byte[frame.Length + payload.Length];
            Array.Copy(frame, all, frame.Length);
            Array.Copy(payload, 0, all, frame.Length, payload.Length);
            return all;
        }

        public static Keys ToVitualKey(string key)
        {
            try
            {
                Keys k = Keys.None;
                Enum.TryParse(key, out k);
                return k;
            }
            catch
            {
            }
            return Keys.None;

        }
    }
}
