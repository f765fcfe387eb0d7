// Stand-in for the application server: hosts IAppServerService on net.tcp://localhost:PORT/ so that KTlDifor can run here.
using System;
using System.ServiceModel;
using System.Threading;
using KTlDiforBD.ServiceReference;

namespace AppServer
{
  public static class Program
  {
    /// <summary>
    /// Abre el host WCF en el puerto dado, con el mismo binding que usa la librería.
    /// </summary>
    public static ServiceHost Open(int port)
    {
      ServiceHost host = new ServiceHost(typeof(AppServerService));
      host.AddServiceEndpoint(typeof(IAppServerService), new NetTcpBinding(SecurityMode.None), "net.tcp://localhost:" + port + "/");
      host.Open();
      return host;
    }

    public static void Main(string[] args)
    {
      int port = args.Length > 0 ? int.Parse(args[0]) : 8523;
      Open(port);
      Console.WriteLine("AppServer listening on net.tcp://localhost:" + port + "/");
      Thread.Sleep(Timeout.Infinite);
    }
  }
}
