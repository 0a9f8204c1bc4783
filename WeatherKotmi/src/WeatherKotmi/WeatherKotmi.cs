using System;
using System.IO;
using System.ServiceProcess;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using System.Net;
using KOTMI.Manager;
using System.IO.Compression;
using HtmlAgilityPack;
using Ralridex;
using System.Timers;


namespace WeatherKotmi
{
    class Weater
    {
        private string urlWeater;
        private int idArch;
        private string nameArch;

        public string UrlWeater
        {
            get { return urlWeater; }
            set { urlWeater = value; }
        }
        public int IdArch
        {
            get { return idArch; }
            set { idArch = value; }
        }
        public string NameArch
        {
            get { return nameArch; }
            set { nameArch = value; }
        }
        public Weater()
        {
        }
    }

    public class WebPageRequest
    {
        private HttpWebRequest req;
        private HttpWebResponse resp;
        private string requestUrl;
        private WebProxy proxy = null;
        public string RequestUrl
        {
            get { return requestUrl; }
            set { requestUrl = value; }
        }
        public WebProxy Proxy
        {
            get { return proxy; }
            set { proxy = value; }
        }

        public WebPageRequest(string url)
        {
            if (!url.ToLower().StartsWith("http://"))
                url = url.Insert(0, "http://");
            RequestUrl = url;
            req = (HttpWebRequest)(HttpWebRequest.Create(RequestUrl));

            WebHeaderCollection header = req.Headers;
            header.Add("Accept-Encoding", "gzip, deflate");
            header.Add("Accept-Language", "zh-cn");
            req.UserAgent = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 5.1; .NET CLR 1.1.4322)";
            req.AllowAutoRedirect = true;
        }

        public string Request()
        {
            Regex charset = new Regex("charset=\"?(?<charset>.*?)\"?$", RegexOptions.Compiled | RegexOptions.IgnoreCase);
            resp = (HttpWebResponse)(req.GetResponse());

            Encoding encoding;
            StreamReader sr = new StreamReader(resp.GetResponseStream(), Encoding.Default);
            string content = sr.ReadToEnd();
            sr.Close();
            MatchCollection matches = charset.Matches(content);
            if (matches.Count > 0)
            {
                encoding = Encoding.GetEncoding(matches[matches.Count - 1].Groups["charset"].ToString());
            }
            else
            {
                encoding = Encoding.UTF8;
            }
            content = encoding.GetString(Encoding.Default.GetBytes(content));
            return content;
        }

        public void SetProxy(string host, int port, string username, string password)
        {
            proxy = new WebProxy(host, port);
            proxy.Credentials = new NetworkCredential(username, password);
            req.Proxy = proxy;
        }
    }

    public class WebPageRequest2
    {
        public WebPageRequest2(string url)
        {
            if (!url.ToLower().StartsWith("http://"))
                url = url.Insert(0, "http://");
            HttpWebRequest request = (HttpWebRequest)(HttpWebRequest.Create(url));
            WebHeaderCollection header = request.Headers;
            header.Add("Accept-Encoding", "gzip, deflate");
            header.Add("Accept-Language", "zh-cn");
            request.UserAgent = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 5.1; .NET CLR 1.1.4322)";
            request.AllowAutoRedirect = true;

            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            _content = new StreamReader(response.GetResponseStream(), Encoding.Default).ReadToEnd();

            MatchCollection matches = _charset.Matches(_content);
            if (matches.Count > 0)
            {
                _encoding = Encoding.GetEncoding(matches[matches.Count - 1].Groups[0].ToString());
            }
            else
            {
                _encoding = Encoding.UTF8;
            }

            _url = response.ResponseUri.ToString();

            response.Close();
        }

        public Encoding Encoding
        {
            get { return _encoding; }
            set { _encoding = value; }
        }

        public string URL
        {
            get { return _url; }
        }

        public override string ToString()
        {
            return _encoding.GetString(Encoding.Default.GetBytes(_content));
        }

        #region 属性
        private static Regex _charset = new Regex("(?<=charset[=\\s]*[\'\"]{0,1})[A-Za-z0-9\\-\\s]*(?=[\']{0,1}[\"]{0,1})", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        #endregion

        public static implicit operator string(WebPageRequest2 request)
        {
            return request._encoding.GetString(Encoding.Default.GetBytes(request._content));
        }

        #region 字段
        private Encoding _encoding;
        private string _url;
        private string _content;
        #endregion
    }
}
