// Stand-in for the native controls' type library (the interop assembly Interop.AZCDATAMODELCTRLSLib):
// the interfaces of the three selectors and of their events, with the members the wrappers call.
using System;

namespace AZCDATAMODELCTRLSLib
{
    public interface IAZClassSelector
    {
        string Selection { get; }
        object DataModelCache { get; }
        void Initialise(object pDataModel);
        void ExpandTo(string bstrSysClassName);
        void Terminate();
    }

    public interface IAZClassViewSelector
    {
        string Selection { get; }
        object DataModelCache { get; }
        bool Enabled { get; set; }
        void Initialise(object pDataModel, string bstrSettingsKey);
        void ExpandTo(string bstrSysClassName);
        void Terminate();
        void MandatoryFilters(string bstrFilter);
    }

    public interface IAZAttributeSelector
    {
        string Selection { get; }
        object DataModelCache { get; }
        bool MultiSelect { set; }
        void Initialise(object pDataModel, string bstrSettingsKey);
        void ExpandTo(string bstrRoute);
        void SetStartClassName(string bstrClassName);
        void Terminate();
        Array GetSelectedItems();
    }

    public interface _IAZClassSelectorEvents
    {
        void SingleClick(string bstrSysClassName);
        void DoubleClick(string bstrSysClassName);
    }

    public interface _IAZClassViewSelectorEvents
    {
        void SingleClick(string bstrSysClassName);
        void DoubleClick(string bstrSysClassName);
    }

    public interface _IAZAttributeSelectorEvents
    {
        void SingleClick(string bstrSysClassName);
        void DoubleClick(string bstrSysClassName);
    }
}
