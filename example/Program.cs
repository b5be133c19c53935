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
    }

    static void List(string title, IEnumerable list, Func<string, int> findIndex, string name) {
        Console.Write(title + ":");
        foreach (string s in list) Console.Write(" [" + s + "]");
        Console.WriteLine();
        Console.WriteLine("  FindIndex(\"" + name + "\") = " + findIndex(name) + ", FindIndex(\"none\") = " + findIndex("none"));
    }
}
