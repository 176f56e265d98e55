/*
 * Runs the server process from start to finish. It reads the host and port, registers one TCP
 * channel, and registers the facade classes as single-call services. It then publishes one shared
 * event object whose login and logout events print to the console, and blocks forever. Every
 * exposed URI is a type's full name.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.Threading;
using BusinessFacade.His;
using Sylatro.LoggingService;

namespace HisServer
{
    /// <summary>
    /// 启动后台服务：在App.config所指的地址和端口上打开TcpChannel，以完整类型名发布BusinessFacadeHis的每个外观类，
    /// 发布RemoteEventFacade并把客户端登录、退出的信息写到控制台；客户端的操作日志写入服务的日志（LogFile或控制台）。
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            string host = ConfigurationManager.AppSettings["Host"];
            // A first command-line argument overrides the configured Port. Either source must
            // parse as an integer, or int.Parse throws and the server never starts.
            int port = args.Length > 0 ? int.Parse(args[0]) : int.Parse(ConfigurationManager.AppSettings["Port"]);

            BinaryServerFormatterSinkProvider serverProvider = new BinaryServerFormatterSinkProvider();
            // The Full level lets the binary formatter accept any serializable type from clients,
            // including object references and delegates that the default Low level rejects.
            serverProvider.TypeFilterLevel = TypeFilterLevel.Full;
            IDictionary props = new Hashtable();
            props["port"] = port;
            props["bindTo"] = host;
            // bindTo fixes the listening address, and machineName fixes the host written into
            // object references handed to clients; both use the configured Host.
            props["machineName"] = host;
            // The false argument is ensureSecurity, so the channel is registered without requiring
            // security.
            ChannelServices.RegisterChannel(new TcpChannel(props, new BinaryClientFormatterSinkProvider(), serverProvider), false);

            int count = 0;
            foreach (Type type in typeof(RemoteEventFacade).Assembly.GetExportedTypes())
            {
                // Abstract classes and open generic types cannot be created per call, and types
                // outside MarshalByRefObject cannot be served by reference. RemoteEventFacade is
                // skipped here because it is published as one instance below.
                if (type.IsClass && !type.IsAbstract && !type.ContainsGenericParameters
                    && typeof(MarshalByRefObject).IsAssignableFrom(type) && type != typeof(RemoteEventFacade))
                {
                    RemotingConfiguration.RegisterWellKnownServiceType(type, type.FullName, WellKnownObjectMode.SingleCall);
                    count++;
                }
            }

            // Assigns the static LogService.LogWriter, so code that logs through it writes to the
            // logger created for "OperationLog".
            LogService.LogWriter = LogService.Createinstance("OperationLog");

            RemoteEventFacade events = new RemoteEventFacade();
            events.onSetClientInfo += delegate(ClientInfo info) { WriteClient("login", info); };
            events.onRemoveClientInfo += delegate(ClientInfo info) { WriteClient("logout", info); };
            // Marshal publishes this one object, so all clients connecting to its URI share it and
            // the two handlers attached above.
            RemotingServices.Marshal(events, typeof(RemoteEventFacade).FullName, typeof(RemoteEventFacade));

            Console.WriteLine("HisServer serves {0} facades and {1} at tcp://{2}:{3}/", count, typeof(RemoteEventFacade).FullName, host, port);
            Console.Out.Flush();
            // Main must not return, since that would end the process together with the channel and
            // the published objects.
            Thread.Sleep(Timeout.Infinite);
        }

        private static void WriteClient(string what, ClientInfo info)
        {
            // Prints one line per event, for example "client login: computer=... user=... ip=...
            // time=...".
            Console.WriteLine("client {0}: computer={1} user={2} ip={3} time={4}", what, info.ComputerName, info.UserName, info.ComputerIP, info.LoginTime);
            Console.Out.Flush();
        }
    }
}
