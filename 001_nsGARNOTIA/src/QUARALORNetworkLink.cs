/*
 * Talks to a web server for a map application through HttpWebRequest. Every request URL is the
 * session's RootURL followed by a page name looked up in m_commands, and every request carries the
 * session cookie. Text replies pass through one of the GetResponseTokens methods, which URL-decode
 * the body and split it on "|". GetCommonTokens then reads the first three tokens into the status
 * code, interface version and status message fields, and each caller parses the remaining tokens
 * into list items, map ids or version strings. PNG bytes come back through GetBinaryResponse, and
 * map documents come back as XML through QueryMapData. GetCommonTokens overwrites the shared
 * status fields on every parsed reply, so StatusCode, InterfaceVersion and StatusMessage describe
 * only the latest one; the constructor must fill m_commands, which every public method except the
 * three properties indexes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using System.Diagnostics;
using System.Net;
using System.Web;

namespace nsGARNOTIA
{
    public class QUARALORNetworkLink
    {
        /// <summary>
        /// Maps each command to the page name appended to session.RootURL. Every request looks its
        /// page up here, so a command that InitializeComponent does not register makes the
        /// dictionary indexer throw KeyNotFoundException.
        /// </summary>
        private Dictionary<Cmd, Command> m_commands;
        /// <summary>
        /// Status code from the first token of the last reply read by GetCommonTokens. It is 0 when
        /// that token is not an integer.
        /// </summary>
        private int m_statusCode;
        /// <summary>
        /// Second token of the last parsed reply, parsed the same way as the status code, and
        /// exposed through InterfaceVersion.
        /// </summary>
        private int m_interfaceVersion;
        /// <summary>
        /// Third token of the last parsed reply, kept as raw text. Initialize also stores the
        /// message of a caught WebException here.
        /// </summary>
        private string m_statusMessage;
        
        /// <summary>
        /// Starts with empty fields and then builds the command table, so a new instance is ready
        /// for requests without another setup call.
        /// </summary>
        public QUARALORNetworkLink()
        {
            m_commands = null;
            m_statusCode = 0;
            m_interfaceVersion = 0;
            m_statusMessage = null;
            InitializeComponent();
        }

        /// <summary>
        /// Asks the server for its interface version with a GET and returns the first two non-empty
        /// payload tokens through the ref parameters: version receives the first, buildDate the
        /// next. Returns true only when the reply's status code equals Misc_Consts.StatusCode_OK. A
        /// WebException that GetResponseTokens_v4 rethrows is caught here: a closed connection, a
        /// failed connect, or a reply of fewer than three tokens. Its message is kept in
        /// m_statusMessage and false is returned.
        /// </summary>
        public bool Initialize(QUARALORSessionMgr session, ref String version, ref String buildDate)
        {
            MapApplication.Log(new object[]{"bool QUARALORNetworkLink::Initialize(QUARALORSessionMgr^ session=\"",session,"\", System::String^% version=\"",version,"\", System::String^% buildDate=\"",buildDate,"\")"}, 0, true, false);
            bool succeeded = false;
            try
            {
                String url = null;
                String[] tokens = null;
                // Both outputs are cleared first because the loop below fills whichever one is
                // still empty; values left over from the caller would keep them from being set.
                // They stay empty on failure or when the reply is too short.
                version = String.Empty;
                buildDate = String.Empty;
                // The page name is appended directly to RootURL with no separator added, so
                // RootURL must end where a page name can follow it.
                url = String.Concat(new String[]{session.RootURL, m_commands[Cmd.Cmd_GetInterfaceVersion].pageName});
                // A null result means there was no usable reply. Either the body was empty, or a
                // WebException had a status that WebExceptionHandler does not rethrow.
                tokens = GetResponseTokens_v4(session, url);
                if (tokens != null)
                {
                    int commonTokens = GetCommonTokens(tokens);
                    // Needs at least five tokens: the three common ones plus two payload tokens.
                    // With exactly four tokens nothing is read, yet the status code is still
                    // checked below.
                    if (0 < commonTokens && (commonTokens + 1) < tokens.Length)
                    {
                        // Each token fills version if it is still empty, and otherwise buildDate
                        // if that is still empty. Empty tokens are therefore passed over, and
                        // tokens after the second non-empty one are ignored. Example: payload "",
                        // "a", "b", "c" gives version "a" and buildDate "b".
                        for (int i = commonTokens;i < tokens.Length;++i)
                        {
                            if (String.IsNullOrEmpty(version))
                            {
                                version = tokens[i];
                            }
                            else if (String.IsNullOrEmpty(buildDate))
                            {
                                buildDate  = tokens[i];
                            }
                        }
                    }
                    // Success depends only on the status code, not on whether version and
                    // buildDate were found.
                    succeeded = (Misc_Consts.StatusCode_OK == m_statusCode);
                }
            }
            catch (WebException ex)
            {
                // Reached when GetResponseTokens_v4 rethrows. WebExceptionHandler passes
                // ConnectionClosed and ConnectFailure errors up instead of letting the call return
                // null.
                MapApplication.Log("Web Exception catched: " + ex.Message, 0, false, false);
                m_statusMessage = ex.Message;
            }
            MapApplication.Log(new object[5]{"\tversion=\"",version,"\"; buildDate=\"",buildDate,"\""}, 0, false, true);
            return succeeded;
        }

        /// <summary>
        /// Fetches the icon list with a GET. After the common tokens, the reply holds the icon
        /// count and then three tokens per icon: numeric id, file path and data. An icon is added
        /// when its data token is non-empty and its path yielded a file name. Parsing stops at the
        /// first id that is not an integer and returns the icons read so far. WebExceptions
        /// rethrown by GetResponseTokens_v4 are not caught here and reach the caller.
        /// </summary>
        public List<IconListItem> QueryIconList(QUARALORSessionMgr session)
        {
            MapApplication.Log(new object[]{"QUARALORNetworkLink::Icons_t^ QUARALORNetworkLink::QueryIconList(QUARALORSessionMgr^ session=\"",session,"\")"}, true, false);
            List<IconListItem> list = new List<IconListItem>();
            string url = String.Concat(new String[]{session.RootURL, m_commands[Cmd.Cmd_GetIcons].pageName});
            String[] tokens = GetResponseTokens_v4(session, url);
            if (tokens != null)
            {
                int commonTokens = GetCommonTokens(tokens);
                if (0 < commonTokens)
                {
                    // Index of the first record token; the count sits at index commonTokens
                    // itself.
                    int rawIconsIndex = commonTokens + 1;
                    if (rawIconsIndex < tokens.Length)
                    {
                        int iconCount;
                        // The count must be a positive integer. A zero, negative or non-numeric
                        // count returns an empty list even when record tokens follow.
                        if (int.TryParse(tokens[commonTokens], out iconCount) && iconCount > 0 && rawIconsIndex < tokens.Length)
                        {
                            bool moreTokens = true;
                            int record = 0;
                            // The inner loop walks every remaining token and clears moreTokens when
                            // it reaches the end. The outer loop therefore ends after a single pass.
                            while (moreTokens)
                            {
                                int iconId = 0;
                                string fileName = String.Empty;
                                string iconData = String.Empty;
                                // tokensRead counts every token the inner loop visits, so
                                // payloadIndex runs 0, 1, 2, … across all records rather than
                                // restarting at each record.
                                int tokensRead = 0;
                                while (moreTokens)
                                {
                                    int payloadIndex = (record * 3) + tokensRead;
                                    // Example with three common tokens: tokens[3] is the count,
                                    // payloadIndex 0 maps to tokens[4] (the first id), and
                                    // payloadIndex 3 maps to tokens[7] (the second id).
                                    int tokenIndex = commonTokens + payloadIndex + 1;
                                    if (tokenIndex < tokens.Length)
                                    {
                                        // payloadIndex counts tokens from the first record, so
                                        // payloadIndex % 3 picks the column: 0 is the id, 1 is the
                                        // path, 2 is the data.
                                        int column = payloadIndex % 3;
                                        if (column == 0)
                                        {
                                            // A non-numeric id ends parsing and returns the icons
                                            // already added; the count check and the closing log
                                            // are skipped.
                                            if (!int.TryParse(tokens[tokenIndex], out iconId))
                                            {
                                                return list;
                                            }
                                        }
                                        else
                                        {
                                            FileInfo info;
                                            if (column == 1)
                                            {
                                                // Paths that FileInfo rejects are ignored and leave
                                                // fileName unchanged. When fileName is empty, the
                                                // record is dropped at the data check below.
                                                try
                                                {
                                                    // FileInfo only parses the path here. Name keeps the
                                                    // part after the last directory separator, so
                                                    // "a/b/c.png" gives "c.png".
                                                    info = new FileInfo(tokens[tokenIndex]);
                                                    fileName = info.Name;
                                                }
                                                catch (ArgumentNullException)
                                                {
                                                }
                                                catch (NotSupportedException)
                                                {
                                                }
                                                catch (PathTooLongException)
                                                {
                                                }
                                                catch (ArgumentException)
                                                {
                                                }
                                            }
                                            else if (column == 2)
                                            {
                                                iconData = tokens[tokenIndex];
                                            }
                                        }
                                        // The data column closes a record. The record is added
                                        // only when a file name was taken from its path, and both
                                        // strings are then cleared for the next record. iconId is
                                        // not cleared, but the next id column overwrites it.
                                        if (!String.IsNullOrEmpty(iconData))
                                        {
                                            if (!String.IsNullOrEmpty(fileName))
                                            {
                                                list.Add(IconListItem.Factory((uint)iconId, fileName, iconData));
                                            }
                                            iconData = String.Empty;
                                            fileName = String.Empty;
                                        }
                                    }
                                    else
                                    {
                                        // Past the last token both loops end, because the outer
                                        // loop tests the same flag.
                                        moreTokens = false;
                                    }
                                    tokensRead++;
                                }
                                record++;
                            }
                            // A mismatch between the announced count and the icons parsed is only
                            // logged; the parsed list is still returned.
                            if (list.Count != iconCount)
                            {
                                MapApplication.Log(String.Concat(new object[]{"iconList->Count [", list.Count, "] != iconCount [", iconCount, "]"}), false, false);
                            }
                        }
                    }
                }
            }
            MapApplication.Log("", false, true);
            return list;
        }

        /// <summary>
        /// Downloads one icon's PNG. The icon id and its Flags are added to the query string of the
        /// image-data page, and GetBinaryResponse performs a GET. Returns null when the reply is
        /// not a complete image/png body or when a WebException occurs.
        /// </summary>
        public byte[] QueryIconData(QUARALORSessionMgr session, IconListItem item)
        {
            MapApplication.Log(new object[]{"QUARALORNetworkLink::IconData_t^ QUARALORNetworkLink::QueryIconData(QUARALORSessionMgr^ session=\"",session,"\", IconListItem^ item=\"",item,"\")"});
            PostParameters parameters = new PostParameters();
            parameters.Add_v4("icon", item.ID);
            parameters.Add_v4("flags", item.Flags.ToString());
            // The parameter text built by the two Add_v4 calls follows the "?" so that both values
            // travel in the URL of the GET.
            string requestURL = String.Concat(new String[]{session.RootURL, m_commands[Cmd.Cmd_GetPngData].pageName,"?",parameters.ParameterString_v4});
            return GetBinaryResponse(session, requestURL);
        }

        /// <summary>
        /// Fetches the image list with a GET. After the count, the reply holds two tokens per
        /// image: file path, then data. An image is added each time a non-empty data token appears,
        /// named after the preceding path. Unlike the icon list, FileInfo exceptions are not caught
        /// here, so a path it rejects throws out of this method.
        /// </summary>
        public List<ImageListItem> QueryImageList(QUARALORSessionMgr session)
        {
            MapApplication.Log(new object[]{"QUARALORNetworkLink::Images_t^ QUARALORNetworkLink::QueryImageList(QUARALORSessionMgr^ session=\"",session,"\")"}, true, false);
            List<ImageListItem> list = new List<ImageListItem>();
            string url = String.Concat(new String[]{session.RootURL, m_commands[Cmd.Cmd_GetImages].pageName});
            String[] tokens = GetResponseTokens_v4(session, url);
            if (tokens != null)
            {
                int commonTokens = GetCommonTokens(tokens);
                if (0 < commonTokens && (commonTokens + 1) < tokens.Length)
                {
                    int imageCount = 0;
                    // As with icons, a count that is missing, zero or not an integer returns an
                    // empty list.
                    if (int.TryParse(tokens[commonTokens], out imageCount) && imageCount > 0 && (commonTokens + 1) < tokens.Length)
                    {
                        bool moreTokens = true;
                        int recordStart = 0;
                        // As with icons, the inner loop consumes every token and clears moreTokens,
                        // so the outer loop runs once.
                        do
                        {
                            string fileName = String.Empty;
                            string imageData = String.Empty;
                            if (moreTokens)
                            {
                                int payloadIndex = recordStart;
                                // Example with three common tokens: tokens[3] is the count,
                                // tokens[4] the first path, tokens[5] its data, and tokens[6] the
                                // next path.
                                int tokenIndex = recordStart + (commonTokens + 1);
                                do
                                {
                                    if (tokenIndex < tokens.Length)
                                    {
                                        // Even payload positions are paths and odd ones are data.
                                        // An odd number of record tokens leaves a trailing path
                                        // that is never added.
                                        switch (payloadIndex % 2)
                                        {
                                            case 0:
                                                fileName = new FileInfo(tokens[tokenIndex]).Name;
                                                break;
                                            case 1:
                                                imageData = tokens[tokenIndex];
                                                break;
                                        }
                                        // Only imageData is reset after an add; fileName is
                                        // replaced when the next path token arrives.
                                        if (!String.IsNullOrEmpty(imageData))
                                        {
                                            list.Add(ImageListItem.Factory(fileName, imageData));
                                            imageData = String.Empty;
                                        }
                                    }
                                    else
                                    {
                                        moreTokens = false;
                                    }
                                    payloadIndex++;
                                    tokenIndex++;
                                }
                                while (moreTokens);
                            }
                            recordStart += 2;
                        }
                        while (moreTokens);
                        if (list.Count != imageCount)
                        {
                            MapApplication.Log(String.Concat(new object[]{"imageList->Count [", list.Count, "] != imageCount [", imageCount, "]"}), false, false);
                        }
                    }
                }
            }
            MapApplication.Log("", false, true);
            return list;
        }

        public byte[] QueryImageData(QUARALORSessionMgr session, ImageListItem item)
        {
            MapApplication.Log(new object[]{"QUARALORNetworkLink::ImageData_t^ QUARALORNetworkLink::QueryImageData(QUARALORSessionMgr^ session=\"",session,"\", ImageListItem^ item=\"",item,"\")"});
            PostParameters parameters = new PostParameters();
            parameters.Add_v4("image", item.ID);
            string requestURL = String.Concat(new String[]{session.RootURL, m_commands[Cmd.Cmd_GetPngData].pageName,"?",parameters.ParameterString_v4});
            return GetBinaryResponse(session, requestURL);
        }

        /// <summary>
        /// Fetches the group list with a GET. After the count, the reply holds three tokens per
        /// group: id, parent id and name. A group is added when its name token is non-empty, with
        /// the parent id as the first Factory argument. A non-numeric id or parent id logs the
        /// offending token and returns the groups read so far; a group with an empty name is never
        /// added, so the count check then logs a mismatch.
        /// </summary>
        public List<GroupListItem> QueryGroupList(QUARALORSessionMgr session)
        {
            MapApplication.Log(new object[]{"QUARALORNetworkLink::Groups_t^ QUARALORNetworkLink::QueryGroupList(QUARALORSessionMgr^ session=\"",session,"\")"}, true, false);
            List<GroupListItem> list = new List<GroupListItem>();
            string url = String.Concat(new String[]{session.RootURL, m_commands[Cmd.Cmd_GetGroups].pageName});
            String[] tokens = GetResponseTokens_v4(session, url);
            if (tokens != null)
            {
                int commonTokens = GetCommonTokens(tokens);
                if (0 < commonTokens && (commonTokens + 1) < tokens.Length)
                {
                    int groupCount = 0;
                    if (int.TryParse(tokens[commonTokens], out groupCount) && groupCount > 0 && (commonTokens + 1) < tokens.Length)
                    {
                        bool moreTokens = true;
                        int recordStart = 0;
                        do
                        {
                            int groupId = 0;
                            int groupParentId = 0;
                            string groupName = String.Empty;
                            if (moreTokens)
                            {
                                int payloadIndex = recordStart;
                                // tokens[commonTokens] holds the count, so records start one
                                // position later.
                                int tokenIndex = recordStart + (commonTokens + 1);
                                do
                                {
                                    if (tokenIndex < tokens.Length)
                                    {
                                        // payloadIndex starts at 0 and rises with every token, so
                                        // payloadIndex % 3 gives 0, 1 and 2 for id, parent id and
                                        // name in every record. For example, payloadIndex 4 is the
                                        // second group's parent id.
                                        int column = payloadIndex % 3;
                                        if (column == 0)
                                        {
                                            if (!int.TryParse(tokens[tokenIndex], out groupId))
                                            {
                                                MapApplication.Log(String.Concat(new object[]{"[COLUMN_ID] tokens[", tokenIndex, "]=\"", tokens[tokenIndex], "\" cannot be converted to an int!"}), false, true);
                                                return list;
                                            }
                                        }
                                        else if (column == 1)
                                        {
                                            if (!int.TryParse(tokens[tokenIndex], out groupParentId))
                                            {
                                                MapApplication.Log(String.Concat(new object[]{"[COLUMN_PARENTID] tokens[", tokenIndex, "]=\"", tokens[tokenIndex], "\" cannot be converted to an int!"}), false, true);
                                                return list;
                                            }
                                        }
                                        else if (column == 2)
                                        {
                                            groupName = tokens[tokenIndex];
                                        }
                                        // The name closes the record. groupId and groupParentId
                                        // are not reset, but the next record overwrites both
                                        // before its name is read.
                                        if (!String.IsNullOrEmpty(groupName))
                                        {
                                            list.Add(GroupListItem.Factory(groupParentId, groupId, groupName));
                                            groupName = String.Empty;
                                        }
                                    }
                                    else
                                    {
                                        moreTokens = false;
                                    }
                                    payloadIndex++;
                                    tokenIndex++;
                                }
                                while (moreTokens);
                            }
                            recordStart += 3;
                        }
                        while (moreTokens);
                        if (list.Count != groupCount)
                        {
                            MapApplication.Log(String.Concat(new object[]{"groupList->Count [", list.Count, "] != groupCount [", groupCount, "]"}), false, false);
                        }
                    }
                }
            }
            MapApplication.Log("", false, true);
            return list;
        }

        /// <summary>
        /// Fetches the device list with a GET. After the count, the reply holds four tokens per
        /// device: group id, device id, state and name. A device is added at each non-empty name
        /// token. A non-numeric value in any of the first three columns logs that token and returns
        /// the devices read so far.
        /// </summary>
        public List<DeviceListItem> QueryDeviceList(QUARALORSessionMgr session)
        {
            MapApplication.Log(new object[]{"QUARALORNetworkLink::Devices_t^ QUARALORNetworkLink::QueryDeviceList(QUARALORSessionMgr^ session=\"",session,"\")"}, true, false);
            List<DeviceListItem> list = new List<DeviceListItem>();
            string url = String.Concat(new String[]{session.RootURL, m_commands[Cmd.Cmd_GetDevices].pageName});
            String[] tokens = GetResponseTokens_v4(session, url);
            if (tokens != null)
            {
                int commonTokens = GetCommonTokens(tokens);
                if (0 < commonTokens && (commonTokens + 1) < tokens.Length)
                {
                    int deviceCount = 0;
                    if (int.TryParse(tokens[commonTokens], out deviceCount) && deviceCount > 0 && (commonTokens + 1) < tokens.Length)
                    {
                        bool moreTokens = true;
                        int recordStart = 0;
                        do
                        {
                            int groupId = 0;
                            int deviceId = 0;
                            int deviceState = 0;
                            string deviceName = String.Empty;
                            if (moreTokens)
                            {
                                int payloadIndex = recordStart;
                                int tokenIndex = recordStart + (commonTokens + 1);
                                do
                                {
                                    if (tokenIndex < tokens.Length)
                                    {
                                        // Example with three common tokens: tokens[4..7] are the
                                        // first device's group id, device id, state and name, and
                                        // tokens[8..11] are the second device's. tokens[9] has
                                        // payloadIndex 5, which is column 1, the device id.
                                        int column = payloadIndex % 4;
                                        if (column == 0)
                                        {
                                            if (!int.TryParse(tokens[tokenIndex], out groupId))
                                            {
                                                MapApplication.Log(String.Concat(new object[]{"[COLUMN_ID] tokens[", tokenIndex, "]=\"", tokens[tokenIndex], "\" cannot be converted to an uint!"}), false, true);
                                                return list;
                                            }
                                        }
                                        else if (column == 1)
                                        {
                                            if (!int.TryParse(tokens[tokenIndex], out deviceId))
                                            {
                                                MapApplication.Log(String.Concat(new object[]{"[COLUMN_DEVICEID] tokens[", tokenIndex, "]=\"", tokens[tokenIndex], "\" cannot be converted to an uint!"}), false, true);
                                                return list;
                                            }
                                        }
                                        else if (column == 2)
                                        {
                                            if (!int.TryParse(tokens[tokenIndex], out deviceState))
                                            {
                                                MapApplication.Log(String.Concat(new object[]{"[COLUMN_DEVICESTATE] tokens[", tokenIndex, "]=\"", tokens[tokenIndex], "\" cannot be converted to an uint!"}), false, true);
                                                return list;
                                            }
                                        }
                                        else if (column == 3)
                                        {
                                            deviceName = tokens[tokenIndex];
                                        }
                                        // The name closes the record and is cleared after the add;
                                        // the three numeric values stay until the next record
                                        // overwrites them.
                                        if (!String.IsNullOrEmpty(deviceName))
                                        {
                                            list.Add(DeviceListItem.Factory(deviceState, groupId, deviceId, deviceState, deviceName));
                                            deviceName = String.Empty;
                                        }
                                    }
                                    else
                                    {
                                        moreTokens = false;
                                    }
                                    payloadIndex++;
                                    tokenIndex++;
                                }
                                while (moreTokens);
                            }
                            recordStart += 4;
                        }
                        while (moreTokens);
                        if (list.Count != deviceCount)
                        {
                            MapApplication.Log(String.Concat(new object[]{"deviceList->Count [", list.Count, "] != deviceCount [", deviceCount, "]"}), false, false);
                        }
                    }
                }
            }
            MapApplication.Log("", false, true);
            return list;
        }

        /// <summary>
        /// Fetches the gateway list with a GET. After the count, the reply holds two tokens per
        /// gateway: numeric id, then name. A gateway is added at each non-empty name, with 0 as the
        /// first Factory argument. A non-numeric id logs the token and returns the gateways read so
        /// far.
        /// </summary>
        public List<GatewayListItem> QueryGatewayList(QUARALORSessionMgr session)
        {
            MapApplication.Log(new object[]{"QUARALORNetworkLink::Gateways_t^ QUARALORNetworkLink::QueryGatewayList(QUARALORSessionMgr^ session=\"",session,"\")"}, true, false);
            List<GatewayListItem> list = new List<GatewayListItem>();
            string url = String.Concat(new String[]{session.RootURL, m_commands[Cmd.Cmd_GetGateways].pageName});
            String[] tokens = GetResponseTokens_v4(session, url);
            if (tokens != null)
            {
                int commonTokens = GetCommonTokens(tokens);
                if (0 < commonTokens && (commonTokens + 1) < tokens.Length)
                {
                    int gatewayCount = 0;
                    if (int.TryParse(tokens[commonTokens], out gatewayCount) && gatewayCount > 0 && (commonTokens + 1) < tokens.Length)
                    {
                        bool moreTokens = true;
                        int recordStart = 0;
                        do
                        {
                            int gatewayId = 0;
                            string gatewayName = String.Empty;
                            if (moreTokens)
                            {
                                int payloadIndex = recordStart;
                                int tokenIndex = recordStart + (commonTokens + 1);
                                do
                                {
                                    if (tokenIndex < tokens.Length)
                                    {
                                        // Even payload positions are ids and odd ones are names.
                                        // With three common tokens, tokens[6] has payloadIndex 2,
                                        // which is the second gateway's id.
                                        int column = payloadIndex % 2;
                                        if (column == 0)
                                        {
                                            if (!int.TryParse(tokens[tokenIndex], out gatewayId))
                                            {
                                                MapApplication.Log(String.Concat(new object[]{"[COLUMN_ID] tokens[", tokenIndex, "]=\"", tokens[tokenIndex], "\" cannot be converted to an uint!"}), false, true);
                                                return list;
                                            }
                                        }
                                        else if (column == 1)
                                        {
                                            gatewayName = tokens[tokenIndex];
                                        }
                                        if (!String.IsNullOrEmpty(gatewayName))
                                        {
                                            list.Add(GatewayListItem.Factory(0, gatewayId, gatewayName));
                                            gatewayName = String.Empty;
                                        }
                                    }
                                    else
                                    {
                                        moreTokens = false;
                                    }
                                    payloadIndex++;
                                    tokenIndex++;
                                }
                                while (moreTokens);
                            }
                            recordStart += 2;
                        }
                        while (moreTokens);
                        if (list.Count != gatewayCount)
                        {
                            MapApplication.Log(String.Concat(new object[]{"gatewayList->Count [", list.Count, "] != gatewayCount [", gatewayCount, "]"}), false, false);
                        }
                    }
                }
            }
            MapApplication.Log("", false, true);
            return list;
        }

        /// <summary>
        /// Fetches the monitor list with a GET. After the count, the reply holds two tokens per
        /// monitor: a "deviceId;txNo" pair, then a name. A monitor is added at each non-empty name.
        /// A pair that lacks ';' or has a non-numeric part ends parsing and returns the monitors
        /// read so far, without any log entry.
        /// </summary>
        public List<MonitorListItem> QueryMonitorList(QUARALORSessionMgr session)
        {
            MapApplication.Log(new object[]{"QUARALORNetworkLink::Monitors_t^ QUARALORNetworkLink::QueryMonitorList(QUARALORSessionMgr^ session=\"",session,"\")"}, true, false);
            List<MonitorListItem> list = new List<MonitorListItem>();
            string url = String.Concat(new String[]{session.RootURL, m_commands[Cmd.Cmd_GetMonitors].pageName});
            String[] tokens = GetResponseTokens_v4(session, url);
            if (tokens != null)
            {
                int commonTokens = GetCommonTokens(tokens);
                if (0 < commonTokens && (commonTokens + 1) < tokens.Length)
                {
                    int monitorCount = 0;
                    if (int.TryParse(tokens[commonTokens], out monitorCount) && monitorCount > 0 && (commonTokens + 1) < tokens.Length)
                    {
                        int separatorIndex;
                        string[] idParts;
                        bool moreTokens = true;
                        int recordStart = 0;
                        do
                        {
                            int deviceId = 0;
                            int txNo = 0;
                            string monitorName = String.Empty;
                            if (moreTokens)
                            {
                                int payloadIndex = recordStart;
                                int tokenIndex = recordStart + (commonTokens + 1);
                                do
                                {
                                    if (tokenIndex < tokens.Length)
                                    {
                                        int part;
                                        switch (payloadIndex % 2)
                                        {
                                            case 0:
                                                // The pair is split at the first ';' only. "12;3"
                                                // gives deviceId 12 and txNo 3, while "12;3;4"
                                                // leaves "3;4" as the second part, which fails to
                                                // parse and ends the list.
                                                separatorIndex = tokens[tokenIndex].IndexOf(";");
                                                if (separatorIndex == -1)
                                                {
                                                    return list;
                                                }
                                                idParts = new string[]{ tokens[tokenIndex].Substring(0, separatorIndex), tokens[tokenIndex].Substring(separatorIndex + 1) };
                                                part = 0;
                                                if (!int.TryParse(idParts[part], out deviceId))
                                                {
                                                    return list;
                                                }
                                                // ++part moves to index 1 before the lookup, so this
                                                // parses the text after the separator.
                                                if (!int.TryParse(idParts[++part], out txNo))
                                                {
                                                    return list;
                                                }
                                                break;

                                            case 1:
                                                monitorName = tokens[tokenIndex];
                                                break;
                                        }
                                        // A record is complete once its name arrives; deviceId and
                                        // txNo hold the values from the pair token just before it.
                                        if (!String.IsNullOrEmpty(monitorName))
                                        {
                                            list.Add(MonitorListItem.Factory(deviceId, deviceId, txNo, monitorName));
                                            monitorName = String.Empty;
                                        }
                                    }
                                    else
                                    {
                                        moreTokens = false;
                                    }
                                    payloadIndex++;
                                    tokenIndex++;
                                }
                                while (moreTokens);
                            }
                            recordStart += 2;
                        }
                        while (moreTokens);
                        if (list.Count != monitorCount)
                        {
                            MapApplication.Log(String.Concat(new object[]{"monitorList->Count [", list.Count, "] != monitorCount [", monitorCount, "]"}), false, false);
                        }
                    }
                }
            }
            MapApplication.Log("", false, true);
            return list;
        }

        /// <summary>
        /// Fetches the map list with a GET. After the count, the reply holds one numeric map id per
        /// token. For example, with three common tokens, tokens[3]="2", tokens[4]="7" and
        /// tokens[5]="9" yield maps 7 and 9. A non-numeric token, including an empty one left by a
        /// trailing "|", logs the token and returns the maps read so far.
        /// </summary>
        public List<MapListItem> QueryMapList(QUARALORSessionMgr session)
        {
            MapApplication.Log(new object[]{"QUARALORNetworkLink::Maps_t^ QUARALORNetworkLink::QueryMapList(QUARALORSessionMgr^ session=\"",session,"\")"}, true, false);
            List<MapListItem> list = new List<MapListItem>();
            string url = String.Concat(new String[]{session.RootURL, m_commands[Cmd.Cmd_GetMaps].pageName});
            String[] tokens = GetResponseTokens_v4(session, url);
            if (tokens != null)
            {
                int commonTokens = GetCommonTokens(tokens);
                if (0 < commonTokens)
                {
                    int firstMapIndex = commonTokens + 1;
                    if (firstMapIndex < tokens.Length)
                    {
                        int mapCount = 0;
                        if (int.TryParse(tokens[commonTokens], out mapCount) && mapCount > 0 && firstMapIndex < tokens.Length)
                        {
                            bool moreTokens = true;
                            int startIndex = firstMapIndex;
                            do
                            {
                                int mapId = 0;
                                if (moreTokens)
                                {
                                    // Starting at the first id, the inner loop reads every
                                    // remaining token, so the outer loop never starts a second
                                    // pass.
                                    int tokenIndex = startIndex;
                                    do
                                    {
                                        if (tokenIndex < tokens.Length)
                                        {
                                            if (!int.TryParse(tokens[tokenIndex], out mapId))
                                            {
                                                MapApplication.Log(String.Concat(new object[]{"[COLUMN_ID] tokens[", tokenIndex, "]=\"", tokens[tokenIndex], "\" cannot be converted to an uint!"}), false, true);
                                                return list;
                                            }
                                            list.Add(MapListItem.Factory(mapId));
                                        }
                                        else
                                        {
                                            moreTokens = false;
                                        }
                                        tokenIndex++;
                                    }
                                    while (moreTokens);
                                }
                                startIndex++;
                            }
                            while (moreTokens);
                            if (list.Count != mapCount)
                            {
                                MapApplication.Log(String.Concat(new object[]{"mapList->Count [", list.Count, "] != mapCount [", mapCount, "]"}), false, false);
                            }
                        }
                    }
                }
            }
            MapApplication.Log("", false, true);
            return list;
        }

        /// <summary>
        /// Fetches one map's XML with a GET carrying the map id in the query string, and reads the
        /// body as UTF-8. Returns null for an empty body, a content type other than exactly
        /// "text/xml", or a WebException, which is logged. Exceptions from XML parsing are not
        /// caught and reach the caller.
        /// </summary>
        public MapDocument QueryMapData(QUARALORSessionMgr session, MapListItem item)
        {
            MapApplication.Log(new object[]{"MapDocument^ QUARALORNetworkLink::QueryMapData(QUARALORSessionMgr^ session=\"",session,"\", MapListItem^ item=\"",item,"\")"}, true, false);
            HttpWebResponse response = null;
            StreamReader reader = null;
            try
            {
                PostParameters parameters = new PostParameters();
                parameters.Add_v4("map", item.ID.ToString());
                string requestURL = String.Concat(new String[]{session.RootURL, m_commands[Cmd.Cmd_GetMapData].pageName,"?",parameters.ParameterString_v4});
                HttpWebRequest request = WebRequest.Create(requestURL) as HttpWebRequest;
                if (null == request)
                {
                    MapApplication.Log("request is nullptr", false, true);
                    return null;
                }
                request.Method = "GET";
                // A new cookie container per request carries the session cookie. Cookies set by
                // the reply land in this container only and are not stored back in the session.
                request.CookieContainer = new CookieContainer();
                request.CookieContainer.Add(session.Cookie);
                response = request.GetResponse() as HttpWebResponse;
                if (null == response)
                {
                    MapApplication.Log("response is nullptr!", false, true);
                    return null;
                }
                reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
                String readData = reader.ReadToEnd();
                String contentType = response.ContentType;
                // The reply is read in full and closed before any parsing, and the locals are
                // nulled so the finally block does not close them a second time.
                response.Close();
                response = null;
                reader.Close();
                reader = null;
                if (String.IsNullOrEmpty(readData))
                {
                    MapApplication.Log("readData is empty!", false, true);
                    return null;
                }
                MapApplication.Log(readData, false, false);
                // This is a plain string comparison, so a header with parameters such as
                // "text/xml; charset=utf-8" does not match and the map is rejected.
                if (contentType != "text/xml")
                {
                    MapApplication.Log("contentType != \"text/xml\"!", false, true);
                    return null;
                }
                // The namespace manager binds XmlNS_Consts.Prefix to "urn:inm" before reading, so
                // elements that use that prefix parse without declaring it in the reply.
                NameTable nameTable = new NameTable();
                XmlNamespaceManager manager = new XmlNamespaceManager(nameTable);
                manager.AddNamespace(XmlNS_Consts.Prefix, "urn:inm");
                XmlParserContext context = new XmlParserContext(null, manager, null, XmlSpace.None);
                // XmlNodeType.Element together with the context makes the reader take the text as
                // an element fragment, resolving prefixes against that namespace manager.
                XmlTextReader xmlReader = new XmlTextReader(readData, XmlNodeType.Element, context);
                xmlReader.WhitespaceHandling = WhitespaceHandling.None;
                // With no resolver set, external DTDs or entities named in the reply are not
                // fetched.
                xmlReader.XmlResolver = null;
                XmlDocument xmlDoc = new XmlDocument(nameTable);
                // The document is built on the same NameTable as the reader, so both share one set
                // of atomized names.
                xmlDoc.Load(xmlReader);
                return MapDocument.Factory(xmlDoc);
            }
            catch (WebException exc)
            {
                MapApplication.Log(String.Concat(new object[]{exc.Message,"\nStack trace ", exc.StackTrace}), false, false);
            }
            finally
            {
                // Closes the reply when reading it failed before the close above.
                if (reader != null)
                {
                    reader.Close();
                }
                if (response != null)
                {
                    response.Close();
                }
            }
            // Reached only after a WebException; successful and rejected replies return earlier
            // inside the try.
            MapApplication.Log("", false, true);
            return null;
        }

        /// <summary>
        /// Creates a new map on the server with mapName as its title, sent by GET in the query
        /// string. newMapId is set to 0 first and then parsed from the token after the three common
        /// ones. It stays 0 when the reply is null, has fewer than five tokens, or that token is
        /// not an integer. The status code is left in StatusCode but is not checked here.
        /// </summary>
        public void CreateDashboardMap(QUARALORSessionMgr session, ref int newMapId, string mapName)
        {
            MapApplication.Log(new object[]{"void QUARALORNetworkLink::CreateDashboardMap(QUARALORSessionMgr^ session=\"",session,"\", int% newMapId=\"",newMapId,"\", System::String^ mapName=\"",mapName,"\")"});
            newMapId = 0;
            PostParameters parameters = new PostParameters();
            parameters.Add_v4("title", mapName);
            string requestURL = String.Concat(new String[]{session.RootURL, m_commands[Cmd.Cmd_CreateMap].pageName,"?",parameters.ParameterString_v4});
            String[] tokens = GetResponseTokens_v4(session, requestURL);
            if (tokens != null)
            {
                int commonTokens = GetCommonTokens(tokens);
                if (0 < commonTokens && (commonTokens + 1) < tokens.Length)
                {
                    int.TryParse(tokens[commonTokens], out newMapId);
                }
            }
        }

        /// <summary>
        /// Uploads a whole map document by POST. The id attribute of the "map" element is sent as
        /// "id" and the full outer XML as "data", both in the request body rather than the URL.
        /// When the id is "0", the first payload token of the reply is written back into the
        /// attribute, so the caller's document then carries the id the server returned. Without an
        /// id attribute nothing is sent.
        /// </summary>
        public void SaveDashboardMap(QUARALORSessionMgr session, XmlDocument xmlDoc)
        {
            MapApplication.Log(new object[]{"void QUARALORNetworkLink::SaveDashboardMap(QUARALORSessionMgr^ session=\"",session,"\", System::Xml::XmlDocument^ xmlDoc=\"",xmlDoc,"\")"}, true, false);
            string outerXml = xmlDoc.OuterXml;
            MapApplication.Log(String.Concat(new object[]{"\"",outerXml,"\""}), false, false);
            // xmlDoc["map"] is the first child element named "map", which is the root when it has
            // that name. If no such element exists, the indexer yields null and the Attributes
            // access throws NullReferenceException.
            XmlAttribute attribute = xmlDoc["map"].Attributes["id"];
            if (attribute != null)
            {
                string mapId = attribute.Value;
                PostParameters parameters = new PostParameters();
                parameters.Add_v4("id", mapId);
                parameters.Add_v4("data", outerXml);
                string requestURL = String.Concat(new String[]{session.RootURL, m_commands[Cmd.Cmd_SaveMap].pageName});
                string requestParams = parameters.ParameterString_v4;
                MapApplication.Log(String.Concat(new object[]{"\"",requestURL,"\""}), false, false);
                String[] tokens = GetResponseTokens_v4(session, requestURL, requestParams);
                if (tokens != null)
                {
                    int commonTokens = GetCommonTokens(tokens);
                    // The string == here compares contents. The length test needs only four
                    // tokens, one more than the common ones: tokens "S","V","M","15" set the id to
                    // "15". The status code is not consulted.
                    if ("0" == mapId && (commonTokens + 1) <= tokens.Length)
                    {
                        attribute.Value = tokens[commonTokens];
                    }
                }
            }
            MapApplication.Log("", false, true);
        }

        /// <summary>
        /// Deletes a map with a GET carrying its id. The reply only goes through GetCommonTokens,
        /// so StatusCode shows the outcome; nothing is returned.
        /// </summary>
        public void DeleteDashboardMap(QUARALORSessionMgr session, int mapId)
        {
            MapApplication.Log(new object[]{"void QUARALORNetworkLink::DeleteDashboardMap(QUARALORSessionMgr^ session=\"",session,"\", int mapId=\"",mapId,"\")"});
            PostParameters parameters = new PostParameters();
            parameters.Add_v4("id", mapId.ToString());
            string requestURL = String.Concat(new String[]{session.RootURL, m_commands[Cmd.Cmd_DeleteMap].pageName,"?",parameters.ParameterString_v4});
            String[] tokens = GetResponseTokens_v4(session, requestURL);
            if (tokens != null)
            {
                GetCommonTokens(tokens);
            }
        }

        /// <summary>
        /// Uploads icon bytes by POST with the v4 parameter text: "icon" set to 1, the data and the
        /// file name. If the status is not Misc_Consts.StatusCode_FAIL, the icon list is fetched
        /// again and the Hash and Flags of the entry with the same ID are copied into item. That
        /// list query resets the status fields, so afterwards StatusCode reflects the list reply
        /// rather than the upload.
        /// </summary>
        public void SendIconToDashboard_v4(QUARALORSessionMgr session, IconListItem item, byte[] iconData)
        {
            MapApplication.Log(new object[]{"void QUARALORNetworkLink::SendIconToDashboard_v4(QUARALORSessionMgr^ session=\"",session,"\", IconListItem^ item=\"",item,"\", IconData_t^ iconData=\"",iconData,"\")"});
            PostParameters parameters = new PostParameters();
            parameters.Add_v4("icon", "1");
            parameters.Add_v4("data", iconData);
            parameters.Add_v4("file", item.FileName);
            string requestURL = String.Concat(new String[]{session.RootURL, m_commands[Cmd.Cmd_ImportImageData].pageName});
            String[] tokens = GetResponseTokens_v4(session, requestURL, parameters.ParameterString_v4);
            if (tokens != null)
            {
                GetCommonTokens(tokens);
                // A null reply skips the refresh. Any status code other than the FAIL constant
                // leads to the refresh below.
                if (Misc_Consts.StatusCode_FAIL != m_statusCode)
                {
                    foreach (IconListItem it in QueryIconList(session))
                    {
                        // Matching is by ID, so item.ID must already name the icon on the server.
                        // When no entry matches, item is left unchanged.
                        if (it.ID == item.ID)
                        {
                            item.Hash = it.Hash;
                            item.Flags = it.Flags;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Performs the same upload and refresh as SendIconToDashboard_v4, but sends the parameters
        /// as multipart/form-data through the v5 format and GetResponseTokens_v5.
        /// </summary>
        public void SendIconToDashboard_v5(QUARALORSessionMgr session, IconListItem item, byte[] iconData)
        {
            MapApplication.Log(new object[]{"void QUARALORNetworkLink::SendIconToDashboard_v5(QUARALORSessionMgr^ session=\"",session,"\", IconListItem^ item=\"",item,"\", IconData_t^ iconData=\"",iconData,"\")"});
            PostParameters parameters = new PostParameters();
            // The boundary is a run of dashes plus the current tick count in hex. The same string
            // goes to GetResponseTokens_v5, so the Content-Type header names the boundary the body
            // uses.
            parameters.Boundary = "----------------------------" + System.DateTime.Now.Ticks.ToString("x");
            parameters.Add_v5("icon", "1");
            parameters.Add_v5("data", iconData);
            parameters.Add_v5("file", item.FileName);
            string requestURL = String.Concat(new String[]{session.RootURL, m_commands[Cmd.Cmd_ImportImageData].pageName});
            String[] tokens = GetResponseTokens_v5(session, requestURL, parameters.ParameterString_v5, parameters.Boundary);
            if (tokens != null)
            {
                GetCommonTokens(tokens);
                if (Misc_Consts.StatusCode_FAIL != m_statusCode)
                {
                    foreach (IconListItem it in QueryIconList(session))
                    {
                        if (it.ID == item.ID)
                        {
                            item.Hash = it.Hash;
                            item.Flags = it.Flags;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uploads image bytes like SendIconToDashboard_v4, but without the "icon" parameter. After
        /// a non-FAIL status, the image list is read again and only Hash is copied from the entry
        /// with the matching ID.
        /// </summary>
        public void SendImageToDashboard_v4(QUARALORSessionMgr session, ImageListItem item, byte[] imageData)
        {
            MapApplication.Log(new object[]{"void QUARALORNetworkLink::SendImageToDashboard_v4(QUARALORSessionMgr^ session=\"",session,"\", ImageListItem^ item=\"","\", ImageData_t^ imageData=\"","\")"});
            PostParameters parameters = new PostParameters();
            parameters.Add_v4("data", imageData);
            parameters.Add_v4("file", item.FileName);
            string requestURL = String.Concat(new String[]{session.RootURL, m_commands[Cmd.Cmd_ImportImageData].pageName});
            String[] tokens = GetResponseTokens_v4(session, requestURL, parameters.ParameterString_v4);
            if (tokens != null)
            {
                GetCommonTokens(tokens);
                if (Misc_Consts.StatusCode_FAIL != m_statusCode)
                {
                    foreach (ImageListItem it in QueryImageList(session))
                    {
                        if (it.ID == item.ID)
                        {
                            item.Hash = it.Hash;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Multipart version of SendImageToDashboard_v4, with a fresh tick-based boundary as in
        /// SendIconToDashboard_v5. Its refresh likewise overwrites the status fields with those of
        /// the list reply.
        /// </summary>
        public void SendImageToDashboard_v5(QUARALORSessionMgr session, ImageListItem item, byte[] imageData)
        {
            MapApplication.Log(new object[]{"void QUARALORNetworkLink::SendImageToDashboard_v5(QUARALORSessionMgr^ session=\"",session,"\", ImageListItem^ item=\"","\", ImageData_t^ imageData=\"","\")"});
            PostParameters parameters = new PostParameters();
            parameters.Boundary = "----------------------------" + System.DateTime.Now.Ticks.ToString("x");
            parameters.Add_v5("data", imageData);
            parameters.Add_v5("file", item.FileName);
            string requestURL = String.Concat(new String[]{session.RootURL, m_commands[Cmd.Cmd_ImportImageData].pageName});
            String[] tokens = GetResponseTokens_v5(session, requestURL, parameters.ParameterString_v5, parameters.Boundary);
            if (tokens != null)
            {
                GetCommonTokens(tokens);
                if (Misc_Consts.StatusCode_FAIL != m_statusCode)
                {
                    foreach (ImageListItem it in QueryImageList(session))
                    {
                        if (it.ID == item.ID)
                        {
                            item.Hash = it.Hash;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Status code of the most recent reply that GetCommonTokens parsed; after an upload this
        /// is the code of its follow-up list query.
        /// </summary>
        public int StatusCode
        {
            get
            {
                return m_statusCode;
            }
        }
        /// <summary>
        /// Second token of the most recent parsed reply, or 0 when that token was not an integer.
        /// </summary>
        public int InterfaceVersion
        {
            get
            {
                return m_interfaceVersion;
            }
        }
        /// <summary>
        /// Third token of the most recent parsed reply, or the WebException message stored by
        /// Initialize; null before any reply has been parsed.
        /// </summary>
        public string StatusMessage
        {
            get
            {
                return m_statusMessage;
            }
        }

        /// <summary>
        /// Registers the page name for each command. Cmd_AddImage and Cmd_ImportImageData share one
        /// page, and Cmd_COUNT has no entry.
        /// </summary>
        private void InitializeComponent()
        {
            m_commands = new Dictionary<Cmd, Command>();
            m_commands[Cmd.Cmd_GetInterfaceVersion] = new Command("ext_map.interfaceversion.xsi");
            m_commands[Cmd.Cmd_GetGroups] = new Command("ext_group.list.xsi");
            m_commands[Cmd.Cmd_GetDevices] = new Command("ext_device.list.xsi");
            m_commands[Cmd.Cmd_GetGateways] = new Command("ext_gateway.list.xsi");
            m_commands[Cmd.Cmd_CreateMap] = new Command("ext_map.create.xsi");
            m_commands[Cmd.Cmd_DeleteMap] = new Command("ext_map.delete.xsi");
            m_commands[Cmd.Cmd_AddImage] = new Command("ext_map.importimage.xsi");
            m_commands[Cmd.Cmd_GetIcons] = new Command("ext_map.iconlist.xsi");
            m_commands[Cmd.Cmd_GetImages] = new Command("ext_map.imagelist.xsi");
            m_commands[Cmd.Cmd_GetMaps] = new Command("ext_map.maplist.xsi");
            m_commands[Cmd.Cmd_GetMapData] = new Command("ext_map.mapdata.xsi");
            m_commands[Cmd.Cmd_GetPngData] = new Command("ext_map.imagedata.xsi");
            m_commands[Cmd.Cmd_SaveMap] = new Command("ext_map.store.xsi");
            m_commands[Cmd.Cmd_ImportImageData] = new Command("ext_map.importimage.xsi");
            m_commands[Cmd.Cmd_GetMonitors] = new Command("ext_monitor.list.xsi");
        }

        /// <summary>
        /// POST variant: writes requestParams as ASCII into the request body, then parses the reply
        /// like the GET overload. Returns the tokens, or null for an empty body or for a
        /// WebException whose status WebExceptionHandler does not rethrow. ConnectionClosed and
        /// ConnectFailure reach the caller as exceptions.
        /// </summary>
        private String[] GetResponseTokens_v4(QUARALORSessionMgr session, String requestURL, string requestParams)
        {
            MapApplication.Log(new object[]{"array<System::String^>^ QUARALORNetworkLink::GetResponseTokens_v4(QUARALORSessionMgr^ session=\"",session,"\", System::String^ requestURL=\"",requestURL,"\", System::String^ requestParams=\"",requestParams,"\")"}, 0, true, false);
            HttpWebRequest request = null;
            string dataOut = null;
            HttpWebResponse response = null;
            string[] tokens = null;
            StreamReader reader = null;
            StreamWriter writer = null;
            string[] separator = null;
            try
            {
                request = WebRequest.Create(requestURL) as HttpWebRequest;
                if (null == request)
                {
                    MapApplication.Log("request == nullptr!", 0, false, true);
                    return null;
                }
                request.Method = "POST";
                request.CookieContainer = new CookieContainer();
                request.CookieContainer.Add(session.Cookie);
                // The writer is closed before GetResponse so the whole body is flushed into the
                // request stream before the reply is requested.
                writer = new StreamWriter(request.GetRequestStream(), Encoding.ASCII);
                writer.Write(requestParams);
                writer.Close();
                writer = null;
                // GetResponse throws WebException for HTTP error statuses and network failures.
                // Those go to the catch below instead of reaching the null check.
                response = request.GetResponse() as HttpWebResponse;
                if (null == response)
                {
                    MapApplication.Log("response == nullptr!", 0, false, true);
                    return null;
                }
                // ASCII decoding turns bytes above 127 into '?', so non-ASCII text survives only
                // if it arrives percent-encoded for the UrlDecode below.
                reader = new StreamReader(response.GetResponseStream(), Encoding.ASCII);
                String readData = reader.ReadToEnd();
                // The reply is closed as soon as its body is read, and the locals are nulled so
                // the finally block skips them.
                response.Close();
                response = null;
                reader.Close();
                reader = null;
                if (String.IsNullOrEmpty(readData))
                {
                    MapApplication.Log("readData is empty!", 0, false, true);
                    return null;
                }
                dataOut = String.Empty;
                // Decoding happens before splitting. A "%7C" inside a field therefore becomes "|"
                // and splits that field into two tokens, and '+' becomes a space.
                dataOut = HttpUtility.UrlDecode(readData);
                if (String.IsNullOrEmpty(dataOut))
                {
                    MapApplication.Log("dataOut is empty!", 0, false, true);
                    return null;
                }
                MapApplication.Log("dataOut=\"" + dataOut + "\"", 0, false, false);
                separator = new string[] { "|" };
                // StringSplitOptions.None keeps empty tokens, so "a||b" yields three tokens and
                // empty fields keep their column positions for the list parsers.
                tokens = dataOut.Split(separator, StringSplitOptions.None);
                int commonTokens = 3;
                // Fewer than three tokens cannot hold status, version and message. The exception
                // thrown here goes to the catch below, where WebExceptionHandler rethrows it
                // because its status is ConnectionClosed.
                if (tokens.Length < commonTokens)
                {
                    throw new WebException("Connection Closed.", WebExceptionStatus.ConnectionClosed);
                }
                MapApplication.Log(new object[] { "tokens=\"", tokens, "\"" }, 0, false, true);
                return tokens;
            }
            catch (WebException exc)
            {
                // Other statuses, such as ProtocolError for an HTTP error reply, are only logged,
                // and the method falls through to return null.
                WebExceptionHandler(exc);
            }
            finally
            {
                // Closes the reply when reading it failed before the close above.
                if (reader != null)
                {
                    reader.Close();
                }
                if (response != null)
                {
                    response.Close();
                }
            }
            MapApplication.Log("Returns in error!", 0, false, true);
            return null;
        }

        /// <summary>
        /// GET variant for requests whose parameters, if any, are already in requestURL. Decoding,
        /// splitting and error handling match the POST overload.
        /// </summary>
        private String[] GetResponseTokens_v4(QUARALORSessionMgr session, String requestURL)
        {
            MapApplication.Log(new object[]{"array<System::String^>^ QUARALORNetworkLink::GetResponseTokens_v4(QUARALORSessionMgr^ session=\"",session,"\", System::String^ requestURL=\"",requestURL,"\")"}, 0, true, false);
            HttpWebRequest request = null;
            string dataOut = null;
            HttpWebResponse response = null;
            string[] separator = null;
            string[] tokens = null;
            StreamReader reader = null;
            try
            {
                request = WebRequest.Create(requestURL) as HttpWebRequest;
                if (null == request)
                {
                    MapApplication.Log("request == nullptr!", 0, false, true);
                    return null;
                }
                request.Method = "GET";
                request.CookieContainer = new CookieContainer();
                request.CookieContainer.Add(session.Cookie);
                response = request.GetResponse() as HttpWebResponse;
                if (null == response)
                {
                    MapApplication.Log("response == nullptr!", 0, false, true);
                    return null;
                }
                reader = new StreamReader(response.GetResponseStream(), Encoding.ASCII);
                String readData = reader.ReadToEnd();
                response.Close();
                response = null;
                reader.Close();
                reader = null;
                if (String.IsNullOrEmpty(readData))
                {
                    MapApplication.Log("readData is empty!", 0, false, true);
                    return null;
                }
                dataOut = String.Empty;
                dataOut = HttpUtility.UrlDecode(readData);
                if (String.IsNullOrEmpty(dataOut))
                {
                    MapApplication.Log("dataOut is empty!", 0, false, true);
                    return null;
                }
                MapApplication.Log("dataOut=\"" + dataOut + "\"", 0, false, false);
                separator = new String[] { "|" };
                tokens = dataOut.Split(separator, StringSplitOptions.None);
                int commonTokens = 3;
                if (tokens.Length < commonTokens)
                {
                    throw new WebException("Connection Closed.", WebExceptionStatus.ConnectionClosed);
                }
                MapApplication.Log(new object[] { "tokens=\"", tokens, "\"" }, 0, false, true);
                return tokens;
            }
            catch (WebException exc)
            {
                WebExceptionHandler(exc);
            }
            finally
            {
                // Closes the reply when reading it failed before the close above.
                if (reader != null)
                {
                    reader.Close();
                }
                if (response != null)
                {
                    response.Close();
                }
            }
            MapApplication.Log("Returns in error!", 0, false, true);
            return null;
        }

        /// <summary>
        /// Multipart POST variant: sets a multipart/form-data Content-Type that names the boundary,
        /// writes requestParams in UTF-8 and reads the reply in UTF-8. Tokenizing and error
        /// handling match the v4 overloads.
        /// </summary>
        private String[] GetResponseTokens_v5(QUARALORSessionMgr session, String requestURL, string requestParams, string boundary)
        {
            MapApplication.Log(new object[]{"array<System::String^>^ QUARALORNetworkLink::GetResponseTokens_v5(QUARALORSessionMgr^ session=\"",session,"\", System::String^ requestURL=\"",requestURL,"\", System::String^ requestParams=\"",requestParams,"\", System::String^ boundary=\"",boundary,"\")"}, 0, true, false);
            HttpWebRequest request = null;
            string dataOut = null;
            HttpWebResponse response = null;
            string[] tokens = null;
            StreamReader reader = null;
            StreamWriter writer = null;
            string[] separator = null;
            try
            {
                request = WebRequest.Create(requestURL) as HttpWebRequest;
                if (null == request)
                {
                    MapApplication.Log("request == nullptr!", 0, false, true);
                    return null;
                }
                // The header must name the same boundary string that separates the parts inside
                // requestParams, or the server cannot split the body.
                request.ContentType = "multipart/form-data; boundary=" + boundary;
                request.Method = "POST";
                request.CookieContainer = new CookieContainer();
                request.CookieContainer.Add(session.Cookie);
                // UTF8Encoding(false) emits no byte-order mark, which would otherwise precede the
                // first boundary line of the body.
                UTF8Encoding encoding = new UTF8Encoding(false);
                writer = new StreamWriter(request.GetRequestStream(), encoding);
                writer.Write(requestParams);
                writer.Close();
                writer = null;
                response = request.GetResponse() as HttpWebResponse;
                if (null == response)
                {
                    MapApplication.Log("response == nullptr!", 0, false, true);
                    return null;
                }
                reader = new StreamReader(response.GetResponseStream(), encoding);
                String readData = reader.ReadToEnd();
                response.Close();
                response = null;
                reader.Close();
                reader = null;
                if (String.IsNullOrEmpty(readData))
                {
                    MapApplication.Log("readData is empty!", 0, false, true);
                    return null;
                }
                dataOut = String.Empty;
                dataOut = HttpUtility.UrlDecode(readData);
                if (String.IsNullOrEmpty(dataOut))
                {
                    MapApplication.Log("dataOut is empty!", 0, false, true);
                    return null;
                }
                MapApplication.Log("dataOut=\"" + dataOut + "\"", 0, false, false);
                separator = new string[] { "|" };
                tokens = dataOut.Split(separator, StringSplitOptions.None);
                int commonTokens = 3;
                if (tokens.Length < commonTokens)
                {
                    throw new WebException("Connection Closed.", WebExceptionStatus.ConnectionClosed);
                }
                MapApplication.Log(new object[] { "tokens=\"", tokens, "\"" }, 0, false, true);
                return tokens;
            }
            catch (WebException exc)
            {
                WebExceptionHandler(exc);
            }
            finally
            {
                // Closes the reply when reading it failed before the close above.
                if (reader != null)
                {
                    reader.Close();
                }
                if (response != null)
                {
                    response.Close();
                }
            }
            MapApplication.Log("Returns in error!", 0, false, true);
            return null;
        }

        /// <summary>
        /// Fetches a PNG body as bytes with a GET. Returns null unless the content type is exactly
        /// "image/png", the declared length is at least 1, and that many bytes arrive.
        /// WebExceptions are logged and also give null; this method never rethrows them.
        /// </summary>
        private byte[] GetBinaryResponse(QUARALORSessionMgr session, String requestURL)
        {
            MapApplication.Log(new object[]{"QUARALORNetworkLink::BinaryData_t^ QUARALORNetworkLink::GetBinaryResponse(QUARALORSessionMgr^ session=\"",session,"\", System::String^ requestURL=\"",requestURL,"\")"}, 0, true, false);
            HttpWebResponse response = null;
            try
            {
                HttpWebRequest request = WebRequest.Create(requestURL) as HttpWebRequest;
                if (null == request)
                {
                    MapApplication.Log("request == nullptr!", 0, false, true);
                    return null;
                }
                request.Method = "GET";
                request.CookieContainer = new CookieContainer();
                request.CookieContainer.Add(session.Cookie);
                response = request.GetResponse() as HttpWebResponse;
                if (null == response)
                {
                    MapApplication.Log("response == nullptr!", 0, false, true);
                    return null;
                }
                // Exact comparison, so a content type with parameters attached is rejected.
                if (response.ContentType != "image/png")
                {
                    MapApplication.Log("response->ContentType == \"" + response.ContentType + "\"!", 0, false, true);
                    return null;
                }
                // ContentLength is -1 when the server sends no length, so such replies are
                // rejected as well.
                if (response.ContentLength < 1L)
                {
                    MapApplication.Log("response->ContentLength == \"" + response.ContentLength + "\"!", 0, false, true);
                    return null;
                }
                // Caps the number of Read calls so a stream that keeps returning small chunks
                // cannot hold the loop indefinitely.
                int maxReads = 1000;
                // The buffer is the declared length capped at 65535. A 100000-byte body gives a
                // 65535-byte buffer and at least two reads; a 300-byte body gives a 300-byte
                // buffer.
                int bufferSize = (response.ContentLength < 65535L) ? ((int)response.ContentLength) : 65535;
                Stream responseStream = response.GetResponseStream();
                byte[] data = new byte[0];
                byte[] buffer = new byte[bufferSize];
                // Reading stops once ContentLength bytes have been collected, after 1000 reads, or
                // when the stream ends (Read returns 0) before the full length arrives.
                for (int i = 0; (i < maxReads) && (data.Length < response.ContentLength); i++)
                {
                    // Read may return fewer bytes than the buffer holds, so only the first length
                    // bytes are appended.
                    int length = responseStream.Read(buffer, 0, buffer.Length);
                    if (length > 0)
                    {
                        int offset = data.Length;
                        int newSize = offset + length;
                        // data is grown by copying into a larger array on each read, and the new
                        // chunk is written starting at the old end.
                        Array.Resize<byte>(ref data, newSize);
                        Array.Copy(buffer, 0, data, offset, length);
                    }
                    else
                    {
                        // A return of 0 means the stream ended; the length check after the loop
                        // decides whether the body was complete.
                        break;
                    }
                }
                // A body shorter than ContentLength is incomplete and not returned as the image.
                bool incomplete = data.Length < response.ContentLength;
                response.Close();
                response = null;
                if (incomplete)
                {
                    MapApplication.Log("readData is incomplete!", 0, false, true);
                    return null;
                }
                return data;
            }
            catch (WebException exc)
            {
                MapApplication.Log(String.Concat(new object[]{exc.Message,"\nStack trace ", exc.StackTrace}), 0, false, true);
            }
            finally
            {
                if (response != null)
                {
                    response.Close();
                }
            }
            MapApplication.Log("Returns in error!", 0, false, true);
            return null;
        }

        /// <summary>
        /// Reads the three leading tokens into the shared status fields and returns 3. That value
        /// is the index of the first payload token, which the list parsers treat as the record
        /// count. The fields are reset first, so a token that is not an integer leaves its field at
        /// 0. With fewer than three tokens the method returns 0, and callers that test for a
        /// positive result skip parsing.
        /// </summary>
        private int GetCommonTokens(String[] tokens)
        {
            MapApplication.Log(new object[]{"int QUARALORNetworkLink::GetCommonTokens(array<System::String^>^ tokens=\"",tokens,"\")"});
            m_statusCode = 0;
            m_interfaceVersion = 0;
            m_statusMessage = null;
            if (tokens.Length < 3)
            {
                return 0;
            }
            for (int i = 0; i < 3; i++)
            {
                string token = tokens[i];
                switch (i)
                {
                    case 0:
                        int.TryParse(token, out m_statusCode);
                        break;
                    case 1:
                        int.TryParse(token, out m_interfaceVersion);
                        break;
                    case 2:
                        m_statusMessage = token;
                        break;
                    default:
                        Debug.Assert(false, "preamble is greater than COMMON_TOKEN_MAX!");
                        break;
                }
            }
            return 3;
        }

        /// <summary>
        /// Logs the exception, then rethrows it when its status is ConnectionClosed or
        /// ConnectFailure. Other statuses return normally, so the calling GetResponseTokens method
        /// returns null. As a result, the public query methods other than Initialize can throw
        /// WebException for those two statuses.
        /// </summary>
        private void WebExceptionHandler(WebException exc)
        {
            MapApplication.Log(new object[]{"void QUARALORNetworkLink::WebExceptionHandler(System::Net::WebException^ exc=\"",exc,"\")"}, 0, true, false);
            MapApplication.Log(String.Concat(new object[]{exc.Message, "Stack trace ", exc.StackTrace}), 0, false, false);
            switch (exc.Status)
            {
                case WebExceptionStatus.ConnectionClosed:
                case WebExceptionStatus.ConnectFailure:
                    MapApplication.Log("", false, true);
                    throw exc;
            }
            MapApplication.Log("", 0, false, true);
        }

        /// <summary>
        /// Holds the page name for one command; it is appended to session.RootURL to form a request
        /// URL.
        /// </summary>
        private class Command
        {
            public string pageName;

            public Command(string aPageName)
            {
                pageName = aPageName;
            }
        }

        /// <summary>
        /// Request kinds used as keys of m_commands. Cmd_COUNT equals the number of members
        /// declared before it, which is 15.
        /// </summary>
        private enum Cmd
        {
            Cmd_GetInterfaceVersion,
            Cmd_GetGroups,
            Cmd_GetDevices,
            Cmd_GetGateways,
            Cmd_CreateMap,
            Cmd_DeleteMap,
            Cmd_AddImage,
            Cmd_GetIcons,
            Cmd_GetImages,
            Cmd_GetMaps,
            Cmd_GetMapData,
            Cmd_GetPngData,
            Cmd_SaveMap,
            Cmd_ImportImageData,
            Cmd_GetMonitors,
            Cmd_COUNT = 15
        }
    }
}
