/*
 * Describes one file for FileManagerWebClient.Upload: Path names the local file whose bytes are
 * sent, while Name, Description, Categories, CorrelationData, Ttl and Traits, when set, become
 * named form parts.
 */
using System;
using Newtonsoft.Json.Linq;

namespace Brivimex.Service.FileManager
{
    public class FileUploadDto
    {
        #region Properties

        public string Name {get;set;}
        public string Description {get;set;}
        public StringCollection Categories {get;set;}
        public FileMetadata Metadata {get;set;}
        public FileTraits Traits {get;set;}
        public JToken CorrelationData {get;set;}
        public string Path {get;set;}
        public TimeSpan? Ttl {get;set;}
        #endregion
    }
}
