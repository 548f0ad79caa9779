// Stand-in for the native video library (decoder, renderer, converter). No picture is drawn:
// probing, thumbnails, frames and conversion are handed to Debian's ffprobe/ffmpeg, and Render
// only runs a play clock that posts MSG_RENDER_END (2026) at its end.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace daltavik.Controls.ffPlayer
{
    public static class NativeMethods
    {
        private const int MSG_RENDER_END = 2026;
        private static readonly MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

        #region 播放时钟 (play clock, µs relative to MediaStartPos)
        private static readonly object clockLock = new object();
        private static readonly Stopwatch clockWatch = new Stopwatch();
        private static System.Threading.Timer clockTimer;
        private static IntPtr messageHwnd;
        private static bool clockOpen;      // false after Abort
        private static bool clockEndSent;   // MSG_RENDER_END already posted for this run
        private static long clockBase;      // position when clockWatch last started
        private static long clockLength;
        #endregion

        #region 媒体信息 / 缩略图
        public static int GetMediaInfo(IntPtr file, IntPtr thumbnail, out IntPtr info, int flags)
        {
            info = IntPtr.Zero;
            DECODER_INFO di;
            if (!Probe(ReadPath(file), out di))
                return 1;
            di.m_Thumbnail = Marshal.PtrToStringUni(thumbnail);
            string thumb = ReadPath(thumbnail);
            if (di.m_Width > 0)
                SaveFrame(ReadPath(file), thumb, di.m_Duration > 2000000 ? 1000000 : 0);
            if (!File.Exists(thumb))
            {
                // 无视频流: 黑色缩略图
                using (Bitmap bmp = new Bitmap(320, 240))
                {
                    using (Graphics g = Graphics.FromImage(bmp))
                        g.Clear(Color.Black);
                    bmp.Save(thumb, ImageFormat.Bmp);
                }
            }
            info = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(DECODER_INFO)));
            Marshal.StructureToPtr(di, info, false);
            return 0;
        }

        public static int GetMediaInfo2(IntPtr file, IntPtr bmp, out IntPtr decoder, long pos)
        {
            decoder = IntPtr.Zero;   // no decoder stays open
            return SaveFrame(ReadPath(file), ReadPath(bmp), pos) ? 0 : 1;
        }

        public static void DecoderDestroy(IntPtr decoder)
        {
            // GetMediaInfo2 keeps no decoder open: there is nothing to free for any pointer.
        }

        public static void DecoderPause(IntPtr decoder)
        {
            // GetMediaInfo2 keeps no decoder open: there is nothing to pause for any pointer.
        }
        #endregion

        #region 转换
        public static IntPtr VideoConverter_CreateConverterObj()
        {
            return new IntPtr(1);   // the converter holds no state: a token
        }

        public static int VideoConverter_ConvertOnCurThread(IntPtr converter, IntPtr items, int count, IntPtr option, IntPtr callback, int p1, int p2, IntPtr userData)
        {
            ConvertOption opt = (ConvertOption)Marshal.PtrToStructure(option, typeof(ConvertOption));
            string outfile = opt.outfile.Replace('\\', '/');
            string logo = string.IsNullOrEmpty(opt.logofile) ? "" : opt.logofile.Replace('\\', '/');
            bool numbered = outfile.Contains("%d");
            int next = 1;
            for (int i = 0; i < count; i++)
            {
                MediaItem item = (MediaItem)Marshal.PtrToStructure(items + i * Marshal.SizeOf(typeof(MediaItem)), typeof(MediaItem));
                string chain = "";
                if (opt.frame_num > 0 && opt.frame_den > 0)
                    chain += ",fps=fps=" + opt.frame_den + "/" + opt.frame_num;   // 每 frame_num/frame_den 秒一帧
                if (opt.width > 0 && opt.height > 0)
                    chain += ",scale=" + opt.width + ":" + opt.height;
                string filter = "[0:v]" + (chain == "" ? "null" : chain.Substring(1));
                string args = "-ss " + Seconds(item.MediaStartPos) + " -i " + Quote(item.FileName.Replace('\\', '/'));
                if (logo != "" && File.Exists(logo))
                {
                    args += " -i " + Quote(logo);
                    filter += "[b];[b][1:v]overlay=W-w:H-h";
                }
                args += " -filter_complex " + Quote(filter + "[v]") + " -map [v]";
                if (item.MediaEndPos > 0)
                    args += " -t " + Seconds(item.MediaEndPos - item.MediaStartPos);
                if (!string.IsNullOrEmpty(opt.format))
                    args += " -f " + opt.format;
                if (!string.IsNullOrEmpty(opt.vcodec))
                    args += " -c:v " + opt.vcodec;
                if (numbered)
                    args += " -start_number " + next;
                if (Ffmpeg(args + " " + Quote(outfile)) != 0)
                    return 1;
                if (!numbered)
                    continue;
                int first = next;
                while (File.Exists(outfile.Replace("%d", next.ToString())))
                    next++;
                if (next == first)
                    return 1;   // 范围内没有帧
            }
            return 0;
        }
        #endregion

        #region 播放 (clock only, no picture)
        public static int VideoConverter_Render(IntPtr item, IntPtr hwnd, int width, int height, int flags, IntPtr reserved, int viewWidth, int viewHeight)
        {
            MediaItem mi = (MediaItem)Marshal.PtrToStructure(item, typeof(MediaItem));
            string path = (mi.FileName ?? "").Replace('\\', '/');
            if (!File.Exists(path))
                return 1;
            long end = mi.MediaEndPos;
            if (end == 0)
            {
                DECODER_INFO di;
                end = mi.Info.m_Duration != 0 ? mi.Info.m_Duration : Probe(path, out di) ? di.m_Duration : 0;
            }
            lock (clockLock)
            {
                clockLength = Math.Max(0, end - mi.MediaStartPos);
                clockBase = 0;
                clockOpen = true;
                clockEndSent = false;
                clockWatch.Restart();
                if (clockTimer == null)
                    clockTimer = new System.Threading.Timer(ClockTick, null, 50, 50);
            }
            return 0;
        }

        public static void Dvdmark_SetMessageHwind(IntPtr hwnd)
        {
            lock (clockLock)
                messageHwnd = hwnd;
        }

        public static void Dvdmark_RenderSeek(long pos)
        {
            lock (clockLock)
            {
                if (!clockOpen)
                    return;
                clockBase = Math.Max(0, Math.Min(pos, clockLength));
                if (clockWatch.IsRunning)
                    clockWatch.Restart();
                else
                    clockWatch.Reset();
                if (clockBase < clockLength)
                    clockEndSent = false;
            }
        }

        public static void DvdMark_Resume()
        {
            lock (clockLock)
            {
                if (clockOpen && !clockWatch.IsRunning)
                    clockWatch.Restart();
            }
        }

        public static void DvdMark_Pause()
        {
            lock (clockLock)
            {
                clockBase = Position();
                clockWatch.Reset();
            }
        }

        public static void DvdMark_Abort()
        {
            lock (clockLock)
            {
                clockOpen = false;
                clockEndSent = true;
                clockBase = 0;
                clockWatch.Reset();
            }
        }

        public static long DvdMark_GetCurrentTime()
        {
            lock (clockLock)
                return clockOpen ? Position() : 0;
        }

        public static long DvdMark_GetDuration()
        {
            lock (clockLock)
                return clockLength;
        }

        // 调用者持有 clockLock
        private static long Position()
        {
            long pos = clockBase + (clockWatch.IsRunning ? clockWatch.ElapsedTicks * 1000000 / Stopwatch.Frequency : 0);
            return Math.Min(pos, clockLength);
        }

        private static void ClockTick(object state)
        {
            IntPtr hwnd;
            lock (clockLock)
            {
                if (!clockOpen || clockEndSent || !clockWatch.IsRunning || Position() < clockLength)
                    return;
                clockEndSent = true;
                hwnd = messageHwnd;
            }
            // 模拟 PostMessage: 在窗口自己的线程上调用它的 WndProc
            Control ctl = Control.FromHandle(hwnd);
            if (ctl == null)
                return;
            try
            {
                ctl.BeginInvoke(new MethodInvoker(delegate
                {
                    try
                    {
                        wndProc.Invoke(ctl, new object[] { Message.Create(hwnd, MSG_RENDER_END, IntPtr.Zero, IntPtr.Zero) });
                    }
                    catch (TargetInvocationException e)
                    {
                        ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                    }
                }));
            }
            catch (InvalidOperationException)
            {
                // 窗口已关闭
            }
        }
        #endregion

        #region ffmpeg / ffprobe
        private static string ReadPath(IntPtr p)
        {
            return Marshal.PtrToStringUni(p).Replace('\\', '/');
        }

        private static string Seconds(long us)
        {
            return (us / 1000000.0).ToString("0.######", CultureInfo.InvariantCulture);
        }

        private static string Quote(string s)
        {
            return "\"" + s.Replace("\"", "\\\"") + "\"";
        }

        private static bool SaveFrame(string file, string bmp, long pos)
        {
            return Ffmpeg("-ss " + Seconds(pos) + " -i " + Quote(file) + " -frames:v 1 -f image2 -update 1 -c:v bmp " + Quote(bmp)) == 0 && File.Exists(bmp);
        }

        private static bool Probe(string file, out DECODER_INFO di)
        {
            di = new DECODER_INFO();
            di.m_AudioStreamInfo = new AUDIO_STREAM_INFO[DECODER_INFO.MaxAudioStreams];
            di.m_defaultAudioStream = 0;
            string output;
            if (Run("ffprobe", "-v error -show_entries format=duration:stream=codec_type,width,height -of default=nw=1 " + Quote(file), out output) != 0)
                return false;
            bool streams = false;
            int audio = 0;
            string type = "";
            double seconds;
            foreach (string line in output.Split('\n'))
            {
                string[] kv = line.Trim().Split(new[] { '=' }, 2);
                if (kv.Length < 2)
                    continue;
                switch (kv[0])
                {
                    case "codec_type":
                        type = kv[1];
                        streams = true;
                        if (type == "audio" && audio < DECODER_INFO.MaxAudioStreams)
                            di.m_AudioStreamInfo[audio++].m_bAudioStream = true;
                        break;
                    case "width":
                        if (type == "video" && di.m_Width == 0)
                            int.TryParse(kv[1], out di.m_Width);
                        break;
                    case "height":
                        if (type == "video" && di.m_Height == 0)
                            int.TryParse(kv[1], out di.m_Height);
                        break;
                    case "duration":
                        if (double.TryParse(kv[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                            di.m_Duration = (long)(seconds * 1000000);
                        break;
                }
            }
            return streams && di.m_Duration > 0;
        }

        private static int Ffmpeg(string args)
        {
            string output;
            return Run("ffmpeg", "-nostdin -v error -y " + args, out output);
        }

        // 运行 ffmpeg/ffprobe, 等待结束, 返回退出码 (找不到程序: -1)
        private static int Run(string exe, string args, out string output)
        {
            output = "";
            ProcessStartInfo psi = new ProcessStartInfo(exe, args);
            psi.UseShellExecute = false;
            psi.CreateNoWindow = true;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            try
            {
                using (Process p = Process.Start(psi))
                {
                    p.ErrorDataReceived += delegate { };
                    p.BeginErrorReadLine();
                    output = p.StandardOutput.ReadToEnd();
                    p.WaitForExit();
                    return p.ExitCode;
                }
            }
            catch (Win32Exception)
            {
                return -1;
            }
        }
        #endregion
    }
}
