/*
 * Keeps connection settings and native event-client pointers, and sends event connections through
 * the native client on the ObjEvn handle. Each connection is wrapped in a begin/end block. Dispose
 * releases the event blocks.
 */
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

        public unsafe void EventConn(string Evn, string Prm)
        {
            NativeMethods.mMDVCliBlockBeg(this.ObjEvn);
            // The native call takes sbyte pointers, so both strings are copied into unmanaged ANSI
            // buffers.
            IntPtr prmAnsi = Marshal.StringToHGlobalAnsi(Prm);
            IntPtr evnAnsi = Marshal.StringToHGlobalAnsi(Evn);
            // The connect call sits between the begin and end calls on the same ObjEvn handle.
            NativeMethods.mMDVCliConn(this.ObjEvn, (sbyte*)evnAnsi, (sbyte*)prmAnsi);
            NativeMethods.mMDVCliBlockEnd(this.ObjEvn, true, true);
            // The buffers are freed only after the block ends, so the pointers stay valid through
            // every native call.
            Marshal.FreeHGlobal(prmAnsi);
            Marshal.FreeHGlobal(evnAnsi);
        }

        protected virtual void Dispose(bool isDisposing)
        {
            // ReleaseEventBlocks runs only on an explicit Dispose, never from a finalizer path.
            if (isDisposing)
            {
                this.ReleaseEventBlocks();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
