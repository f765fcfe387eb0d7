using System.ServiceModel;

namespace KactusDiscovery
{
  /// <summary>
  /// Crea el canal WCF hacia el servidor de aplicaciones en net.tcp://host:port/.
  /// </summary>
  public class ServiceWrapper<T>
  {
    public T Channel { get; private set; }

    public ServiceWrapper(string host, string port)
    {
      ChannelFactory<T> factory = new ChannelFactory<T>(new NetTcpBinding(SecurityMode.None),
        new EndpointAddress("net.tcp://" + host + ":" + port + "/"));
      Channel = factory.CreateChannel();
    }
  }
}
