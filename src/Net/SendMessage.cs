/*
 * Builds an outgoing frame: the body goes into its own stream, then _writeHead writes the size,
 * the id and the body into the frame stream that GetBuffer returns.
 */
using System.IO;
namespace Net
{
    public class SendMessage
    {
        private uint _id;
        private BinaryWriter _writer;
        private BinaryWriter _dataWriter;

        public SendMessage(uint id)
        {
            _id = id;
            _writer = new BinaryWriter(new MemoryStream());
            _dataWriter = new BinaryWriter(new MemoryStream());
        }

        void _writeHead()
        {
            MemoryStream ms = _dataWriter.BaseStream as MemoryStream;
            // The size counts the id and the body but not itself, so a 10-byte body gives 14.
            _writer.Write((uint)(ms.Length + 4));
            _writer.Write(_id);
            _writer.Write(ms.ToArray());
        }

        /// <summary>
        /// Each call appends a full frame built from everything written to _dataWriter so far.
        /// </summary>
        public void Write<T>(T proto) where T : CBaseMsg
        {
            proto.Write(_dataWriter);
            _writeHead();
        }

        public byte[] GetBuffer()
        {
            MemoryStream ms = _writer.BaseStream as MemoryStream;
            return ms.ToArray();
        }
    }
}
