/*
 * Exercises the VCD property tree: three items whose elements hold interfaces, reached by
 * colon-separated item:element:interface paths. Lookups that name nothing return null, and an
 * interface casts only to its own kind. The tests also check that Save and Load round-trip values
 * as path=value lines, for the whole tree or for one item, and that malformed text is refused
 * without changing anything.
 */
using System;
using System.Linq;
using ICImagingControl3;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class VcdTests {
    [Fact]
    public void TreeEnumeratesFindsByPathAndAdds() {
        var items = new VCDPropertyItemsClass();
        Assert.Equal(3, items.Cast<VCDPropertyItem>().Count());
        var elements = new VCDPropertyElementsClass().Cast<VCDPropertyElement>().ToArray();
        Assert.Equal(5, elements.Length);
        var interfaces = elements[3].GetEnumerator();
        // The fourth element holds exactly one interface, a button.
        Assert.True(interfaces.MoveNext() && interfaces.Current is VCDButtonProperty && !interfaces.MoveNext());
        Assert.True(items.FindInterface("Brightness:Value:Range") is VCDRangeProperty);
        Assert.True(items.FindElement("Exposure:Auto").FindInterface("Switch") is VCDSwitchProperty);
        Assert.True(new VCDPropertyElementsClass().FindElement("Trigger:Polarity").FindInterface("MapStrings") is VCDMapStringsProperty);
        Assert.True(items.get_Supported("Exposure"));
        Assert.False(items.get_Supported("Zoom"));
        items.FindItem("Trigger").Update();
        // Adding an item that is already present still grows the count from 3 to 4.
        items.Add(items.FindItem("Trigger"));
        Assert.Equal(4, items.Cast<VCDPropertyItem>().Count());
    }

    [Fact]
    public void PathsThatNameNothingGiveNull() {
        var items = new VCDPropertyItemsClass();
        Assert.Null(items.FindItem("Zoom"));
        Assert.Null(items.FindItem("Brightness:Value"));
        Assert.Null(items.FindElement("Brightness:Auto"));
        Assert.Null(items.FindInterface("Brightness:Value:Switch"));
        Assert.Null(new VCDPropertyElementsClass().FindElement("Value"));
        // FindInterface on an element takes only the bare interface name, not a full path.
        Assert.Null(items.FindElement("Exposure:Value").FindInterface("Exposure:Value:AbsoluteValue"));
    }

    [Fact]
    public void AnInterfaceCastsOnlyToItsOwnKind() {
        object range = new VCDPropertyItemsClass().FindInterface("Brightness:Value:Range");
        Assert.True(range is VCDPropertyInterface);
        Assert.Throws<InvalidCastException>(() => (VCDButtonProperty)range);
        Assert.Throws<InvalidCastException>(() => (VCDPropertyItem)range);
    }

    [Fact]
    public void SettingsSaveAndLoadForAllItemsAndForOne() {
        var items = new VCDPropertyItemsClass();
        string saved = items.Save();
        Assert.Contains("Brightness:Value:Range=", saved);
        try {
            items.Load("Brightness:Value:Range=77\nExposure:Auto:Switch=1");
            Assert.Contains("Brightness:Value:Range=77\n", items.Save());
            var exposure = items.FindItem("Exposure");
            string values = "replaced";
            // The item's Save replaces whatever the string held with that item's own lines only.
            exposure.Save(ref values);
            Assert.Equal("Exposure:Value:AbsoluteValue=100\nExposure:Auto:Switch=1\n", values);
            exposure.Load("Exposure:Value:AbsoluteValue=250");
            Assert.Contains("Exposure:Value:AbsoluteValue=250\n", items.Save());
            // An item's Load refuses lines that belong to another item.
            Assert.Throws<ArgumentException>(() => exposure.Load("Brightness:Value:Range=1"));
        } finally {
            // Loading the first Save restores every value, which the exact comparison below
            // checks.
            items.Load(saved);
        }
        Assert.Equal(saved, items.Save());
    }

    [Theory]
    [InlineData("garbage")]
    [InlineData("Brightness:Value:Range=")]
    [InlineData("Brightness:Value:Range=12a")]
    [InlineData("Trigger:Software Trigger:Button=1")]
    [InlineData("Brightness:Value:Range=5\nZoom:Value:Range=1")]
    public void MalformedLoadIsRefusedAndChangesNothing(string text) {
        var items = new VCDPropertyItemsClass();
        string before = items.Save();
        var e = Assert.Throws<ArgumentException>(() => items.Load(text));
        Assert.Equal(unchecked((int)0x80070057), e.HResult);
        Assert.Equal(before, items.Save());
    }
}
