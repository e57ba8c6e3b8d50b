// Stand-in for the ActiveX hosting part of System.Windows.Forms.AxHost, which Mono leaves
// unimplemented. Named AxHost in the wrappers' namespace, so the wrappers bind to it. There is no
// COM here: the "native control" is the stand-in class in this assembly whose Guid is the CLSID.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AxAZCDATAMODELCTRLSLib
{
    public class AxHost : Control
    {
        private readonly Guid clsid;
        private Control ocx;

        protected AxHost(string clsid)
        {
            this.clsid = new Guid(clsid);
        }

        public object GetOcx()
        {
            return ocx;
        }

        protected bool PropsValid()
        {
            return ocx != null;
        }

        public new virtual bool Enabled
        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }

        protected virtual void AttachInterfaces() { }

        protected virtual void CreateSink() { }

        protected virtual void DetachSink() { }

        /// <summary>
        /// Creates the native control once the host has a window, shows it filling the host, then
        /// lets the wrapper attach its interfaces and connect its event sink.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (ocx != null) return;
            foreach (Type type in typeof(AxHost).Assembly.GetTypes())
            {
                if (type.GUID == clsid)
                {
                    ocx = (Control)Activator.CreateInstance(type);
                }
            }
            if (ocx == null) return;
            ocx.Dock = DockStyle.Fill;
            Controls.Add(ocx);
            AttachInterfaces();
            CreateSink();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && ocx != null) DetachSink();
            base.Dispose(disposing);
        }

        [AttributeUsage(AttributeTargets.Class)]
        public sealed class ClsidAttribute : Attribute
        {
            public ClsidAttribute(string clsid) { }
        }

        public enum ActiveXInvokeKind
        {
            MethodInvoke,
            PropertyGet,
            PropertySet
        }

        /// <summary>
        /// Derives from the WinForms exception, so callers catching that type still catch this one.
        /// </summary>
        public class InvalidActiveXStateException : System.Windows.Forms.AxHost.InvalidActiveXStateException
        {
            public InvalidActiveXStateException(string name, ActiveXInvokeKind kind)
                : base(name, (System.Windows.Forms.AxHost.ActiveXInvokeKind)kind) { }
        }

        /// <summary>
        /// Connects a sink to the events of a native control until Disconnect is called.
        /// </summary>
        public class ConnectionPointCookie
        {
            private readonly Dictionary<object, Type> sinks;
            private readonly object sink;

            public ConnectionPointCookie(object source, object sink, Type eventInterface)
            {
                AZCDATAMODELCTRLSLib.SelectorTree tree = source as AZCDATAMODELCTRLSLib.SelectorTree;
                if (tree == null) throw new ArgumentException("The source fires no events.", "source");
                if (!eventInterface.IsInstanceOfType(sink)) throw new InvalidCastException("The sink does not implement " + eventInterface.Name + ".");
                sinks = tree.Sinks;
                sinks.Add(sink, eventInterface);
                this.sink = sink;
            }

            public void Disconnect()
            {
                sinks.Remove(sink);
            }
        }
    }
}
