/*
 * These xUnit tests drive each wrapper on a shown form against one sample model. They cover
 * expanding and selecting classes, filtering the class view, selecting and ticking attribute
 * routes, and click events reaching the wrapper's handlers until the wrapper is disposed. Click
 * reaches the wrapper's native tree through GetOcx and raises the tree's protected click handlers
 * by reflection, as a user's click would.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using AxAZCDATAMODELCTRLSLib;
using Xunit;

// WinForms controls are made on one thread at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SelectorTests
{
    private static XmlDocument Model()
    {
        var model = new XmlDocument();
        model.LoadXml(
            "<model><class name='Item'><attribute name='Tag'/>" +
            "<class name='Pipe'><attribute name='Diameter'/><attribute name='Line'><attribute name='Name'/></attribute></class>" +
            "<class name='Valve'/></class>" +
            "<class name='Line'><attribute name='Name'/></class></model>");
        return model;
    }

    /// <summary>Puts the wrapper on a shown form, so that its native control is attached.</summary>
    private static T OnForm<T>(T wrapper) where T : Control
    {
        var form = new Form();
        form.Controls.Add(wrapper);
        form.Show();
        return wrapper;
    }

    /// <summary>Raises on the wrapper's native tree what a user's click on the item under that text raises.</summary>
    private static void Click(AxAZCDATAMODELCTRLSLib.AxHost wrapper, string text, int clicks)
    {
        var tree = (TreeView)wrapper.GetOcx();
        // Find searches every level by node key and takes the first match. "Name" therefore finds
        // the Name nested under Line.
        var args = new TreeNodeMouseClickEventArgs(tree.Nodes.Find(text, true)[0], MouseButtons.Left, clicks, 0, 0);
        string handler = clicks == 2 ? "OnNodeMouseDoubleClick" : "OnNodeMouseClick";
        // The handlers are protected, so they are called by reflection; the call still dispatches
        // to the native tree's override.
        typeof(TreeView).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, new object[] { args });
    }

    [Fact]
    public void ClassSelectorExpandsToAClassAndLetsTheModelGo()
    {
        XmlDocument model = Model();
        var classes = OnForm(new AxAZClassSelector());
        classes.Initialise(model);
        Assert.Same(model, classes.DataModelCache);
        classes.ExpandTo("Valve");
        Assert.Equal("Valve", classes.Selection);
        // Valve is nested in Item, so revealing it has to expand Item.
        Assert.True(((TreeView)classes.GetOcx()).Nodes["Item"].IsExpanded);
        classes.Terminate();
        Assert.Null(classes.DataModelCache);
        Assert.Equal("", classes.Selection);
    }

    [Fact]
    public void ClassViewSelectorShowsOnlyTheFilteredClasses()
    {
        var views = OnForm(new AxAZClassViewSelector());
        views.Initialise(Model(), "views");
        // Only Pipe and Line remain as top items. Valve sits under Item, so the next ExpandTo
        // finds nothing and the selection stays "".
        views.MandatoryFilters("Pipe;Line");
        views.ExpandTo("Valve");
        Assert.Equal("", views.Selection);
        views.ExpandTo("Pipe");
        Assert.Equal("Pipe", views.Selection);
        // Enabled keeps its value without going through the native control's members.
        views.Enabled = false;
        Assert.False(views.Enabled);
    }

    [Fact]
    public void AttributeSelectorSelectsRoutesAndTicksSeveral()
    {
        var attributes = OnForm(new AxAZAttributeSelector());
        attributes.Initialise(Model(), "attributes");
        attributes.SetStartClassName("Pipe");
        // The route joins the relation attribute Line of Pipe and its nested Name with ".".
        attributes.ExpandTo("Line.Name");
        Assert.Equal("Line.Name", attributes.Selection);
        Assert.Equal(new[] { "Line.Name" }, attributes.GetSelectedItems());
        // From here on, the result is the ticked routes in tree order rather than the selected
        // one.
        attributes.MultiSelect = true;
        var tree = (TreeView)attributes.GetOcx();
        tree.Nodes.Find("Diameter", true)[0].Checked = true;
        tree.Nodes.Find("Name", true)[0].Checked = true;
        // Line itself isn't ticked, so only the two leaves appear.
        Assert.Equal(new[] { "Diameter", "Line.Name" }, attributes.GetSelectedItems());
    }

    [Fact]
    public void ClicksReachTheWrappersHandlersUntilDisposed()
    {
        var seen = new List<string>();
        var classes = OnForm(new AxAZClassSelector());
        classes.Initialise(Model());
        // This click comes before any handler is attached, so it records nothing.
        Click(classes, "Pipe", 1);
        // Comparing sender with the wrapper checks that handlers receive the wrapper, not its
        // native tree.
        classes.SingleClick += (sender, e) => seen.Add((sender == classes) + " single " + e.bstrSysClassName);
        classes.DoubleClickEvent += (sender, e) => seen.Add((sender == classes) + " double " + e.bstrSysClassName);
        Click(classes, "Pipe", 1);
        Click(classes, "Valve", 2);

        var views = OnForm(new AxAZClassViewSelector());
        views.Initialise(Model(), "views");
        views.SingleClick += (sender, e) => seen.Add((sender == views) + " single " + e.bstrSysClassName);
        views.DoubleClickEvent += (sender, e) => seen.Add((sender == views) + " double " + e.bstrSysClassName);
        Click(views, "Line", 1);
        Click(views, "Item", 2);

        var attributes = OnForm(new AxAZAttributeSelector());
        attributes.Initialise(Model(), "attributes");
        attributes.SetStartClassName("Pipe");
        attributes.SingleClick += (sender, e) => seen.Add((sender == attributes) + " single " + e.bstrSysClassName);
        attributes.DoubleClickEvent += (sender, e) => seen.Add((sender == attributes) + " double " + e.bstrSysClassName);
        // The click carries the full route of the node, so "Name" is recorded as "Line.Name".
        Click(attributes, "Name", 1);
        Click(attributes, "Diameter", 2);

        classes.Dispose();
        // After Dispose this click adds nothing, so the list ends at the double click on Diameter.
        Click(classes, "Pipe", 1);

        Assert.Equal(new[] {
            "True single Pipe", "True double Valve",
            "True single Line", "True double Item",
            "True single Line.Name", "True double Diameter" }, seen);
    }
}
