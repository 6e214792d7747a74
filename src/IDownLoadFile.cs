/*
 * WCF contract exposing the single chunked-download operation that DownloadFile implements.
 */
using System;
using System.ServiceModel;

namespace DownloadFileInChunk.Web.Service
{
    [ServiceContract]
    interface IDownloadFile
    {
        [OperationContract]
        Byte[] DownloadChunk(string Docurl, long Offset, int BufferSize);
    }
}
