// Stands in for SMO's server enumeration, which Mono lacks.
using System;
using System.Data;
using System.Net.Sockets;
using System.Text;

namespace Microsoft.SqlServer.Management.Smo
{
    public static class SmoApplication
    {
        /// <summary>
        /// Ignores localOnly, which in SMO limits results to local servers, and gives only a Name
        /// column, unlike SMO's fuller table.
        /// </summary>
        public static DataTable EnumAvailableSqlServers(bool localOnly)
        {
            DataTable table = new DataTable();
            table.Columns.Add("Name");
            UdpClient client = new UdpClient();
            client.EnableBroadcast = true;
            client.Send(new byte[] { 2 }, 1, Environment.GetEnvironmentVariable("SQLBROWSER_ADDRESS") ?? "255.255.255.255", 1434);
            byte[] reply = new byte[65535];
            while (client.Client.Poll(1000000, SelectMode.SelectRead))
            {
                client.Client.Receive(reply);
                // 0x05, a two-byte length, then ServerName;S;InstanceName;I;...;; each
                string text = Encoding.ASCII.GetString(reply, 3, reply[1] | reply[2] << 8);
                foreach (string instance in text.Split(new string[] { ";;" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] fields = instance.Split(';');
                    table.Rows.Add(fields[3] == "MSSQLSERVER" ? fields[1] : fields[1] + "\\" + fields[3]);
                }
            }
            return table;
        }
    }
}
