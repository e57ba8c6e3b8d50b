/*
 * Checks that a wrapper never put on a shown form rejects every member call with an
 * InvalidActiveXStateException whose text names the member and the kind of access. Enabled on the
 * class view selector is the one member that still works there.
 */
using System;
using System.Windows.Forms;
using AxAZCDATAMODELCTRLSLib;
using Xunit;

public class UseBeforeAttachTests
{
    private static void Throws(string expected, Action call)
    {
        // ThrowsAny also accepts exception types derived from the WinForms one.
        var e = Assert.ThrowsAny<System.Windows.Forms.AxHost.InvalidActiveXStateException>(call);
        // The check is on ToString, which includes the message, e.g. "Invoke:ExpandTo".
        Assert.Contains(expected, e.ToString());
    }

    [Fact]
    public void EveryMemberThrowsNamingItselfAndItsKind()
    {
        var classes = new AxAZClassSelector();
        // The discard makes the lambda a statement that still runs the getter.
        Throws("PropertyGet:Selection", () => _ = classes.Selection);
        Throws("PropertyGet:DataModelCache", () => _ = classes.DataModelCache);
        Throws("Invoke:Initialise", () => classes.Initialise(null));
        Throws("Invoke:ExpandTo", () => classes.ExpandTo("A"));
        Throws("Invoke:Terminate", () => classes.Terminate());

        var views = new AxAZClassViewSelector();
        Throws("PropertyGet:Selection", () => _ = views.Selection);
        Throws("PropertyGet:DataModelCache", () => _ = views.DataModelCache);
        Throws("Invoke:Initialise", () => views.Initialise(null, "k"));
        Throws("Invoke:ExpandTo", () => views.ExpandTo("A"));
        Throws("Invoke:Terminate", () => views.Terminate());
        Throws("Invoke:MandatoryFilters", () => views.MandatoryFilters("A"));
        // Enabled works before attach, unlike every other member checked here.
        views.Enabled = false;
        Assert.False(views.Enabled);

        var attributes = new AxAZAttributeSelector();
        Throws("PropertyGet:Selection", () => _ = attributes.Selection);
        Throws("PropertyGet:DataModelCache", () => _ = attributes.DataModelCache);
        // A set-only property reports its kind as PropertySet.
        Throws("PropertySet:MultiSelect", () => attributes.MultiSelect = true);
        Throws("Invoke:Initialise", () => attributes.Initialise(null, "k"));
        Throws("Invoke:ExpandTo", () => attributes.ExpandTo("A"));
        Throws("Invoke:SetStartClassName", () => attributes.SetStartClassName("A"));
        Throws("Invoke:Terminate", () => attributes.Terminate());
        Throws("Invoke:GetSelectedItems", () => attributes.GetSelectedItems());
    }
}
