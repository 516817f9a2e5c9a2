using System;
using System.Collections.Generic;
using System.Net;
using DalrovoPcKit;
using Sigma.Model.Data;

namespace Sigma.Model.Network
{
    /// <summary>
    /// The Wi-Fi of the unit: the stored credentials and the network calls.
    /// </summary>
    public class NetworkViewMind
    {
        public ManagedSetting<NetworkCredentialData> NetworkCredentialStorage { get; private set; }
        public NetworkSetup NetworkSetup { get; private set; }

        public NetworkViewMind(ManagedSetting<NetworkCredentialData> credentialStorage)
        {
            NetworkCredentialStorage = credentialStorage;
            NetworkSetup = new NetworkSetup(credentialStorage);
            NetworkSetup.JoinRememberedNetwork();
        }
    }

    public class NetworkSetup
    {
        private readonly ManagedSetting<NetworkCredentialData> mCredentials;

        public wificonnstatus ConnectProgress { get; private set; }

        public NetworkSetup(ManagedSetting<NetworkCredentialData> credentials)
        {
            mCredentials = credentials;
        }

        public List<string> GetNetworkList()
        {
            return SimulatedUnit.Instance.ScanNetworks();
        }

        public bool IsSsidOpenNetwork(string ssid)
        {
            return SimulatedUnit.Instance.IsOpenNetwork(ssid);
        }

        public bool IsAlreadyConnectedToNetwork()
        {
            return SimulatedUnit.Instance.ConnectedSsid != null;
        }

        public void SetConnectToNetworkProgress(wificonnstatus status)
        {
            ConnectProgress = status;
        }

        /// <summary>
        /// Joins the network and keeps its name and passkey as the remembered network.
        /// </summary>
        public bool ConnectToNetwork(string ssid, string passkey)
        {
            bool l_ok = SimulatedUnit.Instance.JoinNetwork(ssid, passkey);
            ConnectProgress = l_ok ? wificonnstatus.CONN_CONNECTED : wificonnstatus.CONN_FAILED;
            if (l_ok)
            {
                NetworkCredentialData l_data = mCredentials.FetchData();
                l_data.Ssid = ssid;
                l_data.Passkey = passkey;
                mCredentials.PushDataToMemoryAndFile(l_data);
            }
            return l_ok;
        }

        /// <summary>
        /// Joins the stored network again when it is to be remembered (RemAssocNetw).
        /// </summary>
        public void JoinRememberedNetwork()
        {
            NetworkCredentialData l_data = mCredentials.FetchData();
            if (!l_data.RemAssocNetw || string.IsNullOrEmpty(l_data.Ssid)) { return; }
            bool l_ok = SimulatedUnit.Instance.JoinNetwork(l_data.Ssid, l_data.Passkey);
            ConnectProgress = l_ok ? wificonnstatus.CONN_CONNECTED : wificonnstatus.CONN_FAILED;
        }

        /// <summary>
        /// Signs in to the cloud server over the joined network (its Authentication.aspx answers
        /// a known user with the user's details, anyone else with nothing); the user is kept as
        /// signed in.
        /// </summary>
        public bool SignInToCloud(string server, string user, string password)
        {
            if (!IsAlreadyConnectedToNetwork()) { return false; }
            string l_reply;
            try
            {
                using (WebClient l_client = new WebClient())
                {
                    l_client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                    l_reply = l_client.UploadString("http://" + server + "/Authentication.aspx", "userid=" + Uri.EscapeDataString(user) + "&pw=" + Uri.EscapeDataString(password));
                }
            }
            catch (Exception ex) when (ex is WebException || ex is UriFormatException)
            {
                return false;
            }
            string[] l_fields = l_reply.Trim().Split(',');
            if (l_fields.Length < 2 || l_fields[1] != user) { return false; }
            NetworkCredentialData l_data = mCredentials.FetchData();
            l_data.loggedin = true;
            l_data.CloudUser = user;
            mCredentials.PushDataToMemoryAndFile(l_data);
            return true;
        }

        public void SignOutOfCloud()
        {
            NetworkCredentialData l_data = mCredentials.FetchData();
            l_data.loggedin = false;
            mCredentials.PushDataToMemoryAndFile(l_data);
        }

        /// <summary>
        /// The ad hoc network the unit hosts for a PC to join, null while it hosts none.
        /// </summary>
        public string AdhocNetwork { get { return SimulatedUnit.Instance.AdhocSsid; } }

        public void StartAdhocNetwork(string ssid)
        {
            SimulatedUnit.Instance.HostAdhocNetwork(ssid);
        }

        public void StopAdhocNetwork()
        {
            SimulatedUnit.Instance.HostAdhocNetwork(null);
        }

        /// <summary>
        /// Leaves the network and forgets it.
        /// </summary>
        public void removeNetworks()
        {
            SimulatedUnit.Instance.LeaveNetwork();
            NetworkCredentialData l_data = mCredentials.FetchData();
            l_data.Ssid = string.Empty;
            l_data.Passkey = string.Empty;
            mCredentials.PushDataToMemoryAndFile(l_data);
            ConnectProgress = wificonnstatus.CONN_IDLE;
        }
    }
}
