// Stand-in for the native video library (no picture is drawn; see NativeMethods.cs): the interop
// types that its callers marshal (Marshal.StructureToPtr / PtrToStructure) and that a project file serializes.
using System;
using System.Runtime.InteropServices;

namespace daltavik.Controls.ffPlayer
{
    public enum ViewoMediaTypes { VM_FILE }
    public enum RotateAngles { RA_NOROTATE }
    public enum ViewTypes { VP_FULL_SCREEN_UNIFORM }
    public enum Effects { FX_NOEFFECT }

    [Serializable]
    [StructLayout(LayoutKind.Sequential)]
    public struct EffectsArgs
    {
        public int arg1;
    }

    [Serializable]
    [StructLayout(LayoutKind.Sequential)]
    public struct AUDIO_STREAM_INFO
    {
        [MarshalAs(UnmanagedType.I1)]
        public bool m_bAudioStream;
    }

    [Serializable]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct DECODER_INFO
    {
        public const int MaxAudioStreams = 8;

        public long m_Duration;
        public int m_Width;
        public int m_Height;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string m_Thumbnail;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = MaxAudioStreams)]
        public AUDIO_STREAM_INFO[] m_AudioStreamInfo;
        public int m_defaultAudioStream;
    }
}

namespace daltavik.Controls
{
    using daltavik.Controls.ffPlayer;

    [Serializable]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct MediaItem
    {
        public int Cbsize;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string FileName;
        public DECODER_INFO Info;
        public ViewoMediaTypes MediaType;
        public long MediaStartPos;
        public long MediaEndPos;
        public int CropW;
        public int CropH;
        public RotateAngles RotateAngle;
        public ViewTypes ViewType;
        public int VideoDisable;
        public int AudioDisable;
        public int AudioStreamIndex;
        public Effects EffectID;
        public EffectsArgs PEffectArgs_3D;
        public float Volume;
        public int FadeIn_length;
        public int FadeOut_length;
    }

    [Serializable]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct ConvertOption
    {
        public int cbSize;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string outfile;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string format;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string target;
        public int device;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string vcodec;
        public int video_bitrate;
        public int frame_num;
        public int frame_den;
        public int width;
        public int height;
        public int aspect_width;
        public int aspect_height;
        public int video_disable;
        public int audio_disable;
        public int unregistered;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string logofile;
    }
}
