/*
 * Plays MP3 clips through the Windows MCI string interface under one fixed alias, so each play has
 * to be followed by mp3Stop, which closes the alias, before the next open can succeed. Talk turns
 * lowercase romanized text into clip numbers. chkSiOn gives each letter a base number, and after a
 * consonant chkBoOn adds an offset for the next letter. Each number names a file in the voice
 * folder that plays for 250 ms before it is stopped.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace lorviVik
{
    internal class TextSpeech
    {
        /// <summary>
        /// Returns 0 on success and an error code otherwise; no reply text is wanted, so the buffer
        /// is null and its size 0.
        /// </summary>
        [DllImport("winmm.dll")]
        private static extern int mciSendString(string command, StringBuilder buffer, int bufferSize, IntPtr hwndCallback);
        /// <summary>
        /// mp3Play opens and plays under this alias and mp3Stop stops and closes it, so only one
        /// clip can be open at a time.
        /// </summary>
        private string aliasName = "MediaFile";
        public TextSpeech()
        {
        }
        public void mp3Play(string fileName)
        {
            // The path is wrapped in double quotes inside the command, so a name containing a
            // quote is ignored rather than sent.
            if (fileName != null && fileName.IndexOf('"') >= 0)
                return;
            var path = "C:\\voice\\" + fileName;
            // The mpegvideo device type is what lets MCI open an MP3 file.
            string strCommand = "open \"" + path + "\" type mpegvideo alias " + aliasName;
            // If the open fails, for example because the file is missing, the play command is not
            // sent.
            if (mciSendString(strCommand, null, 0, IntPtr.Zero) != 0)
                return;
            strCommand = "play " + aliasName;
            mciSendString(strCommand, null, 0, IntPtr.Zero);
        }
        public void mp3Stop()
        {
            // When nothing is open both commands just return error codes, which are ignored, so
            // calling this first is harmless.
            string strCommand = "stop " + aliasName;
            mciSendString(strCommand, null, 0, IntPtr.Zero);
            strCommand = "close " + aliasName;
            mciSendString(strCommand, null, 0, IntPtr.Zero);
        }
        /// <summary>
        /// Stops what is playing and starts the song, which plays on until the next mp3Stop.
        /// </summary>
        public void playSong3()
        {
            // Closing first frees the alias; otherwise the open inside mp3Play would fail and the
            // song would not start.
            mp3Stop();
            mp3Play("song3.mp3");
        }
        public void Talk(string myS)
        {
            int clipCount = 0;
            int charIndex = 0;
            // A syllable takes at least one character, so the buffer holds as many as the text
            // has.
            byte[] clips = new byte[myS.Length];
            int len = myS.Length;
            string s = "";
            // Empty input speaks nothing; a consonant at the very end has no vowel and keeps its
            // base.
            while (charIndex < len)
            {
                s = myS.Substring(charIndex, 1);
                // Vowels get bases 1 to 5 and consonants 6 or more; an unknown character gets 0
                // and becomes its own clip, 0.mp3.
                clips[clipCount] = chkSiOn(s);
                charIndex += 1;
                // Only a consonant takes the next character as its vowel. For "ki", k gives 6 and
                // i adds 1, so the clip is 7.mp3, while "a" alone plays 1.mp3.
                if (clips[clipCount] > 5 && charIndex < len)
                {
                    s = myS.Substring(charIndex, 1);
                    // The character is consumed even if chkBoOn does not know it, in which case it
                    // adds 0.
                    clips[clipCount] += chkBoOn(s);
                    charIndex += 1;
                }
                clipCount += 1;
            }
            for (int cnt = 0; cnt < clipCount; cnt++)
            {
                mp3Play(Convert.ToString(clips[cnt]) + ".mp3");
                // Each clip is cut off after 250 ms, and the sleep blocks the calling thread for
                // the whole phrase.
                Thread.Sleep(250);
                mp3Stop();
            }
        }
        /// <summary>
        /// Consonant bases rise in steps of 5 from 6, which leaves room for the five vowel offsets
        /// 0 to 4. Any other string, including an uppercase letter, returns 0.
        /// </summary>
        private byte chkSiOn(string s)
        {
            byte clipBase = 0;
            switch (s)
            {
                case "a":
                    {
                        clipBase = 1;
                        break;
                    }

                case "i":
                    {
                        clipBase = 2;
                        break;
                    }

                case "u":
                    {
                        clipBase = 3;
                        break;
                    }

                case "e":
                    {
                        clipBase = 4;
                        break;
                    }

                case "o":
                    {
                        clipBase = 5;
                        break;
                    }

                case "k":
                    {
                        clipBase = 6;
                        break;
                    }

                case "s":
                    {
                        clipBase = 11;
                        break;
                    }

                case "t":
                    {
                        clipBase = 16;
                        break;
                    }

                case "n":
                    {
                        clipBase = 21;
                        break;
                    }

                case "h":
                    {
                        clipBase = 26;
                        break;
                    }

                case "m":
                    {
                        clipBase = 31;
                        break;
                    }

                case "y":
                    {
                        clipBase = 36;
                        break;
                    }

                case "r":
                    {
                        clipBase = 41;
                        break;
                    }

                case "w":
                    {
                        clipBase = 46;
                        break;
                    }

                case "g":
                    {
                        clipBase = 51;
                        break;
                    }

                case "z":
                    {
                        clipBase = 56;
                        break;
                    }

                case "d":
                    {
                        clipBase = 61;
                        break;
                    }

                case "b":
                    {
                        clipBase = 66;
                        break;
                    }
            }

            return clipBase;
        }
        /// <summary>
        /// The sums stay within a byte: the largest is b plus n, 66 + 29 = 95.
        /// </summary>
        private byte chkBoOn(string s)
        {
            byte vowelOffset = 0;
            switch (s)
            {
                case "a":
                    {
                        vowelOffset = 0;
                        break;
                    }

                case "i":
                    {
                        vowelOffset = 1;
                        break;
                    }

                case "u":
                    {
                        vowelOffset = 2;
                        break;
                    }

                case "e":
                    {
                        vowelOffset = 3;
                        break;
                    }

                case "o":
                    {
                        vowelOffset = 4;
                        break;
                    }

                case "n":
                    {
                        vowelOffset = 29;
                        break;
                    }
            }

            return vowelOffset;
        }
    }
}
