/*
 * Runs single FTP operations against one account (host, port, credentials and connection options),
 * each as its own FtpWebRequest built by CreateRequest and sent by GetResponse. GetResponse leaves
 * the reply in responseText and any failure in lastErrorMessage and the status fields, so every
 * public operation returns a value read from that shared state, and callers check LastErrorMessage
 * after getting an empty string, -1 or false. List parses the LIST reply line by line into Files,
 * detecting a Unix or MS-DOS layout or handing HTML proxy pages to HtmlParser. SSL certificate
 * checking is switched through the process-wide ServicePointManager callback, with per-request
 * exemptions kept in a weak table. ChMod does not use FtpWebRequest; it speaks the control
 * protocol over a raw TcpClient and can upgrade that connection to TLS first.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Net.Sockets;
using System.IO;
using System.Threading;

namespace Ralvanex.Utilities.Ftp
{

    /// <summary>
    /// Ftp操作
    /// </summary>
    public class FtpCommand
    {
        string hostName;
        /// <summary>
        /// Copied from the constructor arguments. ChMod sends this and loginPassword in USER and
        /// PASS, while FtpWebRequest uses _networkCredential.
        /// </summary>
        string loginId;
        string loginPassword;
        string path;
        int port = 21;
        /// <summary>
        /// Last reply text stored by GetResponse: the data stream for LIST and similar commands, or
        /// the status line for 250 and 257 replies. It is not cleared on failure, so it may still
        /// hold an earlier reply.
        /// </summary>
        string responseText;
        /// <summary>
        /// Filled by List and cleared at the start of every List call, so it holds only the most
        /// recently listed directory.
        /// </summary>
        List<FtpFileInfo> files;
        bool sslEnabled;
        bool utf8Enabled;
        /// <summary>
        /// Starts true, so SSL requests verify certificates unless this is turned off.
        /// </summary>
        bool checkCertEnabled = true;
        bool keepAlive;
        /// <summary>
        /// Starts true and is copied to FtpWebRequest.UsePassive. ChMod opens no data connection
        /// and does not read it.
        /// </summary>
        bool usePassiveMode = true;
        /// <summary>
        /// Set on any failure. Only ChMod clears it again on success; the other operations leave an
        /// earlier message in place.
        /// </summary>
        string lastErrorMessage = string.Empty;
        /// <summary>
        /// GetResponse sets this only from a WebException that carries an FtpWebResponse, and ChMod
        /// sets it at each step. Successful FtpWebRequest calls leave it unchanged.
        /// </summary>
        FtpStatusCode lastFtpStatusCode;
        string lastFtpStatusDescription = string.Empty;
        /// <summary>
        /// Chooses how listing lines are read. Auto detects the layout per line, and Unix or MsDos
        /// force a layout and reject shorter lines. Any other value makes GetFtpFileInfoFromLine
        /// drop every line.
        /// </summary>
        FtpListTypes _listType;
        /// <summary>
        /// Credentials for every FtpWebRequest. This is null when the NetworkCredential constructor
        /// was given null.
        /// </summary>
        NetworkCredential _networkCredential;
        /// <summary>
        /// When true, CreateRequest sets Proxy to null, so Size also skips its HTTP proxy check.
        /// </summary>
        bool _notUseSystemProxy;
        //証明書のチェックを行わない要求
        static readonly System.Runtime.CompilerServices.ConditionalWeakTable<WebRequest, object> uncheckedRequests = new System.Runtime.CompilerServices.ConditionalWeakTable<WebRequest, object>();

        /// <summary>
        /// 接続先のホストを設定します
        /// </summary>
        public string HostName
        {
            get { return hostName; }
            // Takes effect on the next CreateRequest or ChMod, since nothing derived from it is
            // cached.
            set { hostName = value; }
        }

        /// <summary>
        /// 接続先のホストのポート番号を設定します。
        /// </summary>
        public int Port
        {
            get { return port; }
            set { port = value; }
        }
        /// <summary>
        /// 接続のIDを取得/設定
        /// </summary>
        public string LoginId
        {
            get { return loginId; }
            // Changes only the field that ChMod sends. Requests built by CreateRequest keep the
            // NetworkCredential made in the constructor.
            set { loginId = value; }
        }

        /// <summary>
        /// 接続のパスワードを取得/設定
        /// </summary>
        public string LoginPassword
        {
            get { return loginPassword; }
            // As with LoginId, only ChMod sees a value set after construction.
            set { loginPassword = value; }
        }

        /// <summary>
        /// 処理対象パスを取得/設定
        /// </summary>
        public string Path
        {
            get { return path; }
            // List also overwrites this with the directory it was asked for, before the request is
            // sent, so it changes even when the listing fails.
            set { path = value; }
        }


        /// <summary>
        /// コマンド応答テキスト
        /// </summary>
        public string ResponseText
        {
            // Meaningful only right after a call that reported success.
            get { return responseText; }
        }

        /// <summary>
        /// ファイル/ディレクトリ情報リスト
        /// </summary>
        public List<FtpFileInfo> Files
        {
            get { return files; }
            // Setting null is allowed, because List creates a new list before filling it.
            set { files = value; }
        }


        /// <summary>
        /// SSLを使用するか
        /// </summary>
        public bool SslEnabled
        {
            get { return sslEnabled; }
            // Read by CreateRequest to set EnableSsl, and by ChMod to decide whether to send AUTH
            // TLS, PBSZ and PROT.
            set { sslEnabled = value; }
        }

        /// <summary>
        /// UTF8を使用するか
        /// </summary>
        public bool Utf8Enabled
        {
            get { return utf8Enabled; }
            // Selects UTF-8 instead of Encoding.Default, both for decoding FtpWebRequest replies
            // and for encoding ChMod commands.
            set { utf8Enabled = value; }
        }

        /// <summary>
        /// SSLで証明書をチェックを行うか
        /// </summary>
        /// <remarks>
        /// trueに設定すると、サーバーアクセス時に証明書チェックを行います。
        /// ただし、自己サインの証明書を使用しているサーバーの場合は
        /// 例外が発生しアクセスできなくなります。
        /// </remarks>
        public bool CheckCertEnable
        {
            get { return checkCertEnabled; }
            // CreateRequest applies this through the process-wide ServicePointManager callback.
            // The value in effect when a request is created therefore also affects other web
            // requests in the process.
            set { checkCertEnabled = value; }
        }
        
        /// <summary>
        /// Ftpセッションを維持するか
        /// </summary>
        public bool KeepAlive
        {
            get { return keepAlive; }
            // Copied to FtpWebRequest.KeepAlive. ChMod always opens and closes its own connection.
            set { keepAlive = value; }
        }

        /// <summary>
        /// パッシブモードを使用するか
        /// </summary>
        public bool UsePassiveMode
        {
            get { return usePassiveMode; }
            set { usePassiveMode = value; }
        }

        /// <summary>
        /// 直近に発生したエラーメッセージ
        /// </summary>
        public string LastErrorMessage
        {
            get { return lastErrorMessage; }
        }

        /// <summary>
        /// サーバーから返されたFTP応答の状態コードを取得します。
        /// </summary>
        public FtpStatusCode LastFtpStatusCode
        {
            get { return lastFtpStatusCode; }
        }

        /// <summary>
        /// サーバーから返されたFTP応答の状態の説明を取得します。
        /// </summary>
        public string LastFtpStatusDescription
        {
            get { return lastFtpStatusDescription; }
        }

        /// <summary>
        /// 解析するリスト形式を取得または設定
        /// </summary>
        public FtpListTypes ListType
        {
            get { return _listType; }
            set { _listType = value; }
        }

        /// <summary>
        /// システム規定のプロキシを使用しない設定を取得または設定
        /// </summary>
        public bool NotUseSystemProxy
        {
            get { return _notUseSystemProxy; }
            set { _notUseSystemProxy = value; }
        }
        #region "コンストラクタ"

        /// <summary>
        ///     コンストラクタ
        /// </summary>
        public FtpCommand(string hostName, string loginId, string loginPassword)
        {
            // Uses the standard FTP port 21.
            Constractor(hostName, 21, loginId, loginPassword);
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="hostName">ホスト名</param>
        /// <param name="networkCredential">認証情報</param>
        public FtpCommand(string hostName, NetworkCredential networkCredential)
        {
            Constractor(hostName, 21, networkCredential);
        }
        /// <summary>
        ///     コンストラクタ
        /// </summary>
        public FtpCommand(string hostName, int port, string loginId, string loginPassword)
        {
            Constractor(hostName, port, loginId, loginPassword);
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="hostName">ホスト名</param>
        /// <param name="port">ポート</param>
        /// <param name="networkCredential">認証情報</param>
        public FtpCommand(string hostName, int port, NetworkCredential networkCredential)
        {
            Constractor(hostName, port, networkCredential);
        }

        /// <summary>
        /// Builds the NetworkCredential from the same id and password, so FtpWebRequest calls and
        /// ChMod log in alike.
        /// </summary>
        private void Constractor(string hostName, int port, string loginId, string loginPassword)
        {
            this.hostName = hostName;
            this.port = port;
            this.loginId = loginId;
            this.loginPassword = loginPassword;
            files = new List<FtpFileInfo>();
            _networkCredential = new NetworkCredential(loginId, loginPassword);
        }
        private void Constractor(string hostName, int port, NetworkCredential networkCredential)
        {
            this.hostName = hostName;
            this.port = port;
            // A null credential leaves loginId and loginPassword null, and ChMod then sends USER
            // with an empty name.
            if (networkCredential != null)
            {
                this.loginId = networkCredential.UserName;
                this.loginPassword = networkCredential.Password;
            }
            files = new List<FtpFileInfo>();
            // Stored as passed, including null.
            _networkCredential = networkCredential;
        }
        #endregion

        #region "FTPコマンド"

        /// <summary>
        /// FtpWebRequestを生成
        /// </summary>
        /// <param name="path">処理対象パス</param>
        /// <param name="method">Method名</param>
        private FtpWebRequest CreateRequest(string path, string method)
        {
            try
            {
                // Ensures the path starts with a slash so it follows the host directly; pub/a.txt,
                // for example, becomes /pub/a.txt.
                if (!path.StartsWith("/"))
                {
                    path = string.Format("/{0}", path);
                }

                string hostAndPort = hostName;

                // Port 21 is the ftp scheme's default, so the URI carries a port only for other
                // values.
                if (port != 21)
                {
                    hostAndPort += ":" + port.ToString();
                }

                Uri uri = new Uri(string.Format("ftp://{0}{1}", hostAndPort, path));
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(uri);
                request.Credentials = _networkCredential;
                request.Method = method;
                request.KeepAlive = keepAlive;
                request.UsePassive = usePassiveMode;

                if (_notUseSystemProxy == true)
                {
                    // A null proxy makes the request connect directly instead of going through the
                    // system default proxy.
                    request.Proxy = null;
                }

                //SSLを使うか
                request.EnableSsl = sslEnabled;
                // Certificate handling is global. EnableCheckCert clears the shared callback, and
                // DisableCheckCert registers only this request as exempt.
                if (sslEnabled == true)
                {
                    //証明書のチェックを行うか
                    if (checkCertEnabled == true)
                    {
                        EnableCheckCert();
                    }
                    else
                    {
                        DisableCheckCert(request);
                    }
                }
                return request;
            }
            catch (Exception ex)
            {
                // Any failure here, such as a URI that cannot be parsed, yields null, with the
                // message kept in lastErrorMessage.
                lastErrorMessage = ex.Message;
                return null;
            }
        }

        /// <summary>
        ///     ファイルのサイズを取得する SIZE
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <returns>ファイルのサイズ</returns>
        public long Size(string path)
        {
            try
            {
                // SIZEコマンドを使用できないプロキシサーバーを通過
                // する場合の救済措置
                FtpWebRequest request = CreateRequest(path, WebRequestMethods.Ftp.GetFileSize);
                // Sends SIZE first. The value this method returns is produced by the proxy check
                // and the LIST request below.
                GetResponse(request);
               
                // When the proxy chosen for this URI has an http or https address, the method
                // gives up with -1. Otherwise, including when there is no proxy, the size is read
                // from a LIST of the same path.
                if (request.Proxy != null)
                {
                    // ToLower makes the scheme check case-insensitive, and StartsWith("http")
                    // matches both http and https.
                    Uri uri = request.Proxy.GetProxy(request.RequestUri);
                    if (uri.AbsoluteUri.ToLower().StartsWith("http"))
                    {
                        return -1;
                    }
                }

                //仮にHTTP以外のプロキシであると、SIZEができないためLISTで取得する。
                FtpWebRequest listRequest = CreateRequest(path, WebRequestMethods.Ftp.ListDirectoryDetails);

                if (GetResponse(listRequest) == true)
                {
                    // An empty listing means the path matched nothing. The status code is set here
                    // by hand because no WebException supplied one.
                    if (responseText == string.Empty)
                    {
                        lastErrorMessage = "データは取得できませんでした。";
                        lastFtpStatusCode = FtpStatusCode.ActionNotTakenFileUnavailable;
                        return -1;
                    }
                    else
                    {
                        char[] delimiterChars = { ' ' };
                        // The reply is split on spaces only, and RemoveEmptyEntries drops the gaps
                        // left by runs of spaces. For a single file the reply is one line:
                        // -rw-r--r-- 1 owner group 2048 ... gives fields[4] = 2048.
                        string[] fields = responseText.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);
                        List<string> items = new List<string>();
                        foreach (string field in fields)
                        {
                            if (!string.IsNullOrEmpty(field))
                            {
                                items.Add(field);
                            }
                        }

                        // Starts at the Unix size column, and stays 4 when Auto detection returns
                        // Other.
                        int sizeIndex = 4;

                        //LISTの結果によりSIZEのインデックスを変更
                        switch (_listType)
                        {
                            case FtpListTypes.Auto:
                                // Detection looks at the first field. An all-digit MS-DOS date
                                // means the size, or <DIR>, sits in column 2.
                                FtpListTypes listType = DetectListType(items);
                                if (listType == FtpListTypes.MsDos)
                                {
                                    sizeIndex = 2;
                                }
                                else if (listType == FtpListTypes.Unix)
                                {
                                    sizeIndex = 4;
                                }
                                break;

                            case FtpListTypes.MsDos:
                                sizeIndex = 2;
                                break;

                            case FtpListTypes.Unix:
                                sizeIndex = 4;
                                break;
                        }

                        long size = 0;
                        // A field that is not a number, such as <DIR> in an MS-DOS listing, gives
                        // 0 instead of failing.
                        long.TryParse(fields[sizeIndex], out size);
                        return size;
                    }
                }
            }
            catch (Exception ex)
            {
                lastErrorMessage = ex.Message;
                return -1;
            }
            // Reached when the LIST request fails; the reason is in lastErrorMessage.
            return -1;
        }

        /// <summary>
        ///     現在のディレクトリを表示する
        /// </summary>
        /// <returns>現在のディレクトリのパス</returns>
        public string Pwd()
        {
            // Asks from the root directory.
            return Pwd("/");
        }

        /// <summary>
        ///     現在のディレクトリを表示する
        /// </summary>
        /// <param name="path">対象パス</param>
        /// <returns>現在のディレクトリのパス</returns>
        public string Pwd(string path)
        {
            try
            {
                FtpWebRequest request = CreateRequest(path, WebRequestMethods.Ftp.PrintWorkingDirectory);
                if (!GetResponse(request))
                {
                    return string.Empty;
                }
                // PWD answers 257, so GetResponse stores the server's status line here rather than
                // a bare path.
                return this.responseText;
            }
            catch (Exception ex)
            {
                this.lastErrorMessage = ex.Message;
                return string.Empty;
            }
        }

        /// <summary>
        ///     ディレクトリ作成
        /// </summary>
        /// <param name="path">対象パス</param>
        public string MkDir(string path)
        {
            try
            {
                FtpWebRequest request = CreateRequest( path, WebRequestMethods.Ftp.MakeDirectory);
                if (!GetResponse(request))
                {
                    return string.Empty;
                }
                // MKD also answers 257, so the server's status line is returned; an empty string
                // means failure.
                return this.responseText;
            }
            catch (Exception ex)
            {
                this.lastErrorMessage = ex.Message;
                return string.Empty;
            }
        }

        /// <summary>
        ///     ファイル削除/DELE
        /// </summary>
        /// <param name="path">対象のパス</param>
        public string RmFile(string path)
        {
            try
            {
                FtpWebRequest request = CreateRequest(path, WebRequestMethods.Ftp.DeleteFile);
                if (!GetResponse(request))
                {
                    return string.Empty;
                }
                // DELE answers 250, so the returned text is the server's status line; an empty
                // string means failure.
                return this.responseText;
            }
            catch (Exception ex)
            {
                this.lastErrorMessage = ex.Message;
                return string.Empty;
            }
        }

        /// <summary>
        ///     ディレクトリ削除
        /// </summary>
        /// <param name="path">対象ディレクトリ</param>
        public string RmDir(string path)
        {
            try
            {
                FtpWebRequest request = CreateRequest(path, WebRequestMethods.Ftp.RemoveDirectory);
                if (!GetResponse(request))
                {
                    return string.Empty;
                }
                // Same 250 status-line reply as RmFile.
                return responseText;
            }
            catch (Exception ex)
            {
                lastErrorMessage = ex.Message;
                return string.Empty;
            }
        }

        /// <summary>
        ///     リネーム
        /// </summary>
        /// <param name="orgPath">リネーム元</param>
        /// <param name="newName">新しい名前</param>
        public string Rename(string orgPath, string newName)
        {
            try
            {
                FtpWebRequest request = CreateRequest(orgPath, WebRequestMethods.Ftp.Rename);
                // FtpWebRequest sends RNFR for orgPath and then RNTO with this value.
                request.RenameTo = newName;
                if (!GetResponse(request))
                {
                    return string.Empty;
                }
                return responseText;
            }
            catch (Exception ex)
            {
                lastErrorMessage = ex.Message;
                return string.Empty;
            }
        }

        /// <summary>
        ///     ディレクトリ情報を取得/LIST
        /// </summary>
        /// <param name="path">ディレクトリパス</param>
        /// <returns>成功したかどうか</returns>
        public bool List(string path)
        {
            //リストのインスタンスがあるか確認し、空なら作成

            if (files == null)
            {
                files = new List<FtpFileInfo>();
            }
            //前回の一覧は残さない
            files.Clear();

            // Recorded before the request is sent, so Path shows the last requested directory even
            // when the call fails.
            this.path = path;

            try
            {
                //パスの最後が/でなければ付与

                path = path.EndsWith("/") ? path : (path + "/");
                // For example, /pub is sent as /pub/.
                FtpWebRequest request = CreateRequest(path, WebRequestMethods.Ftp.ListDirectoryDetails);

                if (!GetResponse(request))
                {
                    // Files stays empty after a failed request because it was cleared above.
                    return false;
                }

                string[] delimiter = { "\r", "\n" };
                // Splitting on CR and LF separately, with RemoveEmptyEntries, handles both CRLF
                // and bare LF endings without producing blank lines.
                string[] lines = responseText.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);

                //HTMLでListが返されるようなプロクシと通過していないかを確認

                Regex regex = new Regex("<(\"[^\"]*\"|'[^']*'|[^'\">])*>", RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.IgnoreCase);

                //MS-DOS形式のディレクトリ表記<DIR>はタグとみなさない
                bool isHtml = regex.IsMatch(Regex.Replace(responseText, "<DIR>", string.Empty, RegexOptions.IgnoreCase));
                // isHtml is true when any tag-like <...> text remains after <DIR> is removed,
                // since MS-DOS listings use <DIR> for directories. The proxy type is detected only
                // for HTML replies; plain listings keep Unknown.
                HtmlParser.ProxyNames proxyName = HtmlParser.ProxyNames.Unknown;
                if (isHtml == true)
                {
                    proxyName = HtmlParser.GetProxyType(lines);
                }
                // Each line is parsed on its own, so Auto detection can pick a different layout
                // per line. Lines that are not entries are dropped; a Unix total line, for
                // example, has two fields and yields null.
                foreach (string line in lines)
                {
                    FtpFileInfo fileInfo = GetFtpFileInfoFromLine(line, isHtml, proxyName);
                    if (fileInfo != null)
                    {
                        files.Add(fileInfo);                        
                    }

                }
            }
            catch (Exception ex)
            {
                lastErrorMessage = ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Turns one listing line into an FtpFileInfo. It returns null when the line is not an
        /// entry or names . or .., and chooses the column layout per line from _listType.
        /// </summary>
        private FtpFileInfo GetFtpFileInfoFromLine(string line, bool isHtml, HtmlParser.ProxyNames proxyName)
        {
            FtpFileInfo fileInfo = null;
            
            if (isHtml == true)
            {
                // For HTML replies the result comes entirely from HtmlParser. ProxyNames.Squid has
                // its own parser, and every other proxy type uses the common one.
                switch (proxyName)
                {
                    case HtmlParser.ProxyNames.Squid:
                        {
                            fileInfo = HtmlParser.ParseSquid(line);
                            break;
                        }
                        
                    default:
                        {
                            //共通ルールによる解析
                            fileInfo = HtmlParser.ParseCommon(line);
                            break;
                        }
                }

                return fileInfo;
            }

            char[] delimiterChars = { ' ' };
            // Columns are split on single spaces. Names that contain spaces are rejoined later by
            // GetFileName.
            string[] items = line.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);
            FtpListTypes listType = FtpListTypes.Auto;
            List<string> itemList = new List<string>();
            foreach (string item in items)
            {
                if (item == string.Empty)
                {
                    continue;
                }
                itemList.Add(item);
            }

            //必要あれば、LISTの種類を判別
            switch (_listType)
            {
                case FtpListTypes.Auto:
                    listType = DetectListType(itemList);
                    break;

                case FtpListTypes.Unix:
                    // Forced layouts check the raw field count. Unix needs 9 fields (permissions
                    // through name) and MS-DOS needs 4 (date, time, size or <DIR>, name).
                    if (items.Length < 9)
                    {
                        listType = FtpListTypes.Other;
                    }
                    else
                    {
                        listType = FtpListTypes.Unix;
                    }
                    break;

                case FtpListTypes.MsDos:
                    if (items.Length < 4)
                    {
                        listType = FtpListTypes.Other;
                    }
                    else
                    {
                        listType = FtpListTypes.MsDos;
                    }
                    break;

                // Any other configured list type drops every line.
                default:
                    listType = FtpListTypes.Other;
                    break;

            }

            if (listType == FtpListTypes.Other)
            {
                return null;
            }

            string fileName = GetFileName(itemList, listType);
            // The . and .. entries that Unix servers list are skipped.
            if (fileName == "." || fileName == "..")
            {
                return null;
            }

            fileInfo = new FtpFileInfo();
            fileInfo.Name = fileName;
            fileInfo.FileType = GetFileType(itemList, listType);
            if (listType == FtpListTypes.Unix)
            {
                // Drops the leading type character; drwxr-xr-x, for example, gives rwxr-xr-x.
                fileInfo.Permission = itemList[0].Substring(1, 9);
                int directoryCount = 0;
                // The second Unix column is the link count; a value that is not a number leaves
                // DirectoryCount at 0.
                if (int.TryParse(itemList[1], out directoryCount))
                {
                    fileInfo.DirectoryCount = directoryCount;
                }
                fileInfo.User = itemList[2];
                fileInfo.Group = itemList[3];
                long size = 0;
                // Unix size column; a value that is not a number leaves Size at 0.
                if (long.TryParse(itemList[4], out size))
                {
                    fileInfo.Size = size;
                }
            }
            else
            {
                //MS-DOSスタイルのLISTは、パーミッション、ユーザー、グループ情報はなし
                fileInfo.Permission = "---------";
                fileInfo.User = "----";
                fileInfo.Group = "----";
                long size = 0;
                // MS-DOS size column. For directories it holds <DIR>, so Size stays 0.
                if (long.TryParse(itemList[2], out size))
                {
                    fileInfo.Size = size;
                }
            }
            fileInfo.Time = GetTimeString(itemList, listType);
            fileInfo.Date = GetDateString(itemList, listType);

            return fileInfo;
        }

        /// <summary>
        /// A line with fewer than 4 fields is Other. If the first field parses as an integer once
        /// its dashes are removed, the line is MsDos. Otherwise a line with 9 or more fields is
        /// Unix.
        /// </summary>
        private FtpListTypes DetectListType(List<string> items)
        {
            if (items.Count < 4)
            {
                return FtpListTypes.Other;
            }

            // An MS-DOS date made of digits and dashes parses here, while -rw-r--r-- becomes rwrr
            // and does not.
            string firstItem = items[0].Replace("-", "");
            int number;
            //UnixとMS-DOSタイプの判別
            if (int.TryParse(firstItem, out number))
            {
                return FtpListTypes.MsDos;
            }
            
            //最低ファイル名を含むため9項目以上
            //であるか
            if (items.Count <= 8)
            {
                // A Unix line needs at least 9 fields, so 8 or fewer cannot hold a name.
                return FtpListTypes.Other;
            }
            
            return FtpListTypes.Unix;
        }

        private string GetTimeString(List<string> items, FtpListTypes listType)
        {
            string time = string.Empty;
            switch (listType)
            {
                case FtpListTypes.Unix:
                    // Unix listings put HH:MM in column 7 for entries shown without a year, and a
                    // year otherwise. Only the five-character form is a time, so a year gives an
                    // empty time.
                    if (items[7].Length == 5)
                    {
                        time = items[7];
                    }
                    break;
                case FtpListTypes.MsDos:
                    // The MS-DOS time column is copied exactly as the server wrote it.
                    time = items[1];
                    break;
            }

            return time;
        }

        private string GetDateString(List<string> items, FtpListTypes listType)
        {
            string date = string.Empty;

            try
            {
                switch (listType)
                {
                    case FtpListTypes.Unix:
                        //Unix系の場合、最終更新が当年以前の場合、年表記になるため、当年処理
                        string year = string.Empty;
                        // A five-character column 7 is a time, which means the entry carries no
                        // year and is given the current year.
                        if (items[7].Length == 5)
                        {
                            year = DateTime.Now.Year.ToString();
                        }
                        else
                        {
                            year = items[7];
                        }

                        DateTime parsedDate;

                        // Joins columns 5 and 6 with the year as "month day year" and parses the
                        // result with the current culture. If parsing fails, date stays empty.
                        if (DateTime.TryParse(string.Format("{0} {1} {2}", items[5], items[6], year), out parsedDate))
                        {
                            //今日より後の日付は前年のもの
                            if (items[7].Length == 5 && parsedDate > DateTime.Today)
                            {
                                // A time-style entry that falls after today must be from last
                                // year; a December entry listed in January is one example.
                                parsedDate = parsedDate.AddYears(-1);
                            }
                            date = parsedDate.ToString("yyyy/MM/dd");
                        }
                        break;
                    case FtpListTypes.MsDos:
                        char[] delimiterChars = { '-' };
                        // The MS-DOS date is month-day-year with a two-digit year, and the year
                        // becomes 2000 plus its value, so 07 gives 2007.
                        string[] strDate = items[0].Split(delimiterChars);
                        try
                        {
                            int nYear = int.Parse(strDate[2]);
                            int nMonth = int.Parse(strDate[0]);
                            int nDay = int.Parse(strDate[1]);
                            DateTime dtDate = new DateTime(2000 + nYear, nMonth, nDay);
                            date = dtDate.ToString("yyyy/MM/dd");
                        }
                        catch
                        {
                            // Any malformed part, or a day that is invalid for its month, leaves
                            // the date empty.
                            date = string.Empty;
                        }

                        break;
                }
            }
            catch
            {
            }
            // Returns yyyy/MM/dd text, or empty. The outer catch turns any other exception into an
            // empty date as well.
            return date;
        }

        private string GetFileName(List<string> items, FtpListTypes listType)
        {
            // The name starts at column 3 for MS-DOS and column 8 for Unix, and every later field
            // is joined back with single spaces. The fields my and file.txt give my file.txt, a
            // Unix link line keeps its -> target text, and runs of spaces inside a name come back
            // as one space.
            int nameIndex = listType == FtpListTypes.MsDos ? 3 : 8;
            //ファイル名にスペースがある場合の処理
            string fileName = items[nameIndex];
            String tempFileName;
            if (items.Count > (nameIndex + 1))
            {
                tempFileName = items[nameIndex];
                for (int h = (nameIndex + 1); h < items.Count; h++)
                {
                    tempFileName += string.Format(" {0}", items[h]);
                }
                fileName = tempFileName;
            }

            return fileName;
        }

        private FtpFileInfo.FileTypes GetFileType(List<string> items, FtpListTypes listType)
        {
            FtpFileInfo.FileTypes fileType = FtpFileInfo.FileTypes.File;
            switch (listType)
            {
                case FtpListTypes.Unix:
                    //パーミッションの先頭文字でファイルの種類を判別
                    if (string.Compare(items[0].Substring(0, 1), "d", true) == 0)
                    {
                        fileType = FtpFileInfo.FileTypes.Directory;
                    }
                    else if (string.Compare(items[0].Substring(0, 1), "l", true) == 0)
                    {
                        fileType = FtpFileInfo.FileTypes.Link;
                    }
                    else
                    {
                        fileType = FtpFileInfo.FileTypes.File;
                    }
                    break;
                case FtpListTypes.MsDos:
                    //<DIR>表記でディレクトリを判別
                    if (string.Compare(items[2], "<DIR>", true) == 0)
                    {
                        fileType = FtpFileInfo.FileTypes.Directory;
                    }
                    else
                    {
                        fileType = FtpFileInfo.FileTypes.File;
                    }
                    break;
                default:
                    fileType = FtpFileInfo.FileTypes.File;
                    break;
            }
            return fileType;
        }

        /// <summary>
        ///     FtpWebRequestからレスポンスを取得する
        /// </summary>
        /// <param name="request">Ftpwebrequestのインスタンス</param>
        private bool GetResponse(FtpWebRequest request)
        {
            // Sends the request and returns true only for the accepted status codes below. On
            // success responseText holds the reply. On failure lastErrorMessage is set, and
            // lastFtpStatusCode and lastFtpStatusDescription are set too when the server itself
            // answered.
            FtpWebResponse ftpResponse = null;

            try
            {
                ftpResponse = (FtpWebResponse)request.GetResponse();

                // Accepts 150, 125, 200, 250 and 257. Any other reply that does not throw is
                // reported as unexpected.
                if (ftpResponse.StatusCode == FtpStatusCode.OpeningData | ftpResponse.StatusCode == FtpStatusCode.DataAlreadyOpen | ftpResponse.StatusCode == FtpStatusCode.CommandOK | ftpResponse.StatusCode == FtpStatusCode.FileActionOK | ftpResponse.StatusCode == FtpStatusCode.PathnameCreated)
                {
                    StreamReader streamReader = null;

                    //UTF8有効なら、UTF-8
                    if (this.Utf8Enabled == true)
                    {
                        streamReader = new StreamReader(ftpResponse.GetResponseStream(), Encoding.UTF8);
                    }
                    else
                    {
                        // Without UTF-8 the system default code page decodes the reply, so
                        // non-ASCII names come out right only when it matches the server's
                        // encoding.
                        streamReader = new StreamReader(ftpResponse.GetResponseStream(), Encoding.Default);
                    }

                    // The body is always read in full, even for 250 and 257 replies, where the
                    // status line replaces it below.
                    string responseData = streamReader.ReadToEnd();
                    //データのない応答(MKD、PWD、DELE、RMD、RNTO)はサーバーの応答を返す
                    responseText = (ftpResponse.StatusCode == FtpStatusCode.FileActionOK | ftpResponse.StatusCode == FtpStatusCode.PathnameCreated) ? ftpResponse.StatusDescription : responseData;
                }
                else
                {
                    lastErrorMessage = string.Format("FTPサーバーからの応答が想定外です。{0}", ftpResponse.StatusDescription);
                    return false;
                }
            }
            catch (Exception ex)
            {
                if (ex is WebException)
                {
                    FtpWebResponse errorResponse = null;

                    try
                    {
                        // Response is an FtpWebResponse only when the server answered. The cast is
                        // guarded, and connection failures leave the status fields as they were.
                        errorResponse = (FtpWebResponse)((WebException)ex).Response;
                    }
                    catch
                    {
                    }

                    if (errorResponse != null)
                    {
                        lastFtpStatusCode = errorResponse.StatusCode;
                        lastFtpStatusDescription = errorResponse.StatusDescription;
                    }
                }
                lastErrorMessage = ex.Message;
                return false;
            }
            finally
            {
                try 
                {
                    // Exceptions from Close are swallowed, including when no response was obtained
                    // and ftpResponse is still null.
                    ftpResponse.Close();
                } 
                catch 
                {
                    //close済みはcloseで例外が発生するので無視
                }
            }

            // Reached only for an accepted status code.
            return true;
        }

        #endregion

        #region "SSL/TSL対応"

        /// <summary>
        ///     証明書の検証を有効にする
        /// </summary>
        /// <remarks>証明書を利用してユーザー認証を行う際に使用します。</remarks>
        private void EnableCheckCert()
        {
            // Restores default validation for every request in the process. This also removes the
            // exemption callback that DisableCheckCert installed for earlier requests.
            System.Net.ServicePointManager.ServerCertificateValidationCallback = null;
        }

        /// <summary>
        ///     証明書の検証を無効にする
        /// </summary>
        /// <param name="request">証明書の検証を行わない要求</param>
        /// <remarks>ユーザー名ログインによるSSL暗号化を行う際に設定してください。検証を行わないのはここで渡した要求だけです。</remarks>
        public static void DisableCheckCert(WebRequest request)
        {
            // The weak table holds the request without keeping it alive, and adding the same
            // request twice throws ArgumentException.
            uncheckedRequests.Add(request, null);
            // The callback is installed only when none is set. If another callback is already
            // present, this request is validated by that callback instead.
            if (System.Net.ServicePointManager.ServerCertificateValidationCallback == null)
            {
                System.Net.ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(RemoteCertificateValidationCallback);
            }
        }

        /// <summary>
        ///     証明書の検証を行うコールバックメソッド
        /// </summary>
        /// <param name="sender">イベント発生干渉</param>
        /// <param name="certificate">証明書情報</param>
        /// <param name="chain">証明書チェーン</param>
        /// <param name="sslPolicyErrors">証明書情報</param>
        /// <returns>本当なら[True],偽ならば[False]</returns>
        public static bool RemoteCertificateValidationCallback(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            //信頼性を強制しない
            //敵対的な環境下ではこれではだめ
            if (sslPolicyErrors == SslPolicyErrors.None == true)
            {
                // A certificate with no policy errors is always accepted.
                return true;
            }

            if (sender is WebRequest == true)
            {
                //DisableCheckCertで渡されたSecureFtpを使用したFtpWebRequestだけ
                object value;
                // A WebRequest sender passes only if it was registered through DisableCheckCert; a
                // failing certificate on any other request is rejected.
                return uncheckedRequests.TryGetValue((WebRequest)sender, out value);
            }
            // ChMod gives this callback to its SslStream only when checking is off, so SslStream
            // senders are accepted.
            if (sender is SslStream == true)
            {
                //SslStreamのSSL認証を使用
                return true;
            }
            // Any other sender whose certificate has errors is rejected.
            return false;
        }

        #endregion

        /// <summary>
        ///     Site chmod
        /// </summary>
        /// <param name="remotePath">対象パス</param>
        /// <param name="mod">権限文字列</param>
        /// <remarks>.NET FrameworkのFTPは2.x/3.0ともこの機能が見送られているため、独自実装</remarks>
        public bool ChMod(string remotePath, string mod)
        {
            // Logs in over a fresh control connection, sends SITE CHMOD and then QUIT. It returns
            // true only when CHMOD gets a 200 reply, and leaves each step's reply in
            // lastFtpStatusDescription.
            bool success = true;

            //コマンドの区切りとなる改行を含む値は送信しない
            if (ContainsLineBreak(remotePath) || ContainsLineBreak(mod) || ContainsLineBreak(loginId) || ContainsLineBreak(loginPassword))
            {
                // A CR or LF in any of these values would end the command line early and start
                // another command on the control connection.
                lastErrorMessage = "コマンドに改行を含めることはできません。";
                return false;
            }

            // The using block disposes the TcpClient, so each call opens its own session and
            // releases it on every exit path.
            using (TcpClient ftpClient = new TcpClient())
            {
                Stream clientStream = null;

                try
                {
                    // Connect throws when the host cannot be reached, which lands in the catch
                    // below; the Connected check is a second guard.
                    ftpClient.Connect(hostName, port);
                    if (ftpClient.Connected == true)
                    {
                        clientStream = ftpClient.GetStream();

                        // Scratch buffer; each command below replaces it with its own encoded
                        // bytes.
                        byte[] bytes = new byte[1024];
                        Encoding enc;
                        // Commands use the same encoding that GetResponse uses for replies, so the
                        // path and mode reach the server as UTF-8 or as the system code page.
                        if (this.utf8Enabled == true)
                        {
                            enc = Encoding.UTF8;
                        }
                        else
                        {
                            enc = Encoding.Default;
                        }

                        //サーバーからの初期メッセージを受信
                        string serverMessage = ReadFromStream(clientStream);

                        //こちら側で使用できるようにステータスを保存
                        lastFtpStatusDescription = serverMessage;

                        //サーバーから返された応答コードを取得
                        string returnCode = GetServerReturnCode(serverMessage);

                        // 220 is the server's ready greeting; any other reply ends the session.
                        if (returnCode != "220")
                        {
                            lastErrorMessage = "初期接続に失敗しました。";
                            lastFtpStatusCode = FtpStatusCode.ServiceNotAvailable;
                            return false;
                        }

                        // Explicit TLS: AUTH TLS must get 234 before the stream is wrapped, and
                        // then PBSZ 0 and PROT P must each get 200 before login, so USER and PASS
                        // travel over the encrypted stream.
                        if (sslEnabled == true)
                        {
                            //SSL/TSLを使用する場合
                            bytes = enc.GetBytes("AUTH TLS\r\n");
                            clientStream.Write(bytes, 0, bytes.Length);
                            clientStream.Flush();

                            Thread.Sleep(10);

                            serverMessage = ReadFromStream(clientStream);

                            //こちら側で使用できるようにステータスを保存
                            lastFtpStatusDescription = serverMessage;

                            //サーバーから返された応答コードを取得
                            returnCode = GetServerReturnCode(serverMessage);

                            if (returnCode == "234")
                            {

                                if (checkCertEnabled == true)
                                {
                                    // Default SslStream validation rejects certificates with
                                    // policy errors, such as self-signed ones, and
                                    // AuthenticateAsClient then throws into the catch.
                                    clientStream = new SslStream(ftpClient.GetStream(), false);
                                }
                                else
                                {
                                    // With checking off, the shared callback accepts this
                                    // SslStream as its sender.
                                    clientStream = new SslStream(ftpClient.GetStream(), false, new RemoteCertificateValidationCallback(RemoteCertificateValidationCallback));
                                }
                                ((SslStream)clientStream).AuthenticateAsClient(hostName);
                            }
                            else
                            {
                                lastFtpStatusCode = FtpStatusCode.ServiceNotAvailable;
                                lastErrorMessage = "TSL/SSL接続に失敗しました。サーバーが対応していない可能性があります。";
                                return false;
                            }

                            //SSLにおける初期コマンド PBSZ
                            bytes = enc.GetBytes("PBSZ 0\r\n");
                            clientStream.Write(bytes, 0, bytes.Length);
                            clientStream.Flush();
                            serverMessage = ReadFromStream(clientStream);

                            //こちら側で使用できるようにステータスを保存
                            lastFtpStatusDescription = serverMessage;

                            //サーバーから返された応答コードを取得
                            returnCode = GetServerReturnCode(serverMessage);

                            if (returnCode != "200")
                            {
                                lastFtpStatusCode = FtpStatusCode.ServiceNotAvailable;
                                lastErrorMessage = "PBSZ 0 要求に失敗しました。サーバーが対応していない可能性があります。";
                                return false;
                            }

                            //SSLにおける初期コマンド PROT
                            bytes = enc.GetBytes("PROT P\r\n");
                            clientStream.Write(bytes, 0, bytes.Length);
                            clientStream.Flush();
                            serverMessage = ReadFromStream(clientStream);

                            //こちら側で使用できるようにステータスを保存
                            lastFtpStatusDescription = serverMessage;

                            //サーバーから返された応答コードを取得
                            returnCode = GetServerReturnCode(serverMessage);

                            if (returnCode != "200")
                            {
                                lastFtpStatusCode = FtpStatusCode.ServiceNotAvailable;
                                lastErrorMessage = "PORT P 要求に失敗しました。サーバーが対応していない可能性があります。";
                                return false;
                            }
                        }

                        //ユーザー名を送信
                        bytes = enc.GetBytes("USER " + loginId + "\r\n");
                        clientStream.Write(bytes, 0, bytes.Length);
                        clientStream.Flush();

                        serverMessage = ReadFromStream(clientStream);

                        //こちら側で使用できるようにステータスを保存
                        lastFtpStatusDescription = serverMessage;

                        //サーバーから返された応答コードを取得
                        returnCode = GetServerReturnCode(serverMessage);

                        // 331 asks for a password, and 230 means logged in without one. Any other
                        // reply to USER, or anything but 230 to PASS, is a login failure.
                        if (returnCode == "331")
                        {
                            //パスワードを送信
                            bytes = enc.GetBytes("PASS " + loginPassword + "\r\n");
                            clientStream.Write(bytes, 0, bytes.Length);
                            clientStream.Flush();
                            serverMessage = ReadFromStream(clientStream);

                            //こちら側で使用できるようにステータスを保存
                            lastFtpStatusDescription = serverMessage;

                            //サーバーから返された応答コードを取得
                            returnCode = GetServerReturnCode(serverMessage);
                            if (returnCode != "230")
                            {
                                lastFtpStatusCode = FtpStatusCode.NeedLoginAccount;
                                lastErrorMessage = "ログインに失敗しました。";
                                return false;
                            }
                        }
                        else
                        {
                            if (returnCode != "230")
                            {
                                lastFtpStatusCode = FtpStatusCode.NeedLoginAccount;
                                lastErrorMessage = "ログインに失敗しました。";
                                return false;
                            }
                        }

                        //ログイン成功なら
                        lastFtpStatusCode = FtpStatusCode.LoggedInProceed;

                        //要求を送信
                        string commandString = string.Format("SITE CHMOD {0} {1}\r\n", mod, remotePath);
                        // The mode comes before the path: ChMod("/pub/a.txt", "644") sends SITE
                        // CHMOD 644 /pub/a.txt.
                        bytes = enc.GetBytes(commandString);
                        clientStream.Write(bytes, 0, bytes.Length);
                        clientStream.Flush();
                        serverMessage = ReadFromStream(clientStream);

                        //こちら側で使用できるようにステータスを保存
                        lastFtpStatusDescription = serverMessage;

                        //サーバーから返された応答コードを取得
                        returnCode = GetServerReturnCode(serverMessage);

                        if (returnCode == "200")
                        {
                            lastFtpStatusCode = FtpStatusCode.CommandOK;
                            success = true;
                        }
                        else
                        {
                            // 504 and 550 get their own messages; every other code is reported as
                            // ServiceNotAvailable.
                            switch (returnCode)
                            {
                                case "504":
                                    lastFtpStatusCode = FtpStatusCode.CommandNotImplemented;
                                    lastErrorMessage = "SITE CHMODコマンドはこのサーバーでは使用できません。";
                                    break;
                                case "550":
                                    lastFtpStatusCode = FtpStatusCode.FileActionAborted;
                                    lastErrorMessage = "SITE CHMOD: 指定されたパスが見つかりません。";
                                    break;
                                default:
                                    lastFtpStatusCode = FtpStatusCode.ServiceNotAvailable;
                                    lastErrorMessage = "SITE CHMOD: エラー。";
                                    break;
                            }
                            success = false;
                        }

                        // QUIT is sent even after a failed CHMOD so the server ends the session;
                        // its reply only updates the description.
                        bytes = enc.GetBytes("QUIT \r\n");
                        clientStream.Write(bytes, 0, bytes.Length);
                        clientStream.Flush();
                        serverMessage = ReadFromStream(clientStream);

                        //こちら側で使用できるようにステータスを保存
                        lastFtpStatusDescription = serverMessage;

                        // Only a successful CHMOD changes the status to ConnectionClosed and
                        // clears the error. A failure keeps the CHMOD status and message.
                        if (success)
                        {
                            lastFtpStatusCode = FtpStatusCode.ConnectionClosed;
                            lastErrorMessage = string.Empty;
                        }
                    }
                    else
                    {
                        lastFtpStatusCode = FtpStatusCode.ServiceNotAvailable;
                        lastFtpStatusDescription = "サーバーに接続できません。";
                        lastErrorMessage = "サーバーに接続できません。";
                        success = false;
                    }
                }
                catch (Exception ex)
                {
                    // Socket, TLS and I/O exceptions all end up here and are reported as
                    // ServiceNotAvailable, with the exception message as both description and
                    // error.
                    lastFtpStatusCode = FtpStatusCode.ServiceNotAvailable;
                    lastFtpStatusDescription = ex.Message;
                    lastErrorMessage = ex.Message;
                    success = false;
                }
                finally
                {
                    // Also runs after the early returns inside try. The SslStream was created
                    // without leaving its inner stream open, so closing it also closes the network
                    // stream.
                    if (clientStream != null)
                    {
                        try
                        {
                            clientStream.Close();
                        }
                        catch
                        {
                        }
                        clientStream = null;
                    }
                }
            }
            
            return success;
        }

        /// <summary>
        /// 文字列に改行が含まれるかを判定します
        /// </summary>
        /// <param name="value">対象の文字列</param>
        private static bool ContainsLineBreak(string value)
        {
            // Null counts as containing no line break, so a null login passes this check.
            return value != null && (value.IndexOf('\r') >= 0 || value.IndexOf('\n') >= 0);
        }

        /// <summary>
        /// ストリームからデーターを文字列として取得します
        /// </summary>
        /// <param name="stream">対象のストリーム</param>
        private string ReadFromStream(Stream stream)
        {
            return ReadFromStream(stream, false);
        }

        /// <summary>
        /// ストリームからデーターを文字列として取得します
        /// </summary>
        /// <param name="stream">対象のストリーム</param>
        /// <param name="append">読み取った行を連結するか</param>
        private string ReadFromStream(Stream stream, bool append)
        {
            // Reads lines while Peek reports more data. Without append only the last line read is
            // kept, which for a multi-line FTP reply is the final line that carries the code.
            StreamReader sr = new StreamReader(stream);
            string responseString = string.Empty;
            int nextChar = sr.Peek();
            while (nextChar != -1)
            {
                string line = sr.ReadLine();
                // With append, lines are joined with no separator between them.
                responseString = append == true?responseString + line :line;
                nextChar = sr.Peek();
            }
            return responseString;
        }

        /// <summary>
        /// サーバー応答から応答コードを取得します
        /// </summary>
        /// <param name="returnString">サーバー応答を含んだ文字列</param>
        private string GetServerReturnCode(string returnString)
        {
            // Replies shorter than three characters, including an empty read, give 000, which
            // matches none of the codes ChMod expects.
            if (returnString.Length < 3)
            {
                return "000";
            }
            
            // A greeting such as 220 followed by text gives 220.
            return ( returnString.Substring(0, 3));
        }
    }
}
