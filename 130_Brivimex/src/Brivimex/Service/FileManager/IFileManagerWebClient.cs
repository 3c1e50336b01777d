/*
 * HTTP file operations implemented by FileManagerWebClient: batch and single upload, download as a
 * stream, and a blocking token request.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace Brivimex.Service.FileManager
{
    public interface IFileManagerWebClient
    {        
        void Upload(IEnumerable<FileUploadDto> files);        
        Task<int> Upload(FileUploadDto file, AuthToken token);
        Task<Stream> DownloadAsync(string fileName, AuthToken token);
        AuthToken GetToken(string login, string password);
    }
}
