/*
 * Stand-in for OpenNETCF.Net.NetworkInformation (OpenNETCF Smart Device Framework): the network
 * interfaces of this machine, read through System.Net.NetworkInformation.
 */
using System.Net;
using System.Net.Sockets;
using Sys = System.Net.NetworkInformation;

namespace OpenNETCF.Net.NetworkInformation
{
    public enum NetworkInterfaceType
    {
        Unknown,
        Ethernet,
        Wireless80211
    }

    public interface INetworkInterface
    {
        NetworkInterfaceType NetworkInterfaceType { get; }
        IPAddress CurrentIpAddress { get; }
        PhysicalAddress GetPhysicalAddress();
    }

    public class PhysicalAddress
    {
        private readonly byte[] address;

        public PhysicalAddress(byte[] address)
        {
            this.address = address;
        }

        public byte[] GetAddressBytes()
        {
            return (byte[])address.Clone();
        }
    }

    public class NetworkInterface : INetworkInterface
    {
        private readonly Sys.NetworkInterface nic;

        private NetworkInterface(Sys.NetworkInterface nic)
        {
            this.nic = nic;
        }

        /// <summary>
        /// Every interface is wrapped as this plain class, whereas OpenNETCF returns its wireless
        /// subclasses for wireless adapters.
        /// </summary>
        public static INetworkInterface[] GetAllNetworkInterfaces()
        {
            Sys.NetworkInterface[] nics = Sys.NetworkInterface.GetAllNetworkInterfaces();
            INetworkInterface[] result = new INetworkInterface[nics.Length];
            for (int i = 0; i < nics.Length; i++)
                result[i] = new NetworkInterface(nics[i]);
            return result;
        }

        /// <summary>
        /// Types other than Ethernet and Wi-Fi, loopback included, come back as Unknown here;
        /// OpenNETCF's enum has the other interface types as well.
        /// </summary>
        public NetworkInterfaceType NetworkInterfaceType
        {
            get
            {
                switch (nic.NetworkInterfaceType)
                {
                    case Sys.NetworkInterfaceType.Ethernet:
                        return NetworkInterfaceType.Ethernet;
                    case Sys.NetworkInterfaceType.Wireless80211:
                        return NetworkInterfaceType.Wireless80211;
                    default:
                        return NetworkInterfaceType.Unknown;
                }
            }
        }

        public IPAddress CurrentIpAddress
        {
            get
            {
                foreach (Sys.UnicastIPAddressInformation a in nic.GetIPProperties().UnicastAddresses)
                {
                    if (a.Address.AddressFamily == AddressFamily.InterNetwork)
                        return a.Address;
                }
                return IPAddress.Any;
            }
        }

        public PhysicalAddress GetPhysicalAddress()
        {
            return new PhysicalAddress(nic.GetPhysicalAddress().GetAddressBytes());
        }
    }
}
