/*
 * Checks that the device lists give their names in a fixed order and that FindIndex gives a name's
 * zero-based position, or -1 for a name not in the list.
 */
using System.Linq;
using ICImagingControl3;
using Xunit;

public class DeviceListTests {
    [Fact]
    public void ListsEnumerateInOrderAndFindIndexGivesThePositionOrMinusOne() {
        var formats = new VideoFormatsClass();
        var names = formats.Cast<string>().ToArray();
        Assert.Equal(new[] { "Y800 (320x240)", "RGB24 (320x240)", "RGB32 (320x240)" }, names);
        Assert.Equal(2, formats.FindIndex(names[2]));
        Assert.Equal(-1, formats.FindIndex("Y16 (320x240)"));
        Assert.Equal(1, new VideoNormsClass().FindIndex("PAL_B"));
        Assert.Equal(1, new InputChannelsClass().FindIndex("S-Video"));
        Assert.Equal(new[] { "AVI", "MPEG", "OGG" }, new MediaStreamContainersClass().Cast<string>());
    }
}
