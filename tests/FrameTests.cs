/*
 * Tests the frame path: each push of the software trigger fills the next of four ring buffers,
 * whose pixels are read straight from memory or through saved files. Snap compares every buffer's
 * pixels before and after a push to find where the frame went. With it the tests check ring order,
 * locking, the layout of saved files and the overlay drawn into frames.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using ICImagingControl3;
using Xunit;

public class FrameTests {
    /// <summary>
    /// The event tests share this field and push the same trigger.
    /// </summary>
    internal static readonly VCDButtonProperty Trigger = (VCDButtonProperty)new VCDPropertyItemsClass().FindInterface("Trigger:Software Trigger:Button");
    readonly ImageBuffer[] buffers = new ImageBuffersClass().Cast<ImageBuffer>().ToArray();
    readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

    public FrameTests() {
        Directory.CreateDirectory(folder);
        new OverlayBitmapClass().Fill(0);
    }

    static int[] Pixels(ImageBuffer buffer) {
        var pixels = new int[320 * 240];
        Marshal.Copy(new IntPtr((long)buffer.GetImageData()), pixels, 0, pixels.Length);
        return pixels;
    }

    // pushes the software trigger and gives the index of the one buffer the frame went into
    int Snap() {
        var before = buffers.Select(Pixels).ToArray();
        Trigger.Push();
        // Single throws unless exactly one buffer's pixels changed, so a push that changed no
        // buffer fails the calling test.
        return Enumerable.Range(0, buffers.Length).Single(i => !before[i].SequenceEqual(Pixels(buffers[i])));
    }

    [Fact]
    public void PushFillsTheNextBufferOfTheRing() {
        Assert.Equal(4, buffers.Length);
        int first = Snap();
        // The ring wraps, e.g. a first frame in buffer 3 puts the next one in buffer 0.
        Assert.Equal((first + 1) % 4, Snap());
    }

    [Fact]
    public void SavedFilesHaveTheBitDepthOfTheirColourFormat() {
        var buffer = buffers[Snap()];
        int pixel = Pixels(buffer)[7 * 320 + 5];
        foreach (var (format, bits) in new[] { (ICImagingControlColorformats.COLORFORMAT_Y8, 8), (ICImagingControlColorformats.COLORFORMAT_RGB24, 24), (ICImagingControlColorformats.COLORFORMAT_RGB32, 32) }) {
            string file = Path.Combine(folder, bits + ".bmp");
            buffer.SaveAsBitmap(file, format);
            byte[] bmp = File.ReadAllBytes(file);
            // Byte 28 is the low byte of the BMP bit-count field, which comes after the 54 header
            // bytes. An 8-bit file adds a 1024-byte palette, and rows of 320 pixels need no
            // padding, so a 24-bit file is 54 + 230400 bytes.
            Assert.Equal(bits, bmp[28]);
            Assert.Equal(54 + (bits == 8 ? 1024 : 0) + 320 * 240 * bits / 8, bmp.Length);
            // Rows are stored bottom-up, so pixel (5, 7) is in row 239 - 7 = 232, and a 24-bit
            // read takes one byte of the next pixel, hence the mask.
            if (bits > 8) Assert.Equal(pixel, BitConverter.ToInt32(bmp, 54 + (232 * 320 + 5) * bits / 8) & (bits == 24 ? 0xFFFFFF : -1));
        }
        buffer.SaveImage(Path.Combine(folder, "image.bmp"));
        Assert.Equal(File.ReadAllBytes(Path.Combine(folder, "24.bmp")), File.ReadAllBytes(Path.Combine(folder, "image.bmp")));
        buffer.SaveAsJpeg(Path.Combine(folder, "low.jpg"), 10);
        buffer.SaveAsJpeg(Path.Combine(folder, "high.jpg"), 95);
        byte[] low = File.ReadAllBytes(Path.Combine(folder, "low.jpg")), high = File.ReadAllBytes(Path.Combine(folder, "high.jpg"));
        Assert.Equal(new byte[] { 0xFF, 0xD8 }, low.Take(2));
        Assert.True(low.Length < high.Length);
    }

    [Fact]
    public void SavingIntoAMissingFolderThrows() {
        Assert.Throws<COMException>(() => buffers[0].SaveImage(Path.Combine(folder, "missing", "image.bmp")));
        Assert.Throws<COMException>(() => buffers[0].SaveAsJpeg(Path.Combine(folder, "missing", "image.jpg"), 90));
    }

    [Fact]
    public void ImageDataPointsAtThePixelsAndGetDibCopies() {
        var buffer = buffers[Snap()];
        object data = buffer.GetImageData();
        Assert.IsType<long>(data);
        buffer.ReleaseImageData(ref data);
        int dib = buffer.GetDib();
        Assert.NotEqual(0, dib);
        Assert.NotEqual(dib, buffer.GetDib());
    }

    [Fact]
    public void ALockedBufferKeepsItsPixelsUntilUnlocked() {
        int index = Snap();
        var kept = Pixels(buffers[index]);
        buffers[index].Lock();
        // Two Locks and one Unlock leave the buffer locked, so four pushes skip it. ForceUnlock
        // drops every lock, after which the ring reaches the buffer within four pushes and a plain
        // Unlock throws.
        buffers[index].Lock();
        buffers[index].Unlock();
        for (int i = 0; i < 4; i++) Assert.NotEqual(index, Snap());
        Assert.Equal(kept, Pixels(buffers[index]));
        buffers[index].ForceUnlock();
        Assert.Contains(index, Enumerable.Range(0, 4).Select(i => Snap()).ToArray());
        Assert.Throws<COMException>(() => buffers[index].Unlock());
    }

    [Fact]
    public void OverlayDrawingShowsInTheSavedFrameWhereItWasDrawn() {
        var overlay = new OverlayBitmapClass();
        int dc = overlay.GetDC();
        overlay.DrawSolidRect(0x123456, 12, 22, 10, 20);
        overlay.DrawFrameRect(0x00FF00, 30, 30, 40, 40);
        overlay.DrawLine(0xFF0000, 50, 50, 60, 55);
        overlay.DrawSolidEllipse(0x0000FF, 100, 100, 120, 110);
        overlay.DrawFrameEllipse(0xFF00FF, 200, 100, 220, 120);
        overlay.DrawText(0xFFFF00, 0, 200, "ab");
        // ReleaseDC takes only the handle that GetDC returned, and only once.
        Assert.Throws<ArgumentException>(() => overlay.ReleaseDC(dc + 1));
        overlay.ReleaseDC(dc);
        Assert.Throws<ArgumentException>(() => overlay.ReleaseDC(dc));
        var buffer = buffers[Snap()];
        // The frame was taken before Fill, so it keeps the drawing; Fill clears the overlay for
        // later tests.
        overlay.Fill(0);
        buffer.SaveImage(Path.Combine(folder, "overlay.bmp"));
        byte[] bmp = File.ReadAllBytes(Path.Combine(folder, "overlay.bmp"));
        // For example, at(10, 20) reads offset 54 + (219 * 320 + 10) * 3 = 210324 and masks off
        // the next pixel's byte.
        Func<int, int, int> at = (x, y) => BitConverter.ToInt32(bmp, 54 + ((239 - y) * 320 + x) * 3) & 0xFFFFFF;
        Assert.Equal(new[] { 0x123456, 0x123456, 0x00FF00, 0xFF0000, 0xFF0000, 0x0000FF, 0xFF00FF, 0xFFFF00, 0xFFFF00 },
            new[] { at(10, 20), at(12, 22), at(30, 35), at(50, 50), at(60, 55), at(110, 105), at(210, 100), at(0, 200), at(15, 207) });
        // Corners given in either order are drawn inclusively, outlines leave their insides
        // untouched, ellipses leave their bounding corners untouched, and "ab" stops before x =
        // 16.
        Assert.NotEqual(0x123456, at(13, 22));
        Assert.NotEqual(0x00FF00, at(35, 35));
        Assert.NotEqual(0x0000FF, at(100, 100));
        Assert.NotEqual(0xFF00FF, at(210, 110));
        Assert.NotEqual(0xFFFF00, at(16, 200));
    }
}
