/*
 * Walks through the imaging control's COM objects on the console: it prints the device lists,
 * explores and saves the VCD property tree, draws an overlay and saves triggered frames, then
 * listens for the control's events. Main runs these in a fixed order, and Frames and Events write
 * into the folder given as the first argument, or into the current directory when there is none.
 * Both of them fire frames by pushing the software trigger button and read the frames back from
 * the ring of image buffers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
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
        Frames(args.Length > 0 ? args[0] : ".");
        Events(args.Length > 0 ? args[0] : ".");
    }

    /// <summary>
    /// The foreach casts each entry to string, and findIndex is the collection's own FindIndex,
    /// which the tests show gives the zero-based position or -1.
    /// </summary>
    static void List(string title, IEnumerable list, Func<string, int> findIndex, string name) {
        Console.Write(title + ":");
        foreach (string s in list) Console.Write(" [" + s + "]");
        Console.WriteLine();
        Console.WriteLine("  FindIndex(\"" + name + "\") = " + findIndex(name) + ", FindIndex(\"none\") = " + findIndex("none"));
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
        // Paths take the form item:element:interface. They are given whole to a collection, or as
        // FindElement followed by FindInterface with the bare interface name, and each cast throws
        // InvalidCastException if the path yields another kind.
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
        // Add accepts an item that is already in the collection, so the second count is one higher
        // than the first, e.g. 3 becomes 4.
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
        Console.WriteLine("Save:\n" + saved.TrimEnd());
        // Replace changes the copy only where "Range=128" occurs; otherwise Load gets the saved
        // values back unchanged.
        items.Load(saved.Replace("Range=128", "Range=200"));
        Console.WriteLine("after Load of a changed copy:\n" + items.Save().TrimEnd());
        VCDPropertyItem exposure = items.FindItem("Exposure");
        string values = null;
        // Save overwrites the ref string with this item's lines alone, so values may start as
        // null.
        exposure.Save(ref values);
        exposure.Load(values.Replace("Switch=0", "Switch=1"));
        exposure.Save(ref values);
        Console.WriteLine("Exposure after its own Load:\n" + values.TrimEnd());
        try {
            // The tests expect this to throw ArgumentException and leave every value as it was,
            // which the Save in the handler shows.
            items.Load("Brightness:Value:Range=bright");
        } catch (ArgumentException e) {
            Console.WriteLine("malformed Load refused: 0x" + e.HResult.ToString("X8") + ", Save still:\n" + items.Save().TrimEnd());
        }
    }

    static void Frames(string folder) {
        Directory.CreateDirectory(folder);
        var overlay = new OverlayBitmapClass();
        // Drawing goes between GetDC and ReleaseDC with the same handle, and Fill(0) first clears
        // earlier drawing; coordinates are in the 320x240 frame.
        int dc = overlay.GetDC();
        overlay.Fill(0);
        overlay.DrawText(0xFFFF00, 8, 8, "Hello");
        overlay.DrawLine(0xFF0000, 0, 239, 319, 0);
        overlay.DrawFrameRect(0x00FF00, 100, 100, 200, 180);
        overlay.DrawSolidRect(0x0000FF, 110, 110, 130, 130);
        overlay.DrawSolidEllipse(0xFFFFFF, 150, 120, 190, 170);
        overlay.DrawFrameEllipse(0xFF00FF, 220, 20, 300, 100);
        overlay.ReleaseDC(dc);
        var button = (VCDButtonProperty)new VCDPropertyItemsClass().FindInterface("Trigger:Software Trigger:Button");
        button.Push();
        button.Push();
        var buffers = new List<ImageBuffer>();
        foreach (ImageBuffer b in new ImageBuffersClass()) buffers.Add(b);
        ImageBuffer newest = buffers[1];   // the ring fills from buffer 0
        // SaveImage writes the same 24-bit bitmap as SaveAsBitmap with RGB24, and 90 is the JPEG
        // quality.
        newest.SaveImage(Path.Combine(folder, "frame.bmp"));
        newest.SaveAsBitmap(Path.Combine(folder, "frame-y8.bmp"), ICImagingControlColorformats.COLORFORMAT_Y8);
        newest.SaveAsJpeg(Path.Combine(folder, "frame.jpg"), 90);
        Console.WriteLine(buffers.Count + " image buffers; the second frame saved as frame.bmp, frame-y8.bmp and frame.jpg in " + folder);
        // GetImageData boxes the buffer's address as a long, and pixels are 4 bytes in rows of
        // 320, so (300, 200) sits at (200 * 320 + 300) * 4 = 257200 bytes.
        object data = newest.GetImageData();
        Console.WriteLine("pixel (10, 10) = 0x" + Marshal.ReadInt32(new IntPtr((long)data), (10 * 320 + 10) * 4).ToString("X6")
            + ", (300, 200) = 0x" + Marshal.ReadInt32(new IntPtr((long)data), (200 * 320 + 300) * 4).ToString("X6"));
        newest.ReleaseImageData(ref data);
        Console.WriteLine("image data released; GetDib = " + newest.GetDib());
        // The ring passes over a locked buffer, so the three pushes land elsewhere and buffer 1
        // keeps the pixel printed above.
        newest.Lock();
        button.Push();
        button.Push();
        button.Push();
        Console.WriteLine("while locked, three more frames; buffer 1 still has pixel 0x" + Marshal.ReadInt32(new IntPtr((long)newest.GetImageData()), (200 * 320 + 300) * 4).ToString("X6"));
        // Locks are counted, so once the one Lock is undone, a further Unlock throws COMException.
        newest.Unlock();
        try {
            newest.Unlock();
        } catch (COMException e) {
            Console.WriteLine("Unlock of an unlocked buffer refused: 0x" + e.ErrorCode.ToString("X8"));
        }
    }

    [DllImport("ole32")]
    static extern IntPtr StandInControl();

    [DllImport("ole32")]
    static extern void StandInUnplug();

    static void Events(string folder) {
        IntPtr control = StandInControl();
        // The IUnknown pointer becomes a runtime-callable wrapper queried for
        // IConnectionPointContainer, and the connection point is found by the GUID of the event
        // interface.
        var container = (IConnectionPointContainer)Marshal.GetObjectForIUnknown(control);
        Guid events = typeof(_IICImagingControlEvents).GUID;
        container.FindConnectionPoint(ref events, out IConnectionPoint point);
        var buffers = new List<ImageBuffer>();
        foreach (ImageBuffer b in new ImageBuffersClass()) buffers.Add(b);
        var sink = new _IICImagingControlEvents_SinkHelper();
        // This handler runs before the frame is stored, so its text shows in that frame; the frame
        // number is start * 30 rounded, e.g. start 0.1 s gives 3.
        sink.m_OverlayUpdateDelegate = (overlay, start, end) => {
            overlay.Fill(0);
            overlay.DrawText(0xFFFFFF, 4, 4, "frame " + Math.Round(start * 30));
            Console.WriteLine("OverlayUpdate(" + start.ToString("0.000") + " s, " + end.ToString("0.000") + " s): drew the frame number");
        };
        sink.m_ImageAvailableDelegate = index => {
            buffers[index].SaveImage(Path.Combine(folder, "event.bmp"));
            Console.WriteLine("ImageAvailable(" + index + "): saved as event.bmp");
        };
        sink.m_DeviceLostDelegate = () => Console.WriteLine("DeviceLost");
        // Advise stores the cookie that Unadvise needs; in between, the push raises OverlayUpdate
        // and ImageAvailable, and StandInUnplug raises DeviceLost.
        point.Advise(sink, out sink.m_dwCookie);
        var button = (VCDButtonProperty)new VCDPropertyItemsClass().FindInterface("Trigger:Software Trigger:Button");
        button.Push();
        StandInUnplug();
        point.Unadvise(sink.m_dwCookie);
        button.Push();
        Console.WriteLine("after Unadvise, a push raised nothing");
        var mediaStreamSink = new MediaStreamSinkClass();
        mediaStreamSink.Attach(control);
        ((IBaseSink)mediaStreamSink).Attach(control);
        Console.WriteLine("MediaStreamSink attached to the control through IMediaStreamSink and IBaseSink");
        try {
            // The tests show a zero pointer refused with NullReferenceException and HResult
            // 0x80004003.
            mediaStreamSink.Attach(IntPtr.Zero);
        } catch (Exception e) {
            Console.WriteLine("Attach(IntPtr.Zero) refused: " + e.GetType().Name + " 0x" + e.HResult.ToString("X8"));
        }
    }
}
