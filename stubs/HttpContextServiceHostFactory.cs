// Stand-in for ASP.NET compatibility mode, which Mono's WCF lacks: gives each call an HttpContext of this site.
using System;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.Web;
using System.Web.Compilation;
using System.Web.Hosting;
namespace DownloadFileInChunk.Web.Service
{
    public class HttpContextServiceHostFactory : ServiceHostFactory, IDispatchMessageInspector
    {
        public override ServiceHostBase CreateServiceHost(string service, Uri[] baseAddresses)
        {
            var host = new ServiceHost(BuildManager.GetType(service, true), baseAddresses);
            host.Opened += delegate {
                foreach (ChannelDispatcher channel in host.ChannelDispatchers)
                    foreach (EndpointDispatcher endpoint in channel.Endpoints)
                        endpoint.DispatchRuntime.MessageInspectors.Add(this);
            };
            return host;
        }
        public object AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext context)
        {
            // A fresh context whose output is discarded, not the incoming request that ASP.NET
            // compatibility mode gives as HttpContext.Current.
            HttpContext.Current = new HttpContext(new SimpleWorkerRequest("", "", TextWriter.Null));
            return null;
        }
        public void BeforeSendReply(ref Message reply, object state) { }
    }
}
