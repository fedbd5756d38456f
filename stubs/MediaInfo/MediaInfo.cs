// Stand-in for the MediaInfo .NET wrapper (`MediaInfoLib.MediaInfo`, `StreamKind`) that the program
// names with `using MediaInfoLib;`. It is a thin wrapper over Debian's libmediainfo
// (libmediainfo.so.0, package libmediainfo0v5) through its C API, with the members frmAddVideo and
// MediaInfoCheck call. Built as MediaInfo.dll so the file stands beside the exe.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace MediaInfoLib
{
    public enum StreamKind
    {
        General,
        Video,
        Audio,
        Text,
        Other,
        Image,
        Menu
    }

    public class MediaInfo
    {
        private const string Library = "libmediainfo.so.0";

        [DllImport(Library)] private static extern IntPtr MediaInfoA_New();
        [DllImport(Library)] private static extern void MediaInfoA_Delete(IntPtr Handle);
        [DllImport(Library)] private static extern UIntPtr MediaInfoA_Open(IntPtr Handle, byte[] FileName);
        [DllImport(Library)] private static extern void MediaInfoA_Close(IntPtr Handle);
        [DllImport(Library)] private static extern IntPtr MediaInfoA_Option(IntPtr Handle, byte[] Option, byte[] Value);
        [DllImport(Library)] private static extern IntPtr MediaInfoA_Get(IntPtr Handle, UIntPtr StreamKind, UIntPtr StreamNumber, byte[] Parameter, UIntPtr KindOfInfo, UIntPtr KindOfSearch);

        // KindOfInfo 1 asks for the value text, KindOfSearch 0 looks the parameter up by name.
        private static readonly UIntPtr InfoText = new UIntPtr(1);
        private static readonly UIntPtr InfoName = new UIntPtr(0);

        private IntPtr Handle;

        public MediaInfo()
        {
            Handle = MediaInfoA_New();
            MediaInfoA_Option(Handle, Utf8("CharSet"), Utf8("UTF-8"));
        }

        ~MediaInfo()
        {
            MediaInfoA_Delete(Handle);
        }

        public int Open(string FileName)
        {
            return (int)MediaInfoA_Open(Handle, Utf8(FileName));
        }

        public void Close()
        {
            MediaInfoA_Close(Handle);
        }

        public string Option(string Option, string Value)
        {
            return FromUtf8(MediaInfoA_Option(Handle, Utf8(Option), Utf8(Value)));
        }

        public string Get(StreamKind StreamKind, int StreamNumber, string Parameter)
        {
            return FromUtf8(MediaInfoA_Get(Handle, new UIntPtr((uint)StreamKind), new UIntPtr((uint)StreamNumber), Utf8(Parameter), InfoText, InfoName));
        }

        private static byte[] Utf8(string sText)
        {
            return Encoding.UTF8.GetBytes(sText + "\0");
        }

        private static string FromUtf8(IntPtr pText)
        {
            if (pText == IntPtr.Zero)
            {
                return "";
            }
            int iLength = 0;
            while (Marshal.ReadByte(pText, iLength) != 0)
            {
                iLength++;
            }
            byte[] bytes = new byte[iLength];
            Marshal.Copy(pText, bytes, 0, iLength);
            return Encoding.UTF8.GetString(bytes);
        }
    }
}
