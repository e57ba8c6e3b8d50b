/*
 * Builds a small XML data model of nested classes and attributes, puts the three selector wrappers
 * and a label on a form, and shows in the label the name that any single or double click on a
 * selector carries. The model is handed to the selectors only in the form's Load handler. The
 * tests show that a wrapper's members throw until the wrapper sits on a shown form.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using AxAZCDATAMODELCTRLSLib;

/// <summary>Shows the three selectors over a small data model, and the name the last click carried.</summary>
static class Program
{
    [STAThread]
    static void Main()
    {
        var model = new XmlDocument();
        model.LoadXml(
            "<model><class name='Item'><attribute name='Tag'/>" +
            "<class name='Pipe'><attribute name='Diameter'/><attribute name='Line'><attribute name='Name'/></attribute></class>" +
            "<class name='Valve'/></class>" +
            "<class name='Line'><attribute name='Name'/></class></model>");

        var form = new Form { Text = "Selectors", Width = 640, Height = 320 };
        var label = new Label { Dock = DockStyle.Bottom, Text = "Click an item" };
        var classes = new AxAZClassSelector { Dock = DockStyle.Left, Width = 200 };
        var views = new AxAZClassViewSelector { Dock = DockStyle.Left, Width = 200 };
        var attributes = new AxAZAttributeSelector { Dock = DockStyle.Fill };
        // Docking is laid out from the last control in the collection to the first. The label
        // therefore takes the bottom, classes takes the far left, views takes the next strip and
        // attributes fills the rest.
        form.Controls.AddRange(new Control[] { attributes, views, classes, label });

        classes.SingleClick += (sender, e) => label.Text = e.bstrSysClassName;
        classes.DoubleClickEvent += (sender, e) => label.Text = e.bstrSysClassName;
        views.SingleClick += (sender, e) => label.Text = e.bstrSysClassName;
        views.DoubleClickEvent += (sender, e) => label.Text = e.bstrSysClassName;
        attributes.SingleClick += (sender, e) => label.Text = e.bstrSysClassName;
        attributes.DoubleClickEvent += (sender, e) => label.Text = e.bstrSysClassName;

        // Load runs as the form is first shown, after the controls are on it, so the wrappers
        // accept these calls here.
        form.Load += (sender, e) =>
        {
            classes.Initialise(model);
            views.Initialise(model, "Example");
            attributes.Initialise(model, "Example");
            // The attribute selector lists the attributes of Pipe, and its clicks carry dotted
            // routes such as "Line.Name".
            attributes.SetStartClassName("Pipe");
        };
        Application.Run(form);
    }
}
