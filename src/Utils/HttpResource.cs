/*
 * Routes a request path to one of the resource types in HttpList and calls that type's static
 * sending methods by reflection. Each file kind therefore supplies its own IsGoodType, Transfer,
 * TransferWithReplace, TransferWithReplace2 and TransferObject. Every dispatch method asks each
 * listed type in turn whether it accepts the path, calls the matching method on the first type
 * that does, and then stops. The path checks done here look only at the lowercased, trimmed file
 * extension, so the list's keys must stay lowercase and begin with a dot.
 */
using Solrofen.Utils.Types;
using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace Solrofen.Utils
{
    public class HttpResource
    {
        //URLのパラメータ
        public const string HTTP_URL_SECURITYUP = "su";
        public const string HTTP_URL_CLIPBOARDKEY = "cpk"; //CliboardToken
        public const string HTTP_URL_CLIENTKEY = "sid";    //ClientToken
        public const string HTTP_URL_FILEPATH = "pth";
        public const string HTTP_URL_CLEAR = "clr";

        //Http要求ヘッダー
        public const string HTTPHEADER_ACCESS_URL = "AccessURL";
        public const string HTTPHEADER_USER_AGENT = "User-Agent";

        //WebSocket要求
        public const string HTTPHEADER_UPGRADE = "Upgrade";
        public const string HTTPHEADER_WEBSOCKET_KEY = "Sec-WebSocket-Key";

        //resource
        public static Dictionary<string, Type> HttpList = new Dictionary<string, Type>
        {
            { ".html", typeof(HTML) },
            { ".js", typeof(JAVASCRIPT) },
            { ".png", typeof(PNG) },
            { ".ico", typeof(ICO) }
        };

        public static void TransferFile(TcpClient client, string path)
        {
            if (string.IsNullOrEmpty(path)) return;
            if (client == null) return;

            // Each listed type is asked through its static IsGoodType(path). The boxed result is
            // turned into text and parsed back to bool. If no type accepts the path, nothing is
            // written to the client.
            foreach (var key in HttpList.Keys)
            {
                var type = HttpList[key];
                object[] p1 = { path };
                var result = type.GetMethod("IsGoodType").Invoke(null, p1);
                if (bool.Parse(result.ToString()))
                {
                    object[] p2 = { client, path };
                    type.GetMethod("Transfer").Invoke(null, p2);
                    return;
                }
            }
        }

        public static void TransferWithReplace(TcpClient client, string path, Dictionary<string, string> replace)
        {
            if (string.IsNullOrEmpty(path)) return;
            if (client == null) return;

            foreach (var key in HttpList.Keys)
            {
                var type = HttpList[key];
                object[] p1 = { path };
                var result = type.GetMethod("IsGoodType").Invoke(null, p1);
                if (bool.Parse(result.ToString()))
                {
                    object[] p2 = { client, path, replace };
                    type.GetMethod("TransferWithReplace").Invoke(null, p2);
                    return;
                }
            }
        }

        public static void TransferWithReplace(TcpClient client, string path, Dictionary<string, string> replace, string data)
        {
            if (string.IsNullOrEmpty(path)) return;
            if (data == null) return;
            if (client == null) return;

            foreach (var key in HttpList.Keys)
            {
                var type = HttpList[key];
                object[] p1 = { path };
                var result = type.GetMethod("IsGoodType").Invoke(null, p1);
                if (bool.Parse(result.ToString()))
                {
                    // Here the path only selects the type. The type's TransferWithReplace2
                    // receives the client, the replacement pairs and the text in data, not the
                    // path.
                    object[] p2 = { client, replace, data };
                    type.GetMethod("TransferWithReplace2").Invoke(null, p2);
                    return;
                }
            }
        }

        /// <summary>
        /// Sends an already built object through the given type's static TransferObject. A null
        /// data or type sends nothing, and client is passed on without a check.
        /// </summary>
        public static void TransferFile(TcpClient client, Object data, Type type)
        {
            if (data == null) return;

            if (data != null && type != null)
            {
                //HTMLの送信処理
                object[] p = { client, data };
                type.GetMethod("TransferObject").Invoke(null, p);
            }
        }

        //使用できるURLリストに存在するか
        public static bool InHttpList(string path)
        {
            //空の場合
            if (string.IsNullOrEmpty(path)) return false;
            // Lowercasing and trimming first turns "/Index.HTML " into "/index.html", which ends
            // with ".html", so the method returns true.
            var targetFile = path.ToLower().Trim();

            //リストに存在する場合
            foreach (var key in HttpList.Keys)
            {
                if (targetFile.EndsWith(key))
                {
                    return true;
                }
            }

            //存在しない
            return false;
        }

        public static bool IsApplicationIcon(string path)
        {
            return false;
        }
        public static bool IsClipboardLoad(string path)
        {
            return false;
        }
        public static Type GetObjectType(string fname)
        {
            // Unlike InHttpList, this compares the whole extension: "img/a.PNG" gives ".png" and
            // so typeof(PNG), while a name with no listed extension gives null. fname must not be
            // null, or ToLower throws.
            string ext = System.IO.Path.GetExtension(fname.ToLower().Trim());
            foreach (var key in HttpList.Keys)
            {
                if (ext == key)
                {
                    return HttpList[key];
                }
            }
            return null;
        }

    }
}
