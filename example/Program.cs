using System;
using System.Collections;
using ICImagingControl3;

static class Program {
    static void Main(string[] args) {
        var formats = new VideoFormatsClass();
        List("VideoFormats", formats, formats.FindIndex, "RGB24 (320x240)");
        var norms = new VideoNormsClass();
        List("VideoNorms", norms, norms.FindIndex, "PAL_B");
        var channels = new InputChannelsClass();
        List("InputChannels", channels, channels.FindIndex, "S-Video");
        var containers = new MediaStreamContainersClass();
        List("MediaStreamContainers", containers, containers.FindIndex, "AVI");
        PropertyTree();
        Settings();
    }

    static void PropertyTree() {
        var items = new VCDPropertyItemsClass();
        int count = 0;
        foreach (VCDPropertyItem item in items) count++;
        Console.WriteLine("VCD items: " + count);
        foreach (VCDPropertyElement element in new VCDPropertyElementsClass()) {
            Console.Write("  element with interfaces:");
            foreach (VCDPropertyInterface i in element) Console.Write(" " + Kind(i));
            Console.WriteLine();
        }
        VCDRangeProperty range = (VCDRangeProperty)items.FindInterface("Brightness:Value:Range");
        VCDAbsoluteValueProperty absolute = (VCDAbsoluteValueProperty)items.FindElement("Exposure:Value").FindInterface("AbsoluteValue");
        VCDSwitchProperty toggle = (VCDSwitchProperty)new VCDPropertyElementsClass().FindInterface("Exposure:Auto:Switch");
        VCDButtonProperty button = (VCDButtonProperty)new VCDPropertyElementsClass().FindElement("Trigger:Software Trigger").FindInterface("Button");
        VCDMapStringsProperty map = (VCDMapStringsProperty)items.FindInterface("Trigger:Polarity:MapStrings");
        Console.WriteLine("found: " + Kind(range) + " " + Kind(absolute) + " " + Kind(toggle) + " " + Kind(button) + " " + Kind(map));
        range.Update();
        items.Update();
        Console.WriteLine("Supported(\"Brightness\") = " + items.get_Supported("Brightness") + ", Supported(\"Zoom\") = " + items.get_Supported("Zoom"));
        Console.WriteLine("FindItem(\"Zoom\") = " + (items.FindItem("Zoom") == null ? "null" : "found"));
        items.Add(items.FindItem("Brightness"));
        count = 0;
        foreach (VCDPropertyItem item in items) count++;
        Console.WriteLine("after Add: " + count + " items");
    }

    static string Kind(object i) {
        return i is VCDRangeProperty ? "Range" : i is VCDAbsoluteValueProperty ? "AbsoluteValue" : i is VCDSwitchProperty ? "Switch"
            : i is VCDButtonProperty ? "Button" : i is VCDMapStringsProperty ? "MapStrings" : "?";
    }

    static void Settings() {
        var items = new VCDPropertyItemsClass();
        string saved = items.Save();
        Console.WriteLine("Save:\n" + saved);
        items.Load(saved.Replace("Range=128", "Range=200"));
        Console.WriteLine("after Load of a changed copy:\n" + items.Save());
        VCDPropertyItem exposure = items.FindItem("Exposure");
        string values = null;
        exposure.Save(ref values);
        exposure.Load(values.Replace("Switch=0", "Switch=1"));
        exposure.Save(ref values);
        Console.WriteLine("Exposure after its own Load:\n" + values);
        try {
            items.Load("Brightness:Value:Range=bright");
        } catch (ArgumentException e) {
            Console.WriteLine("malformed Load refused: 0x" + e.HResult.ToString("X8") + ", Save still:\n" + items.Save());
        }
    }

    static void List(string title, IEnumerable list, Func<string, int> findIndex, string name) {
        Console.Write(title + ":");
        foreach (string s in list) Console.Write(" [" + s + "]");
        Console.WriteLine();
        Console.WriteLine("  FindIndex(\"" + name + "\") = " + findIndex(name) + ", FindIndex(\"none\") = " + findIndex("none"));
    }
}
