// Stand-in for the maker's AO.Utils secure pipe server. On Windows it would put an access list on
// the pipe; here it adds nothing to PipeServer.
namespace AO.Utils
{
	public class PipeSecureServer : PipeServer
	{
		public PipeSecureServer(string pipeName) : base(pipeName)
		{
		}
	}
}
