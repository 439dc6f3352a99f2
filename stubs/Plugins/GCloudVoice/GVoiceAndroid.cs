// Stand-in for the GCloud voice SDK: GVoiceAndroid, recording (no microphone: silence of the held time written as a WAV file) and playback (game time for the file's length).
using System;
using System.IO;
using UnityEngine;

namespace GCloudSDK
{
    public class GVoiceAndroid : GCloudAndroid
    {
        const int SampleRate = 8000;
        protected float maxRecordTime = 60f;
        protected float minRecordTime = 0f;
        protected string language = "";
        protected bool solo;
        bool recording;
        float recordStart;
        bool playing;
        float playEnd;

        public void SetRecordMaxTime(float seconds) { maxRecordTime = seconds; }
        public void SetRecordMinTime(float seconds) { minRecordTime = seconds; }
        public void SetVoiceLanguage(string lang) { language = lang; }
        public void SetRecordSolo(bool on) { solo = on; }

        public void StartRecord()
        {
            if (root == null) { Post(() => recorder?.onRecError("GVoice is not initialized")); return; }
            if (recording) { Post(() => recorder?.onRecError("already recording")); return; }
            recording = true;
            recordStart = Time.time;
            Post(() => recorder?.onRecStart());
        }

        public void StopRecord()
        {
            // As the SDK's error code (no callback): nothing is being recorded.
            if (!recording) { GCloudLog.d("StopRecord: not recording"); return; }
            FinishRecord(Mathf.Min(Time.time - recordStart, maxRecordTime));
        }

        public void CancelRecord() { recording = false; }

        void FinishRecord(float seconds)
        {
            recording = false;
            if (seconds < minRecordTime) { Post(() => recorder?.onRecError("record too short: " + seconds + " s")); return; }
            try
            {
                string file = Path.Combine(Folder("records"), "voice_" + Guid.NewGuid().ToString("N") + ".wav");
                WriteSilence(file, seconds);
                Post(() => recorder?.onRecStop(seconds, file));
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                Post(() => recorder?.onRecError(e.Message));
            }
        }

        public void PlayVoice(string url)
        {
            string file = LocalFileOf(url);
            if (root == null) { Post(() => player?.onPlayError("GVoice is not initialized")); return; }
            float seconds = file != null && File.Exists(file) ? LengthOf(file) : -1f;
            if (seconds < 0f) { Post(() => player?.onPlayError("no playable voice file for " + url)); return; }
            if (playing) Post(() => player?.onPlayStop());
            playing = true;
            playEnd = Time.time + seconds;
            Post(() => player?.onPlayStart());
        }

        protected override void Tick()
        {
            if (recording && Time.time - recordStart >= maxRecordTime)
            {
                Post(() => recorder?.onRecTimeUp());
                FinishRecord(maxRecordTime);
            }
            if (playing && Time.time >= playEnd)
            {
                playing = false;
                Post(() => player?.onPlayCompleted());
            }
        }

        public override void Destroy()
        {
            recording = false;
            playing = false;
            base.Destroy();
        }

        static void WriteSilence(string file, float seconds)
        {
            int samples = (int)(seconds * SampleRate);
            using (var w = new BinaryWriter(File.Create(file)))
            {
                w.Write("RIFF".ToCharArray()); w.Write(36 + samples * 2); w.Write("WAVE".ToCharArray());
                w.Write("fmt ".ToCharArray()); w.Write(16); w.Write((short)1); w.Write((short)1);
                w.Write(SampleRate); w.Write(SampleRate * 2); w.Write((short)2); w.Write((short)16);
                w.Write("data".ToCharArray()); w.Write(samples * 2);
                w.Write(new byte[samples * 2]);
            }
        }

        // Seconds of sound in a PCM WAV file, or -1 when it isn't one.
        static float LengthOf(string file)
        {
            try
            {
                using (var r = new BinaryReader(File.OpenRead(file)))
                {
                    if (new string(r.ReadChars(4)) != "RIFF") return -1f;
                    r.ReadInt32();
                    if (new string(r.ReadChars(4)) != "WAVE") return -1f;
                    int byteRate = 0;
                    while (r.BaseStream.Position + 8 <= r.BaseStream.Length)
                    {
                        string id = new string(r.ReadChars(4));
                        int size = r.ReadInt32();
                        if (id == "fmt ") { r.ReadInt32(); r.ReadInt32(); byteRate = r.ReadInt32(); r.BaseStream.Seek(size - 12, SeekOrigin.Current); }
                        else if (id == "data") return byteRate > 0 ? (float)size / byteRate : -1f;
                        else r.BaseStream.Seek(size, SeekOrigin.Current);
                    }
                }
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException) { }
            return -1f;
        }
    }
}
