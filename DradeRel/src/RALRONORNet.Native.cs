using System;
using System.Runtime.InteropServices;

namespace DradeRel
{
    internal struct SesCliEvent
    {
    }

    internal struct MDBCliEvent
    {
    }

    internal struct MDVCliEvent
    {
    }

    internal class MDError
    {
    }

    internal static unsafe class NativeMethods
    {
        [DllImport("MDVCli")]
        public static extern void mMDVCliBlockBeg(uint objEvn);

        [DllImport("MDVCli")]
        public static extern void mMDVCliConn(uint objEvn, sbyte* evn, sbyte* prm);

        [DllImport("MDVCli")]
        public static extern void mMDVCliBlockEnd(uint objEvn, bool arg1, bool arg2);
    }

    public partial class RALRONORNet
    {
        /// <summary>
        /// The destructor's body: releases the native event blocks the object holds and leaves it not connected.
        /// </summary>
        private unsafe void ReleaseEventBlocks()
        {
            // FreeHGlobal passes over a block that was never set (null).
            Marshal.FreeHGlobal((IntPtr)this.sesevent);
            Marshal.FreeHGlobal((IntPtr)this.objectevent);
            Marshal.FreeHGlobal((IntPtr)this.objEventCliEvn);
            this.sesevent = null;
            this.objectevent = null;
            this.objEventCliEvn = null;
            this.IsConnect = false;
        }
    }
}
