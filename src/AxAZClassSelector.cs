/*
 * Wraps three ActiveX controls so Windows Forms can host them through AxHost. Each wrapper passes
 * its control's CLSID to the base constructor. In AttachInterfaces it casts the created control to
 * its COM interface. Every property and method then forwards to that interface, and throws
 * InvalidActiveXStateException while no interface is held. Events flow the other way: CreateSink
 * connects an event multicaster, built around the wrapper, to the control's event connection
 * point, and the internal RaiseOn methods pass click notifications on to .NET subscribers until
 * DetachSink disconnects.
 */
using AZCDATAMODELCTRLSLib;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace AxAZCDATAMODELCTRLSLib
{
    /// <summary>
    /// Hosts the control named by this CLSID. The constructor passes the same GUID as a string, and
    /// that string is what AxHost uses to create the control instance.
    /// </summary>
    [DesignTimeVisible(true)]
    [AxHost.ClsidAttribute("{38000201-95df-463e-9aa8-238ed1237f14}")]
    public class AxAZClassSelector : AxHost
    {
        /// <summary>
        /// Stays null until AttachInterfaces casts the created control. Every forwarding member
        /// checks this field first, so a call made before the control exists, or after a failed
        /// cast, raises InvalidActiveXStateException instead of a NullReferenceException.
        /// </summary>
        private IAZClassSelector ocx = null;
        private AxAZClassSelectorEventMulticaster eventMulticaster;
        /// <summary>
        /// Set by CreateSink and used by DetachSink to disconnect the event connection. It stays
        /// null if CreateSink failed.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;

        public AxAZClassSelector() : base("38000201-95df-463e-9aa8-238ed1237f14") { }

        /// <summary>
        /// Hidden serialization keeps this runtime value out of designer-generated code. The getter
        /// reads it live from the control on every access.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1610743809)]
        public virtual string Selection
        {
            get 
            {
                if (ocx == null) throw new AxHost.InvalidActiveXStateException("Selection", AxHost.ActiveXInvokeKind.PropertyGet);
                return ocx.Selection;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1610743810)]
        public virtual object DataModelCache
        {
            get 
            {
                if (ocx == null) throw new AxHost.InvalidActiveXStateException("DataModelCache", AxHost.ActiveXInvokeKind.PropertyGet);
                return ocx.DataModelCache;
            }
        }

        /// <summary>
        /// Raised through RaiseOnSingleClick. This and DoubleClickEvent are the only events this
        /// wrapper declares.
        /// </summary>
        public event _IAZClassSelectorEvents_SingleClickEventHandler SingleClick;

        public event _IAZClassSelectorEvents_DoubleClickEventHandler DoubleClickEvent;

        /// <summary>
        /// Passes the data model object to the control unchanged. Selection and DataModelCache are
        /// later read back through the same interface.
        /// </summary>
        public virtual void Initialise(object pDataModel)
        {
            if (ocx == null) throw new AxHost.InvalidActiveXStateException("Initialise", AxHost.ActiveXInvokeKind.MethodInvoke);
            ocx.Initialise(pDataModel);
        }

        public virtual void ExpandTo(string bstrSysClassName)
        {
            if (ocx == null) throw new AxHost.InvalidActiveXStateException("ExpandTo", AxHost.ActiveXInvokeKind.MethodInvoke);
            ocx.ExpandTo(bstrSysClassName);
        }

        public virtual void Terminate()
        {
            if (ocx == null) throw new AxHost.InvalidActiveXStateException("Terminate", AxHost.ActiveXInvokeKind.MethodInvoke);
            ocx.Terminate();
        }

        /// <summary>
        /// AxHost calls this to hook up events, and it uses ocx, so it depends on AttachInterfaces
        /// having set that field first. Any exception, including one from a null ocx, is swallowed.
        /// The cookie then stays null and the wrapper's events are not fed through this connection.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                eventMulticaster = new AxAZClassSelectorEventMulticaster(this);
                cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(_IAZClassSelectorEvents));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Any exception from disconnecting is swallowed, including the NullReferenceException
        /// thrown when CreateSink never set a cookie.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                cookie.Disconnect();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// GetOcx returns the underlying control object. If the cast to the interface throws, the
        /// exception is swallowed and ocx stays null, so every later forwarding call throws
        /// InvalidActiveXStateException.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                ocx = (IAZClassSelector)GetOcx();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly can raise the event. With no subscribers it does
        /// nothing. Otherwise each handler runs in subscription order on the calling thread, with
        /// the given sender and arguments.
        /// </summary>
        internal void RaiseOnSingleClick(object sender, _IAZClassSelectorEvents_SingleClickEvent e)
        {
            if (SingleClick != null)
            {
                SingleClick(sender, e);
            }
        }

        internal void RaiseOnDoubleClickEvent(object sender, _IAZClassSelectorEvents_DoubleClickEvent e)
        {
            if (DoubleClickEvent != null)
            {
                DoubleClickEvent(sender, e);
            }
        }

    }

    /// <summary>
    /// Carries one string per click, stored as-is in a public field. The single-click and
    /// double-click argument classes have the same shape.
    /// </summary>
    public class _IAZClassSelectorEvents_SingleClickEvent
    {
        public string bstrSysClassName;

        public _IAZClassSelectorEvents_SingleClickEvent(string bstrSysClassName)
        {
            this.bstrSysClassName = bstrSysClassName;
        }
    }

    public class _IAZClassSelectorEvents_DoubleClickEvent
    {
        public string bstrSysClassName;

        public _IAZClassSelectorEvents_DoubleClickEvent(string bstrSysClassName)
        {
            this.bstrSysClassName = bstrSysClassName;
        }
    }

    /// <summary>
    /// Follows the same attach, forward and sink pattern as AxAZClassSelector, under its own CLSID
    /// and interface. It adds an Enabled override, a two-argument Initialise and MandatoryFilters.
    /// </summary>
    [DesignTimeVisible(true)]
    [AxHost.ClsidAttribute("{38000202-95df-463e-9aa8-238ed1237f14}")]
    public class AxAZClassViewSelector : AxHost
    {
        private IAZClassViewSelector ocx = null;
        private AxAZClassViewSelectorEventMulticaster eventMulticaster;
        private AxHost.ConnectionPointCookie cookie;

        public AxAZClassViewSelector() : base("38000202-95df-463e-9aa8-238ed1237f14") { }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1610743809)]
        public virtual string Selection
        {
            get 
            {
                if (ocx == null) throw new AxHost.InvalidActiveXStateException("Selection", AxHost.ActiveXInvokeKind.PropertyGet);
                return ocx.Selection;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1610743810)]
        public virtual object DataModelCache
        {
            get 
            {
                if (ocx == null) throw new AxHost.InvalidActiveXStateException("DataModelCache", AxHost.ActiveXInvokeKind.PropertyGet);
                return ocx.DataModelCache;
            }
        }

        /// <summary>
        /// Overrides Control.Enabled so the property grid shows it, while hidden serialization
        /// keeps it out of generated code. The control's own value is the one that counts once it
        /// is available.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(true)]
        [DispId(-514)]
        public override bool Enabled
        {
            get
            {
                // Reads from the control only when the interface is attached and PropsValid allows
                // property access. Otherwise, for example before AttachInterfaces has run, the
                // Windows Forms value is returned.
                if (ocx != null && PropsValid())
                {
                    return ocx.Enabled;
                }
                else
                {
                    return base.Enabled;
                }
            }
            set
            {
                // Sets the base value first, so the host-side state changes even with no control
                // attached. The control is updated only when ocx exists, so a value set earlier is
                // not pushed to it later by this code.
                base.Enabled = value;
                if (ocx != null)
                {
                    ocx.Enabled = value;
                }
            }
        }

        public event _IAZClassViewSelectorEvents_SingleClickEventHandler SingleClick;

        public event _IAZClassViewSelectorEvents_DoubleClickEventHandler DoubleClickEvent;

        /// <summary>
        /// Forwards the data model and the settings key string together. Their meaning is left to
        /// the control.
        /// </summary>
        public virtual void Initialise(object pDataModel, string bstrSettingsKey)
        {
            if (ocx == null) throw new AxHost.InvalidActiveXStateException("Initialise", AxHost.ActiveXInvokeKind.MethodInvoke);
            ocx.Initialise(pDataModel, bstrSettingsKey);
        }

        public virtual void ExpandTo(string bstrSysClassName)
        {
            if (ocx == null) throw new AxHost.InvalidActiveXStateException("ExpandTo", AxHost.ActiveXInvokeKind.MethodInvoke);
            ocx.ExpandTo(bstrSysClassName);
        }

        public virtual void Terminate()
        {
            if (ocx == null) throw new AxHost.InvalidActiveXStateException("Terminate", AxHost.ActiveXInvokeKind.MethodInvoke);
            ocx.Terminate();
        }

        /// <summary>
        /// Forwards the filter string unchanged. Like every call here, it needs the interface to be
        /// attached.
        /// </summary>
        public virtual void MandatoryFilters(string bstrFilter)
        {
            if (ocx == null) throw new AxHost.InvalidActiveXStateException("MandatoryFilters", AxHost.ActiveXInvokeKind.MethodInvoke);
            ocx.MandatoryFilters(bstrFilter);
        }

        protected override void CreateSink()
        {
            try
            {
                eventMulticaster = new AxAZClassViewSelectorEventMulticaster(this);
                cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(_IAZClassViewSelectorEvents));
            }
            catch (Exception)
            {
            }
        }

        protected override void DetachSink()
        {
            try
            {
                cookie.Disconnect();
            }
            catch (Exception)
            {
            }
        }

        protected override void AttachInterfaces()
        {
            try
            {
                ocx = (IAZClassViewSelector)GetOcx();
            }
            catch (Exception)
            {
            }
        }

        internal void RaiseOnSingleClick(object sender, _IAZClassViewSelectorEvents_SingleClickEvent e)
        {
            if (SingleClick != null)
            {
                SingleClick(sender, e);
            }
        }

        internal void RaiseOnDoubleClickEvent(object sender, _IAZClassViewSelectorEvents_DoubleClickEvent e)
        {
            if (DoubleClickEvent != null)
            {
                DoubleClickEvent(sender, e);
            }
        }

    }

    public class _IAZClassViewSelectorEvents_SingleClickEvent
    {
        public string bstrSysClassName;

        public _IAZClassViewSelectorEvents_SingleClickEvent(string bstrSysClassName)
        {
            this.bstrSysClassName = bstrSysClassName;
        }
    }

    public class _IAZClassViewSelectorEvents_DoubleClickEvent
    {
        public string bstrSysClassName;

        public _IAZClassViewSelectorEvents_DoubleClickEvent(string bstrSysClassName)
        {
            this.bstrSysClassName = bstrSysClassName;
        }
    }

    /// <summary>
    /// Same hosting pattern with its own CLSID and interface. It adds a write-only MultiSelect,
    /// SetStartClassName and GetSelectedItems, and its ExpandTo takes a route string rather than a
    /// class name.
    /// </summary>
    [AxHost.ClsidAttribute("{38000203-95df-463e-9aa8-238ed1237f14}")]
    [DesignTimeVisible(true)]
    public class AxAZAttributeSelector : AxHost
    {
        private IAZAttributeSelector ocx = null;
        private AxAZAttributeSelectorEventMulticaster eventMulticaster;
        private AxHost.ConnectionPointCookie cookie;

        public AxAZAttributeSelector() : base("38000203-95df-463e-9aa8-238ed1237f14")
        {
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1610743809)]
        public virtual string Selection
        {
            get 
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Selection", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Selection;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1610743810)]
        public virtual object DataModelCache
        {
            get 
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DataModelCache", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.DataModelCache;
            }
        }

        /// <summary>
        /// Setter only. There is no getter, so the value cannot be read back through this wrapper.
        /// Browsable(false) hides it from the property grid, so it is set only from code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [DispId(1610743811)]
        public virtual bool MultiSelect
        {
            set 
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("MultiSelect", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.MultiSelect = value;
            }
        }

        public event _IAZAttributeSelectorEvents_SingleClickEventHandler SingleClick;

        public event _IAZAttributeSelectorEvents_DoubleClickEventHandler DoubleClickEvent;

        public virtual void Initialise(object pDataModel, string bstrSettingsKey)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("Initialise", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.Initialise(pDataModel, bstrSettingsKey);
        }

        /// <summary>
        /// Forwards the route string unchanged. Its format is defined by the control.
        /// </summary>
        public virtual void ExpandTo(string bstrRoute)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ExpandTo", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.ExpandTo(bstrRoute);
        }

        /// <summary>
        /// Forwards the class name unchanged. Nothing here enforces an order against Initialise or
        /// ExpandTo, so any required sequence is up to the control.
        /// </summary>
        public virtual void SetStartClassName(string bstrClassName)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetStartClassName", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.SetStartClassName(bstrClassName);
        }

        public virtual void Terminate()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("Terminate", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.Terminate();
        }

        /// <summary>
        /// Returns the Array from the control as-is. Its element type and whether it can be empty
        /// depend on the control.
        /// </summary>
        public virtual Array GetSelectedItems()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetSelectedItems", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.GetSelectedItems();
        }

        /// <summary>
        /// Same as the other wrappers: it relies on ocx being attached, and a failure leaves the
        /// cookie null without reporting an error.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                eventMulticaster = new AxAZAttributeSelectorEventMulticaster(this);
                cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(_IAZAttributeSelectorEvents));
            }
            catch (Exception)
            {
            }
        }

        protected override void DetachSink()
        {
            try
            {
                cookie.Disconnect();
            }
            catch (Exception)
            {
            }
        }

        protected override void AttachInterfaces()
        {
            try
            {
                ocx = (IAZAttributeSelector)GetOcx();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Internal raiser for SingleClick. It does nothing with no subscribers and otherwise
        /// invokes the handlers in subscription order.
        /// </summary>
        internal void RaiseOnSingleClick(object sender, _IAZAttributeSelectorEvents_SingleClickEvent e)
        {
            if (this.SingleClick != null)
            {
                this.SingleClick(sender, e);
            }
        }

        internal void RaiseOnDoubleClickEvent(object sender, _IAZAttributeSelectorEvents_DoubleClickEvent e)
        {
            if (this.DoubleClickEvent != null)
            {
                this.DoubleClickEvent(sender, e);
            }
        }
    }

    /// <summary>
    /// The attribute selector's click arguments also name their single field bstrSysClassName. The
    /// value is whatever string the constructor received.
    /// </summary>
    public class _IAZAttributeSelectorEvents_SingleClickEvent
    {
        public string bstrSysClassName;

        public _IAZAttributeSelectorEvents_SingleClickEvent(string bstrSysClassName)
        {
            this.bstrSysClassName = bstrSysClassName;
        }
    }

    public class _IAZAttributeSelectorEvents_DoubleClickEvent
    {
        public string bstrSysClassName;

        public _IAZAttributeSelectorEvents_DoubleClickEvent(string bstrSysClassName)
        {
            this.bstrSysClassName = bstrSysClassName;
        }
    }

    /// <summary>
    /// Each of the six handler delegates takes a sender and the matching argument class. Each
    /// wrapper's events are typed by these delegates.
    /// </summary>
    public delegate void _IAZAttributeSelectorEvents_DoubleClickEventHandler(object sender, _IAZAttributeSelectorEvents_DoubleClickEvent e);

    public delegate void _IAZAttributeSelectorEvents_SingleClickEventHandler(object sender, _IAZAttributeSelectorEvents_SingleClickEvent e);

    public delegate void _IAZClassSelectorEvents_DoubleClickEventHandler(object sender, _IAZClassSelectorEvents_DoubleClickEvent e);

    public delegate void _IAZClassSelectorEvents_SingleClickEventHandler(object sender, _IAZClassSelectorEvents_SingleClickEvent e);

    public delegate void _IAZClassViewSelectorEvents_DoubleClickEventHandler(object sender, _IAZClassViewSelectorEvents_DoubleClickEvent e);

    public delegate void _IAZClassViewSelectorEvents_SingleClickEventHandler(object sender, _IAZClassViewSelectorEvents_SingleClickEvent e);
}
