/*
 * Declares P/Invoke entry points into the native dcrf32.dll library, so managed code can open a
 * card device, detect and select a card, load keys, authenticate, read and write data, beep and
 * close the device. Each method is a static extern call and returns the native status code, which
 * the caller has to check itself. Most calls take an int icdev, which is the same type dc_init
 * returns.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Mivezo.TakeMealForm.Common
{
    public class DLLInvoke
    {
        /// <summary>
        /// Takes a short port number and a baud rate, and returns an int of the same type that the
        /// other calls take as icdev.
        /// </summary>
        [DllImport("dcrf32.dll")]
        public static extern int dc_init(short port, Int32 baud);

        [DllImport("dcrf32.dll")]
        public static extern short dc_exit(int icdev);

        [DllImport("dcrf32.dll")]
        public static extern short dc_reset(int icdev, uint sec);

        /// <summary>
        /// The DllImport has no CharSet set, so the default Ansi applies and a C# char such as
        /// _Mode is passed as a single byte; TagType is passed by ref so the native side can write
        /// into it.
        /// </summary>
        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_request(int icdev, char _Mode, ref uint TagType);

        /// <summary>
        /// Snr is passed by reference as a 64-bit ulong, so the value the native call writes lands
        /// in the caller's variable.
        /// </summary>
        [DllImport("dcrf32.dll")]
        public static extern Int16 dc_card(int icdev, char _Mode, ref ulong Snr);

        [DllImport("dcrf32.dll")]
        public static extern short dc_halt(int icdev);

        [DllImport("dcrf32.dll")]
        public static extern short dc_anticoll(int icdev, char _Bcnt, ref ulong IcCardNo);

        [DllImport("dcrf32.dll")]
        public static extern short dc_beep(int icdev, uint _Msec);

        [DllImport("dcrf32.dll")]
        public static extern short dc_authentication(int icdev, int _Mode, int _SecNr);

        /// <summary>
        /// [In] makes the key bytes marshal only toward native code, so nothing is copied back into
        /// the array.
        /// </summary>
        [DllImport("dcrf32.dll")]
        public static extern short dc_load_key(int icdev, int mode, int secnr, [In] byte[] nkey);

        [DllImport("dcrf32.dll")]
        public static extern short dc_load_key_hex(int icdev, int mode, int secnr, string nkey);

        [DllImport("dcrf32.dll")]
        public static extern short dc_write(int icdev, int adr, [In] byte[] sdata);

        /// <summary>
        /// This overload passes sdata as an ANSI string, the default for DllImport strings.
        /// </summary>
        [DllImport("dcrf32.dll")]
        public static extern short dc_write(int icdev, int adr, [In] string sdata);

        [DllImport("dcrf32.dll")]
        public static extern short dc_write_hex(int icdev, int adr, [In] string sdata);


        /// <summary>
        /// [Out] copies the native data back into the array, so the caller must pass an array
        /// already sized for the data.
        /// </summary>
        [DllImport("dcrf32.dll")]
        public static extern short dc_read(int icdev, int adr, [Out] byte[] sdata);

        /// <summary>
        /// The caller must give the StringBuilder enough capacity before the call, since the native
        /// code writes into its buffer.
        /// </summary>
        [DllImport("dcrf32.dll")]
        public static extern short dc_read(int icdev, int adr, [MarshalAs(UnmanagedType.LPStr)] StringBuilder sdata);

        [DllImport("dcrf32.dll")]
        public static extern short dc_read_hex(int icdev, int adr, [MarshalAs(UnmanagedType.LPStr)] StringBuilder sdata);

        [DllImport("dcrf32.dll")]
        public static extern int a_hex(string oldValue, ref string newValue, short len);

        [DllImport("dcrf32.dll")]
        public static extern void hex_a(ref string oldValue, ref string newValue, int len);
    }
}
