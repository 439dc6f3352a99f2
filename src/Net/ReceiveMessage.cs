/*
 * Wraps a received byte range in a reader. ReadHead takes the 4-byte id, then Read<T> builds the
 * body from the remaining bytes. ReceiveQueueItem pairs a handler with a message so that Call can
 * run it later.
 */
using System;
using System.IO;
namespace Net
{
    public class ReceiveQueueItem
    {
        private Action<ReceiveMessage> _fn;
        private ReceiveMessage _msg;


        public ReceiveQueueItem(Action<ReceiveMessage> fn ,ReceiveMessage msg)
        {
            _fn = fn;
            _msg = msg;
        }

        public void Call()
        {
            _fn(_msg);
        }
    }





    public class ReceiveMessage
    {
        public BinaryReader _reader;

        private UInt32 _id;
        private CBaseMsg _data;


        public ReceiveMessage(byte[] buffer, int length)
        {
            // Only the first length bytes of buffer are readable.
            MemoryStream ms = new MemoryStream(buffer, 0, length);
            _reader = new BinaryReader(ms);
        }

        public UInt32 GetID()
        {
            return _id;
        }

        public void ReadHead()
        {
            _id = _reader.ReadUInt32();
        }

        public T Read<T>() where T : CBaseMsg
        {
            // The body is parsed once and cached, and a later Read with another type gets null
            // from the as-cast.
            if (_data == null)
            {
                var retVal = Activator.CreateInstance<T>();
                retVal.Read(_reader);

                _data = retVal;
            }
            
            return _data as T;
        }
    }
}
