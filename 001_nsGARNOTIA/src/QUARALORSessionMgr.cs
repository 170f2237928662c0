using System;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace nsGARNOTIA
{
    /// <summary>
    /// The session on QUARALOR that every request of QUARALORNetworkLink goes out with: the root
    /// URL the page names are appended to, and the session cookie the login page sets.
    /// </summary>
    public class QUARALORSessionMgr
    {
        private string m_rootURL = null;
        private Cookie m_cookie = null;

        public string RootURL
        {
            get { return m_rootURL; }
        }

        public Cookie Cookie
        {
            get { return m_cookie; }
        }

        /// <summary>
        /// Posts user and password to ext_user.login.xsi and keeps the cookie it sets, replacing
        /// any earlier session. A refused login throws with the server's message; a connection
        /// failure throws the WebException.
        /// </summary>
        public void Login(string user, string password, string host, int port, bool useSSL)
        {
            string rootURL = (useSSL ? "https" : "http") + "://" + host + ":" + port.ToString() + "/";
            PostParameters parameters = new PostParameters();
            parameters.Add_v4("user", user);
            parameters.Add_v4("password", password);
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(rootURL + "ext_user.login.xsi");
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            request.CookieContainer = new CookieContainer();
            StreamWriter writer = new StreamWriter(request.GetRequestStream(), Encoding.ASCII);
            writer.Write(parameters.ParameterString_v4);
            writer.Close();
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            {
                string[] tokens = HttpUtility.UrlDecode(new StreamReader(response.GetResponseStream(), Encoding.ASCII).ReadToEnd()).Split('|');
                Cookie cookie = response.Cookies["sessionid"];
                if (tokens[0] != "1" || cookie == null)
                    throw new Exception(tokens.Length > 2 ? tokens[2] : "no session from " + rootURL);
                m_rootURL = rootURL;
                m_cookie = cookie;
            }
        }

        /// <summary>
        /// Ends the session on the server; without one it does nothing.
        /// </summary>
        public void Logout()
        {
            if (m_cookie == null)
                return;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(m_rootURL + "ext_user.logout.xsi");
            request.CookieContainer = new CookieContainer();
            request.CookieContainer.Add(m_cookie);
            m_cookie = null;
            request.GetResponse().Close();
        }
    }
}
