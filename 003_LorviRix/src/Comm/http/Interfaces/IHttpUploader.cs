/*
 * Starts an upload asynchronously, cancellable by token, and yields an upload result.
 */
using System.Threading;
using System.Threading.Tasks;

namespace LorviRix.Comm.http.Interfaces
{
    public interface IHttpUploader
    {
        Task<HttpUploadResult> StartUpload(CancellationToken cancellationToken);
    }
}
