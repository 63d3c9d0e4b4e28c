// Stand-in for Microsoft.DirectX.AudioVideoPlayback (Managed DirectX 1.1, a Windows sound device
// library, not to be had here): plain, no sound output. Opens WAV files only (other files throw, as
// the real one does for what it cannot render), takes Duration from the RIFF header, and "plays" for
// that time: State is Running, then Ending is raised (on a timer thread).
using System;
using System.IO;
using System.Text;
using System.Threading;

namespace Microsoft.DirectX.AudioVideoPlayback
{
    public enum StateFlags { Stopped = 0, Paused = 1, Running = 2 }

    public class Audio : IDisposable
    {
        private readonly Timer timer;

        public event EventHandler Ending;

        /// <summary>音量（1/100 dB、-10000～0）</summary>
        public int Volume { get; set; }

        /// <summary>長さ（秒）</summary>
        public double Duration { get; private set; }

        public StateFlags State { get; private set; }

        public Audio(string fileName)
        {
            using (BinaryReader r = new BinaryReader(File.OpenRead(fileName)))
            {
                if (Tag(r) != "RIFF" || r.ReadInt32() < 0 || Tag(r) != "WAVE")
                {
                    throw new InvalidDataException("WAV ファイルではありません: " + fileName);
                }
                int byteRate = 0;
                while (r.BaseStream.Position + 8 <= r.BaseStream.Length)
                {
                    string id = Tag(r);
                    int size = r.ReadInt32();
                    long next = r.BaseStream.Position + size + (size & 1);
                    if (id == "fmt ")
                    {
                        r.ReadBytes(8);
                        byteRate = r.ReadInt32();
                    }
                    else if (id == "data" && byteRate > 0)
                    {
                        Duration = (double)size / byteRate;
                        timer = new Timer(Elapsed);
                        return;
                    }
                    r.BaseStream.Position = next;
                }
                throw new InvalidDataException("WAV ファイルの形式が不正です: " + fileName);
            }
        }

        private static string Tag(BinaryReader r)
        {
            return Encoding.ASCII.GetString(r.ReadBytes(4));
        }

        public void Play()
        {
            if (State != StateFlags.Running)
            {
                State = StateFlags.Running;
                timer.Change((long)(Duration * 1000), Timeout.Infinite);
            }
        }

        public void Stop()
        {
            State = StateFlags.Stopped;
            timer.Change(Timeout.Infinite, Timeout.Infinite);
        }

        private void Elapsed(object state)
        {
            State = StateFlags.Stopped;
            EventHandler handler = Ending;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
