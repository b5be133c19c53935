/*
 * Subscribes a recording sink to the control's events through its connection point. It checks that
 * one trigger push and one StandInUnplug give exactly OverlayUpdate, ImageAvailable and
 * DeviceLost, and that nothing arrives once the sink is unadvised. It also checks that a media
 * stream sink attaches through both of its interfaces and refuses a zero pointer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using ICImagingControl3;
using Xunit;

public class EventTests {
    [DllImport("ole32")]
    static extern IntPtr StandInControl();

    [DllImport("ole32")]
    static extern void StandInUnplug();

    [Fact]
    public void HandlersReceiveTheControlsEventsUntilUnadvised() {
        var container = (IConnectionPointContainer)Marshal.GetObjectForIUnknown(StandInControl());
        Guid iid = typeof(_IICImagingControlEvents).GUID, other = typeof(IImageBuffer).GUID;
        Assert.Throws<COMException>(() => container.FindConnectionPoint(ref other, out IConnectionPoint none));
        container.FindConnectionPoint(ref iid, out IConnectionPoint point);
        var buffers = new ImageBuffersClass().Cast<ImageBuffer>().ToArray();
        var calls = new List<string>();
        var sink = new _IICImagingControlEvents_SinkHelper {
            m_OverlayUpdateDelegate = (overlay, start, end) => {
                calls.Add("OverlayUpdate " + (end > start));
                // This rectangle covers pixel 0 of the frame, so when ImageAvailable reads 123456
                // there, it shows that the overlay handler ran before the frame was stored.
                overlay.DrawSolidRect(0x123456, 0, 0, 3, 3);
            },
            m_ImageAvailableDelegate = index => calls.Add("ImageAvailable " + (Marshal.ReadInt32(new IntPtr((long)buffers[index].GetImageData())) & 0xFFFFFF).ToString("X6")),
            m_DeviceLostDelegate = () => calls.Add("DeviceLost"),
        };
        point.Advise(sink, out sink.m_dwCookie);
        try {
            FrameTests.Trigger.Push();
            StandInUnplug();
        } finally {
            // Unadvise and clearing the overlay run even if a step fails, so the rectangle does
            // not show in later tests' frames.
            point.Unadvise(sink.m_dwCookie);
            new OverlayBitmapClass().Fill(0);
        }
        FrameTests.Trigger.Push();
        StandInUnplug();
        Assert.Equal(new[] { "OverlayUpdate True", "ImageAvailable 123456", "DeviceLost" }, calls);
        // After Unadvise the cookie is no longer valid, so a second Unadvise throws.
        Assert.Throws<COMException>(() => point.Unadvise(sink.m_dwCookie));
    }

    [Fact]
    public void MediaStreamSinkAttachesThroughBothInterfacesAndRefusesNull() {
        var sink = new MediaStreamSinkClass();
        sink.Attach(StandInControl());
        ((IBaseSink)sink).Attach(StandInControl());
        var e = Assert.Throws<NullReferenceException>(() => sink.Attach(IntPtr.Zero));
        Assert.Equal(unchecked((int)0x80004003), e.HResult);
        Assert.Throws<NullReferenceException>(() => ((IBaseSink)sink).Attach(IntPtr.Zero));
    }
}
