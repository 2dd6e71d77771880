/*
 * Adds a PatchAsync extension to HttpClient that builds a PATCH request from the URI and body and
 * sends it through SendAsync with the caller's cancellation token.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

namespace BRARENEX.Worker.Dns
{
    public static class Extention
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static async Task<HttpResponseMessage> PatchAsync(this HttpClient client, string requestUri,
            HttpContent content, CancellationToken cancellationToken)
        {
            var request = new HttpRequestMessage(new HttpMethod("PATCH"), requestUri) { Content = content };
            return await client.SendAsync(request, cancellationToken);
        }
    }
}
