using System;
using System.Collections.Generic;
using System.Text;
using System.Web;

namespace nsGARNOTIA
{
    /// <summary>
    /// Request parameters, in the order they are added. Version 4 gives "name=value&amp;..." with
    /// URL-encoded values, for a query string or a form body. Version 5 gives a whole
    /// multipart/form-data body split by Boundary. Byte values travel as base64 in both.
    /// </summary>
    public class PostParameters
    {
        private List<string> m_v4 = new List<string>();
        private StringBuilder m_v5 = new StringBuilder();
        private string m_boundary;

        public string Boundary
        {
            get { return m_boundary; }
            set { m_boundary = value; }
        }

        public void Add_v4(string name, string value)
        {
            m_v4.Add(HttpUtility.UrlEncode(name) + "=" + HttpUtility.UrlEncode(value));
        }

        public void Add_v4(string name, byte[] value)
        {
            Add_v4(name, Convert.ToBase64String(value));
        }

        // The part is written when it is added, so Boundary must be set first.
        public void Add_v5(string name, string value)
        {
            m_v5.Append("--" + m_boundary + "\r\nContent-Disposition: form-data; name=\"" + name + "\"\r\n\r\n" + value + "\r\n");
        }

        public void Add_v5(string name, byte[] value)
        {
            m_v5.Append("--" + m_boundary + "\r\nContent-Disposition: form-data; name=\"" + name + "\"\r\n" +
                "Content-Type: application/octet-stream\r\nContent-Transfer-Encoding: base64\r\n\r\n" +
                Convert.ToBase64String(value) + "\r\n");
        }

        public string ParameterString_v4
        {
            get { return String.Join("&", m_v4.ToArray()); }
        }

        public string ParameterString_v5
        {
            get { return m_v5.ToString() + "--" + m_boundary + "--\r\n"; }
        }
    }
}
