using global::System;
using global::System.Runtime.InteropServices;
using global::System.Text;
using global::System.Threading;

namespace lorviVik
{
    /// <summary>
    /// Speaks romanised text by mapping each syllable to a numbered clip and playing the clips in
    /// order from the voice folder.
    /// </summary>
    internal class TextSpeech
    {
        [global::System.Runtime.InteropServices.DllImport("winmm.dll")]
        private static extern int mciSendString(string command, StringBuilder buffer, int bufferSize, IntPtr hwndCallback);
        private string aliasName = "MediaFile";
        public TextSpeech()
        {
        }
        public void mp3Play(string fileName)
        {
            // Rejects names holding a double quote, since a quote would end the quoted path inside
            // the MCI command string.
            if (fileName != null && fileName.IndexOf('"') >= 0)
                return;
            var path = "C:\\voice\\" + fileName;
            string strCommand = "open \"" + path + "\" type mpegvideo alias " + aliasName;
            // A failed open leaves nothing under the alias, so playing is skipped.
            if (mciSendString(strCommand, null, 0, IntPtr.Zero) != 0)
                return;
            strCommand = "play " + aliasName;
            mciSendString(strCommand, null, 0, IntPtr.Zero);
        }
        /// <summary>
        /// Stop and close must both run; without the close the alias stays bound and the next open
        /// under the same alias fails.
        /// </summary>
        public void mp3Stop()
        {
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
            mp3Stop();
            mp3Play("song3.mp3");
        }
        /// <summary>
        /// Each syllable becomes one clip number: the consonant base plus the vowel offset. For
        /// example "ka" gives 6 + 0 = 6 and "so" gives 11 + 4 = 15. A lone vowel takes one
        /// character and a consonant takes two.
        /// </summary>
        public void Talk(string myS)
        {
            int cnt1 = 0;
            int cnt3 = 0;
            // A syllable takes at least one character, so the buffer holds as many as the text
            // has.
            byte[] ms = new byte[myS.Length];
            string myString = myS;
            int len = myString.Length;
            string s = "";
            // Empty input speaks nothing; a consonant at the very end has no vowel and keeps its
            // base.
            while (!(len <= cnt3))
            {
                s = myString.Substring(cnt3, 1);
                ms[cnt1] = chkSiOn(s);
                cnt3 += 1;
                // Values above 5 are consonant bases, so the next character is read as the vowel
                // that finishes the syllable.
                if (ms[cnt1] > 5 && cnt3 < len)
                {
                    s = myString.Substring(cnt3, 1);
                    ms[cnt1] += chkBoOn(s);
                    cnt3 += 1;
                }
                cnt1 += 1;
            }
            // Each clip gets 250 ms before it is stopped and closed, so every syllable is cut to
            // that length.
            for (int cnt = 0; cnt <= cnt1 - 1; cnt++)
            {
                mp3Play(Convert.ToString(ms[cnt]) + ".mp3");
                Thread.Sleep(250);
                mp3Stop();
            }
        }
        private byte chkSiOn(string s)
        {
            // Characters outside the table give 0, which is played as "0.mp3".
            byte chkSiOnCntR = 0;
            switch (s ?? "")
            {
                case "a":
                    {
                        chkSiOnCntR = 1;
                        break;
                    }

                case "i":
                    {
                        chkSiOnCntR = 2;
                        break;
                    }

                case "u":
                    {
                        chkSiOnCntR = 3;
                        break;
                    }

                case "e":
                    {
                        chkSiOnCntR = 4;
                        break;
                    }

                case "o":
                    {
                        chkSiOnCntR = 5;
                        break;
                    }

                case "k":
                    {
                        chkSiOnCntR = 6;
                        break;
                    }

                // The bases step by 5 so that each consonant row holds five vowel offsets, 0 to 4.
                case "s":
                    {
                        chkSiOnCntR = 11;
                        break;
                    }

                case "t":
                    {
                        chkSiOnCntR = 16;
                        break;
                    }

                case "n":
                    {
                        chkSiOnCntR = 21;
                        break;
                    }

                case "h":
                    {
                        chkSiOnCntR = 26;
                        break;
                    }

                case "m":
                    {
                        chkSiOnCntR = 31;
                        break;
                    }

                case "y":
                    {
                        chkSiOnCntR = 36;
                        break;
                    }

                case "r":
                    {
                        chkSiOnCntR = 41;
                        break;
                    }

                case "w":
                    {
                        chkSiOnCntR = 46;
                        break;
                    }

                case "g":
                    {
                        chkSiOnCntR = 51;
                        break;
                    }

                case "z":
                    {
                        chkSiOnCntR = 56;
                        break;
                    }

                case "d":
                    {
                        chkSiOnCntR = 61;
                        break;
                    }

                case "b":
                    {
                        chkSiOnCntR = 66;
                        break;
                    }
            }

            return chkSiOnCntR;
        }
        private byte chkBoOn(string s)
        {
            byte chkBoOnCntR = 0;
            switch (s ?? "")
            {
                case "a":
                    {
                        chkBoOnCntR = 0;
                        break;
                    }

                case "i":
                    {
                        chkBoOnCntR = 1;
                        break;
                    }

                case "u":
                    {
                        chkBoOnCntR = 2;
                        break;
                    }

                case "e":
                    {
                        chkBoOnCntR = 3;
                        break;
                    }

                case "o":
                    {
                        chkBoOnCntR = 4;
                        break;
                    }

                // "n" adds 29 to the "n" base of 21, giving 50.
                case "n":
                    {
                        chkBoOnCntR = 29;
                        break;
                    }
            }

            return chkBoOnCntR;
        }
    }
}
