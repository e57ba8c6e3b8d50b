/*
 * Three classes carry click notifications from COM event interfaces to the wrapper controls that
 * own them. Each implements one events interface and keeps a reference to its parent wrapper,
 * given at construction. When a SingleClick or DoubleClick callback arrives, the class-name string
 * is wrapped in the matching event-argument object. That object is passed to the parent's Raise
 * method, with the parent itself as sender. None of them adds logic or state beyond that
 * reference.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AxAZCDATAMODELCTRLSLib {
    /// <summary>
    /// With no class interface generated, COM callers can reach this object only through the events
    /// interface it implements.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxAZClassSelectorEventMulticaster: AZCDATAMODELCTRLSLib._IAZClassSelectorEvents {
        
        /// <summary>
        /// The parent receives every raised event and is also its sender, so handlers see the
        /// wrapper control rather than this object.
        /// </summary>
        private AxAZClassSelector parent;
        
        public AxAZClassSelectorEventMulticaster(AxAZClassSelector parent) {
            this.parent = parent;
        }
        
        /// <summary>
        /// The class name passes through unchanged, so whatever the COM side sends, including an
        /// empty string, reaches the handlers as is.
        /// </summary>
        public virtual void SingleClick(string bstrSysClassName) {
            _IAZClassSelectorEvents_SingleClickEvent e = new _IAZClassSelectorEvents_SingleClickEvent(bstrSysClassName);
            this.parent.RaiseOnSingleClick(this.parent, e);
        }
        
        public virtual void DoubleClick(string bstrSysClassName) {
            _IAZClassSelectorEvents_DoubleClickEvent e = new _IAZClassSelectorEvents_DoubleClickEvent(bstrSysClassName);
            this.parent.RaiseOnDoubleClickEvent(this.parent, e);
        }
    }
    
    /// <summary>
    /// Same forwarding pattern as above, bound to the class view selector wrapper.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxAZClassViewSelectorEventMulticaster: AZCDATAMODELCTRLSLib._IAZClassViewSelectorEvents {
        
        private AxAZClassViewSelector parent;
        
        public AxAZClassViewSelectorEventMulticaster(AxAZClassViewSelector parent) {
            this.parent = parent;
        }
        
        public virtual void SingleClick(string bstrSysClassName) {
            _IAZClassViewSelectorEvents_SingleClickEvent e = new _IAZClassViewSelectorEvents_SingleClickEvent(bstrSysClassName);
            this.parent.RaiseOnSingleClick(this.parent, e);
        }
        
        public virtual void DoubleClick(string bstrSysClassName) {
            _IAZClassViewSelectorEvents_DoubleClickEvent e = new _IAZClassViewSelectorEvents_DoubleClickEvent(bstrSysClassName);
            this.parent.RaiseOnDoubleClickEvent(this.parent, e);
        }
    }
    
    /// <summary>
    /// Same forwarding pattern again, for the attribute selector wrapper.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxAZAttributeSelectorEventMulticaster: AZCDATAMODELCTRLSLib._IAZAttributeSelectorEvents {
        
        private AxAZAttributeSelector parent;
        
        public AxAZAttributeSelectorEventMulticaster(AxAZAttributeSelector parent) {
            this.parent = parent;
        }
        
        public virtual void SingleClick(string bstrSysClassName) {
            _IAZAttributeSelectorEvents_SingleClickEvent e = new _IAZAttributeSelectorEvents_SingleClickEvent(bstrSysClassName);
            this.parent.RaiseOnSingleClick(this.parent, e);
        }
        
        public virtual void DoubleClick(string bstrSysClassName) {
            _IAZAttributeSelectorEvents_DoubleClickEvent e = new _IAZAttributeSelectorEvents_DoubleClickEvent(bstrSysClassName);
            this.parent.RaiseOnDoubleClickEvent(this.parent, e);
        }
    }
}
