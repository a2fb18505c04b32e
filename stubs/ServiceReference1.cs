// Stand-in for the service reference of the ClientServer SOAP web service, a server that can't be had here.
// ClassStatic only creates the client; no operation of it is called.
namespace SeltaBex.ServiceReference1
{
    class ClientServerSoapClient
    {
    }
}
