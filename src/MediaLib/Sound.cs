/*
 * Plays an MP3 file on a separate thread. It decodes the file in memory to 16-bit PCM, puts a
 * 44-byte WAV header in front and hands the stream to SoundPlayer.
 */
using System;
using System.IO;
using System.Threading;

namespace MediaLib.Sound
{
    public class Mp3
    {
        /// <summary>
        /// Décode le fichier MP3 (NLayer) en WAV 16 bits et le joue par System.Media.SoundPlayer, sur
        /// un fil de fond pour ne pas bloquer l'interface.
        /// </summary>
        public static void Play(string AFileName)
        {
            Thread _Thread = new Thread(() =>
            {
                // Un fichier illisible ne joue rien, sans arrêter l'application
                try
                {
                    using (MemoryStream _Wave = Decode(AFileName))
                    using (System.Media.SoundPlayer _Player = new System.Media.SoundPlayer(_Wave))
                        _Player.PlaySync();
                }
                catch (Exception)
                {
                }
            });
            // A background thread does not keep the process alive, so closing the application cuts
            // the sound off.
            _Thread.IsBackground = true;
            _Thread.Start();
        }

        // Fichier MP3 converti en flux WAV PCM 16 bits
        private static MemoryStream Decode(string AFileName)
        {
            MemoryStream _Data = new MemoryStream();
            // Declared outside the using block so the header can be written after the decoder is
            // closed.
            int _Channels, _SampleRate;
            using (NLayer.MpegFile _Mpeg = new NLayer.MpegFile(AFileName))
            {
                _Channels = _Mpeg.Channels;
                _SampleRate = _Mpeg.SampleRate;
                float[] _Samples = new float[4096];
                int _Read;
                while ((_Read = _Mpeg.ReadSamples(_Samples, 0, _Samples.Length)) > 0)
                    for (int i = 0; i < _Read; i++)
                    {
                        // Clamps each sample to [-1, 1], then scales and truncates it. For
                        // example, 0.5 gives 16383 (0x3FFF), which is written low byte first as FF
                        // 3F, the little-endian order WAV uses.
                        short _Value = (short)(Math.Max(-1f, Math.Min(1f, _Samples[i])) * short.MaxValue);
                        _Data.WriteByte((byte)_Value);
                        _Data.WriteByte((byte)(_Value >> 8));
                    }
            }
            MemoryStream _Wave = new MemoryStream();
            // The writer is not disposed, because disposing it would also close _Wave before it is
            // returned.
            BinaryWriter _Writer = new BinaryWriter(_Wave);
            _Writer.Write(new[] { 'R', 'I', 'F', 'F' });
            // The RIFF size counts everything after these eight bytes: 36 header bytes plus the
            // data.
            _Writer.Write((int)(36 + _Data.Length));
            _Writer.Write(new[] { 'W', 'A', 'V', 'E', 'f', 'm', 't', ' ' });
            _Writer.Write(16);
            _Writer.Write((short)1);
            _Writer.Write((short)_Channels);
            _Writer.Write(_SampleRate);
            // Byte rate and block align for 16-bit samples; 44100 Hz stereo gives 176400 and 4.
            _Writer.Write(_SampleRate * _Channels * 2);
            _Writer.Write((short)(_Channels * 2));
            _Writer.Write((short)16);
            _Writer.Write(new[] { 'd', 'a', 't', 'a' });
            _Writer.Write((int)_Data.Length);
            _Data.WriteTo(_Wave);
            // Rewound so that SoundPlayer reads from the RIFF header.
            _Wave.Position = 0;
            return _Wave;
        }
    }
}
