using System;
using System.IO;
using System.Media;
using System.Threading;

namespace Alvero.Trader.Shared
{
    /// <summary>
    /// The built-in alert sounds (DefaultAppSettings.WavFile), played as the system sounds.
    /// </summary>
    public enum AlertSounds
    {
        Asterisk = 0,
        Beep = 1,
        Exclamation = 2,
        Hand = 3,
        Question = 4,
    }

    /// <summary>
    /// Plays the alert sound chosen in DefaultAppSettings.
    /// </summary>
    public static class WavPlayer
    {
        static SoundPlayer player;
        static SystemSound systemSound;

        /// <summary>
        /// Takes up the sound settings: the custom .wav file if it exists, else the built-in sound.
        /// </summary>
        public static void SetSound()
        {
            SoundPlayer custom = null;
            if (!string.IsNullOrEmpty(DefaultAppSettings.CustomWav) && File.Exists(DefaultAppSettings.CustomWav))
                custom = new SoundPlayer(DefaultAppSettings.CustomWav);
            switch ((AlertSounds)DefaultAppSettings.WavFile)
            {
                case AlertSounds.Beep:
                    systemSound = SystemSounds.Beep;
                    break;
                case AlertSounds.Exclamation:
                    systemSound = SystemSounds.Exclamation;
                    break;
                case AlertSounds.Hand:
                    systemSound = SystemSounds.Hand;
                    break;
                case AlertSounds.Question:
                    systemSound = SystemSounds.Question;
                    break;
                default:
                    systemSound = SystemSounds.Asterisk;
                    break;
            }
            player = custom;
        }

        /// <summary>
        /// Plays the sound WavLoop times on a pool thread, if PlayWav is on. A sound that fails to
        /// play is skipped.
        /// </summary>
        public static void Alert()
        {
            if (!DefaultAppSettings.PlayWav)
                return;
            if (systemSound == null)
                SetSound();
            SoundPlayer p = player;
            SystemSound s = systemSound;
            int loops = Math.Max(1, DefaultAppSettings.WavLoop);
            ThreadPool.QueueUserWorkItem(delegate
            {
                try
                {
                    for (int i = 0; i < loops; i++)
                    {
                        if (p != null)
                            p.PlaySync();
                        else
                            s.Play();
                    }
                }
                catch
                {
                }
            });
        }
    }
}
