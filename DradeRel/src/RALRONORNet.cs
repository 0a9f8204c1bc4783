using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace DradeRel
{
    [StrongNameIdentityPermission(SecurityAction.LinkDemand, PublicKey="2b28148da0097d94")]
    public partial class RALRONORNet : IDisposable
    {
        unsafe SesCliEvent* sesevent;

        unsafe MDBCliEvent* objectevent;

        unsafe MDVCliEvent* objEventCliEvn;

        private MDError err = new MDError();

        public string Host;

        public string UserName;

        public string UserPass;

        public int Port;

        public uint SessId;

        public uint ObjId;

        public uint ObjEvn;

        public bool IsConnect;

        /// <summary>
        /// Subscribes the object in ObjEvn to the server event Evn, passing Prm; both strings go to
        /// the native call as ANSI bytes.
        /// </summary>
        public unsafe void EventConn(string Evn, string Prm)
        {
            // The connect call is bracketed by mMDVCliBlockBeg and mMDVCliBlockEnd on the same
            // ObjEvn, so keep the three calls in this order.
            NativeMethods.mMDVCliBlockBeg(this.ObjEvn);
            IntPtr intPtr = Marshal.StringToHGlobalAnsi(Prm);
            IntPtr intPtr2 = Marshal.StringToHGlobalAnsi(Evn);
            NativeMethods.mMDVCliConn(this.ObjEvn, (sbyte*)(void*)intPtr2, (sbyte*)(void*)intPtr);
            NativeMethods.mMDVCliBlockEnd(this.ObjEvn, true, true);
            Marshal.FreeHGlobal(intPtr);
            Marshal.FreeHGlobal(intPtr2);
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool isDisposing)
        {
            // fn runs only on an explicit Dispose, never from a finalizer path.
            if (isDisposing)
            {
                this.fn();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Suppresses finalization because cleanup has already run.
            GC.SuppressFinalize(this);
        }
    }
}
