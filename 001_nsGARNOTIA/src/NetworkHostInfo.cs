namespace nsGARNOTIA
{
    /// <summary>
    /// The server address entered in the login dialog.
    /// </summary>
    public class NetworkHostInfo
    {
        public string HostName;
        public int PortNo;
        public bool useSSL;
    }
}
