/*
 * Turns a DataSet into GZip-compressed XML with an inline schema, so a receiver can rebuild the
 * table structure.
 */
using System.Data;
using System.IO;
using System.IO.Compression;

namespace Sylatro.Framework.Common
{
    /// <summary>
    /// 压缩数据集以减少远程传输的数据量
    /// </summary>
    public static class DataCompress
    {
        /// <summary>
        /// 把数据集连同架构写成XML并以GZip压缩
        /// </summary>
        public static byte[] CompressDS(DataSet ds)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (GZipStream zip = new GZipStream(ms, CompressionMode.Compress))
                {
                    ds.WriteXml(zip, XmlWriteMode.WriteSchema);
                }
                // ToArray runs after the GZipStream is disposed, which writes its final block.
                // MemoryStream.ToArray still works on the closed stream.
                return ms.ToArray();
            }
        }
    }
}
